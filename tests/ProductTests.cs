/*
 * Tests the product-management pages end to end. Each test seeds suppliers, goods, price history
 * or stock straight into the tables through Db, then drives the pages through Site as a logged-in
 * user, using GETs, form posts that name a button or an __EVENTTARGET, and file uploads. Each test
 * then checks both the returned HTML and the rows left behind. NewProduct writes two colour rows
 * under one model code, which is why counts of 2 and the id pair first/first+1 recur throughout.
 * Every code comes from NewCode, so each test finds its own rows by a random code.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Xunit;

namespace FabricErp.Tests
{
    /// <summary>Product management (~/Module/ProductManage/): goods, their colours, pictures and prices.</summary>
    public class ProductTests
    {
        /// <summary>
        /// Returns "T" plus the first 8 hex digits of a new GUID, for example a 9-character code
        /// like T followed by 8 hex digits, so each test's rows can be told apart by code alone.
        /// </summary>
        private static string NewCode()
        {
            return "T" + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>A supplier with a new code; returns the code.</summary>
        private static string NewSupplier()
        {
            string code = NewCode();
            // The supplier is stored as user 'admin' with a name built from the code, so tests can
            // look for that exact name in the page and in B_Goods.BG_SupplierName.
            Db.Scalar("insert into B_Suppliers (BS_SupplierCode, BS_SupplierName, BS_UserID) values (@code, @name, 'admin')", "@code", code, "@name", "供货商" + code);
            return code;
        }

        /// <summary>A product with two colours (reference prices 10 and 12); returns the first colour's id.</summary>
        private static int NewProduct(string code, string stockAlarm = "否", decimal lowStock = 100)
        {
            // Two passes give colour ids "01" and "02", colour names code+"色1" and code+"色2", and
            // sale prices 8+2i, that is 10 and 12. The low price is 8 and the supplier id is 0.
            // Every row gets the goods name '旧名', which later tests check is kept or replaced.
            for (int i = 1; i <= 2; i++)
                Db.Scalar("insert into B_Goods (BG_GoodsCode, BG_GoodsName, BG_ColorID, BG_ColorName, BG_LowPrice, BG_OutPrice, BG_LowStock, BG_HighStock, BG_StockAlarm, BG_SupplierID, BG_SupplierName)"
                    + " values (@code, '旧名', @color, @name, 8, @price, @low, 10000, @alarm, 0, '')",
                    "@code", code, "@color", "0" + i, "@name", code + "色" + i, "@price", 8 + 2 * i, "@low", lowStock, "@alarm", stockAlarm);
            // The smallest id is the first colour's. Tests reach the second colour as first+1,
            // which relies on the two inserts getting consecutive ids.
            return Convert.ToInt32(Db.Scalar("select min(BG_GoodsID) from B_Goods where BG_GoodsCode=@code", "@code", code));
        }

        private static Site Admin()
        {
            Site site = new Site();
            site.Login("admin", "admin");
            return site;
        }

        /// <summary>Opens the add page and picks the supplier by its code, as the code box's change does.</summary>
        private static Site OpenAdd(string supplier)
        {
            Site site = Admin();
            site.Get("Module/ProductManage/ProductAdd.aspx");
            // Sending the code together with __EVENTTARGET set to the box's full name makes the
            // page handle the post as the box's change event. That event fills in the supplier
            // before any add is posted.
            site.Post(new Dictionary<string, string> { { "txtSupplierCode", supplier }, { "__EVENTTARGET", site.FullName("txtSupplierCode") } });
            return site;
        }

        /// <summary>The page's delete links (href), in their order.</summary>
        private static List<string> DeleteLinks(Site site, string page)
        {
            List<string> links = new List<string>();
            // The page argument is a regex fragment, which is why callers escape the "?". The
            // captured href is HTML-decoded so "&amp;" becomes "&" in the query, then prefixed
            // with the module folder to give a path Site.Get accepts.
            foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(site.Html, "href=[\"'](" + page + "[^\"']*)[\"']"))
                links.Add("Module/ProductManage/" + System.Web.HttpUtility.HtmlDecode(m.Groups[1].Value));
            return links;
        }

        private static int Rows(Site site)
        {
            // Each grid row carries one link titled 修改, so n rows split the HTML into n+1 pieces.
            // For example, 15 rows give 16 pieces and a count of 15.
            return site.Html.Split(new[] { "title=\"修改\"" }, StringSplitOptions.None).Length - 1;
        }

        [Fact]
        public void ListFiltersByNameAndPages()
        {
            // The 16 products all have codes ending in the shared suffix, and the update below
            // copies each code into its name. The name filter therefore matches exactly these 16
            // models and no rows from other tests.
            string name = NewCode();
            for (int i = 0; i < 16; i++)
                NewProduct(NewCode() + name);
            Db.Scalar("update B_Goods set BG_GoodsName=BG_GoodsCode where BG_GoodsCode like @name", "@name", "%" + name);
            Site site = Admin();
            site.Get("Module/ProductManage/Default.aspx");
            site.Post(new Dictionary<string, string> { { "txtBG_GoodsName", name } }, "btnSelect");
            // The list counts models, not colour rows: 16 codes with two colours each are 32 rows,
            // yet the total shown is 16. The first page holds 15 of them.
            Assert.Contains("总数据16条", site.Html);
            Assert.Equal(15, Rows(site));
            // Posting the pager's control name with argument "2" acts as a click on page 2, which
            // holds the one remaining model.
            site.Post(new Dictionary<string, string> { { "__EVENTTARGET", "ctl00$ContentPlaceHolder1$AspNetPager1" }, { "__EVENTARGUMENT", "2" } });
            Assert.Contains("当前为第2页", site.Html);
            Assert.Equal(1, Rows(site));
        }

        [Fact]
        public void AddProductWithColours()
        {
            string supplier = NewSupplier(), code = NewCode();
            Site site = OpenAdd(supplier);
            Assert.Contains("供货商" + supplier, site.Html);
            // ctl02 and ctl03 are the first two rows of the add page's colour grid. Each filled
            // row becomes one B_Goods row under the same model code.
            site.Post(new Dictionary<string, string> { { "txtBG_GoodsCode", code }, { "txtBG_GoodsName", "真丝面料" },
                { "ctl02$txtBG_ColorID", "01" }, { "ctl02$txtBG_ColorName", "红" }, { "ctl02$txtBG_LowPrice", "8" }, { "ctl02$txtBG_OutPrice", "10" },
                { "ctl03$txtBG_ColorID", "02" }, { "ctl03$txtBG_ColorName", "蓝" }, { "ctl03$txtBG_LowPrice", "9" }, { "ctl03$txtBG_OutPrice", "12" } }, "btnAdd");
            Assert.Contains("商品信息添加成功", site.Html);
            // Besides the typed fields, the page stores the spelling code ZSML for the name, the
            // unit 米 and the supplier's name on both colour rows.
            Assert.Equal("2", Db.Scalar("select count(*) from B_Goods where BG_GoodsCode=@c and BG_GoodsSpell='ZSML' and BG_SupplierName=@s and BG_UnitName='米'",
                "@c", code, "@s", "供货商" + supplier).ToString());
            // One sale-price history row is written per colour: 10 + 12 = 22. The text form shows
            // the column's four decimal places.
            Assert.Equal("22.0000", Db.Scalar("select sum(BHSP_SalePrice) from B_HistorySalePrice join B_Goods on BHSP_GoodsID=BG_GoodsID where BG_GoodsCode=@c", "@c", code).ToString());
            site.Get("Module/ProductManage/Default.aspx");
            Assert.Contains(code, site.Html);
        }

        [Fact]
        public void AddRefusesAnExistingModelNumberAndAnEmptyForm()
        {
            string code = NewCode();
            NewProduct(code);
            Site site = OpenAdd(NewSupplier());
            site.Post(new Dictionary<string, string> { { "txtBG_GoodsCode", code }, { "txtBG_GoodsName", "面料" },
                { "ctl02$txtBG_ColorID", "03" }, { "ctl02$txtBG_ColorName", "绿" }, { "ctl02$txtBG_LowPrice", "8" }, { "ctl02$txtBG_OutPrice", "10" } }, "btnAdd");
            // The code already has two rows from NewProduct; the count staying at 2 shows the new
            // colour was not inserted.
            Assert.Contains("商品型号已存在", site.Html);
            Assert.Equal("2", Db.Scalar("select count(*) from B_Goods where BG_GoodsCode=@c", "@c", code).ToString());

            string empty = NewCode();
            site = OpenAdd(NewSupplier());
            // With no colour row filled, the page refuses to save and writes no row for the code.
            site.Post(new Dictionary<string, string> { { "txtBG_GoodsCode", empty }, { "txtBG_GoodsName", "面料" } }, "btnAdd");
            Assert.Contains("请将商品信息填写完整后保存", site.Html);
            Assert.Equal("0", Db.Scalar("select count(*) from B_Goods where BG_GoodsCode=@c", "@c", empty).ToString());
        }

        [Fact]
        public void UploadDeleteAndViewThePicture()
        {
            Site site = OpenAdd(NewSupplier());
            // The .txt upload is refused, and the .gif with a GIF header is accepted.
            site.Post(new Dictionary<string, string>(), "btnUpload", "FileUpload1", "a.txt", Encoding.ASCII.GetBytes("text"));
            Assert.Contains("只能上传图片文件", site.Html);
            site.Post(new Dictionary<string, string>(), "btnUpload", "FileUpload1", "a.gif", Encoding.ASCII.GetBytes("GIF89a"));
            Assert.Contains("上传成功", site.Html);
            // The uploaded file's path is read from the preview image and must also be the value
            // of a field on the page.
            string picture = System.Text.RegularExpressions.Regex.Match(site.Html, "src=\"(/uploadProducts/[^\"]+)\"").Groups[1].Value;
            Assert.Contains("value=\"" + picture + "\"", site.Html);
            // A new, not logged-in Site fetches the file; Substring(1) drops the leading slash.
            // The returned bytes start with the uploaded header.
            Assert.StartsWith("GIF89a", new Site().Get(picture.Substring(1)));

            site.Post(new Dictionary<string, string>(), "btnDeletePic");
            // Deleting the picture sets the field back to the no_photo placeholder.
            Assert.Contains("value=\"../../Images/no_photo.gif\"", site.Html);
            // The big-picture page shows whatever path is passed in picpath, escaped here because
            // it contains slashes.
            site.Get("Module/ProductManage/bigpic.aspx?picpath=" + Uri.EscapeDataString(picture));
            Assert.Contains("src=\"" + picture + "\"", site.Html);
        }

        [Fact]
        public void EditRecordsASalePriceHistoryRowWhenThePriceChanges()
        {
            string code = NewCode(), supplier = NewSupplier();
            int first = NewProduct(code);
            // History is seeded with each colour's current price, 10 and 12, so the edit below
            // adds to an existing history.
            Db.Scalar("insert into B_HistorySalePrice (BHSP_GoodsID, BHSP_SalePrice) values (@id, 10), (@id2, 12)", "@id", first, "@id2", first + 1);
            Site site = Admin();
            site.Get("Module/ProductManage/ProductEdit.aspx?BG_GoodsCode=" + code);
            // Only the first colour row's sale price changes, from 10 to 15, while the model name
            // and supplier change for the product.
            site.Post(new Dictionary<string, string> { { "txtSupplierCode", supplier }, { "txtBG_GoodsName", "新名" }, { "ctl02$txtBG_OutPrice", "15" } }, "btnEdit");
            Assert.Contains("商品信息修改成功", site.Html);
            // The row keeps its colour id 01 and model code, and takes the new price and name.
            Assert.Equal("15.0000|新名|01|" + code, Db.Scalar("select concat_ws('|', BG_OutPrice, BG_GoodsName, BG_ColorID, BG_GoodsCode) from B_Goods where BG_GoodsID=@id", "@id", first));
            // The first colour's history gains 15 after its 10, in id order. The second colour,
            // whose price was not changed, keeps its single row (next check).
            Assert.Equal("10.0000,15.0000", Db.Scalar("select group_concat(BHSP_SalePrice order by BHSP_ID) from B_HistorySalePrice where BHSP_GoodsID=@id", "@id", first).ToString());
            Assert.Equal("1", Db.Scalar("select count(*) from B_HistorySalePrice where BHSP_GoodsID=@id", "@id", first + 1).ToString());
            site.Get("Module/ProductManage/ShowHistoryPrice.aspx?BG_GoodsID=" + first);
            // The history page prints 15 without decimals.
            Assert.Contains("<td>15</td>", site.Html);
        }

        [Fact]
        public void DeleteAProductAndLogIt()
        {
            string code = NewCode();
            NewProduct(code);
            Site site = Admin();
            site.Get("Module/ProductManage/Default.aspx");
            site.Post(new Dictionary<string, string> { { "txtBG_GoodsCode", code } }, "btnSelect");
            // The first delete link on the filtered list deletes the whole model, after which the
            // page returns to Default.aspx.
            site.Get(DeleteLinks(site, "ProductEdit.aspx\\?Delete=True")[0]);
            Assert.Contains("Default.aspx", site.Url);
            Assert.Equal("0", Db.Scalar("select count(*) from B_Goods where BG_GoodsCode=@c", "@c", code).ToString());
            // One log row is written per deleted colour row (two here), each by admin and
            // mentioning the model code.
            Assert.Equal("2", Db.Scalar("select count(*) from S_Logs where SL_Description like @c and SL_UserID='admin'", "@c", "%型号:" + code + "%").ToString());
        }

        [Fact]
        public void DeletingNeedsItsPermission()
        {
            string code = NewCode();
            NewProduct(code);
            Site site = new Site();
            // The user made by Db.NewUser with these arguments is shown the no-permission message,
            // and both rows remain.
            site.Login(Db.NewUser(false, "/Module/ProductManage/ProductEdit.aspx", "S003M004F002"), "pw");
            site.Get("Module/ProductManage/ProductEdit.aspx?Delete=True&BG_GoodsCode=" + code);
            Assert.Contains("没有访问此页面的权限", site.Html);
            Assert.Equal("2", Db.Scalar("select count(*) from B_Goods where BG_GoodsCode=@c", "@c", code).ToString());
        }

        [Fact]
        public void AddAColourThenUpdateIt()
        {
            string code = NewCode();
            NewProduct(code);
            Site site = Admin();
            site.Get("Module/ProductManage/NewProduct.aspx?BG_GoodsCode=" + code);
            // A colour added on NewProduct.aspx copies the existing model's goods name '旧名', as
            // the lookup below requires.
            site.Post(new Dictionary<string, string> { { "txtBG_ColorID", "03" }, { "txtBG_ColorName", code + "绿" }, { "txtBG_LowPrice", "5" }, { "txtBG_OutPrice", "6" } }, "btnAdd");
            Assert.Contains("商品信息添加成功", site.Html);
            int added = Convert.ToInt32(Db.Scalar("select BG_GoodsID from B_Goods where BG_GoodsCode=@c and BG_ColorID='03' and BG_OutPrice=6 and BG_GoodsName='旧名'", "@c", code));

            site.Get("Module/ProductManage/NewProduct.aspx?BG_GoodsCode=" + code + "&BG_GoodsID=" + added);
            // Renaming colour 03 to the name that colour 01 already has is refused.
            site.Post(new Dictionary<string, string> { { "txtBG_ColorID", "03" }, { "txtBG_ColorName", code + "色1" }, { "txtBG_LowPrice", "5" }, { "txtBG_OutPrice", "7" } }, "btnAdd");
            Assert.Contains("已存在", site.Html);
            // With a fresh id and name, the same row is updated in place: the id stays the same,
            // while colour id, name and price change.
            site.Post(new Dictionary<string, string> { { "txtBG_ColorID", "04" }, { "txtBG_ColorName", code + "墨绿" }, { "txtBG_LowPrice", "5" }, { "txtBG_OutPrice", "7" } }, "btnAdd");
            Assert.Contains("更新成功", site.Html);
            Assert.Equal("04|" + code + "墨绿|7.0000|" + code, Db.Scalar("select concat_ws('|', BG_ColorID, BG_ColorName, BG_OutPrice, BG_GoodsCode) from B_Goods where BG_GoodsID=@id", "@id", added));
        }

        [Fact]
        public void AddingAColourToAProductDeletedMeanwhileSaysItFailed()
        {
            string code = NewCode();
            NewProduct(code);
            Site site = Admin();
            site.Get("Module/ProductManage/NewProduct.aspx?BG_GoodsCode=" + code);
            // The rows are deleted after the page was loaded, so the add below has no existing
            // model row to build on.
            Db.Scalar("delete from B_Goods where BG_GoodsCode=@c", "@c", code);
            site.Post(new Dictionary<string, string> { { "txtBG_ColorID", "03" }, { "txtBG_ColorName", code + "绿" }, { "txtBG_LowPrice", "5" }, { "txtBG_OutPrice", "6" } }, "btnAdd");
            // The page reports failure, shows no success message and creates no row.
            Assert.Contains("商品信息添加失败", site.Html);
            Assert.DoesNotContain("商品信息添加成功", site.Html);
            Assert.Equal("0", Db.Scalar("select count(*) from B_Goods where BG_GoodsCode=@c", "@c", code).ToString());
        }

        [Fact]
        public void DeleteAColourAndLogIt()
        {
            string code = NewCode();
            int first = NewProduct(code);
            Site site = Admin();
            site.Get("Module/ProductManage/ProductEdit.aspx?BG_GoodsCode=" + code);
            // The first DeleteModel link removes one colour row (the one with id first, per the
            // log) and returns to ProductEdit.aspx.
            List<string> links = DeleteLinks(site, "DeleteModel.aspx");
            site.Get(links[0]);
            Assert.Contains("ProductEdit.aspx", site.Url);
            Assert.Equal("1", Db.Scalar("select count(*) from B_Goods where BG_GoodsCode=@c", "@c", code).ToString());
            // The log text is the deleted row's id followed by the model code.
            Assert.Equal("1", Db.Scalar("select count(*) from S_Logs where SL_Description like @d", "@d", "删除商品编号：" + first + ",型号:" + code + "%").ToString());
            site.Get(links[0]);   // the same colour again, from the page as it was shown
            // Because that row is gone, the page answers with a parameter error and writes no
            // second log row.
            Assert.Contains("参数错误", site.Html);
            Assert.Equal("1", Db.Scalar("select count(*) from S_Logs where SL_Description like @d", "@d", "删除商品编号：" + first + ",型号:" + code + "%").ToString());
            site.Get(links[1]);
            // Deleting the last remaining colour leaves no model to edit, so the page goes to
            // Default.aspx instead.
            Assert.Contains("Default.aspx", site.Url);
        }

        [Fact]
        public void StockAlarmListsTheGoodsBelowTheirLowStock()
        {
            string low = NewCode(), enough = NewCode(), unflagged = NewCode();
            // Both flagged models have a low-stock limit of 100. low gets no inventory at all,
            // while enough gets 500 in store 1 for each colour, which is above 100.
            NewProduct(low, "是");
            int stocked = NewProduct(enough, "是");
            NewProduct(unflagged);
            Db.Scalar("insert into B_Inventory (BI_GoodsID, BI_StoresID, BI_Stock) values (@id, 1, 500), (@id2, 1, 500)", "@id", stocked, "@id2", stocked + 1);
            Site site = Admin();
            site.Get("Module/ProductManage/ProductStockAlarm.aspx");
            Assert.Contains(low, site.Html);
            Assert.DoesNotContain(enough, site.Html);
            // unflagged also has no stock but keeps the default flag 否, so it is not listed.
            Assert.DoesNotContain(unflagged, site.Html);
        }
    }
}
