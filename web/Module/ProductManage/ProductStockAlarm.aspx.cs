/*
 * Lists the goods flagged for stock alarm whose current inventory is below their minimum stock. On
 * first load it checks the page permission. It then saves a comma-separated list of low-stock IDs
 * in ViewState["temp"] and binds the repeater with a query filtered by that list. Search and pager
 * postbacks rebind from the saved list without working out the low goods again.
 */
using Library.BLL;
using Library.DAL;
using Library.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using VTSoft.Utility;

public partial class Module_ProductManage_ProductStockAlarm : CheckPage
{

    #region 页面加载
    protected void Page_Load(object sender, EventArgs e)
    {


        if (!IsPostBack)
        {
            #region 权限加载
            S_UsersBus userBus = new S_UsersBus();
            if (!userBus.CheckPagePermission("S003M004F006"))
            {
                Server.Transfer("~/wrong.aspx");
                return;
            }
            #endregion

            // With this "0" default, if no good is low the filter becomes "in(0)" rather than
            // dropping the ID filter.
            ViewState["temp"] = "0";

            //预警商品编号
            GoodIDList();

            DataListBind();


        }
    }

    /// <summary>
    /// 低库存的商品编号
    /// </summary>
    protected void GoodIDList()
    {
        //所有预警的值
        B_GoodsBus bll = new B_GoodsBus();
        List<B_GoodsModel> alarmModelList = bll.GetModelList("BG_StockAlarm = '是'");
        string alarmGoodID = "";

        if (alarmModelList.Count > 0)
        {
            decimal lowStock = 0;//最少库存
            int goodID = 0;//商品ID
            decimal kucun = 0;//库存
            foreach (B_GoodsModel model in alarmModelList)
            {
                 lowStock = model.BG_LowStock;
                 goodID = model.BG_GoodsID;
                 kucun = bll.GetInventory(goodID);//库存
                // Only stock strictly below the minimum counts: with a minimum of 10, stock 10 is
                // skipped and stock 9 is listed.
                if ( kucun< lowStock)
                {
                    alarmGoodID = alarmGoodID + goodID.ToString() + ",";
                }
            }

            if (alarmGoodID != "")
            {
                // Drops the trailing comma, so "5,12," becomes "5,12".
                ViewState["temp"] = alarmGoodID.Substring(0, alarmGoodID.Length - 1);
            }

        }
    }





    protected void DataListBind()
    {

        B_GoodsBus bll = new B_GoodsBus();
        string strWhere = "BG_StockAlarm='是' ";

        if (ViewState["temp"].ToString() != "")
        {
            strWhere = strWhere + "and BG_GoodsID in(" + ViewState["temp"].ToString() + ")";
        }
        int totalcount = 0;
        PagerParam page = new PagerParam();
        page.PageIndex = 1;

        //不分页
        page.PageSize = int.MaxValue;

        DataTable dt = bll.GetProductPagerDetailsList(strWhere, page, ref totalcount);
        Repeater1.DataSource = dt;
        Repeater1.DataBind();
    }

    /// <summary>
    /// 查询按钮
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnSelect_Click(object sender, EventArgs e)
    {
        // Reuses the ID list saved on first load, so stock changes since then are not picked up.
        DataListBind();
    }
    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        DataListBind();
    }

    protected string GetKuCun(int GoodId)
    {
        B_GoodsBus bll = new B_GoodsBus();
        // Reads the inventory again for this good and returns it wrapped in red font markup.
        return "<font color='red'>" + bll.GetInventory(GoodId).ToString() + "</font>";
    }
    #endregion






}
