using System;
using System.Web.UI.WebControls;
using Library.BLL;
using VTSoft.Utility;

/// <summary>The history of a colour's reference sale price (BG_GoodsID), newest first.</summary>
public class Module_ProductManage_ShowHistoryPrice : CheckPage
{
    protected GridView gvList;

    protected void Page_Load(object sender, EventArgs e)
    {
        gvList.DataSource = new B_HistorySalePriceBus().GetListByGoodsID(WebHelper.GetIntParam(Request, "BG_GoodsID", 0));
        gvList.DataBind();
    }
}
