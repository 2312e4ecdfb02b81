/*
 * Tests sales return bills, which sit in T_Out and T_OutDetails with negative piece counts and are
 * seeded with the SalesDeliveryTests helpers. The tests cover the list page's filters and pager,
 * drafting a return through the page's cart service, returning a whole out bill, and editing,
 * checking and voiding on ReturnEdit.aspx. The stock asserts show that checking a return adds its
 * meters back to the store exactly once, even when a stale page posts afterwards.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace FabricErp.Tests
{
    public class SalesReturnTests
    {
        /// <summary>
        /// The service calls go through the same Site that later saves the page, and the test
        /// relies on the cart they fill being the one btnAdd reads.
        /// </summary>
        private const string Service = "Module/SalesReturn/SaleReturnService.asmx/";
        private static readonly Dictionary<string, string> None = SalesDeliveryTests.None;

        private static Site Open(string path)
        {
            Site site = new Site();
            site.Login("admin", "admin");
            site.Get("Module/SalesReturn/" + path);
            return site;
        }

        private static int Rows(Site site)
        {
            // Counts edit links in the html, one per listed return.
            return Regex.Matches(site.Html, "ReturnEdit.aspx\\?TO_OutNumber=").Count;
        }

        [Fact]
        public void ReturnsAreListedByTheirFieldsAndPaged()
        {
            int store = SalesDeliveryTests.NewStore(), goods = SalesDeliveryTests.NewGoods(store, 0);
            string customer = "客" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string first = null;
            for (int i = 0; i < 11; i++)
            {
                // Eleven returns of −1 × 10 for a unique customer; only the first is checked ('1')
                // and has original number FH + customer + 0.
                string number = SalesDeliveryTests.NewOut("销售退货单", "FH" + customer + i, customer, store, i == 0 ? "1" : "0", goods, -1, 10);
                first = first ?? number;
            }
            // Back-dating the first return lets a range ending today leave it out.
            Db.Scalar("update T_Out set TO_Created='2020-01-01' where TO_OutNumber=@o", "@o", first);
            Site site = Open("Default.aspx");
            site.Post(new Dictionary<string, string> { { "txtTO_CustomerName", customer } }, "btnSelect");
            // Searching by customer lists ten of the eleven on the first page.
            Assert.Equal(10, Rows(site));
            Assert.Contains("共11条", site.Html);
            site.Post(new Dictionary<string, string> { { "txtStartTime", DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd") },
                { "txtEndTime", DateTime.Today.ToString("yyyy-MM-dd") } }, "btnSelect");
            // Yesterday to today drops the back-dated return, leaving 10.
            Assert.Contains("共10条", site.Html);
            // With the other fields cleared, the original number and status '1' match only the
            // first return.
            site.Post(new Dictionary<string, string> { { "txtStartTime", "" }, { "txtEndTime", "" }, { "txtTO_CustomerName", "" },
                { "txtTO_OriginalNumber", "FH" + customer + "0" }, { "ddlTO_OutStatus", "1" } }, "btnSelect");
            Assert.Equal(1, Rows(site));
            Assert.Contains(first, site.Html);
            site.Post(new Dictionary<string, string> { { "txtTO_OriginalNumber", "" }, { "ddlTO_OutStatus", "" }, { "txtTO_OutNumber", first } }, "btnSelect");
            Assert.Equal(1, Rows(site));
            site.Post(new Dictionary<string, string> { { "txtTO_OutNumber", "" }, { "txtTO_CustomerName", customer } }, "btnSelect");
            // Back to the customer search, page 2 holds one row, expected to be the back-dated
            // return.
            site.Post(new Dictionary<string, string> { { "__EVENTTARGET", "ctl00$ContentPlaceHolder1$AspNetPager1" }, { "__EVENTARGUMENT", "2" } });
            Assert.Equal(1, Rows(site));
            Assert.Contains(first, site.Html);
        }

        [Fact]
        public void ReturnIsDraftedThroughTheServiceAndSaved()
        {
            int store = SalesDeliveryTests.NewStore(), goods = SalesDeliveryTests.NewGoods(store, 0);
            string original = "FH" + Guid.NewGuid().ToString("N");
            Site site = Open("ReturnAdd.aspx");
            Dictionary<string, string> form = new Dictionary<string, string>
                { { "hifKeHu", "1" }, { "txtTO_CustomerName", "客户" }, { "txtTO_OriginalNumber", original }, { "ddlStore", store.ToString() } };
            site.Post(form, "btnAdd");
            // Saving with an empty cart is refused with a request to add goods first.
            Assert.Contains("请先添加商品", site.Html);
            // Cart row 1 gets 2 pieces of 50 m at 13; the saved return must store −2 × 50 = −100 m
            // at 13 under an XSTH- number.
            site.Call(Service + "AddToCart", "{\"PID\":" + goods + "}");
            site.Call(Service + "UpdateNumberBy", "{\"RowID\":1,\"NumberBy\":2}");
            site.Call(Service + "UpdateMeterBy", "{\"RowID\":1,\"MeterBy\":50}");
            site.Call(Service + "UpdatePriceBy", "{\"RowID\":1,\"SalePrice\":13}");
            site.Post(form, "btnAdd");
            Assert.Contains("销售退货单添加成功", site.Html);
            string number = Db.Scalar("select TO_OutNumber from T_Out where TO_OriginalNumber=@r", "@r", original).ToString();
            Assert.StartsWith("XSTH-", number);
            Assert.Equal(-100m, Convert.ToDecimal(SalesDeliveryTests.Line(number, "TOD_FactQuantity")));
            Assert.Equal(13m, Convert.ToDecimal(SalesDeliveryTests.Line(number, "TOD_GoodsPrice")));
        }

        [Fact]
        public void WholeOutBillIsReturned()
        {
            int store = SalesDeliveryTests.NewStore(), goods = SalesDeliveryTests.NewGoods(store, 0);
            // A checked out bill of 2 × 50 m; returning it whole copies its line negated: −2
            // pieces and −100 m.
            string outBill = SalesDeliveryTests.NewOut("销售发货单", "", "客户", store, "1", goods, 2, 50);
            Site site = Open("ZhengDanReturnAdd.aspx?TO_OutNumber=" + outBill);
            site.Post(new Dictionary<string, string> { { "ddlStore", store.ToString() } }, "btnAdd");
            Assert.Contains("销售退货单添加成功", site.Html);
            string number = Db.Scalar("select TO_OutNumber from T_Out where TO_OriginalNumber=@r", "@r", outBill).ToString();
            Assert.Equal(-2, Convert.ToInt32(SalesDeliveryTests.Line(number, "TOD_NumberBy")));
            Assert.Equal(-100m, Convert.ToDecimal(SalesDeliveryTests.Line(number, "TOD_Quantity")));
        }

        [Fact]
        public void ReturnIsEditedCheckedAndCancelled()
        {
            int store = SalesDeliveryTests.NewStore(), goods = SalesDeliveryTests.NewGoods(store, 100);
            string number = SalesDeliveryTests.NewOut("销售退货单", "", "客户", store, "0", goods, -2, 50);
            Site site = Open("ReturnEdit.aspx?TO_OutNumber=" + number);
            site.Post(new Dictionary<string, string> { { "__EVENTTARGET", SalesDeliveryTests.Grid }, { "__EVENTARGUMENT", "Edit$0" } });
            // The return starts at −2 × 50; the edit posts 3 pieces, 50 m and price 9, yet the
            // stored quantity must be −150, so the page supplies the sign.
            site.Post(new Dictionary<string, string> { { "gvList$ctl02$txtTOD_NumberBy", "3" }, { "gvList$ctl02$txtTOD_MeterBy", "50" },
                { "gvList$ctl02$txtTOD_GoodsPrice", "9" }, { "__EVENTTARGET", SalesDeliveryTests.Grid }, { "__EVENTARGUMENT", "Update$0" } });
            Assert.Equal(-150m, Convert.ToDecimal(SalesDeliveryTests.Line(number, "TOD_FactQuantity")));
            site.Get("Module/SalesReturn/ReturnEdit.aspx?TO_OutNumber=" + number);
            // Checking adds 150 to the 100 in stock, giving 250.
            site.Post(None, "btnFinish");
            Assert.Equal("1", SalesDeliveryTests.Out(number, "TO_OutStatus"));
            Assert.Equal(250m, SalesDeliveryTests.Stock(goods, store));

            string other = SalesDeliveryTests.NewOut("销售退货单", "", "客户", store, "0", goods, -1, 50);
            site.Get("Module/SalesReturn/ReturnEdit.aspx?TO_OutNumber=" + other);
            // An unchecked return is voided to status '2'.
            site.Post(None, "btnBad");
            Assert.Equal("2", SalesDeliveryTests.Out(other, "TO_OutStatus"));
        }

        [Fact]
        public void StaleReturnPageNeitherChecksAgainNorUndoesTheCheck()
        {
            int store = SalesDeliveryTests.NewStore(), goods = SalesDeliveryTests.NewGoods(store, 100);
            string number = SalesDeliveryTests.NewOut("销售退货单", "", "客户", store, "0", goods, -2, 50);
            // Both pages are opened before either posts.
            Site first = Open("ReturnEdit.aspx?TO_OutNumber=" + number), stale = Open("ReturnEdit.aspx?TO_OutNumber=" + number);
            first.Post(None, "btnFinish");
            stale.Post(None, "btnFinish");
            // The first check adds 2 × 50 = 100 to the 100 in stock; the stale check must not add
            // it again.
            Assert.Equal(200m, SalesDeliveryTests.Stock(goods, store));
            // The stale save must not undo status '1'.
            stale.Post(None, "btnSave");
            Assert.Equal("1", SalesDeliveryTests.Out(number, "TO_OutStatus"));

            string voided = SalesDeliveryTests.NewOut("销售退货单", "", "客户", store, "0", goods, -1, 50);
            first = Open("ReturnEdit.aspx?TO_OutNumber=" + voided);
            stale = Open("ReturnEdit.aspx?TO_OutNumber=" + voided);
            first.Post(None, "btnBad");
            // A check from a page opened before the void must leave the return voided and the
            // stock at 200.
            stale.Post(None, "btnFinish");
            Assert.Equal("2", SalesDeliveryTests.Out(voided, "TO_OutStatus"));
            Assert.Equal(200m, SalesDeliveryTests.Stock(goods, store));
        }
    }
}
