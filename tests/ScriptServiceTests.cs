/*
 * Calls the carts' script services and AutoComplete the way their pages' scripts do, posting JSON
 * through Site.Call and reading the {"d": ...} wrapper that ASP.NET script services put around
 * results. The cart theory runs once per service and checks row updates, totals, deletes and
 * clearing. The AutoComplete tests check which customer, supplier and goods names a search finds,
 * and that users made by Db.NewUser(false) get only names owned by themselves or by users listed
 * for them in S_RecordLooks. Names carry a fresh code, so searches only hit rows the test made.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace FabricErp.Tests
{
    /// <summary>The carts' script services (web/Services/) and AutoComplete, called as their pages' scripts do.</summary>
    public class ScriptServiceTests
    {
        private static string NewCode()
        {
            // T plus eight hex digits of a Guid keeps each test's rows apart.
            return "T" + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        private static decimal D(string json)
        {
            // With no number after "d", Groups[1].Value is empty and decimal.Parse throws a
            // FormatException, failing the test.
            return decimal.Parse(Regex.Match(json, "\"d\":([-0-9.]+)").Groups[1].Value);
        }

        /// <summary>
        /// startPrice is the price a new cart row is expected to start at: 10 matches the goods'
        /// out price, 4 their in price.
        /// </summary>
        [Theory]
        [InlineData("CashSalesService", 10)]
        [InlineData("CashSalesReturnService", 10)]
        [InlineData("LostOrdersService", 10)]
        [InlineData("SampleService", 10)]
        [InlineData("OverOrdersService", 4)]
        [InlineData("PurchaseReturnService", 4)]
        public void CartAddsUpdatesTotalsRemovesAndClears(string service, decimal startPrice)
        {
            string code = NewCode();
            Db.Scalar("insert into B_Goods (BG_GoodsCode, BG_GoodsName, BG_ColorID, BG_InPrice, BG_OutPrice) values (@c, '面料', '01', 4, 10), (@c, '面料', '02', 4, 10)", "@c", code);
            // The second good is taken as min id + 1, so the two rows inserted together must get
            // consecutive ids.
            int id = Convert.ToInt32(Db.Scalar("select min(BG_GoodsID) from B_Goods where BG_GoodsCode=@c", "@c", code));
            // No login: the services are called on a fresh Site.
            Site site = new Site();
            string path = "Services/" + service + ".asmx/";
            site.Call(path + "AddToCart", "{\"PID\":" + id + "}");
            site.Call(path + "AddToCart", "{\"PID\":" + (id + 1) + "}");
            Assert.Equal("{\"d\":true}", site.Call(path + "UpdateNumberBy", "{\"RowID\":1,\"NumberBy\":3}"));
            // Row 1: 3 pieces × 10.5 m = 31.5 m at price 2, money 63.
            site.Call(path + "UpdateMeterBy", "{\"RowID\":1,\"MeterBy\":10.5}");
            site.Call(path + "UpdatePriceBy", "{\"RowID\":1,\"SalePrice\":2}");
            // Row 2: 1 × 20 m, left at its start price.
            site.Call(path + "UpdateNumberBy", "{\"RowID\":2,\"NumberBy\":1}");
            site.Call(path + "UpdateMeterBy", "{\"RowID\":2,\"MeterBy\":20}");
            // Totals: 3 + 1 = 4 pieces, 31.5 + 20 = 51.5 m, money 63 + 20 × startPrice (263 at 10,
            // 143 at 4).
            Assert.Equal(4, D(site.Call(path + "GetTotalNumber", "{}")));
            Assert.Equal(51.5m, D(site.Call(path + "GetTotalMeter", "{}")));
            Assert.Equal(63 + 20 * startPrice, D(site.Call(path + "GetTotalMoney", "{}")));
            // Deleting row 2 answers true, deleting it again false, and the money falls back to
            // row 1's 63.
            Assert.Equal("{\"d\":true}", site.Call(path + "DeleteFromCart", "{\"RowID\":2}"));
            Assert.Equal("{\"d\":false}", site.Call(path + "DeleteFromCart", "{\"RowID\":2}"));
            Assert.Equal(63, D(site.Call(path + "GetTotalMoney", "{}")));
            // ClearCar empties the cart, so the piece total reads 0.
            site.Call(path + "ClearCar", "{}");
            Assert.Equal(0, D(site.Call(path + "GetTotalNumber", "{}")));
        }

        [Fact]
        public void AutoCompleteFindsCustomersSuppliersAndGoodsByNameOrInitials()
        {
            string code = NewCode();
            // Names end in the code, and spellings are initials followed by the code.
            Db.Scalar("insert into B_Customers (BC_CustomerName, BC_CustomerSpell, BC_UserID) values (@n, @s, 'admin')", "@n", "客户甲" + code, "@s", "KHJ" + code);
            Db.Scalar("insert into B_Suppliers (BS_SupplierName, BS_SupplierSpell, BS_UserID) values (@n, 'GYSY', 'admin')", "@n", "供应商乙" + code);
            Db.Scalar("insert into B_Goods (BG_GoodsCode, BG_GoodsName, BG_GoodsSpell) values (@c, @n, @s), (@c, @n, @s)", "@c", code, "@n", "真丝面料" + code, "@s", "ZSML" + code);
            Site site = new Site();
            site.Login("admin", "admin");
            string path = "Module/ProductManage/AutoComplete.asmx/";
            Assert.Contains("客户甲" + code, site.Call(path + "GetCustomersList", "{\"prefixText\":\"KHJ" + code + "\",\"count\":10}"));
            // Here the search text is the code alone, which is neither the start of the name nor
            // of the spelling, so a match is not limited to the start of the text.
            Assert.Contains("客户甲" + code, site.Call(path + "GetKeHuList", "{\"prefixText\":\"" + code + "\",\"count\":10}"));
            Assert.Contains("供应商乙" + code, site.Call(path + "GetSuppliersList", "{\"prefixText\":\"" + code + "\",\"count\":10}"));
            Assert.Contains("供应商乙" + code, site.Call(path + "GetGongYingList", "{\"prefixText\":\"" + code + "\",\"count\":10}"));
            Assert.Contains("真丝面料" + code, site.Call(path + "GetGoodsList", "{\"prefixText\":\"ZSML" + code + "\",\"count\":10}"));
            // Two goods rows share the name, yet GetGoodsListExpand returns it once.
            Assert.Equal("{\"d\":[\"真丝面料" + code + "\"]}", site.Call(path + "GetGoodsListExpand", "{\"prefixText\":\"" + code + "\",\"count\":10}"));
        }

        [Fact]
        public void NonSuperUserSeesOnlyTheCustomersAndSuppliersOfUsersInTheirRange()
        {
            string code = NewCode(), user = Db.NewUser(false), colleague = Db.NewUser(false);
            // This S_RecordLooks row puts the colleague in the user's range.
            Db.Scalar("insert into S_RecordLooks (SRL_UserID, SRL_LookUserID) values (@u, @c)", "@u", user, "@c", colleague);
            Db.Scalar("insert into B_Customers (BC_CustomerName, BC_UserID) values (@n1, @u), (@n2, @c), (@n3, 'admin')",
                "@n1", "自己" + code, "@u", user, "@n2", "同事" + code, "@c", colleague, "@n3", "别人" + code);
            Db.Scalar("insert into B_Suppliers (BS_SupplierName, BS_UserID) values (@n1, @c), (@n2, 'admin')", "@n1", "同事" + code, "@c", colleague, "@n2", "别人" + code);
            Site site = new Site();
            site.Login(user, "pw");
            string customers = site.Call("Module/ProductManage/AutoComplete.asmx/GetCustomersList", "{\"prefixText\":\"" + code + "\",\"count\":10}");
            Assert.Contains("自己" + code, customers);
            Assert.Contains("同事" + code, customers);
            Assert.DoesNotContain("别人" + code, customers);
            string suppliers = site.Call("Module/ProductManage/AutoComplete.asmx/GetSuppliersList", "{\"prefixText\":\"" + code + "\",\"count\":10}");
            // Of suppliers owned by the colleague and admin, only the colleague's comes back.
            Assert.Equal("{\"d\":[\"同事" + code + "\"]}", suppliers);
        }

        [Fact]
        public void NonSuperUserIsOfferedTheirOwnMatchesWhenOthersComeFirst()
        {
            string code = NewCode(), user = Db.NewUser(false);
            // The admin's match is inserted first.
            Db.Scalar("insert into B_Customers (BC_CustomerName, BC_UserID) values (@n1, 'admin'), (@n2, @u)", "@n1", "别人" + code, "@n2", "自己" + code, "@u", user);
            Db.Scalar("insert into B_Suppliers (BS_SupplierName, BS_UserID) values (@n1, 'admin'), (@n2, @u)", "@n1", "别人" + code, "@n2", "自己" + code, "@u", user);
            Site site = new Site();
            site.Login(user, "pw");
            string path = "Module/ProductManage/AutoComplete.asmx/";
            // With count 1 the one name returned is still the user's, so the range filter is
            // applied before the count limits the list.
            Assert.Equal("{\"d\":[\"自己" + code + "\"]}", site.Call(path + "GetCustomersList", "{\"prefixText\":\"" + code + "\",\"count\":1}"));
            Assert.Equal("{\"d\":[\"自己" + code + "\"]}", site.Call(path + "GetSuppliersList", "{\"prefixText\":\"" + code + "\",\"count\":1}"));
        }
    }
}
