/*
 * Lists sales-return out orders one page at a time, filtered by the search controls. DataListBind
 * rebuilds a SQL where clause from the current control values on every call. For non-super users
 * it adds a restriction on who created the order. It then asks T_OutBus for one page, passes the
 * total row count to AspNetPager1 and binds the rows to Repeater1. The first load, the search
 * button and page changes all run it, and two buttons redirect to the add pages.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using VTSoft.Utility;
using Library.BLL;

public partial class Module_SalesReturn_Default : CheckPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            DataListBind();
        }
    }

    protected void DataListBind()
    {
        T_OutBus outBus = new T_OutBus();
        // This is the same TO_OutType literal that ReturnAdd writes on new orders, so only those
        // orders are listed.
        string strWhere = " TO_OutType='销售退货单' ";
        S_UsersBus users = new S_UsersBus();
        // Users whose SU_IsSuper is 0 see only orders whose TO_CreatedBy is in the id list
        // GetPemissionRange returns for them; other users see orders from every creator.
        if (users.GetUserData.SU_IsSuper == 0)
        {
            S_RecordLooksBus looks = new S_RecordLooksBus();
            string strUserIDs = looks.GetPemissionRange(users.GetUserData.SU_UserID);
            strWhere += " and TO_CreatedBy in (" + strUserIDs + ") ";
        }

        //********************按所选择条件进行查询********************
        if (this.txtTO_OutNumber.Text.Trim().Length > 0)
        {
            // Single quotes are doubled so the typed text stays inside the SQL string literal; the
            // other text filters do the same.
            strWhere += " and TO_OutNumber like '%" + this.txtTO_OutNumber.Text.Trim().Replace("'", "''") + "%'";
        }

        if (this.txtTO_OriginalNumber.Text.Trim().Length > 0)
        {
            strWhere += " and TO_OriginalNumber like '%" + this.txtTO_OriginalNumber.Text.Trim().Replace("'", "''") + "%'";
        }

        if (this.txtTO_CustomerName.Text.Trim().Length > 0)
        {
            strWhere += " and TO_CustomerName like '%" + this.txtTO_CustomerName.Text.Trim().Replace("'", "''") + "%'";

        }

        if (this.ddlTO_OutStatus.SelectedValue != "")
        {
            strWhere += " and TO_OutStatus='" + this.ddlTO_OutStatus.SelectedValue.Replace("'", "''") + "'";
        }
        // The date filter is used only when both dates are filled in with dates; if only one is
        // given, or one is not a date, no date filter is applied.
        DateTime date;
        if (this.txtEndTime.Text != "" && this.txtStartTime.Text != "" && DateTime.TryParse(this.txtStartTime.Text, out date) && DateTime.TryParse(this.txtEndTime.Text, out date))
        {
            string startDate = Convert.ToDateTime(this.txtStartTime.Text).ToString();
            // The end is set to 23:59:59 of the chosen day so that orders created at any time on
            // the end day fall inside the between range.
            string endDate = Convert.ToDateTime(this.txtEndTime.Text).Year + "-" + Convert.ToDateTime(this.txtEndTime.Text).Month
                + "-" + Convert.ToDateTime(this.txtEndTime.Text).Day + " 23:59:59";

            strWhere += " and (" + " TO_Created between  " + "'"
                    + startDate + "'" + " and " + "'" + endDate + "'" + " )";
        }
        //******************获取数据*********************
        int rowCount = 0;
        PagerParam pagerParam = new PagerParam();

        //========在RePeater中分页，需要下面两行代码
        pagerParam.PageIndex = this.AspNetPager1.CurrentPageIndex;
        // The page index and size come from the pager, so a page change re-queries with the
        // filters as they are currently typed.
        pagerParam.PageSize = this.AspNetPager1.PageSize;
        DataTable Outdt = outBus.GetOutPagerList(strWhere, pagerParam, ref rowCount);
        // rowCount is filled through the ref parameter and gives the pager the total it needs to
        // build its page links.
        this.AspNetPager1.RecordCount = rowCount;
        //给RePeater绑定数据源
        this.Repeater1.DataSource = Outdt;
        this.Repeater1.DataBind();
    }

    protected void btnSelect_Click(object sender, EventArgs e)
    {
        DataListBind();
    }

    protected void btnAdd_Click(object sender, EventArgs e)
    {
        Response.Redirect("ReturnAdd.aspx");
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("ZhengDanReturnAdd.aspx");
    }

    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        DataListBind();
    }


    /// <summary>
    /// Looks up one order's total quantity, creating a new T_OutBus on each call.
    /// </summary>
    protected string GetOutSumQuantity(string TO_OutNumber)
    {
        T_OutBus outBus = new T_OutBus();
        return outBus.GetOutSumQuantity(TO_OutNumber);
    }
}
