/*
 * Integration tests of the opening stock bill (期初入库单) pages and their BeginStocksService web
 * methods. Each test makes its own store and good, logs in as admin and drives the pages through
 * posted forms and service calls. SQL selects then check the T_In, T_InDetails, B_Inventory and
 * B_InventoryDetails rows. The tests cover building and saving a draft, refused saves, editing,
 * checking and printing a bill, checks from a stale page, and sum upkeep after line edits.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace FabricErp.Tests
{
    public class BeginStocksTests
    {
        private const string Service = "Module/BeginStocks/BeginStocksService.asmx/";

        /// <summary>A new store and a new good (price 10); returns their ids.</summary>
        internal static int[] StoreAndGood()
        {
            // An eight-character random name keeps every run's store and good apart from earlier
            // ones; the same name serves as the good's code and name.
            string name = "t" + System.Guid.NewGuid().ToString("N").Substring(0, 8);
            int store = Db.Insert("insert into B_Stores (BS_StoresName) values (@n)", "@n", name);
            int good = Db.Insert("insert into B_Goods (BG_GoodsCode, BG_GoodsName, BG_ColorID, BG_InPrice, BG_SupplierID)"
                + " values (@n, @n, 'C1', 10, 1)", "@n", name);
            return new[] { store, good };
        }

        private static Site OpenAdd()
        {
            Site site = new Site();
            site.Login("admin", "admin");
            site.Get("Module/BeginStocks/InAdd.aspx");
            return site;
        }

        [Fact]
        public void DraftIsBuiltThroughTheServiceAndSaved()
        {
            int[] ids = StoreAndGood();
            Site site = OpenAdd();
            // The bill number is read from the rendered input whose value starts with QCRK-, so
            // the saved bill can be found by it later.
            string number = Regex.Match(site.Html, "value=\"(QCRK-[^\"]+)\"").Groups[1].Value;
            // Adding the same good twice gives two draft rows, RowID 1 and 2, which the later
            // update of row 1 and delete of row 2 rely on.
            site.Call(Service + "AddToCart", "{\"PID\":" + ids[1] + "}");
            site.Call(Service + "AddToCart", "{\"PID\":" + ids[1] + "}");
            Assert.Contains("true", site.Call(Service + "UpdateNumberBy", "{\"RowID\":1,\"NumberBy\":2}"));
            site.Call(Service + "UpdateMeterBy", "{\"RowID\":1,\"MeterBy\":25.5}");
            site.Call(Service + "UpdatePriceBy", "{\"RowID\":1,\"SalePrice\":12}");
            Assert.Contains("true", site.Call(Service + "DeleteFromCart", "{\"RowID\":2}"));
            // Row 1 ends with 2 pieces of 25.5 meters at price 12, which is 51 meters and 51 × 12
            // = 612. Row 2 has been deleted, so the total is 612.
            Assert.Contains("612", site.Call(Service + "GetTotalMoney", "{}"));
            // Button3 posts back so that the page redraws its totals, and the page must then show
            // 51 meters.
            site.Post(new Dictionary<string, string>(), "Button3");
            Assert.Contains("总米数：51", site.Html);

            site.Post(new Dictionary<string, string> { { "ddlStore", ids[0].ToString() } }, "btnAdd");
            Assert.Contains("期初入库单添加成功", site.Html);
            Assert.Equal("期初入库单", Db.Scalar("select TI_InType from T_In where TI_InNumber=@n and TI_WareHouseID=@s", "@n", number, "@s", ids[0]));
            // The meters are summed as NumberBy × MeterBy over lines priced 12, so only the edited
            // line counts: 2 × 25.5 = 51.
            Assert.Equal(51m, Db.Scalar("select sum(TID_NumberBy*TID_MeterBy) from T_InDetails where TID_InNumber=@n and TID_GoodsPrice=12", "@n", number));
            Assert.Equal(612m, Db.Scalar("select TI_SumMoney from T_In where TI_InNumber=@n", "@n", number));
        }

        [Fact]
        public void GoodInACheckedBillOfTheStoreAndEmptyDraftAreRefused()
        {
            int[] ids = StoreAndGood();
            Db.Scalar("update B_Goods set BG_GoodsName='棉''布' where BG_GoodsID=@g", "@g", ids[1]);
            // A checked bill (TI_InStatus '1') of the same store already holds the good, so a new
            // opening bill for it must be refused.
            Db.Scalar("insert into T_In (TI_InNumber, TI_InType, TI_InStatus, TI_WareHouseID) values (@n, '期初入库单', '1', @s);"
                + " insert into T_InDetails (TID_InNumber, TID_GoodsID) values (@n, @g)", "@n", "QCRK-T" + ids[1], "@s", ids[0], "@g", ids[1]);
            Site site = OpenAdd();
            // Saving before any good is in the draft must be refused first.
            site.Post(new Dictionary<string, string> { { "ddlStore", ids[0].ToString() } }, "btnAdd");
            Assert.Contains("请先添加商品", site.Html);
            site.Call(Service + "AddToCart", "{\"PID\":" + ids[1] + "}");
            site.Post(new Dictionary<string, string> { { "ddlStore", ids[0].ToString() } }, "btnAdd");
            Assert.Contains("QCRK-T" + ids[1] + "中存在", site.Html);
            Assert.Contains("商品名称：棉\\u0027布,", site.Html);
            // The count is 1 because only the seeded bill exists and no new one was saved. It is
            // compared with 1L because the count comes back as a long.
            Assert.Equal(1L, Db.Scalar("select count(*) from T_In where TI_WareHouseID=@s", "@s", ids[0]));
        }

        [Fact]
        public void BillIsEditedCheckedPrintedAndShownForPrintClear()
        {
            int[] ids = StoreAndGood();
            string number = "QCRK-E" + ids[1];
            // Seeds an unchecked bill (status '0') with one line of 1 piece of 20 meters at price
            // 10; the trailing select returns its TI_ID.
            int id = System.Convert.ToInt32(Db.Scalar("insert into T_In (TI_InNumber, TI_InType, TI_InStatus, TI_WareHouseID, TI_WareHouse, TI_CreateUser, TI_SupplierID)"
                + " values (@n, '期初入库单', '0', @s, 'S', 'admin', 0); insert into T_InDetails (TID_InNumber, TID_GoodsID, TID_NumberBy, TID_MeterBy, TID_GoodsPrice)"
                + " values (@n, @g, 1, 20, 10); select TI_ID from T_In where TI_InNumber=@n", "@n", number, "@s", ids[0], "@g", ids[1]));
            Site site = new Site();
            site.Login("admin", "admin");
            site.Get("Module/BeginStocks/InEdit.aspx?TI_InNumber=" + number);
            // Editing to 3 pieces of 30 meters must store a quantity of 3 × 30 = 90.
            site.Post(new Dictionary<string, string> { { "txtNumberBy", "3" }, { "txtMeterBy", "30" }, { "ddlStore", ids[0].ToString() } }, "btnEdit");
            Assert.Contains("编辑成功", site.Html);
            Assert.Equal(90m, Db.Scalar("select TID_Quantity from T_InDetails where TID_InNumber=@n", "@n", number));

            site.Get("Module/BeginStocks/InEdit.aspx?TI_ID=" + id);
            // btnFinish checks the bill. The page is reopened so that its state comes from the
            // stored row and not from the postback.
            site.Post(new Dictionary<string, string>(), "btnFinish");
            site.Get("Module/BeginStocks/InEdit.aspx?TI_ID=" + id);
            Assert.Contains("已审核", site.Html);
            foreach (string button in new[] { "btnEdit", "btnSave", "btnFinish", "btnBad" })
                Assert.Matches(button + "\"[^>]*disabled", site.Html);
            Assert.Equal("1", Db.Scalar("select TI_InStatus from T_In where TI_ID=@id", "@id", id));
            // Checking books the bill's 90 meters into the store's stock.
            Assert.Equal(90m, Db.Scalar("select BI_Stock from B_Inventory where BI_GoodsID=@g and BI_StoresID=@s", "@g", ids[1], "@s", ids[0]));

            site.Get("Module/BeginStocks/PrintBill.aspx?TI_ID=" + id);
            Assert.Contains(number, site.Html);
            // 900 is 90 meters × price 10. The creator 'admin' must print as 管理员.
            Assert.Contains("value=\"900\"", site.Html);
            Assert.Contains("管理员", site.Html);
            site.Get("Module/BeginStocks/PrintClear.aspx?TI_ID=" + id);
            Assert.Matches("chkTI_InStatus\\$1\" disabled=\"disabled\" checked", site.Html);
        }

        [Fact]
        public void BillCheckedInAnotherTabIsNotCheckedOrSavedAgainFromTheStalePage()
        {
            int[] ids = StoreAndGood();
            string number = "QCRK-S" + ids[1];
            int id = System.Convert.ToInt32(Db.Scalar("insert into T_In (TI_InNumber, TI_InType, TI_InStatus, TI_WareHouseID, TI_WareHouse, TI_CreateUser, TI_SupplierID)"
                + " values (@n, '期初入库单', '0', @s, 'S', 'admin', 0); insert into T_InDetails (TID_InNumber, TID_GoodsID, TID_NumberBy, TID_MeterBy, TID_Quantity, TID_GoodsPrice)"
                + " values (@n, @g, 2, 20, 40, 10); select TI_ID from T_In where TI_InNumber=@n", "@n", number, "@s", ids[0], "@g", ids[1]));
            // Two separate logins open the same unchecked bill; the second one checks it, and the
            // first is left holding the old page.
            Site stale = new Site();
            stale.Login("admin", "admin");
            stale.Get("Module/BeginStocks/InEdit.aspx?TI_ID=" + id);
            Site other = new Site();
            other.Login("admin", "admin");
            other.Get("Module/BeginStocks/InEdit.aspx?TI_ID=" + id);
            other.Post(new Dictionary<string, string>(), "btnFinish");
            Assert.Equal(40m, Db.Scalar("select BI_Stock from B_Inventory where BI_GoodsID=@g and BI_StoresID=@s", "@g", ids[1], "@s", ids[0]));

            // Each of check, save and edit posted from the stale page must be refused with its own
            // message, and must leave the status at '1' and the stock at 40.
            foreach (string button in new[] { "btnFinish", "btnSave", "btnEdit" })
            {
                stale.Post(new Dictionary<string, string>(), button);
                Assert.Equal("1", Db.Scalar("select TI_InStatus from T_In where TI_ID=@id", "@id", id));
                Assert.Equal(40m, Db.Scalar("select BI_Stock from B_Inventory where BI_GoodsID=@g and BI_StoresID=@s", "@g", ids[1], "@s", ids[0]));
                Assert.Contains(button == "btnFinish" ? "只有状态为未审核可以审核" : "未审核的斯初入库单才可以修改", stale.Html);
            }
            // A single inventory detail row proves the bill was booked only once.
            Assert.Equal(1L, Db.Scalar("select count(*) from B_InventoryDetails where BID_InOutNumber=@n", "@n", number));
        }

        [Fact]
        public void SumStaysAfterALineIsDeletedAndTheRemarksSavedAndAClearedPriceCountsAs0()
        {
            int[] ids = StoreAndGood();
            string number = "QCRK-L" + ids[1];
            // The two lines hold 40 and 30 meters at price 10, and the stored sum is 700, which is
            // 400 + 300.
            int id = System.Convert.ToInt32(Db.Scalar("insert into T_In (TI_InNumber, TI_InType, TI_InStatus, TI_WareHouseID, TI_WareHouse, TI_CreateUser, TI_SupplierID, TI_SumMoney)"
                + " values (@n, '期初入库单', '0', @s, 'S', 'admin', 0, 700); insert into T_InDetails (TID_InNumber, TID_GoodsID, TID_NumberBy, TID_MeterBy, TID_Quantity, TID_GoodsPrice)"
                + " values (@n, @g, 2, 20, 40, 10), (@n, @g, 1, 30, 30, 10); select TI_ID from T_In where TI_InNumber=@n", "@n", number, "@s", ids[0], "@g", ids[1]));
            // The grid's posted name goes in __EVENTTARGET, the standard ASP.NET postback field.
            // Delete$1 removes the second row, the one with 30 meters.
            string grid = "ctl00$ContentPlaceHolder1$gvList";
            Site site = new Site();
            site.Login("admin", "admin");
            site.Get("Module/BeginStocks/InEdit.aspx?TI_ID=" + id);
            site.Post(new Dictionary<string, string> { { "__EVENTTARGET", grid }, { "__EVENTARGUMENT", "Delete$1" } });
            site.Post(new Dictionary<string, string> { { "txtTI_Remarks", "改" } }, "btnSave");
            Assert.Contains("斯初入库单修改成功", site.Html);
            // After the delete, saving the remarks must leave the sum at the remaining 40 × 10 =
            // 400 and not at the old 700.
            Assert.Equal(400m, Db.Scalar("select TI_SumMoney from T_In where TI_ID=@id and TI_Remarks='改'", "@id", id));

            site.Get("Module/BeginStocks/InEdit.aspx?TI_ID=" + id);
            site.Post(new Dictionary<string, string> { { "__EVENTTARGET", grid }, { "__EVENTARGUMENT", "Edit$0" } });
            // The row is edited with its price box cleared; the empty price must be stored as 0,
            // and the bill's sum then drops to 0.
            site.Post(new Dictionary<string, string> { { "__EVENTTARGET", grid }, { "__EVENTARGUMENT", "Update$0" }, { "txtTID_GoodsPrice", "" } });
            Assert.Equal(0m, Db.Scalar("select TID_GoodsPrice from T_InDetails where TID_InNumber=@n", "@n", number));
            Assert.Equal(0m, Db.Scalar("select TI_SumMoney from T_In where TI_ID=@id", "@id", id));
        }
    }
}
