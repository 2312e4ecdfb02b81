/*
 * Tests purchase orders and purchase receipts through their pages. Orders and receipts are seeded
 * with Db.Insert, and each test gets a new store and good from BeginStocksTests.StoreAndGood
 * (ids[0] is used as the store and ids[1] as the good). Pick, Type and Click mimic the postbacks
 * of a drop-down change, a text box's TextChanged and an image-button click. The flow runs from
 * order to receipt to approval, after which inventory and the supplier balance change. Receipt
 * status '0' is unapproved, '1' approved, and '2' is what btnBad sets; the tests also check each
 * order's TP_Progress.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace FabricErp.Tests
{
    public class PurchaseTests
    {
        /// <summary>A new good of supplier 1 (price 10) in a new store; returns the good's and the store's ids.</summary>
        /// <summary>A purchase order (progress 0) of 4 pieces of 50 metres at 10 of each good.</summary>
        private static string PurchaseOrder(params int[] goods)
        {
            // Order numbers use the CGDD- prefix plus T and 8 GUID hex digits, and are unique per
            // call.
            string number = "CGDD-T" + System.Guid.NewGuid().ToString("N").Substring(0, 8);
            Db.Insert("insert into T_Purchase (TP_PurchaseNumber, TP_Progress, TP_SupplierID, TP_SupplierName) values (@n, '0', 1, '供货商')", "@n", number);
            // Each good gets one line of 4 pieces × 50 metres = 200 metres at price 10.
            foreach (int g in goods)
                Db.Insert("insert into T_PurchaseDetails (TPD_PurchaseNumber, TPD_GoodsID, TPD_NumberBy, TPD_MeterBy, TPD_Quantity, TPD_GoodsPrice)"
                    + " values (@n, @g, 4, 50, 200, 10)", "@n", number, "@g", g);
            return number;
        }

        private static Site Open(string page)
        {
            Site site = new Site();
            site.Login("admin", "admin");
            site.Get(page);
            return site;
        }

        private static void Pick(Site site, string list, string value)
        {
            // Sends the chosen value with __EVENTTARGET set to the list, so the page runs the
            // list's change handler.
            site.Post(new Dictionary<string, string> { { list, value }, { "__EVENTTARGET", site.FullName(list) } });
        }

        /// <summary>Types into the text box of the grid's row (0-based) and posts it back as its TextChanged does.</summary>
        private static void Type(Site site, string box, int row, string value)
        {
            // Finds every input whose name ends in $box and takes the row-th one, so row 0 is the
            // grid's first line in page order.
            string name = Regex.Matches(site.Html, "name=\"([^\"]*\\$" + box + ")\"")[row].Groups[1].Value;
            site.Post(new Dictionary<string, string> { { name, value }, { "__EVENTTARGET", name } });
        }

        /// <summary>Ticks the box and clicks the image button.</summary>
        private static void Click(Site site, string box, string button)
        {
            string name = site.FullName(button);
            // An image button is detected by its .x and .y coordinates in the post; "on" is the
            // value a ticked checkbox sends.
            site.Post(new Dictionary<string, string> { { box, "on" }, { name + ".x", "1" }, { name + ".y", "1" } });
        }

        private static string Cbx(Site site, int row)
        {
            // Returns the full name of the row-th row's checkbox, in page order.
            return Regex.Matches(site.Html, "name=\"([^\"]*\\$cbx)\"")[row].Groups[1].Value;
        }

        [Fact]
        public void PurchaseOrderIsRaisedFromASalesOrdersLines()
        {
            int[] ids = BeginStocksTests.StoreAndGood();
            string order = "XSDD-T" + ids[1];
            Db.Insert("insert into T_Orders (TO_OrderNumber, TO_Progress) values (@n, '0')", "@n", order);
            // The sales order has one line of 4 × 50 = 200 metres, which the page shows as its
            // total metres once picked.
            Db.Insert("insert into T_OrderDetails (TOD_OrderNumber, TOD_GoodsID, TOD_NumberBy, TOD_MeterBy, TOD_Quantity) values (@n, @g, 4, 50, 200)", "@n", order, "@g", ids[1]);
            Site site = Open("Module/PurchaseManage/PurchaseAdd.aspx");
            Pick(site, "ddlShipOrder", order);
            // The page pre-fills a new CGDD number, which is read here to find the saved order.
            string number = Regex.Match(site.Html, "value=\"(CGDD-[^\"]+)\"").Groups[1].Value;
            Assert.Contains("销售订单总米数：<font color='red'>200", site.Html);
            // At 3 pieces the line is 3 × 50 = 150 metres; at price 9 that makes 150 × 9 = 1350,
            // both in the total shown and in TP_SumMoney.
            Type(site, "txtTPD_NumberBy", 0, "3");
            Type(site, "txtTPD_GoodsPrice", 0, "9");
            Assert.Contains("总金额:1350", site.Html);
            // hifGongYing carries the supplier id (1) and the text box its name, and both are
            // posted with the add.
            site.Post(new Dictionary<string, string> { { "hifGongYing", "1" }, { "txtTP_SupplierName", "供货商" } }, "btnAdd");
            Assert.Contains("采购订单添加成功", site.Html);
            Assert.Equal(order, Db.Scalar("select TP_OrderNumber from T_Purchase where TP_PurchaseNumber=@n", "@n", number));
            Assert.Equal(1350m, Db.Scalar("select TP_SumMoney from T_Purchase where TP_PurchaseNumber=@n", "@n", number));
            Assert.Equal(150m, Db.Scalar("select TPD_Quantity from T_PurchaseDetails where TPD_PurchaseNumber=@n and TPD_GoodsPrice=9", "@n", number));
        }

        [Fact]
        public void GoodsAreReceivedAgainstAPurchaseOrder()
        {
            int[] ids = BeginStocksTests.StoreAndGood();
            int[] other = BeginStocksTests.StoreAndGood();
            string order = PurchaseOrder(ids[1], other[1]);
            Site site = Open("Module/PurchaseReceive/InAdd.aspx");
            // The receipt number (CGSH-) is read before any postback changes the page.
            string number = Regex.Match(site.Html, "value=\"(CGSH-[^\"]+)\"").Groups[1].Value;
            Pick(site, "ddlRsPurchase", order);
            Type(site, "txtTID_NumberBy", 0, "2");
            // The totals below come out only if the copy of row 0 is placed after the other good's
            // row. The rows then read good, other, copy; deleting row 1 drops the other good, and
            // row 1 becomes the copy, set to 1 piece. That gives 2 + 1 = 3 pieces and 3 × 50 = 150
            // metres, in 2 lines of the same good.
            Click(site, Cbx(site, 0), "imgbtnCopy");
            Click(site, Cbx(site, 1), "imgbtnDelete");
            Type(site, "txtTID_NumberBy", 1, "1");
            Assert.Contains("总件数:3", site.Html);
            site.Post(new Dictionary<string, string> { { "ddlStore", ids[0].ToString() } }, "btnAdd");
            Assert.Contains("采购收货单添加成功", site.Html);
            Assert.Equal(order, Db.Scalar("select TI_OriginalNumber from T_In where TI_InNumber=@n and TI_InType='采购收货单' and TI_InStatus='0'", "@n", number));
            Assert.Equal(150m, Db.Scalar("select sum(TID_Quantity) from T_InDetails where TID_InNumber=@n and TID_GoodsID=@g", "@n", number, "@g", ids[1]));
            Assert.Equal(2L, Db.Scalar("select count(*) from T_InDetails where TID_InNumber=@n", "@n", number));
            // Saving the receipt moves the order's progress from '0' to '1'.
            Assert.Equal("1", Db.Scalar("select TP_Progress from T_Purchase where TP_PurchaseNumber=@n", "@n", order));
        }

        [Fact]
        public void ReceiptOverTheOrderAndReceiptWithoutFilledLinesAreRefused()
        {
            int[] ids = BeginStocksTests.StoreAndGood();
            string order = PurchaseOrder(ids[1]);
            Site site = Open("Module/PurchaseReceive/InAdd.aspx");
            Pick(site, "ddlRsPurchase", order);
            // 5 pieces × 50 = 250 metres exceeds the 200 ordered, so the save is refused.
            Type(site, "txtTID_NumberBy", 0, "5");
            site.Post(new Dictionary<string, string> { { "ddlStore", ids[0].ToString() } }, "btnAdd");
            Assert.Contains("大于采购单总米数，无法保存", site.Html);
            Type(site, "txtTID_NumberBy", 0, "");
            site.Post(new Dictionary<string, string> { { "ddlStore", ids[0].ToString() } }, "btnAdd");
            Assert.Contains("请将信息填写完整后保存", site.Html);
            // Db.Scalar yields null when no row matches, so this shows neither attempt wrote a
            // receipt.
            Assert.Null(Db.Scalar("select TI_ID from T_In where TI_OriginalNumber=@n", "@n", order));
        }

        /// <summary>A receipt (status 0) of 2 pieces of 50 metres of the good against the order.</summary>
        private static string Receipt(string order, int[] ids)
        {
            // The receipt is unapproved, for 2 × 50 = 100 metres at 10, into store ids[0] from
            // supplier 1, with no check user yet.
            string number = "CGSH-T" + System.Guid.NewGuid().ToString("N").Substring(0, 8);
            Db.Insert("insert into T_In (TI_InNumber, TI_InType, TI_InStatus, TI_OriginalNumber, TI_SupplierID, TI_SupplierName, TI_WareHouseID, TI_WareHouse, TI_CreateUser, TI_CheckUser)"
                + " values (@n, '采购收货单', '0', @o, 1, '供货商', @s, 'S', 'admin', '')", "@n", number, "@o", order, "@s", ids[0]);
            Db.Insert("insert into T_InDetails (TID_InNumber, TID_GoodsID, TID_NumberBy, TID_MeterBy, TID_Quantity, TID_GoodsPrice) values (@n, @g, 2, 50, 100, 10)",
                "@n", number, "@g", ids[1]);
            return number;
        }

        [Fact]
        public void ReceiptIsEditedCheckedAndCancelled()
        {
            int[] ids = BeginStocksTests.StoreAndGood();
            string order = PurchaseOrder(ids[1]);
            string number = Receipt(order, ids);
            Site site = Open("Module/PurchaseReceive/InEdit.aspx?TI_InNumber=" + number);
            // The grid's postback name is read from its Edit link, where the quotes appear
            // HTML-encoded as &#39;.
            string grid = Regex.Match(site.Html, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;Edit").Groups[1].Value;
            // Edit$0 puts row 0 into edit mode; the update link's own postback target is then read
            // from the page.
            site.Post(new Dictionary<string, string> { { "__EVENTTARGET", grid }, { "__EVENTARGUMENT", "Edit$0" } });
            string update = Regex.Match(site.Html, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;&#39;\\)\">更新").Groups[1].Value;
            // 5 pieces gives 250 metres, which exceeds the order's 200, so it is refused. 3 pieces
            // gives 150 metres, which is saved.
            site.Post(new Dictionary<string, string> { { "txtTID_NumberBy", "5" }, { "__EVENTTARGET", update } });
            Assert.Contains("采购收货单总米数大于采购订单总米数", site.Html);
            site.Post(new Dictionary<string, string> { { "txtTID_NumberBy", "3" }, { "__EVENTTARGET", update } });
            Assert.Equal(150m, Db.Scalar("select TID_Quantity from T_InDetails where TID_InNumber=@n", "@n", number));

            site.Get("Module/PurchaseReceive/InEdit.aspx?TI_InNumber=" + number);
            // Approval sets status '1' and records admin as checker, and adds the receipt's 150
            // metres to the good's stock in that store.
            site.Post(new Dictionary<string, string>(), "btnFinish");
            Assert.Equal("admin", Db.Scalar("select TI_CheckUser from T_In where TI_InNumber=@n and TI_InStatus='1'", "@n", number));
            Assert.Equal(150m, Db.Scalar("select BI_Stock from B_Inventory where BI_GoodsID=@g and BI_StoresID=@s", "@g", ids[1], "@s", ids[0]));
            site.Get("Module/PurchaseReceive/InEdit.aspx?TI_InNumber=" + number);
            // Only after approval does the page offer the print link for the receipt.
            Assert.Contains("PrintBill.aspx?TI_InNumber=" + number, site.Html);

            string second = Receipt(order, ids);
            site.Get("Module/PurchaseReceive/InEdit.aspx?TI_InNumber=" + second);
            // btnBad sets the second receipt to status '2'; the order's progress reads '1'
            // afterwards.
            site.Post(new Dictionary<string, string>(), "btnBad");
            Assert.Equal("2", Db.Scalar("select TI_InStatus from T_In where TI_InNumber=@n", "@n", second));
            Assert.Equal("1", Db.Scalar("select TP_Progress from T_Purchase where TP_PurchaseNumber=@n", "@n", order));
        }

        [Fact]
        public void MistypedOrClearedCountsAndPricesCountAsBlank()
        {
            int[] ids = BeginStocksTests.StoreAndGood();
            string sale = "XSDD-T" + ids[1];
            Db.Insert("insert into T_Orders (TO_OrderNumber, TO_Progress) values (@n, '0')", "@n", sale);
            Db.Insert("insert into T_OrderDetails (TOD_OrderNumber, TOD_GoodsID, TOD_NumberBy, TOD_MeterBy, TOD_Quantity) values (@n, @g, 4, 50, 200)", "@n", sale, "@g", ids[1]);
            Site site = Open("Module/PurchaseManage/PurchaseAdd.aspx");
            Pick(site, "ddlShipOrder", sale);
            // A price that fails to parse leaves the piece total at 4, while a mistyped count
            // counts as 0 pieces, so the add is refused as incomplete.
            Type(site, "txtTPD_GoodsPrice", 0, "9x");
            Assert.Contains("总件数:4", site.Html);
            Type(site, "txtTPD_NumberBy", 0, "3x");
            Assert.Contains("总件数:0", site.Html);
            site.Post(new Dictionary<string, string> { { "hifGongYing", "1" }, { "txtTP_SupplierName", "供货商" } }, "btnAdd");
            Assert.Contains("请将信息填写完整后保存", site.Html);

            string order = PurchaseOrder(ids[1]);
            site.Get("Module/PurchaseReceive/InAdd.aspx");
            Pick(site, "ddlRsPurchase", order);
            Type(site, "txtTID_NumberBy", 0, "2x");
            Assert.Contains("总件数:0", site.Html);

            string number = Receipt(order, ids);
            site.Get("Module/PurchaseReceive/InEdit.aspx?TI_InNumber=" + number);
            string grid = Regex.Match(site.Html, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;Edit").Groups[1].Value;
            site.Post(new Dictionary<string, string> { { "__EVENTTARGET", grid }, { "__EVENTARGUMENT", "Edit$0" } });
            string update = Regex.Match(site.Html, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;&#39;\\)\">更新").Groups[1].Value;
            // A cleared count is saved as 0 pieces rather than rejected.
            site.Post(new Dictionary<string, string> { { "txtTID_NumberBy", "" }, { "__EVENTTARGET", update } });
            Assert.Equal(0, Db.Scalar("select TID_NumberBy from T_InDetails where TID_InNumber=@n", "@n", number));
        }

        [Fact]
        public void ZeroPriceWarningNamesGoodsWithAQuote()
        {
            int[] ids = BeginStocksTests.StoreAndGood();
            // The name gains an apostrophe (doubled in the SQL literal) and the code an ampersand,
            // which the page must show as &amp;.
            Db.Scalar("update B_Goods set BG_GoodsName=concat(BG_GoodsName, '''s'), BG_GoodsCode=concat(BG_GoodsCode, '&1') where BG_GoodsID=@g", "@g", ids[1]);
            string number = Receipt(PurchaseOrder(ids[1]), ids);
            Db.Scalar("update T_InDetails set TID_GoodsPrice=0 where TID_InNumber=@n", "@n", number);
            Site site = Open("Module/PurchaseReceive/InEdit.aspx?TI_InNumber=" + number);
            Assert.Contains("&amp;1", site.Html);
            site.Post(new Dictionary<string, string>(), "btnFinish");
            Assert.Contains("\\u0027s,型号:", site.Html);
            Assert.Equal("0", Db.Scalar("select TI_InStatus from T_In where TI_InNumber=@n", "@n", number));
        }

        [Fact]
        public void LinesChangeOnlyWithTheEditRightAndTheOrderFollowsADelete()
        {
            int[] ids = BeginStocksTests.StoreAndGood();
            string order = PurchaseOrder(ids[1]);
            string number = Receipt(order, ids);
            // A second line of 100 metres makes the receipt 200 metres, and the order's progress
            // is set to '2' beforehand.
            Db.Insert("insert into T_InDetails (TID_InNumber, TID_GoodsID, TID_NumberBy, TID_MeterBy, TID_Quantity, TID_GoodsPrice) values (@n, @g, 2, 50, 100, 10)",
                "@n", number, "@g", ids[1]);
            Db.Scalar("update T_Purchase set TP_Progress='2' where TP_PurchaseNumber=@n", "@n", order);
            Site site = new Site();
            site.Login(Db.NewUser(false, "/Module/PurchaseReceive/InEdit.aspx", "S004M006F004"), "pw");
            site.Get("Module/PurchaseReceive/InEdit.aspx?TI_InNumber=" + number);
            string grid = Regex.Match(site.Html, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;Edit").Groups[1].Value;
            site.Post(new Dictionary<string, string> { { "__EVENTTARGET", grid }, { "__EVENTARGUMENT", "Delete$0" } });
            // The user made by Db.NewUser with these arguments can neither delete nor update a
            // line, and the total stays 200.
            Assert.Contains("你没有权限操作", site.Html);
            site.Post(new Dictionary<string, string> { { "__EVENTTARGET", grid }, { "__EVENTARGUMENT", "Edit$0" } });
            string update = Regex.Match(site.Html, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;&#39;\\)\">更新").Groups[1].Value;
            site.Post(new Dictionary<string, string> { { "txtTID_NumberBy", "1" }, { "__EVENTTARGET", update } });
            Assert.Contains("你没有权限操作", site.Html);
            Assert.Equal(200m, Db.Scalar("select sum(TID_Quantity) from T_InDetails where TID_InNumber=@n", "@n", number));

            site = Open("Module/PurchaseReceive/InEdit.aspx?TI_InNumber=" + number);
            // Admin deletes row 0 with the same grid name; 100 metres remain and the order's
            // progress drops back to '1'.
            site.Post(new Dictionary<string, string> { { "__EVENTTARGET", grid }, { "__EVENTARGUMENT", "Delete$0" } });
            Assert.Equal(100m, Db.Scalar("select sum(TID_Quantity) from T_InDetails where TID_InNumber=@n", "@n", number));
            Assert.Equal("1", Db.Scalar("select TP_Progress from T_Purchase where TP_PurchaseNumber=@n", "@n", order));
        }

        [Fact]
        public void StalePageNeitherApprovesNorSavesAnApprovedReceiptAgain()
        {
            int[] ids = BeginStocksTests.StoreAndGood();
            string number = Receipt(PurchaseOrder(ids[1]), ids);
            int supplier = Db.Insert("insert into B_Suppliers (BS_SupplierName) values ('供货商')");
            Db.Scalar("update T_In set TI_SupplierID=@s where TI_InNumber=@n", "@s", supplier, "@n", number);
            Site first = Open("Module/PurchaseReceive/InEdit.aspx?TI_InNumber=" + number);
            // Both sessions load the receipt while it is still unapproved.
            Site second = Open("Module/PurchaseReceive/InEdit.aspx?TI_InNumber=" + number);
            first.Post(new Dictionary<string, string>(), "btnFinish");
            // Approval adds the receipt's 100 metres × 10 = 1000 to the supplier's BS_QiChuMoney.
            Assert.Equal(1000m, Db.Scalar("select BS_QiChuMoney from B_Suppliers where BS_SupplierID=@s", "@s", supplier));
            // The stale page's approve and save are both refused, so stock stays 100 and the
            // balance 1000: the approval took effect once.
            second.Post(new Dictionary<string, string>(), "btnFinish");
            Assert.Contains("只有状态为未审核可以审核", second.Html);
            second.Post(new Dictionary<string, string> { { "txtTI_Remarks", "改" } }, "btnSave");
            Assert.Contains("未审核的采购收货单才可以修改", second.Html);
            Assert.Equal("1", Db.Scalar("select TI_InStatus from T_In where TI_InNumber=@n", "@n", number));
            Assert.Equal(100m, Db.Scalar("select BI_Stock from B_Inventory where BI_GoodsID=@g and BI_StoresID=@s", "@g", ids[1], "@s", ids[0]));
            Assert.Equal(1000m, Db.Scalar("select BS_QiChuMoney from B_Suppliers where BS_SupplierID=@s", "@s", supplier));
        }

        [Fact]
        public void PurchaseServiceChangesTheDraft()
        {
            int[] ids = BeginStocksTests.StoreAndGood();
            // The page is opened only to log in; the service calls below post JSON under that
            // session.
            Site site = Open("Default.aspx");
            string pid = ids[1].ToString();
            site.Call("Module/PurchaseManage/PurchaseService.asmx/AddToCart", "{\"PID\":" + pid + "}");
            Assert.Contains("true", site.Call("Module/PurchaseManage/PurchaseService.asmx/UpdateNumberBy", "{\"PID\":" + pid + ",\"NumberBy\":2}"));
            Assert.Contains("true", site.Call("Module/PurchaseManage/PurchaseService.asmx/UpdateMeterBy", "{\"PID\":" + pid + ",\"MeterBy\":30}"));
            Assert.Contains("true", site.Call("Module/PurchaseManage/PurchaseService.asmx/UpdateDanJiaBy", "{\"PID\":" + pid + ",\"DanJia\":7}"));
            Assert.Contains("true", site.Call("Module/PurchaseManage/PurchaseService.asmx/DeleteFromCart", "{\"PID\":" + pid + "}"));
            // Once the good is removed from the cart, updating its piece count reports false.
            Assert.Contains("false", site.Call("Module/PurchaseManage/PurchaseService.asmx/UpdateNumberBy", "{\"PID\":" + pid + ",\"NumberBy\":2}"));
        }
    }
}
