/*
 * Exercises warehouse transfers from drafting through sending out, receiving and cancelling,
 * checking page messages, the transfer status and the stock rows each step moves. Drafts are built
 * in the cart through MoveService calls and saved with btnAdd. Other tests seed a transfer
 * straight into T_Move at status 0 with NewTransfer, open it as a new user bound to a store with
 * OpenTransfer, and push it along with Press. Stock reads the inventory row of one good in one
 * store, so each step can be judged by its effect on both stores.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace FabricErp.Tests
{
    public class MoveTests
    {
        private const string Service = "Module/MoveGoods/MoveService.asmx/";

        /// <summary>A new transfer (TM_IsCheck 0) of the good, pieces of metres, between the stores.</summary>
        private static string NewTransfer(int from, int to, int goods, int number, decimal meter)
        {
            // Each transfer number gets a GUID suffix so tests never collide; the line quantity is
            // computed in SQL as pieces times metres, e.g. 2 × 10 = 20.
            string move = "CKDBD" + Guid.NewGuid().ToString("N");
            Db.Scalar("insert into T_Move (TM_MoveNumber, TM_IsCheck, TM_CheckUser, TM_ReceiptUser, TM_CreateUser, TM_WareOutID, TM_WareOut, TM_WareID, TM_Ware)"
                + " values (@m, '0', '', '', 'admin', @f, 'from', @t, 'to')", "@m", move, "@f", from, "@t", to);
            Db.Scalar("insert into T_MoveDetails (TMD_MoveNumber, TMD_GoodsID, TMD_NumberBy, TMD_MeterBy, TMD_Quantity) values (@m, @g, @n, @b, @n * @b)",
                "@m", move, "@g", goods, "@n", number, "@b", meter);
            return move;
        }

        private static decimal Stock(int goods, int store)
        {
            // Reads the book stock of one good in one store so tests can compare it before and
            // after each step.
            return Convert.ToDecimal(Db.Scalar("select BI_Stock from B_Inventory where BI_GoodsID=@g and BI_StoresID=@s", "@g", goods, "@s", store));
        }

        private static Site OpenAdd()
        {
            Site site = new Site();
            site.Login("admin", "admin");
            site.Get("Module/MoveGoods/MoveAdd.aspx");
            return site;
        }

        private static Site OpenTransfer(string move, int userStore)
        {
            string user = Db.NewUser(true);
            // The user's store is set before login, so the session opens the transfer as a user of
            // that store.
            Db.Scalar("update S_Users set SU_StoresID=@s where SU_UserID=@u", "@s", userStore, "@u", user);
            Site site = new Site();
            site.Login(user, "pw");
            site.Get("Module/MoveGoods/MoveEdit.aspx?TM_MoveNumber=" + move);
            return site;
        }

        private static void Press(Site site, string move, string button)
        {
            // Reloading the edit page after the button post gives the next post a fresh page, as a
            // user who reopens the transfer would have.
            site.Post(new Dictionary<string, string>(), button);
            site.Get("Module/MoveGoods/MoveEdit.aspx?TM_MoveNumber=" + move);
        }

        [Fact]
        public void TransferIsDraftedThroughTheServiceAndSaved()
        {
            int from = CheckTests.NewStore(), to = CheckTests.NewStore(), goods = CheckTests.NewGoods(from, 100, 1);
            Site site = OpenAdd();
            // The good is added without a store; the source store is chosen only when the draft is
            // saved.
            site.Call(Service + "AddToCart", "{\"PID\":" + goods + "}");
            site.Call(Service + "UpdateNumberBy", "{\"RowID\":1,\"NumberBy\":3}");
            site.Call(Service + "UpdateMeterBy", "{\"RowID\":1,\"MeterBy\":25.5}");
            site.Post(new Dictionary<string, string>(), "Button3");
            // Button3 refreshes the totals: 3 pieces × 25.5 m = 76.5 m.
            Assert.Contains("总件数：3&nbsp;&nbsp;总米数：76.5", site.Html);

            site.Post(new Dictionary<string, string> { { "ddlTM_WareOutID", from.ToString() }, { "ddlTM_WareID", to.ToString() } }, "btnAdd");
            Assert.Contains("仓库调拨单添加成功", site.Html);
            // A saved draft starts at status 0 and keeps the computed line quantity.
            Assert.Equal("0 76.5000", Db.Scalar("select concat_ws(' ', TM_IsCheck, TMD_Quantity) from T_Move join T_MoveDetails on TMD_MoveNumber=TM_MoveNumber"
                + " where TM_WareOutID=@f and TM_WareID=@t and TMD_GoodsID=@g", "@f", from, "@t", to, "@g", goods));
        }

        [Fact]
        public void TransferToTheSameStoreWithoutGoodsOrBeyondTheStockIsRefused()
        {
            int from = CheckTests.NewStore(), to = CheckTests.NewStore(), goods = CheckTests.NewGoods(from, 10, 1);
            Site site = OpenAdd();
            // The checks come in order: same source and target store first, then an empty cart,
            // then the stock.
            site.Post(new Dictionary<string, string> { { "ddlTM_WareOutID", from.ToString() }, { "ddlTM_WareID", from.ToString() } }, "btnAdd");
            Assert.Contains("调出门店与调入门店不能相同", site.Html);
            // Only the target store is posted now, so the same-store check passes and the empty
            // cart is what gets refused.
            site.Post(new Dictionary<string, string> { { "ddlTM_WareID", to.ToString() } }, "btnAdd");
            Assert.Contains("请先添加商品", site.Html);

            site.Call(Service + "AddToCart", "{\"PID\":" + goods + "}");
            site.Call(Service + "UpdateNumberBy", "{\"RowID\":1,\"NumberBy\":1}");
            // 1 piece × 11 m = 11 m exceeds the 10 m the source store holds.
            site.Call(Service + "UpdateMeterBy", "{\"RowID\":1,\"MeterBy\":11}");
            site.Post(new Dictionary<string, string> { { "ddlTM_WareID", to.ToString() } }, "btnAdd");
            Assert.Contains("库存不足", site.Html);
            // None of the refusals may write a transfer from the source store.
            Assert.Equal(0L, Convert.ToInt64(Db.Scalar("select count(*) from T_Move where TM_WareOutID=@f", "@f", from)));
        }

        [Fact]
        public void TheSameGoodsOnTwoLinesIsCheckedAgainstItsStockOnce()
        {
            int from = CheckTests.NewStore(), to = CheckTests.NewStore(), goods = CheckTests.NewGoods(from, 10, 1);
            Site site = OpenAdd();
            // Two cart lines of the same good, each 1 × 6 = 6 m, each fit the 10 m stock alone but
            // need 12 m together.
            for (int row = 1; row <= 2; row++)
            {
                site.Call(Service + "AddToCart", "{\"PID\":" + goods + "}");
                site.Call(Service + "UpdateNumberBy", "{\"RowID\":" + row + ",\"NumberBy\":1}");
                site.Call(Service + "UpdateMeterBy", "{\"RowID\":" + row + ",\"MeterBy\":6}");
            }
            site.Post(new Dictionary<string, string> { { "ddlTM_WareOutID", from.ToString() }, { "ddlTM_WareID", to.ToString() } }, "btnAdd");
            Assert.Contains("库存不足", site.Html);
            Assert.Equal(0L, Convert.ToInt64(Db.Scalar("select count(*) from T_Move where TM_WareOutID=@f", "@f", from)));

            // The same two-line case is then seeded directly, with the second line added by hand,
            // to show that sending out also sums the lines.
            string move = NewTransfer(from, to, goods, 1, 6);
            Db.Scalar("insert into T_MoveDetails (TMD_MoveNumber, TMD_GoodsID, TMD_NumberBy, TMD_MeterBy, TMD_Quantity) values (@m, @g, 1, 6, 6)", "@m", move, "@g", goods);
            Press(OpenTransfer(move, from), move, "btnCheck");
            // Sending out is refused: the status stays 0 and the source stock stays at 10.
            Assert.Equal("0", Db.Scalar("select TM_IsCheck from T_Move where TM_MoveNumber=@m", "@m", move));
            Assert.Equal(10m, Stock(goods, from));
        }

        [Fact]
        public void AStalePageNeitherSavesNorSendsOutATransferAgain()
        {
            int from = CheckTests.NewStore(), to = CheckTests.NewStore(), goods = CheckTests.NewGoods(from, 100, 1);
            string move = NewTransfer(from, to, goods, 2, 10);
            // Two sessions open the same transfer; stale keeps the page it loaded while the
            // transfer was still at status 0.
            Site stale = OpenTransfer(move, to), site = OpenTransfer(move, to);
            Press(site, move, "btnCheck");
            stale.Post(new Dictionary<string, string> { { "txtTM_Remark", "改" } }, "btnSave");
            Assert.Contains("未审核的仓库调拨单才可以修改", stale.Html);
            // The refused save leaves status 1 from the send-out and an empty remark, so the
            // concatenation is "1 ".
            Assert.Equal("1 ", Db.Scalar("select concat(TM_IsCheck, ' ', ifnull(TM_Remark, '')) from T_Move where TM_MoveNumber=@m", "@m", move));

            Press(site, move, "btnDefinite");
            stale.Post(new Dictionary<string, string>(), "btnCheck");
            Assert.Contains("未审核的仓库调拨单才可以审核发料", stale.Html);
            // The received transfer stays at status 2 and the stock moved only once: 100 - 2 × 10
            // = 80 left and 20 arrived.
            Assert.Equal("2", Db.Scalar("select TM_IsCheck from T_Move where TM_MoveNumber=@m", "@m", move));
            Assert.Equal(80m, Stock(goods, from));
            Assert.Equal(20m, Stock(goods, to));
        }

        [Fact]
        public void AClearedPieceCountOnAnEditedLineCountsAsZero()
        {
            int from = CheckTests.NewStore(), to = CheckTests.NewStore(), goods = CheckTests.NewGoods(from, 100, 1);
            string move = NewTransfer(from, to, goods, 3, 25.5m);
            Site site = OpenTransfer(move, to);
            // Edit$0 and Update$0 are grid postback events on the first line; the update posts an
            // empty piece count.
            site.Post(new Dictionary<string, string> { { "__EVENTTARGET", "ctl00$ContentPlaceHolder1$gvList" }, { "__EVENTARGUMENT", "Edit$0" } });
            site.Post(new Dictionary<string, string> { { "__EVENTTARGET", "ctl00$ContentPlaceHolder1$gvList" }, { "__EVENTARGUMENT", "Update$0" },
                { "txtTMD_NumberBy", "" } });
            // The empty count is stored as 0 and the quantity is recomputed as 0 × 25.5 = 0.
            Assert.Equal("0 0.0000", Db.Scalar("select concat(TMD_NumberBy, ' ', TMD_Quantity) from T_MoveDetails where TMD_MoveNumber=@m", "@m", move));
        }

        [Fact]
        public void TransferIsEditedSentOutAndReceived()
        {
            int from = CheckTests.NewStore(), to = CheckTests.NewStore(), goods = CheckTests.NewGoods(from, 100, 1);
            string move = NewTransfer(from, to, goods, 3, 25.5m);
            Site site = OpenTransfer(move, to);
            site.Post(new Dictionary<string, string> { { "__EVENTTARGET", "ctl00$ContentPlaceHolder1$gvList" }, { "__EVENTARGUMENT", "Edit$0" } });
            site.Post(new Dictionary<string, string> { { "__EVENTTARGET", "ctl00$ContentPlaceHolder1$gvList" }, { "__EVENTARGUMENT", "Update$0" },
                { "txtTMD_NumberBy", "4" }, { "txtTMD_MeterBy", "10" } });
            // Edited line quantity: 4 pieces × 10 m = 40.
            Assert.Equal(40m, Db.Scalar("select TMD_Quantity from T_MoveDetails where TMD_MoveNumber=@m", "@m", move));

            site.Get("Module/MoveGoods/MoveEdit.aspx?TM_MoveNumber=" + move);
            Press(site, move, "btnCheck");
            Assert.Contains("商品调出", site.Html);
            // Sending out takes the 40 from the source: 100 - 40 = 60.
            Assert.Equal(60m, Stock(goods, from));

            Press(site, move, "btnDefinite");
            Assert.Contains("商品调入", site.Html);
            Assert.Equal(40m, Stock(goods, to));
            site.Post(new Dictionary<string, string>(), "btnBad");
            // Cancelling is refused once the transfer is no longer at status 0.
            Assert.Contains("只有仓库调拨单状态为未审核的才可以取消仓库调拨单", site.Html);

            site.Get("Module/MoveGoods/PrintBill.aspx?TM_MoveNumber=" + move);
            Assert.Contains(move, site.Html);
            // The print page shows the edited line's pieces, metres and quantity.
            Assert.Contains("<td>4</td><td>10</td><td>40</td>", site.Html);
        }

        [Fact]
        public void SentOutTransferIsCancelledAndItsStockGoesBack()
        {
            int from = CheckTests.NewStore(), to = CheckTests.NewStore(), goods = CheckTests.NewGoods(from, 100, 1);
            string move = NewTransfer(from, to, goods, 2, 10);
            Site site = OpenTransfer(move, from);
            Press(site, move, "btnCheck");
            // Sending out 2 × 10 = 20 leaves 80 in the source store.
            Assert.Equal(80m, Stock(goods, from));

            Press(site, move, "btnBad");
            Assert.Contains("已取消", site.Html);
            Assert.Equal(100m, Stock(goods, from));
            // Cancelling restores the 100 and leaves no T_Out row for this transfer number.
            Assert.Equal(0L, Convert.ToInt64(Db.Scalar("select count(*) from T_Out where TO_OriginalNumber=@m", "@m", move)));
        }
    }
}
