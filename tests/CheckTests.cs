/*
 * Drives the stock-count pages of the running site through Site sessions and checks both the
 * rendered HTML and the database rows they leave. NewStore and NewGoods seed a fresh store and a
 * good with stock straight into the tables, and MoveTests reuses them. OpenCount logs in and picks
 * the store before any goods are added to the count cart, so the cart calls and button posts that
 * follow apply to that store.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace FabricErp.Tests
{
    public class CheckTests
    {
        internal static int NewStore()
        {
            // A random six-hex suffix keeps store names distinct across runs; the id of the
            // inserted store is returned.
            return Db.Insert("insert into B_Stores (BS_StoresName) values (@n)", "@n", "仓" + Guid.NewGuid().ToString("N").Substring(0, 6));
        }

        /// <summary>A new good with this in price and this stock in the store.</summary>
        internal static int NewGoods(int store, decimal stock, decimal price)
        {
            int goods = Db.Insert("insert into B_Goods (BG_GoodsCode, BG_GoodsName, BG_ColorID, BG_ColorName, BG_InPrice) values ('M1', '棉布', 'C1', '红', @p)", "@p", price);
            // The stock row ties the good to the store, so the count and transfer pages have a
            // book quantity to compare against.
            Db.Scalar("insert into B_Inventory (BI_GoodsID, BI_StoresID, BI_Stock) values (@g, @s, @q)", "@g", goods, "@s", store, "@q", stock);
            return goods;
        }

        private static Site OpenCount(int store)
        {
            Site site = new Site();
            site.Login("admin", "admin");
            site.Get("Module/CheckManage/CheckAdd.aspx");
            site.Post(new Dictionary<string, string> { { "ddlStore", store.ToString() } });
            return site;
        }

        [Fact]
        public void CountIsSavedWithItsSurplusAndLossTotalsAndLines()
        {
            // Worked totals: the first good has 100 in stock at 10 and is counted at 103.5, a
            // surplus of 3.5 worth 35; the second has 50 at 20 and is counted at 40, a loss of 10
            // worth 200.
            int store = NewStore(), over = NewGoods(store, 100, 10), lost = NewGoods(store, 50, 20);
            Site site = OpenCount(store);
            site.Call("Module/CheckManage/CheckGoodsService.asmx/AddToCart", "{\"PID\":" + over + ",\"StoreID\":" + store + "}");
            site.Call("Module/CheckManage/CheckGoodsService.asmx/AddToCart", "{\"PID\":" + lost + ",\"StoreID\":" + store + "}");
            // RowID follows the order in which goods entered the cart, so row 1 is the surplus
            // good and row 2 the loss good.
            site.Call("Module/CheckManage/CheckGoodsService.asmx/UpdateCheckQuantity", "{\"RowID\":1,\"CheckQuantity\":103.5}");
            site.Call("Module/CheckManage/CheckGoodsService.asmx/UpdateCheckQuantity", "{\"RowID\":2,\"CheckQuantity\":40}");
            site.Post(new Dictionary<string, string>(), "Button3");
            Assert.Contains("损失总量：10.0000&nbsp;&nbsp;损失金额：200&nbsp;&nbsp;盘盈总量：3.5&nbsp;&nbsp;盘盈金额：35", site.Html);

            site.Post(new Dictionary<string, string>(), "btnAdd");
            Assert.Contains("盘点单添加成功", site.Html);
            Assert.Equal("3.5000 35.0000 10.0000 200.0000 2", Db.Scalar("select concat_ws(' ', BCG_OverNum, BCG_OverMoney, BCG_LostNum, BCG_LostMoney,"
                + " (select count(*) from B_CheckGoodsDetails where BCGD_CheckNumber=BCG_CheckNumber)) from B_CheckGoods where BCG_StoresID=@s", "@s", store));
            // The loss line stores its difference as counted minus stock, 40 - 50 = -10.
            Assert.Equal(-10m, Db.Scalar("select BCGD_Quantity from B_CheckGoodsDetails where BCGD_GoodsID=@g and BCGD_StockQuantity=50 and BCGD_CheckQuantity=40", "@g", lost));
        }

        [Fact]
        public void CountWithoutGoodsOrWithAnExistingNumberIsRefused()
        {
            int store = NewStore(), goods = NewGoods(store, 5, 1);
            Site site = OpenCount(store);
            // Posting with an empty cart must be refused before the count number is looked at.
            site.Post(new Dictionary<string, string>(), "btnAdd");
            Assert.Contains("请先添加商品", site.Html);

            string number = "PD" + Guid.NewGuid().ToString("N");
            // The clashing header is inserted without a store id, so it never shows up in the
            // final count for this store.
            Db.Scalar("insert into B_CheckGoods (BCG_CheckNumber) values (@n)", "@n", number);
            site.Call("Module/CheckManage/CheckGoodsService.asmx/AddToCart", "{\"PID\":" + goods + ",\"StoreID\":" + store + "}");
            site.Post(new Dictionary<string, string> { { "txtBCG_CheckNumber", number } }, "btnAdd");
            Assert.Contains("输入的盘点单已存在", site.Html);
            // Neither refusal may write a count for this store.
            Assert.Equal(0L, Convert.ToInt64(Db.Scalar("select count(*) from B_CheckGoods where BCG_StoresID=@s", "@s", store)));
        }
    }
}
