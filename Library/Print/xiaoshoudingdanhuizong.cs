/*
 * Builds the sales order summary as an HTML table that Excel opens, then sends it as a download.
 * One query reads the matching orders, and three further sums are read for each row.
 */
using System.Data;
using System.Text;
using System.Web;
using Library.BLL;

namespace Library.Print
{
    /// <summary>The sales order summary (销售订单汇总) as a spreadsheet for Excel.</summary>
    public class xiaoshoudingdanhuizong
    {
        /// <summary>Writes the orders matching strWhere to the response as an .xls file (an HTML table, which Excel opens) and ends it.</summary>
        public void ExportDataSetToExcel(string strWhere)
        {
            T_OrdersBus orders = new T_OrdersBus();
            // strWhere must be a bare condition, with no ordering of its own, because " order by
            // TO_ID desc" is appended to it; the newest orders come first.
            DataSet ds = orders.GetList(strWhere + " order by TO_ID desc");
            StringBuilder sb = new StringBuilder("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" /></head><body><table border=\"1\">"
                + "<tr><th>订单号</th><th>客户</th><th>下单日期</th><th>订单米数</th><th>已通知发货米数</th><th>金额</th><th>状态</th><th>备注</th></tr>");
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                string number = row["TO_OrderNumber"].ToString();
                // The mso-number-format of '@' makes Excel keep the order number as text, so
                // leading zeros and long digit runs are not lost. Only the columns passed through
                // Cell are HTML-encoded.
                sb.Append("<tr><td style=\"mso-number-format:'\\@'\">" + Cell(number) + "</td><td>" + Cell(row["TO_CustomerName"]) + "</td><td>"
                    + Cell(row["TO_Created"]) + "</td><td>" + orders.GetOrderSumQuantity(number) + "</td><td>" + orders.GetOrderSumShipNoticeQuantity(number)
                    + "</td><td>" + orders.GetOrderSumMoney(number).ToString("#0.##") + "</td><td>" + WebUtility.GetTO_Progress(row["TO_Progress"].ToString())
                    + "</td><td>" + Cell(row["TO_Remarks"]) + "</td></tr>");
            }
            sb.Append("</table></body></html>");
            HttpResponse response = HttpContext.Current.Response;
            // Clearing drops anything the page has already buffered, so the download holds only
            // the table.
            response.Clear();
            response.ContentType = "application/vnd.ms-excel";
            response.ContentEncoding = Encoding.UTF8;
            response.AppendHeader("Content-Disposition", "attachment; filename=xiaoshoudingdanhuizong.xls");
            response.Write(sb.ToString());
            // Ending the response stops the rest of the page from being written. In ASP.NET it
            // does this by throwing a ThreadAbortException, so code after the call does not run.
            response.End();
        }

        private static string Cell(object value)
        {
            // A database NULL arrives as DBNull, whose ToString gives "", so the cell is empty.
            return HttpUtility.HtmlEncode(value.ToString());
        }
    }
}
