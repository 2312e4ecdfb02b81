/*
 * Lists products filtered by model number, name and supplier, one page at a time. DataListBind
 * sends the pager's current index and size, along with the three trimmed filters, to B_GoodsBus.
 * It then tells the pager the total count that came back, so the pager can work out its number of
 * pages. Searching and paging both rebind through DataListBind, and the filter text is kept across
 * postbacks.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using Library.BLL;
using VTSoft.Utility;
using Wuqi.Webdiyer;

/// <summary>The products: filtered by model number, name and supplier, 15 a page (the code-behind of ASP/Default.aspx.designer.cs).</summary>
public class Module_ProductManage_Default : CheckPage
{
    protected ScriptManager ScriptManager1;
    protected TextBox txtBG_GoodsCode;
    protected TextBox txtBG_GoodsName;
    protected AutoCompleteExtender AutoCompleteExtender2;
    protected TextBox txtBG_SupplierName;
    protected AutoCompleteExtender AutoCompleteExtender1;
    protected Button btnSelect;
    protected Button btnAdd;
    protected Repeater Repeater1;
    protected AspNetPager AspNetPager1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            DataListBind();
        }
    }

    protected void DataListBind()
    {
        int totalCount = 0;
        PagerParam page = new PagerParam();
        // The page index comes from the pager, so the pager must hold the right index before this
        // runs.
        page.PageIndex = AspNetPager1.CurrentPageIndex;
        page.PageSize = AspNetPager1.PageSize;
        // totalCount is filled by reference with the number of matching rows, not just the rows on
        // this page.
        Repeater1.DataSource = new B_GoodsBus().GetProductPagerList(txtBG_GoodsCode.Text.Trim(), txtBG_GoodsName.Text.Trim(),
            txtBG_SupplierName.Text.Trim(), page, ref totalCount);
        Repeater1.DataBind();
        AspNetPager1.RecordCount = totalCount;
    }

    protected void btnSelect_Click(object sender, EventArgs e)
    {
        // A new search starts again at page 1, so a narrower filter cannot leave the list past its
        // last page.
        AspNetPager1.CurrentPageIndex = 1;
        DataListBind();
    }

    protected void btnAdd_Click(object sender, EventArgs e)
    {
        Response.Redirect("ProductAdd.aspx");
    }

    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        // The pager has already moved to the new index, and the filter boxes still hold what was
        // posted back.
        DataListBind();
    }
}
