/*
 * Covers sales orders on SaleOrder and OrderEdit, and the ship notices raised from them, checking
 * messages, totals and database rows after each post. NewOrder seeds a fixed two-line order
 * straight into the tables, and OpenOrder opens it as admin; grid rows are then edited through
 * postback events built by Event. Ship-notice tests start with PickOrder, which adds a store and
 * selects the order so its lines fill the grid. Tick builds the form for ticking a row plus an
 * image-button click, and a notice is saved only when btnAdd is posted with the store.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace FabricErp.Tests
{
    /// <summary>Sales orders (OrderEdit) and the ship notices raised from them (ShipNoticeAdd, PrintBill, PrintClear).</summary>
    public class OrderTests
    {
        /// <summary>A new order (progress given) of two lines: 2 pieces of 30 m at 12.5 and 1 piece of 25.5 m at 20; returns its number.</summary>
        public static string NewOrder(string progress = "0")
        {
            // A ten-hex GUID suffix keeps order numbers unique across runs.
            string number = "XSDD-" + Guid.NewGuid().ToString("N").Substring(0, 10);
            int customer = Db.Insert("insert into B_Customers (BC_CustomerName) values ('张三布行')");
            // Both goods come from one insert; the second order line uses goods + 1, so it relies
            // on the returned id being the first of two consecutive ids.
            int goods = Db.Insert("insert into B_Goods (BG_GoodsCode, BG_GoodsName, BG_ColorID, BG_ColorName) values ('M100','棉布','C01','红色'), ('M200','麻布','C02','蓝色')");
            Db.Scalar("insert into T_Orders (TO_OrderNumber, TO_CustomerID, TO_CustomerName, TO_Progress, TO_Created, TO_CreatUserID, TO_Remarks, TO_WhyStop)"
                + " values (@n, @c, '张三布行', @p, now(), 'admin', '', '')", "@n", number, "@c", customer, "@p", progress);
            // Seeded totals: 2 × 30 = 60 m at 12.5 is 750 and 1 × 25.5 m at 20 is 510, giving 3
            // pieces and 85.5 m in all.
            Db.Scalar("insert into T_OrderDetails (TOD_OrderNumber, TOD_GoodsID, TOD_NumberBy, TOD_MeterBy, TOD_Quantity, TOD_GoodsPrice)"
                + " values (@n, @g, 2, 30, 60, 12.5), (@n, @g + 1, 1, 25.5, 25.5, 20)", "@n", number, "@g", goods);
            return number;
        }

        private static Site OpenOrder(string number)
        {
            Site site = new Site();
            site.Login("admin", "admin");
            site.Get("Module/OrdersManage/OrderEdit.aspx?TO_OrderNumber=" + number);
            return site;
        }

        private static Dictionary<string, string> Event(string target, string argument)
        {
            // __EVENTTARGET and __EVENTARGUMENT are the WebForms postback fields that raise a
            // control's event, here the grid's Edit, Update and Delete commands.
            return new Dictionary<string, string> { { "__EVENTTARGET", target }, { "__EVENTARGUMENT", argument } };
        }

        [Fact]
        public void OrderIsDraftedThroughTheServiceAndSavedOnlyWithACustomerAndLines()
        {
            int customer = Db.Insert("insert into B_Customers (BC_CustomerName) values ('李四布行')");
            int goods = Db.Insert("insert into B_Goods (BG_GoodsCode, BG_GoodsName, BG_ColorID, BG_ColorName) values ('M300','绸布','C03','白色'), ('M400','纱布','C04','黑色')");
            Site site = new Site();
            site.Login("admin", "admin");
            site.Get("Module/OrdersManage/SaleOrder.aspx");
            site.Post(new Dictionary<string, string>(), "btnAdd");
            Dictionary<string, string> header = new Dictionary<string, string> { { "hifKeHu", customer.ToString() }, { "txtTO_CustomerName", "李四布行" } };
            // With a customer but an empty cart, the order is refused.
            site.Post(header, "btnAdd");
            Assert.Contains("请先添加商品", site.Html);
            string service = "Module/OrdersManage/OrderService.asmx/";
            site.Call(service + "AddToCart", "{\"PID\":" + goods + "}");
            site.Call(service + "AddToCart", "{\"PID\":" + (goods + 1) + "}");
            // Row 1 is 3 × 25.5 = 76.5 m at 13, which is 994.5; row 2 is 2 × 30 = 60 m at 8, which
            // is 480; that gives 5 pieces, 136.5 m and 1474.5 in all.
            site.Call(service + "UpdateNumberBy", "{\"RowID\":1,\"NumberBy\":3}");
            site.Call(service + "UpdateMeterBy", "{\"RowID\":1,\"MeterBy\":25.5}");
            site.Call(service + "UpdateDanJia", "{\"RowID\":1,\"DanJia\":13}");
            site.Call(service + "UpdateNumberBy", "{\"RowID\":2,\"NumberBy\":2}");
            site.Call(service + "UpdateMeterBy", "{\"RowID\":2,\"MeterBy\":30}");
            site.Call(service + "UpdateDanJia", "{\"RowID\":2,\"DanJia\":8}");
            // A customer id of 0 counts as no customer even with lines in the cart, and nothing is
            // written.
            site.Post(new Dictionary<string, string> { { "hifKeHu", "0" } }, "btnAdd");
            Assert.Contains("请选择客户", site.Html);
            Assert.Equal(0L, Db.Scalar("select count(*) from T_Orders where TO_CustomerID=@c", "@c", customer));

            site.Post(header, "btnAdd");
            Assert.Contains("销售订单添加成功", site.Html);
            string number = (string)Db.Scalar("select TO_OrderNumber from T_Orders where TO_CustomerID=@c and TO_Progress='0'", "@c", customer);
            // A saved number starts with XSDD- and today's date as yyyyMMdd.
            Assert.StartsWith("XSDD-" + DateTime.Now.ToString("yyyyMMdd"), number);
            Assert.Equal(1474.5m, Db.Scalar("select TO_SumMoney from T_Orders where TO_OrderNumber=@n", "@n", number));
            site.Get("Module/OrdersManage/OrderEdit.aspx?TO_OrderNumber=" + number);
            Assert.Contains("总件数:5", site.Html);
            Assert.Contains("总米数:136.5", site.Html);
        }

        [Fact]
        public void OrderLinesAreEditedAndDeletedAndTheOrderSaved()
        {
            string number = NewOrder();
            Site site = OpenOrder(number);
            // The totals come from the seeded lines: 60 + 25.5 = 85.5.
            Assert.Contains("总米数:85.5", site.Html);
            string grid = "ctl00$ContentPlaceHolder1$gvList";
            site.Post(Event(grid, "Edit$0"));
            // The update posts the first line's new pieces, metres and price: 3 × 20 = 60 m at 10
            // is 600, and with the untouched 510 line the order sums to 1110.
            Dictionary<string, string> line = Event(grid, "Update$0");
            line["txtTOD_NumberBy"] = "3";
            line["txtTOD_MeterBy"] = "20";
            line["txtTOD_GoodsPrice"] = "10";
            site.Post(line);
            Assert.Equal(60m, Db.Scalar("select TOD_Quantity from T_OrderDetails where TOD_OrderNumber=@n and TOD_GoodsPrice=10", "@n", number));
            Assert.Equal(1110m, Db.Scalar("select TO_SumMoney from T_Orders where TO_OrderNumber=@n", "@n", number));

            // Reloading gives the delete a fresh page; deleting the second line removes the 510
            // line and leaves 600.
            site.Get("Module/OrdersManage/OrderEdit.aspx?TO_OrderNumber=" + number);
            site.Post(Event(grid, "Delete$1"));
            Assert.Equal(1L, Db.Scalar("select count(*) from T_OrderDetails where TOD_OrderNumber=@n", "@n", number));
            Assert.Equal(600m, Db.Scalar("select TO_SumMoney from T_Orders where TO_OrderNumber=@n", "@n", number));

            site.Post(new Dictionary<string, string> { { "txtTO_Remarks", "加急" } }, "btnSave");
            Assert.Contains("销售订单修改成功", site.Html);
            Assert.Equal("加急", Db.Scalar("select TO_Remarks from T_Orders where TO_OrderNumber=@n", "@n", number));
        }

        [Fact]
        public void ShippingOrderIsFinishedWithAReasonOnceItsNoticesAreDone()
        {
            // The order starts at progress 1 with one notice also at progress 1.
            string number = NewOrder("1");
            Db.Scalar("insert into T_ShipNotice (TSN_ShipNumber, TSN_OrderNumber, TSN_Progress) values (@s, @n, '1')", "@s", "S" + number, "@n", number);
            Site site = OpenOrder(number);
            site.Post(new Dictionary<string, string> { { "txtTO_WhyStop", "客户不要了" } }, "btnFinish");
            // Finishing is refused while a notice of the order is unfinished, and the progress
            // stays 1.
            Assert.Contains("对应的发货通知单未完成", site.Html);
            Assert.Equal("1", Db.Scalar("select TO_Progress from T_Orders where TO_OrderNumber=@n", "@n", number));

            // Once the notice reaches progress 2, the same post finishes the order at progress 2
            // and keeps the reason.
            Db.Scalar("update T_ShipNotice set TSN_Progress='2' where TSN_OrderNumber=@n", "@n", number);
            site.Get("Module/OrdersManage/OrderEdit.aspx?TO_OrderNumber=" + number);
            site.Post(new Dictionary<string, string> { { "txtTO_WhyStop", "客户不要了" } }, "btnFinish");
            Assert.Equal("2", Db.Scalar("select TO_Progress from T_Orders where TO_OrderNumber=@n", "@n", number));
            Assert.Equal("客户不要了", Db.Scalar("select TO_WhyStop from T_Orders where TO_OrderNumber=@n", "@n", number));
        }

        [Fact]
        public void UnshippedOrderIsCancelled()
        {
            string number = NewOrder();
            Site site = OpenOrder(number);
            // An order still at progress 0 is cancelled to progress 3, and the reloaded page shows
            // it as cancelled.
            site.Post(new Dictionary<string, string>(), "btnBad");
            Assert.Equal("3", Db.Scalar("select TO_Progress from T_Orders where TO_OrderNumber=@n", "@n", number));
            site.Get("Module/OrdersManage/OrderEdit.aspx?TO_OrderNumber=" + number);
            Assert.Contains("已取消", site.Html);
        }

        [Fact]
        public void OrderIsPrintedWithItsLinesAndTotals()
        {
            string number = NewOrder();
            Site site = OpenOrder(number);
            // The edit page links to its print page by order number.
            Assert.Contains("PrintBill.aspx?TO_OrderNumber=" + number, site.Html);
            site.Get("Module/OrdersManage/PrintBill.aspx?TO_OrderNumber=" + number);
            // 30*2 is the first line's metres times pieces; the totals row shows 3 pieces and 85.5
            // m.
            Assert.Contains("30*2", site.Html);
            Assert.Contains("25.5", site.Html);
            Assert.Matches("合计</td><td>3</td><td></td><td>85.5</td>", site.Html);
        }

        /// <summary>Opens ShipNoticeAdd and picks the order; store is a new store the page lists.</summary>
        private static Site PickOrder(string number, out string store)
        {
            // The store id is returned as a string, the form the store drop-down posts.
            store = Db.Insert("insert into B_Stores (BS_StoresName) values ('一号仓')").ToString();
            Site site = new Site();
            site.Login("admin", "admin");
            site.Get("Module/ShipNoticeManage/ShipNoticeAdd.aspx");
            site.Post(new Dictionary<string, string> { { "ddlShipOrder", number } });
            return site;
        }

        private static Dictionary<string, string> Tick(Site site, string row, string button)
        {
            // An image button posts a click as name.x and name.y coordinates, so these two keys
            // stand for a press; the checkbox key ticks the given grid row.
            return new Dictionary<string, string> { { "gvList$" + row + "$cbx", "on" }, { site.FullName(button) + ".x", "1" }, { site.FullName(button) + ".y", "1" } };
        }

        [Fact]
        public void ShipNoticeIsRaisedFromTheOrdersLinesAndMovesTheOrder()
        {
            string number = NewOrder();
            string store;
            Site site = PickOrder(number, out store);
            Assert.Contains("销售订单总米数：<font color='red'>85.5</font>", site.Html);
            // This copies the first row, then deletes the row in second position; the totals that
            // follow show that what remains is two lines of 30 m at 12.5.
            site.Post(Tick(site, "ctl02", "imgbtnCopy"));
            site.Post(Tick(site, "ctl03", "imgbtnDelete"));
            // One piece each gives 1 × 30 + 1 × 30 = 60 m, worth 60 × 12.5 = 750.
            site.Post(new Dictionary<string, string> { { "gvList$ctl02$txtTOD_NumberBy", "1" } });
            site.Post(new Dictionary<string, string> { { "gvList$ctl03$txtTOD_NumberBy", "1" } });
            Assert.Contains("总米数:60", site.Html);
            site.Post(new Dictionary<string, string> { { "ddlStore", store } }, "btnAdd");
            Assert.Contains("发货通知单添加成功", site.Html);

            object ship = Db.Scalar("select TSN_ShipNumber from T_ShipNotice where TSN_OrderNumber=@n", "@n", number);
            Assert.Equal(2L, Db.Scalar("select count(*) from T_ShipNoticeDetails where TSND_ShipNumber=@s", "@s", ship));
            Assert.Equal(60m, Db.Scalar("select sum(TSND_Quantity) from T_ShipNoticeDetails where TSND_ShipNumber=@s", "@s", ship));
            Assert.Equal(750m, Db.Scalar("select TSN_SumMoney from T_ShipNotice where TSN_ShipNumber=@s", "@s", ship));
            // A saved notice moves the order from progress 0 to 1.
            Assert.Equal("1", Db.Scalar("select TO_Progress from T_Orders where TO_OrderNumber=@n", "@n", number));
        }

        [Fact]
        public void ShipNoticeOverTheOrderOrWithoutLinesIsRefused()
        {
            string number = NewOrder();
            string store;
            Site site = PickOrder(number, out store);
            // Copying the first line adds another 2 × 30 = 60 m, more than the order holds, so the
            // save is refused by a script call instead of a message.
            site.Post(Tick(site, "ctl02", "imgbtnCopy"));
            site.Post(new Dictionary<string, string> { { "ddlStore", store } }, "btnAdd");
            Assert.Contains("relogin3();", site.Html);
            // Deleting the first row three times empties the three-line grid, and an empty notice
            // is refused; no notice is written at any point.
            site.Post(Tick(site, "ctl02", "imgbtnDelete"));
            site.Post(Tick(site, "ctl02", "imgbtnDelete"));
            site.Post(Tick(site, "ctl02", "imgbtnDelete"));
            site.Post(new Dictionary<string, string> { { "ddlStore", store } }, "btnAdd");
            Assert.Contains("请将信息填写完整后保存", site.Html);
            Assert.Equal(0L, Db.Scalar("select count(*) from T_ShipNotice where TSN_OrderNumber=@n", "@n", number));
        }

        [Fact]
        public void ShipNoticeLeavesOutALineWhosePiecesAreClearedAndRefusesWhenAllAre()
        {
            string number = NewOrder();
            string store;
            Site site = PickOrder(number, out store);
            // An emptied piece count drops that line, so only the 25.5 m line is saved.
            site.Post(new Dictionary<string, string> { { "gvList$ctl02$txtTOD_NumberBy", "" } });
            Assert.Contains("总件数:1", site.Html);
            site.Post(new Dictionary<string, string> { { "ddlStore", store } }, "btnAdd");
            Assert.Contains("发货通知单添加成功", site.Html);
            Assert.Equal("25.5000", Db.Scalar("select group_concat(TSND_Quantity) from T_ShipNoticeDetails join T_ShipNotice on TSN_ShipNumber=TSND_ShipNumber where TSN_OrderNumber=@n", "@n", number));

            site = PickOrder(number, out store);
            // A second notice with both counts cleared has 0 pieces and is refused, so the order
            // keeps its single notice.
            site.Post(new Dictionary<string, string> { { "gvList$ctl02$txtTOD_NumberBy", "" } });
            site.Post(new Dictionary<string, string> { { "gvList$ctl03$txtTOD_NumberBy", "" } });
            Assert.Contains("总件数:0", site.Html);
            site.Post(new Dictionary<string, string> { { "ddlStore", store } }, "btnAdd");
            Assert.Contains("请将信息填写完整后保存", site.Html);
            Assert.Equal(1L, Db.Scalar("select count(*) from T_ShipNotice where TSN_OrderNumber=@n", "@n", number));
        }

        [Fact]
        public void ShipNoticeRefusesAPieceCountThatIsNotANumberAndKeepsTheLine()
        {
            string number = NewOrder();
            string store;
            Site site = PickOrder(number, out store);
            // A count that is not an integer is refused with a message and the line keeps its 2
            // pieces, so the totals stay at 3 pieces and the saved notice holds the full 85.5 m.
            site.Post(new Dictionary<string, string> { { "gvList$ctl02$txtTOD_NumberBy", "2件" } });
            Assert.Contains("件数请填写整数", site.Html);
            Assert.Contains("总件数:3", site.Html);
            site.Post(new Dictionary<string, string> { { "ddlStore", store } }, "btnAdd");
            Assert.Contains("发货通知单添加成功", site.Html);
            Assert.Equal(85.5m, Db.Scalar("select sum(TSND_Quantity) from T_ShipNoticeDetails join T_ShipNotice on TSN_ShipNumber=TSND_ShipNumber where TSN_OrderNumber=@n", "@n", number));
        }

        [Fact]
        public void ShipNoticeIsPrintedOnceUntilItsPrintFlagIsCleared()
        {
            string number = NewOrder("1");
            string ship = "FHTZ-" + number;
            // The notice is seeded at progress 0, with its lines copied from the order's lines.
            Db.Scalar("insert into T_ShipNotice (TSN_ShipNumber, TSN_OrderNumber, TSN_CustomerName, TSN_Progress, TSN_Created, TSN_Remarks) values (@s, @n, '张三布行', '0', now(), '')",
                "@s", ship, "@n", number);
            Db.Scalar("insert into T_ShipNoticeDetails (TSND_ShipNumber, TSND_GoodsID, TSND_NumberBy, TSND_MeterBy, TSND_Quantity) select @s, TOD_GoodsID, TOD_NumberBy, TOD_MeterBy, TOD_Quantity"
                + " from T_OrderDetails where TOD_OrderNumber=@n", "@s", ship, "@n", number);
            Site site = new Site();
            site.Login("admin", "admin");
            site.Get("Module/ShipNoticeManage/PrintBill.aspx?TSN_ShipNumber=" + ship);
            Assert.Contains("30*2", site.Html);
            // btnPrint sets TSN_IsPrint, after which reopening the print page shows the
            // repeat-print warning.
            site.Post(new Dictionary<string, string>(), "btnPrint");
            Assert.Equal(true, Db.Scalar("select TSN_IsPrint from T_ShipNotice where TSN_ShipNumber=@s", "@s", ship));
            site.Get("Module/ShipNoticeManage/PrintBill.aspx?TSN_ShipNumber=" + ship);
            Assert.Contains("请不要重复打印", site.Html);

            // Just opening PrintClear clears the flag and writes one log entry that names the
            // notice number.
            site.Get("Module/ShipNoticeManage/PrintClear.aspx?TSN_ShipNumber=" + ship);
            Assert.Equal(false, Db.Scalar("select TSN_IsPrint from T_ShipNotice where TSN_ShipNumber=@s", "@s", ship));
            Assert.Equal(1L, Db.Scalar("select count(*) from S_Logs where SL_Description like @d", "@d", "%" + ship + "%"));
        }
    }
}
