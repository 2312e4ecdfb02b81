/*
 * Exercises sales delivery (out) bills end to end: making one from a ship notice on OutAdd.aspx,
 * and editing, checking and voiding it on OutEdit.aspx, with stock read back from B_Inventory. The
 * internal helpers, Grid and None are also used by SalesReturnTests, whose return bills sit in the
 * same T_Out tables. Tests seed a store, goods with a known stock and often a notice, then drive
 * the pages with Site posts that mimic postbacks (event target and argument, image button
 * coordinates, ticked boxes) and assert on page messages and database rows. Status values in the
 * asserts are '0' before a check, '1' after it and '2' after a void.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace FabricErp.Tests
{
    public class SalesDeliveryTests
    {
        /// <summary>
        /// Unique name of the lines grid, posted as __EVENTTARGET with arguments such as Edit$0,
        /// Update$0 or Delete$1 to fire a row command on that zero-based row.
        /// </summary>
        internal const string Grid = "ctl00$ContentPlaceHolder1$gvList";
        /// <summary>
        /// An empty field set, for posts that only press a button.
        /// </summary>
        internal static readonly Dictionary<string, string> None = new Dictionary<string, string>();

        internal static int NewStore()
        {
            // Each call adds its own store, so tests never share an inventory row.
            return Db.Insert("insert into B_Stores (BS_StoresName) values ('仓库')");
        }

        /// <summary>A new good with this stock in the store.</summary>
        internal static int NewGoods(int store, decimal stock)
        {
            // Every good gets the same code, name and color, with out price 12; only the returned
            // id tells them apart.
            int goods = Db.Insert("insert into B_Goods (BG_GoodsCode, BG_GoodsName, BG_ColorID, BG_ColorName, BG_OutPrice) values ('M1', '棉布', '01', '白', 12)");
            // One inventory row in the given store holds the stock the test starts from.
            Db.Scalar("insert into B_Inventory (BI_GoodsID, BI_StoresID, BI_StoresName, BI_Stock) values (@g, @s, '仓库', @n)", "@g", goods, "@s", store, "@n", stock);
            return goods;
        }

        internal static decimal Stock(int goods, int store)
        {
            // The good's stock in that store, read to see what a check took off or added back.
            return Convert.ToDecimal(Db.Scalar("select BI_Stock from B_Inventory where BI_GoodsID=@g and BI_StoresID=@s", "@g", goods, "@s", store));
        }

        /// <summary>A new ship notice from the store: 4 × 50 m of the first good at 12.5, 2 × 30 m of the second at 20.</summary>
        private static string NewNotice(int store, int goods1, int goods2)
        {
            // Notice total: 4 × 50 = 200 plus 2 × 30 = 60 makes 260 m, the figure OutAdd shows;
            // progress starts at '0'.
            string notice = "FHTZ" + Guid.NewGuid().ToString("N");
            Db.Scalar("insert into T_ShipNotice (TSN_ShipNumber, TSN_CustomerID, TSN_CustomerName, TSN_OrderNumber, TSN_Progress, TSN_WareHouseID, TSN_WareHouse)"
                + " values (@n, 1, '客户', '', '0', @s, '仓库')", "@n", notice, "@s", store);
            Db.Scalar("insert into T_ShipNoticeDetails (TSND_ShipNumber, TSND_GoodsID, TSND_NumberBy, TSND_MeterBy, TSND_Quantity, TSND_GoodsPrice)"
                + " values (@n, @g1, 4, 50, 200, 12.5), (@n, @g2, 2, 30, 60, 20)", "@n", notice, "@g1", goods1, "@g2", goods2);
            return notice;
        }

        /// <summary>A new out bill of this type and status from the store, with one line of the good.</summary>
        internal static string NewOut(string type, string original, string customer, int store, string status, int goods, int numberBy, decimal meterBy)
        {
            // numberBy is signed: return bills pass a negative count, so Quantity and
            // FactQuantity, both computed as count × length in SQL, come out negative too (−2 × 50
            // = −100). FactMeterBy copies the length and the price is always 10.
            string number = "T" + Guid.NewGuid().ToString("N");
            Db.Scalar("insert into T_Out (TO_OutNumber, TO_OutType, TO_OriginalNumber, TO_CustomerID, TO_CustomerName, TO_WareHouseID, TO_WareHouse, TO_OutStatus,"
                + " TO_CheckUser, TO_CreateUser, TO_CreatedBy, TO_Created, TO_Remarks) values (@o, @t, @r, 1, @c, @s, '仓库', @st, '', 'admin', 'admin', now(), '')",
                "@o", number, "@t", type, "@r", original, "@c", customer, "@s", store, "@st", status);
            Db.Scalar("insert into T_OutDetails (TOD_OutNumber, TOD_GoodsID, TOD_NumberBy, TOD_MeterBy, TOD_Quantity, TOD_FactMeterBy, TOD_FactQuantity, TOD_GoodsPrice)"
                + " values (@o, @g, @n, @m, @n * @m, @m, @n * @m, 10)", "@o", number, "@g", goods, "@n", numberBy, "@m", meterBy);
            return number;
        }

        /// <summary>
        /// The column text goes into the SQL as it is, so callers may pass expressions such as
        /// sum(...) or concat(...).
        /// </summary>
        internal static object Out(string number, string column)
        {
            return Db.Scalar("select " + column + " from T_Out where TO_OutNumber=@o", "@o", number);
        }

        /// <summary>
        /// For a bill of several lines, callers pass an aggregate so the value covers all of them.
        /// </summary>
        internal static object Line(string number, string column)
        {
            return Db.Scalar("select " + column + " from T_OutDetails where TOD_OutNumber=@o", "@o", number);
        }

        private static Site OpenAdd(string notice)
        {
            Site site = new Site();
            site.Login("admin", "admin");
            site.Get("Module/SalesDelivery/OutAdd.aspx");
            // The notice choice is posted with the dropdown as event target, as its auto-postback
            // would, so the page loads the notice's lines into the grid before the test edits
            // them.
            site.Post(new Dictionary<string, string> { { "ddlShipOrder", notice }, { "__EVENTTARGET", site.FullName("ddlShipOrder") } });
            return site;
        }

        /// <summary>Ticks the lines' boxes and presses the image button.</summary>
        private static void Press(Site site, string imageButton, params string[] boxes)
        {
            // An image button click arrives as its name with .x and .y coordinates; a ticked box
            // is posted as 'on', and unticked boxes are simply left out.
            Dictionary<string, string> fields = new Dictionary<string, string>
                { { site.FullName(imageButton) + ".x", "1" }, { site.FullName(imageButton) + ".y", "1" } };
            foreach (string box in boxes)
                fields[box] = "on";
            site.Post(fields);
        }

        [Fact]
        public void OutBillIsMadeFromAShipNotice()
        {
            int store = NewStore(), goods1 = NewGoods(store, 1000), goods2 = NewGoods(store, 1000);
            string notice = NewNotice(store, goods1, goods2);
            Site site = OpenAdd(notice);
            Assert.Contains("发货通知单总米数：<font color='red'>260</font>", site.Html);
            // Grid rows are named from ctl02 for the first line upward.
            string pieces = site.FullName("gvList$ctl02$txtTOD_NumberBy");
            // Posting the first line's piece box as event target sets it to 3 pieces, 3 × 50 = 150
            // m.
            site.Post(new Dictionary<string, string> { { pieces, "3" }, { "__EVENTTARGET", pieces } });
            // Copying the second line (2 × 30) adds a third, so pieces total 3 + 2 + 2 = 7.
            Press(site, "imgbtnCopy", "gvList$ctl03$cbx");
            Assert.Contains("总件数:7", site.Html);
            // Deleting the third line leaves 150 + 60 = 210 m, the sum checked on the saved bill.
            Press(site, "imgbtnDelete", "gvList$ctl04$cbx");
            site.Post(None, "btnAdd");
            Assert.Contains("销售发货单添加成功", site.Html);
            // The saved bill is found by its notice; it must carry an XSFH- number, and the
            // notice's progress must move to '1'.
            string number = Db.Scalar("select TO_OutNumber from T_Out where TO_OriginalNumber=@n", "@n", notice).ToString();
            Assert.StartsWith("XSFH-", number);
            Assert.Equal(210m, Convert.ToDecimal(Line(number, "sum(TOD_Quantity)")));
            Assert.Equal("1", Db.Scalar("select TSN_Progress from T_ShipNotice where TSN_ShipNumber=@n", "@n", notice));
        }

        [Fact]
        public void OutBillBeyondTheStockOrTheNoticeOrWithoutLinesIsRefused()
        {
            // The second good has only 10 in stock against the notice's 60 m, so the first save is
            // refused for stock.
            int store = NewStore(), goods1 = NewGoods(store, 1000), goods2 = NewGoods(store, 10);
            string notice = NewNotice(store, goods1, goods2);
            Site site = OpenAdd(notice);
            site.Post(None, "btnAdd");
            Assert.Contains("库存不足", site.Html);
            // An existing bill of 50 m from this notice means the page's 260 m would exceed the
            // notice's total, and the test expects that refusal on the next save.
            NewOut("销售发货单", notice, "客户", store, "0", goods1, 1, 50);
            site.Post(None, "btnAdd");
            Assert.Contains("大于发货通知单总米数，无法保存", site.Html);
            // With both lines deleted the save is refused as incomplete; in the end the only bill
            // for the notice is the one made by NewOut.
            Press(site, "imgbtnDelete", "gvList$ctl02$cbx", "gvList$ctl03$cbx");
            site.Post(None, "btnAdd");
            Assert.Contains("请将信息填写完整后保存", site.Html);
            Assert.Equal(1L, Db.Scalar("select count(1) from T_Out where TO_OriginalNumber=@n", "@n", notice));
        }

        [Fact]
        public void OutBillIsRefusedWhenCopiedLinesOfAGoodTogetherPassItsStock()
        {
            // The first good has 150 in stock; its line set to 2 × 50 = 100 m fits alone.
            int store = NewStore(), goods1 = NewGoods(store, 150), goods2 = NewGoods(store, 1000);
            string notice = NewNotice(store, goods1, goods2);
            Site site = OpenAdd(notice);
            string pieces = site.FullName("gvList$ctl02$txtTOD_NumberBy");
            site.Post(new Dictionary<string, string> { { pieces, "2" }, { "__EVENTTARGET", pieces } });
            // Copying that line makes two lines of 100 m, 200 m in all, so the stock check must
            // add up the lines of one good and refuse the save.
            Press(site, "imgbtnCopy", "gvList$ctl02$cbx");
            site.Post(None, "btnAdd");
            Assert.Contains("库存不足", site.Html);
            Assert.Equal(0L, Db.Scalar("select count(1) from T_Out where TO_OriginalNumber=@n", "@n", notice));
        }

        [Fact]
        public void OutBillLeavesOutALineWhosePiecesAreNotANumber()
        {
            int store = NewStore(), goods1 = NewGoods(store, 1000), goods2 = NewGoods(store, 1000);
            string notice = NewNotice(store, goods1, goods2);
            Site site = OpenAdd(notice);
            string pieces = site.FullName("gvList$ctl02$txtTOD_NumberBy");
            // '3a' is not a number: the total shows only the second line's 2 pieces, and the saved
            // bill has just that line, 2 × 30 = 60 m.
            site.Post(new Dictionary<string, string> { { pieces, "3a" }, { "__EVENTTARGET", pieces } });
            Assert.Contains("总件数:2", site.Html);
            site.Post(None, "btnAdd");
            Assert.Contains("销售发货单添加成功", site.Html);
            string number = Db.Scalar("select TO_OutNumber from T_Out where TO_OriginalNumber=@n", "@n", notice).ToString();
            Assert.Equal(60m, Convert.ToDecimal(Line(number, "sum(TOD_Quantity)")));
        }

        /// <summary>
        /// Opens an out bill's edit page, as admin unless another user and password are given.
        /// </summary>
        private static Site OpenEdit(string number, string user = "admin", string password = "admin")
        {
            Site site = new Site();
            site.Login(user, password);
            site.Get("Module/SalesDelivery/OutEdit.aspx?TO_OutNumber=" + number);
            return site;
        }

        private static void UpdateLine(Site site, string pieces)
        {
            // Edit$0 puts the first row into edit mode; Update$0 then posts its edit boxes, named
            // txtTSND_ on this page, with the length fixed at 50.
            site.Post(new Dictionary<string, string> { { "__EVENTTARGET", Grid }, { "__EVENTARGUMENT", "Edit$0" } });
            site.Post(new Dictionary<string, string> { { "gvList$ctl02$txtTSND_NumberBy", pieces }, { "gvList$ctl02$txtTSND_MeterBy", "50" },
                { "__EVENTTARGET", Grid }, { "__EVENTARGUMENT", "Update$0" } });
        }

        [Fact]
        public void OutBillLinesAreNeitherChangedNorDeletedByAViewOnlyUser()
        {
            int store = NewStore(), goods = NewGoods(store, 1000);
            string notice = NewNotice(store, goods, goods);
            string number = NewOut("销售发货单", notice, "客户", store, "0", goods, 3, 50);
            // Two lines of one good: 3 × 50 and 1 × 50, 4 pieces and 200 m.
            Db.Scalar("insert into T_OutDetails (TOD_OutNumber, TOD_GoodsID, TOD_NumberBy, TOD_MeterBy, TOD_Quantity, TOD_GoodsPrice) values (@o, @g, 1, 50, 50, 10)", "@o", number, "@g", goods);
            // The user comes from Db.NewUser for this page and logs in with 'pw'.
            Site site = OpenEdit(number, Db.NewUser(false, "/Module/SalesDelivery/OutEdit.aspx", "S004M004F004"), "pw");
            UpdateLine(site, "2");
            Assert.Contains("你没有权限操作", site.Html);
            site.Get("Module/SalesDelivery/OutEdit.aspx?TO_OutNumber=" + number);
            site.Post(new Dictionary<string, string> { { "__EVENTTARGET", Grid }, { "__EVENTARGUMENT", "Delete$1" } });
            Assert.Contains("你没有权限操作", site.Html);
            // Both the update and the delete are refused, so the sums stay 4 pieces and 200 m, as
            // the database formats them.
            Assert.Equal("4,200.0000", Line(number, "concat(sum(TOD_NumberBy), ',', sum(TOD_Quantity))"));
        }

        [Fact]
        public void OutBillLineWhosePiecesAreClearedCountsNone()
        {
            int store = NewStore(), goods = NewGoods(store, 1000);
            string number = NewOut("销售发货单", NewNotice(store, goods, goods), "客户", store, "0", goods, 3, 50);
            // Posting an empty piece count must leave FactQuantity at 0.
            UpdateLine(OpenEdit(number), "");
            Assert.Equal(0m, Convert.ToDecimal(Line(number, "TOD_FactQuantity")));
        }

        [Fact]
        public void OutBillOnAStalePageIsNeitherSavedNorCheckedAgain()
        {
            int store = NewStore(), goods = NewGoods(store, 1000);
            string number = NewOut("销售发货单", NewNotice(store, goods, goods), "客户", store, "0", goods, 3, 50);
            // The stale page is opened before another session checks the bill, which takes 3 × 50
            // = 150 off 1000, leaving 850.
            Site stale = OpenEdit(number);
            OpenEdit(number).Post(None, "btnFinish");
            Assert.Equal(850m, Stock(goods, store));
            // Saving from the stale page must not set the status back from '1'.
            stale.Post(None, "btnSave");
            Assert.Equal("1", Out(number, "TO_OutStatus"));
            // Checking from the stale page must not take stock off again: stock stays 850 and
            // B_InventoryDetails keeps one row for the bill.
            stale.Post(None, "btnFinish");
            Assert.Equal(850m, Stock(goods, store));
            Assert.Equal(1L, Db.Scalar("select count(1) from B_InventoryDetails where BID_InOutNumber=@o", "@o", number));
        }

        [Fact]
        public void OutBillIsNotCheckedBeyondTheStockOfAGoodOnTwoLinesAndNamesAGoodWithAQuote()
        {
            int store = NewStore(), goods = NewGoods(store, 100);
            // Two lines of 60 m of a good with 100 in stock: each fits alone but 120 does not, so
            // the check is refused, the status stays '0' and the stock 100.
            string number = NewOut("销售发货单", NewNotice(store, goods, goods), "客户", store, "0", goods, 1, 60);
            Db.Scalar("insert into T_OutDetails (TOD_OutNumber, TOD_GoodsID, TOD_NumberBy, TOD_MeterBy, TOD_Quantity, TOD_FactMeterBy, TOD_FactQuantity, TOD_GoodsPrice) values (@o, @g, 1, 60, 60, 60, 60, 10)", "@o", number, "@g", goods);
            OpenEdit(number).Post(None, "btnFinish");
            Assert.Equal("0", Out(number, "TO_OutStatus"));
            Assert.Equal(100m, Stock(goods, store));

            Db.Scalar("update B_Goods set BG_GoodsName='Tom''s 棉布' where BG_GoodsID=@g", "@g", goods);
            Site site = OpenEdit(number);
            site.Post(None, "btnFinish");
            Assert.Contains("商品名称：Tom\\u0027s 棉布", site.Html);
        }

        [Fact]
        public void OutBillIsEditedCheckedAndCancelled()
        {
            int store = NewStore(), goods = NewGoods(store, 1000);
            string notice = NewNotice(store, goods, goods);
            string number = NewOut("销售发货单", notice, "客户", store, "0", goods, 3, 50);
            Site site = new Site();
            site.Login("admin", "admin");
            site.Get("Module/SalesDelivery/OutEdit.aspx?TO_OutNumber=" + number);
            site.Post(new Dictionary<string, string> { { "__EVENTTARGET", Grid }, { "__EVENTARGUMENT", "Edit$0" } });
            site.Post(new Dictionary<string, string> { { "gvList$ctl02$txtTSND_NumberBy", "2" }, { "gvList$ctl02$txtTSND_MeterBy", "50" },
                { "__EVENTTARGET", Grid }, { "__EVENTARGUMENT", "Update$0" } });
            // Row 0 edited to 2 × 50 gives FactQuantity 100.
            Assert.Equal(100m, Convert.ToDecimal(Line(number, "TOD_FactQuantity")));
            site.Get("Module/SalesDelivery/OutEdit.aspx?TO_OutNumber=" + number);
            // The check sets status '1', records admin as checker and takes 100 off the 1000 in
            // stock.
            site.Post(None, "btnFinish");
            Assert.Equal("1", Out(number, "TO_OutStatus"));
            Assert.Equal("admin", Out(number, "TO_CheckUser"));
            Assert.Equal(900m, Stock(goods, store));
            site.Get("Module/SalesDelivery/OutEdit.aspx?TO_OutNumber=" + number);
            // A checked bill cannot be voided; the page answers that only unchecked bills can.
            site.Post(None, "btnBad");
            Assert.Contains("只有状态为未审核可以作废", site.Html);

            // A second, unchecked bill from the same notice can be voided, ending at status '2'.
            string other = NewOut("销售发货单", notice, "客户", store, "0", goods, 1, 50);
            site.Get("Module/SalesDelivery/OutEdit.aspx?TO_OutNumber=" + other);
            site.Post(None, "btnBad");
            Assert.Equal("2", Out(other, "TO_OutStatus"));
        }
    }
}
