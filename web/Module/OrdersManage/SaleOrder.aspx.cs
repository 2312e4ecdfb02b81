/*
 * Lists orders in a paged Repeater, filtered by order number, customer name, progress and a
 * creation-date range, and exports the same filtered set to Excel. DataListBind builds a SQL where
 * string from the filter controls. It passes that string and the pager's page index and size to
 * T_OrdersBus.GetOrdersPagerList, then hands the total count back to the pager. The filter button
 * and page changes both rebind through it. Button1_Click builds the same where string itself and
 * hands it to the exporter after a row-count check.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Library;
using System.Data.SqlClient;
using VTSoft.Utility;
using Library.BLL;

public class Module_Query_SaleOrder : CheckPage
{
    protected ScriptManager ScriptManager1;
    protected TextBox txtTO_OrderNumber;
    protected TextBox txtTO_CustomerName;
    protected AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender2;
    protected DropDownList ddlTO_Progress;
    protected TextBox txtStartTime;
    protected TextBox txtEndTime;
    protected Button btnSelect;
    protected Button Button1;
    protected Repeater Repeater1;
    protected Wuqi.Webdiyer.AspNetPager AspNetPager1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The list is bound only on the first request; after that, only the filter button and the
        // pager rebind it.
        if (!IsPostBack)
        {
            DataListBind();
        }
    }

    /// <summary>
    /// 绑定数据
    /// </summary>
    protected void DataListBind()
    {
        T_OrdersBus bll = new T_OrdersBus();

        // "1=1 " lets each optional condition below start with " and" whether or not an earlier
        // one was added; with every filter empty the query is unrestricted.
        string sqlwhere = "1=1 ";
        if (txtTO_OrderNumber.Text.Trim().Length > 0)
        {
            // Doubling single quotes keeps the typed text inside the SQL literal, and the
            // surrounding % signs match it anywhere in the order number.
            sqlwhere += " and TO_OrderNumber like '%" + txtTO_OrderNumber.Text.Trim().Replace("'", "''") + "%'";
        }

        if (txtTO_CustomerName.Text.Trim().Length > 0)
        {
            sqlwhere += " and TO_CustomerName like '%" + txtTO_CustomerName.Text.Trim().Replace("'", "''") + "%'";
        }

        // An empty selected value means no progress filter.
        if (ddlTO_Progress.SelectedValue != "")
        {
            sqlwhere += " and TO_Progress='" + ddlTO_Progress.SelectedValue.Replace("'", "''") + "'";
        }

        DateTime date;
        // The date condition is added only when both boxes are filled and both parse; otherwise no
        // date filter applies. The parsed value is discarded and the texts are converted again
        // below.
        if (txtEndTime.Text != "" && txtStartTime.Text != "" && DateTime.TryParse(txtStartTime.Text, out date) && DateTime.TryParse(txtEndTime.Text, out date))
        {
            string startTt = Convert.ToDateTime(txtStartTime.Text).ToString();
            // The end bound is rebuilt as year-month-day plus 23:59:59, so BETWEEN covers the
            // whole end day; an end text parsing to year Y, month M, day D gives "Y-M-D 23:59:59".
            // The start keeps its parsed time, which is midnight for a bare date, formatted by the
            // server culture.
            string endTt = Convert.ToDateTime(txtEndTime.Text).Year + "-" + Convert.ToDateTime(txtEndTime.Text).Month + "-" + Convert.ToDateTime(txtEndTime.Text).Day + " 23:59:59";
            sqlwhere += " and (TO_Created between  '" + startTt + "' and '" + endTt + "')";
        }
        int count = 0;
        PagerParam pParm = new PagerParam();
        pParm.PageIndex = AspNetPager1.CurrentPageIndex;
        pParm.PageSize = AspNetPager1.PageSize;

        DataTable ordersList = bll.GetOrdersPagerList(sqlwhere, pParm, out count);
        // The total match count lets the pager work out how many pages to show.
        AspNetPager1.RecordCount = count;

        Repeater1.DataSource = ordersList;
        Repeater1.DataBind();
    }

    /// <summary>
    /// 筛选按钮点击
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnSelect_Click(object sender, EventArgs e)
    {
        // Filtering rebinds with the pager's current page index as it stands.
        DataListBind();
    }

    /// <summary>
    /// 增加订单记录按钮处理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        Response.Redirect("OrderAdd.aspx");
    }

    /// <summary>
    /// 页显示时
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        DataListBind();
    }

    protected string GetOrderSumQuantity(string OrderNumber)
    {
        T_OrdersBus bll = new T_OrdersBus();
        return bll.GetOrderSumQuantity(OrderNumber);
    }

    protected string GetOrderSumShipNoticeQuantity(string OrderNumber)
    {
        T_OrdersBus bll = new T_OrdersBus();
        return bll.GetOrderSumShipNoticeQuantity(OrderNumber);
    }

    protected void Button1_Click(object sender, EventArgs e)
    {

        T_OrdersBus bll = new T_OrdersBus();

        // This must stay identical to the where string in DataListBind so the export matches the
        // list on screen.
        string sqlwhere = "1=1 ";
        if (txtTO_OrderNumber.Text.Trim().Length > 0)
        {
            sqlwhere += " and TO_OrderNumber like '%" + txtTO_OrderNumber.Text.Trim().Replace("'", "''") + "%'";
        }

        if (txtTO_CustomerName.Text.Trim().Length > 0)
        {
            sqlwhere += " and TO_CustomerName like '%" + txtTO_CustomerName.Text.Trim().Replace("'", "''") + "%'";
        }

        if (ddlTO_Progress.SelectedValue != "")
        {
            sqlwhere += " and TO_Progress='" + ddlTO_Progress.SelectedValue.Replace("'", "''") + "'";
        }

        DateTime date;
        if (txtEndTime.Text != "" && txtStartTime.Text != "" && DateTime.TryParse(txtStartTime.Text, out date) && DateTime.TryParse(txtEndTime.Text, out date))
        {
            string startTt = Convert.ToDateTime(txtStartTime.Text).ToString();
            string endTt = Convert.ToDateTime(txtEndTime.Text).Year + "-" + Convert.ToDateTime(txtEndTime.Text).Month + "-" + Convert.ToDateTime(txtEndTime.Text).Day + " 23:59:59";
            sqlwhere += " and (TO_Created between  '" + startTt + "' and '" + endTt + "')";
        }

        int count = 0;
        PagerParam pParm = new PagerParam();
        // Page 1 with int.MaxValue as the page size returns every matching row in one page, so the
        // count check below sees the full result.
        pParm.PageIndex = 1;
        pParm.PageSize = int.MaxValue;//设置导出超出50000行
        DataTable ordersList = bll.GetOrdersPagerList(sqlwhere, pParm, out count);
        // Export runs only below 50000 rows. The exporter receives the where string, not this
        // table, and runs its own query.
        if (ordersList.Rows.Count < 50000)
        {
            Library.Print.xiaoshoudingdanhuizong ex = new Library.Print.xiaoshoudingdanhuizong();
            ex.ExportDataSetToExcel(sqlwhere);
        }
        else
        {
            // At 50000 rows or more, no file is produced; a startup script shows an alert instead.
            ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('导出数据超出最大行数');</script>");
        }

    }
}
