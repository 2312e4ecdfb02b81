/*
 * Drives the sales order query page, its export button and the print pages of order, in and out
 * bills through a logged-in Site, seeding rows straight into the database with Db and reading the
 * returned html. Each test makes its own rows under a fresh Guid-based customer name or bill
 * number, so its searches and counts only see what it inserted. PrintedBill and PrintedLine build
 * table and column names from the bill kind, so one body serves several tables. The asserts match
 * exact runs of html cells, so they depend on those pages' markup and number formatting.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace FabricErp.Tests
{
    /// <summary>The sales order query (SaleOrder.aspx) and the printed out and in bills.</summary>
    public class QueryTests
    {
        /// <summary>
        /// Every Site in this file is made here: it logs in as admin before the page is opened.
        /// </summary>
        private static Site Login(string page)
        {
            Site site = new Site();
            site.Login("admin", "admin");
            site.Get(page);
            return site;
        }

        /// <summary>count orders of a customer of its own; returns the customer's name.</summary>
        private static string NewOrders(int count)
        {
            // Eight hex digits of a Guid make the customer unique per call, so a search by this
            // name finds the count orders inserted below, numbered customer-0, customer-1 and so
            // on.
            string customer = "客户" + Guid.NewGuid().ToString("N").Substring(0, 8);
            for (int i = 0; i < count; i++)
                Db.Scalar("insert into T_Orders (TO_OrderNumber, TO_CustomerName, TO_Progress, TO_Created, TO_Remarks) values (@n, @c, '0', now(), '')",
                    "@n", customer + "-" + i, "@c", customer);
            return customer;
        }

        [Fact]
        public void SaleOrdersAreFoundByNumberCustomerAndDatesAndPaged()
        {
            // Eleven orders against a page size of ten: page one must show ten order-number cells
            // and page two the remaining one.
            string customer = NewOrders(11);
            Site site = Login("Module/OrdersManage/SaleOrder.aspx");
            site.Post(new Dictionary<string, string> { { "txtTO_CustomerName", customer } }, "btnSelect");
            Assert.Contains("共11条", site.Html);
            // Each order-number cell is found as '>' followed by the customer and a dash, so this
            // counts listed orders, not other mentions of the name.
            Assert.Equal(10, Regex.Matches(site.Html, ">" + customer + "-").Count);
            // The pager is driven as a postback, with its control name as event target and the
            // page number as argument, so the customer filter from the previous search must still
            // apply.
            site.Post(new Dictionary<string, string> { { "__EVENTTARGET", "ctl00$ContentPlaceHolder1$AspNetPager1" }, { "__EVENTARGUMENT", "2" } });
            Assert.Equal(1, Regex.Matches(site.Html, ">" + customer + "-").Count);
            // The single order on page two is expected to be customer-0.
            Assert.Contains(customer + "-0<", site.Html);

            // A second check uses an order from OrderTests.NewOrder, expected to fall within
            // today's date range and to show an amount cell of 85.5.
            string number = OrderTests.NewOrder();
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            site.Get("Module/OrdersManage/SaleOrder.aspx");
            site.Post(new Dictionary<string, string> { { "txtTO_OrderNumber", number }, { "txtStartTime", today }, { "txtEndTime", today } }, "btnSelect");
            Assert.Contains("共1条", site.Html);
            Assert.Contains("<td>85.5</td>", site.Html);
            // A range in 2000 covers none of the rows made here, so the count must drop to 0.
            site.Post(new Dictionary<string, string> { { "txtStartTime", "2000-01-01" }, { "txtEndTime", "2000-01-02" } }, "btnSelect");
            Assert.Contains("共0条", site.Html);
        }

        [Fact]
        public void FoundSaleOrdersAreExportedForExcel()
        {
            string customer = NewOrders(2);
            Site site = Login("Module/OrdersManage/SaleOrder.aspx");
            // Button1 exports the found orders: the response is a bare html document with one cell
            // holding the customer name per order, two here.
            site.Post(new Dictionary<string, string> { { "txtTO_CustomerName", customer } }, "Button1");
            Assert.StartsWith("<html>", site.Html);
            Assert.Equal(2, Regex.Matches(site.Html, "<td>" + customer + "</td>").Count);
        }

        /// <summary>
        /// Makes a bill of three lines (2 pieces of 30 m and 1 of 25.5 m of one good at 12.5, 1 piece of 10 m of another at 20),
        /// opens its print page (page + number) and checks its title, totals and amount in capitals.
        /// </summary>
        private static Site PrintedBill(string bills, string party, string page, string number, string title)
        {
            // For 'Out' prefix is 'TOD_' and head 'TO_'; for 'In' they are 'TID_' and 'TI_',
            // matching the columns of T_OutDetails/T_Out and T_InDetails/T_In.
            string prefix = "T" + bills.Substring(0, 1) + "D_", head = prefix.Substring(0, 2) + "_";
            Db.Scalar("insert into S_Company (SC_CompanyName) values ('华丽面料')");
            // Both goods are inserted in one statement and the detail rows address the second as
            // goods + 1, so their ids must be consecutive.
            int goods = Db.Insert("insert into B_Goods (BG_GoodsCode, BG_GoodsName, BG_ColorID, BG_ColorName) values ('M100','棉布','C01','红色'), ('M200','麻布','C02','蓝色')");
            Db.Scalar("insert into T_" + bills + " (" + head + bills + "Number, " + head + party + ", " + head + "Created, " + head + "Remarks) values (@n, '张三', now(), '')", "@n", number);
            Db.Scalar("insert into T_" + bills + "Details (" + prefix + bills + "Number, " + prefix + "GoodsID, " + prefix + "NumberBy, " + prefix + "MeterBy, " + prefix + "Quantity, "
                + prefix + "GoodsPrice) values (@n, @g, 2, 30, 60, 12.5), (@n, @g, 1, 25.5, 25.5, 12.5), (@n, @g + 1, 1, 10, 10, 20)", "@n", number, "@g", goods);
            Site site = Login(page + number);
            Assert.Contains("华丽面料 " + title, site.Html);
            // The first good's two lines print as one row: lengths 30*2+25.5, quantity 60 + 25.5 =
            // 85.5, price 12.5, amount 85.5 × 12.5 = 1068.75.
            Assert.Contains("<td>30*2+25.5</td><td>85.5</td><td>12.5</td><td>1068.75</td>", site.Html);
            // Totals row: pieces 2 + 1 + 1 = 4, meters 85.5 + 10 = 95.5, amount 1068.75 + 10 × 20
            // = 1268.75.
            Assert.Contains("<td>4</td><td></td><td>95.5</td><td></td><td>1268.75</td>", site.Html);
            // 1268.75 written in Chinese capital numerals as yuan, jiao and fen.
            Assert.Contains("壹仟贰佰陆拾捌元柒角伍分", site.Html);
            return site;
        }

        [Fact]
        public void OutBillIsPrintedWithTotalsAndTheAmountInCapitals()
        {
            PrintedBill("Out", "CustomerName", "Module/SalesDelivery/PrintBill.aspx?TO_OutNumber=", "XSFH-" + Guid.NewGuid().ToString("N").Substring(0, 10), "销售发货单");
        }

        [Fact]
        public void InBillIsPrintedWithTotalsAndTheAmountInCapitalsAndMarkedPrinted()
        {
            string number = "CGSH-" + Guid.NewGuid().ToString("N").Substring(0, 10);
            Site site = PrintedBill("In", "SupplierName", "Module/PurchaseReceive/PrintBill.aspx?TI_InNumber=", number, "采购收货单");
            // Pressing btnPrint on the in bill's page is expected to set TI_IsPrint to true in the
            // database.
            site.Post(new Dictionary<string, string>(), "btnPrint");
            Assert.Equal(true, Db.Scalar("select TI_IsPrint from T_In where TI_InNumber=@n", "@n", number));
        }

        /// <summary>Opens the print page (page + number) of a new bill ("Order", "In" or "Out") of one line: 1 piece of this length of the good.</summary>
        private static string PrintedLine(string bills, string page, int goods, decimal meter)
        {
            // p is 'TO' for Order and Out and 'TI' for In; only the order head table is plural
            // (T_Orders), hence the added 's'.
            string number = "P" + Guid.NewGuid().ToString("N").Substring(0, 10), p = "T" + bills.Substring(0, 1);
            Db.Scalar("insert into T_" + bills + (bills == "Order" ? "s" : "") + " (" + p + "_" + bills + "Number, " + p + "_Created, " + p + "_Remarks) values (@n, now(), '')", "@n", number);
            // With one piece the quantity equals the length; the price is fixed at 10.
            Db.Scalar("insert into T_" + bills + "Details (" + p + "D_" + bills + "Number, " + p + "D_GoodsID, " + p + "D_NumberBy, " + p + "D_MeterBy, " + p + "D_Quantity, "
                + p + "D_GoodsPrice) values (@n, @g, 1, @m, @m, 10)", "@n", number, "@g", goods, "@m", meter);
            return Login(page + number).Html;
        }

        [Fact]
        public void LengthsWhoseFirstDecimalIsZeroKeepTheirFraction()
        {
            int goods = Db.Insert("insert into B_Goods (BG_GoodsCode, BG_GoodsName, BG_ColorID, BG_ColorName) values ('M100','棉布','C01','红色')");
            // 12.05 must print as 12.05 right after the piece count of 1, keeping the zero in its
            // first decimal place.
            Assert.Contains("<td>1</td><td>12.05</td>", PrintedLine("Order", "Module/OrdersManage/PrintBill.aspx?TO_OrderNumber=", goods, 12.05m));
            Assert.Contains("<td>1</td><td>12.05</td>", PrintedLine("In", "Module/PurchaseReceive/PrintBill.aspx?TI_InNumber=", goods, 12.05m));
        }

        [Fact]
        public void BillsWithALineOfADeletedGoodStillPrint()
        {
            int goods = Db.Insert("insert into B_Goods (BG_GoodsCode, BG_GoodsName, BG_ColorID, BG_ColorName) values ('M100','棉布','C01','红色')");
            // The good is deleted before its bills are written, so each bill's line points to a
            // missing good.
            Db.Scalar("delete from B_Goods where BG_GoodsID=@g", "@g", goods);
            // Each page must still render, with 0 in the cell after the total label even though
            // the line has one piece.
            Assert.Contains("合计</td><td>0</td>", PrintedLine("Order", "Module/OrdersManage/PrintBill.aspx?TO_OrderNumber=", goods, 30));
            Assert.Contains("合计</td><td>0</td>", PrintedLine("In", "Module/PurchaseReceive/PrintBill.aspx?TI_InNumber=", goods, 30));
            Assert.Contains("合计</td><td>0</td>", PrintedLine("Out", "Module/SalesDelivery/PrintBill.aspx?TO_OutNumber=", goods, 30));
        }
    }
}
