/*
 * Builds and saves a new opening-stock inbound bill ("期初入库单") from the rows held in a
 * BeginStocksCar cart. On the first request it checks permission S004M011F001, fills the store and
 * user dropdowns, and takes a proposed bill number from T_InBus. It then nulls the
 * SessionBeginStocksCar session entry and binds the cart with its totals. On save, every cart
 * row's PID is compared with detail rows of status '1' opening-stock bills in the same warehouse,
 * and any match blocks the whole save. Otherwise the header is added, then one detail row per
 * complete cart line, then the bill total is recomputed and the cart is cleared.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Library.BLL;
using Library.DAL;
using Library.Model;

public partial class Module_BeginStocks_InAdd : CheckPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Setup runs only on the first request, so later postbacks keep the user's dropdown
        // choices and edited bill number.
        if (!IsPostBack)
        {
            S_UsersBus userBus = new S_UsersBus();
            // Without permission S004M011F001 the request is handed to wrong.aspx, and return
            // skips the rest of the setup.
            if (!userBus.CheckPagePermission("S004M011F001"))
            {
                Server.Transfer("~/wrong.aspx");
                return;
            }
            BindStore();
            BindUsers();
            T_InBus inBus = new T_InBus();
            // Only a proposal: btnAdd_Click reads the trimmed textbox, so a number typed by the
            // user is what gets saved.
            txtTI_InNumber.Text = inBus.GetQCRKDNumber();            
            // The entry is nulled before DataListBind so the grid below is bound after this reset.
            Session["SessionBeginStocksCar"] = null;//清理session 
            DataListBind();

            // Must follow BindStore and BindUsers, because a DropDownList only accepts a
            // SelectedValue that matches an item already added.
            ddlStore.SelectedValue = userBus.GetUserData.SU_StoresID.ToString();
            ddlTI_CreateUser.SelectedValue = userBus.GetUserData.SU_UserID;
        }
    }

    /// <summary>
    /// DataList数据绑定
    /// </summary>
    protected void DataListBind()
    {
        BeginStocksCar bsc = new BeginStocksCar();

        RepCart.DataSource = bsc.GetCarData();
        RepCart.DataBind();

        // Pieces are shown as a plain integer, while meters and money go through DecimalToString2.
        litOther.Text = "总件数：" + bsc.GetTotalNumber().ToString() + "&nbsp;&nbsp;总米数：" + WebUtility.DecimalToString2(bsc.GetTotalMeter()) + "&nbsp;&nbsp;总金额：" + WebUtility.DecimalToString2(bsc.GetTotalMoney());
    }

    protected void BindStore()
    {
        B_StoresBus storeBus = new B_StoresBus();
        DataSet ds = storeBus.GetAllList();
        // Items are appended rather than replaced, so a second call would duplicate them; it is
        // called only inside the !IsPostBack block.
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            ddlStore.Items.Add(new ListItem(dr["BS_StoresName"].ToString(), dr["BS_StoresID"].ToString()));

        }

    }
    protected void BindUsers()
    {
        S_UsersBus userBus = new S_UsersBus();
        DataSet ds = userBus.GetAllList();
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            ddlTI_CreateUser.Items.Add(new ListItem(dr["SU_RealName"].ToString(), dr["SU_UserID"].ToString()));
        }
    }

    /// <summary>
    /// 保存入库单
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        BeginStocksCar bsc = new BeginStocksCar();
        T_InBus inBus = new T_InBus();

        T_InModel inModel = new T_InModel();
        // Header defaults: unapproved status text, blank approver and checker, and zero money
        // fields. TI_SumMoney stays 0 until UpdateSumMoney recomputes it from the detail rows.
        inModel.TI_ApprovalStatus = "未审批";
        inModel.TI_ApprovalTime = System.DateTime.Now;
        inModel.TI_ApprovalUser = "";
        inModel.TI_CashDiscount = 0;
        inModel.TI_CheckTime = System.DateTime.Now;
        inModel.TI_CheckUser = "";
        inModel.TI_Created = System.DateTime.Now;
        inModel.TI_CreatedBy = User.Identity.Name;
        inModel.TI_CreateUser = ddlTI_CreateUser.SelectedValue;  //创建人
        inModel.TI_InNumber = txtTI_InNumber.Text.Trim();
        inModel.TI_InStatus = "0"; //新增
        inModel.TI_InType = "期初入库单";
        inModel.TI_IsPrint = false;
        inModel.TI_Modified = System.DateTime.Now;
        inModel.TI_ModifiedBy = User.Identity.Name;
        inModel.TI_OriginalNumber = "";
        inModel.TI_PaymentWay = "";
        inModel.TI_Remarks = txtTI_Remarks.Text.Trim();
        inModel.TI_ReturnReasons = "";
        inModel.TI_SumMoney = 0;
        inModel.TI_SupplierID = 0;
        inModel.TI_SupplierName = "";
        inModel.TI_WareHouse = ddlStore.SelectedItem.Text.Trim(); //对应的销售仓库
        inModel.TI_WareHouseID = Convert.ToInt32(ddlStore.SelectedValue);
        inModel.TI_YuShouKuan = 0;

        DataTable td = bsc.GetCarData();
        // An empty cart falls through to the "add goods first" alert, and nothing is written.
        if (bsc.GetRowCount() > 0)//购物车中有多个商品
        {
            string str = "商品已经在" + inModel.TI_WareHouse + "期初入库单中请不要重复添加\n\n";
            bool hasRepeated = false;
            foreach (DataRow dr in td.Rows)
            {
                string ProductID = dr["ProductID"].ToString();
                string ProductName = dr["ProductName"].ToString();
                string ColorID = dr["ColorID"].ToString();
                string PID = dr["PID"].ToString();

                // The filter depends only on the warehouse, so each cart row fetches the same set
                // of detail rows. A clash is a cart PID equal to a fetched TID_GoodsID. For
                // example, cart PID 57 against detail goods 57 in warehouse 3 adds one line to
                // str.
                DataSet db = inBus.GetInDetailDataList("T_In.TI_InType='期初入库单' and TI_InStatus='1' and TI_WareHouseID=" + inModel.TI_WareHouseID + "");
                for (int i = 0; i < db.Tables[0].Rows.Count; i++)
                {
                    string DB_PID = db.Tables[0].Rows[i]["TID_GoodsID"].ToString();//商品ID
                    string DB_InNumber = db.Tables[0].Rows[i]["TI_InNumber"].ToString();//入库单号

                    // Both sides are compared as strings, so "57" matches "57". Every matching
                    // detail row adds its own line, so one product found in two bills is listed
                    // twice.
                    if (PID == DB_PID)
                    {
                        hasRepeated = true;
                        str += "商品名称：" + ProductName + ",型号:" + ProductID + ",色别号:" + ColorID + ",已经在" + inModel.TI_WareHouse + "期初入库单" + DB_InNumber + "中存在\n\n";
                    }
                }
            }
            str += "请不要重复添加";
            // A single clash anywhere blocks the whole bill; neither the header nor any detail is
            // saved.
            if (!hasRepeated)//没有重复的商品
            {
                // A return above 0 counts as success. Any other result is reported to the user as
                // the bill number already existing.
                if (inBus.Add(inModel) > 0)
                {
                    foreach (DataRow dr in td.Rows)
                    {
                        T_InDetailsBus indBus = new T_InDetailsBus();
                        T_InDetailsModel indModel = new T_InDetailsModel();

                        // Rows with a blank NumberBy or MeterBy are skipped, although the header
                        // has already been saved.
                        if (dr["NumberBy"].ToString().Trim().Length > 0 && dr["MeterBy"].ToString().Trim().Length > 0)
                        {
                            indModel.TID_InNumber = inModel.TI_InNumber;
                            indModel.TID_GoodsID = Convert.ToInt32(dr["PID"].ToString());
                            indModel.TID_MeterBy = Convert.ToDecimal(dr["MeterBy"].ToString());
                            indModel.TID_NumberBy = Convert.ToInt32(dr["NumberBy"].ToString());
                            // Quantity is pieces times meters per piece: 4 pieces of 25.5 m give
                            // 102.0.
                            indModel.TID_Quantity = (decimal)indModel.TID_NumberBy * indModel.TID_MeterBy;
                            indModel.TID_GoodsPrice = Convert.ToDecimal(dr["GoodsPrice"].ToString());
                            indModel.TID_UnitName = "米";
                            indModel.TID_Created = System.DateTime.Now;
                            indModel.TID_CreatedBy = User.Identity.Name;
                            indModel.TID_Modified = System.DateTime.Now;
                            indModel.TID_ModifiedBy = User.Identity.Name;

                            indBus.Add(indModel);
                        }
                    }
                    // Runs after every detail row is added, so the header total reflects the rows
                    // just written.
                    inBus.UpdateSumMoney(inModel.TI_InNumber);
                    bsc.ClearCar();
                    // The alert runs first, then the browser is sent back to the list page.
                    ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('期初入库单添加成功');window.location.href='Default.aspx';</script>");
                }
                else
                {
                    ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('输入的期初入库单号已存在，请检查后重新输入');history.go(-1);</script>");
                }
            }
            else
            {
                // JavaScriptStringEncode escapes quotes and the "\n" line breaks in str so the
                // text fits inside the single-quoted alert argument.
                ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('" + HttpUtility.JavaScriptStringEncode(str) + "');</script>");
                return;
            }
        }
        else
        {
            ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('请先添加商品');</script>");
        }
    }


    protected void btnReturn_Click(object sender, EventArgs e)
    {
        Response.Redirect("Default.aspx");
    }
    /// <summary>
    /// Only rebinds the cart grid and totals, for example after rows were added to the cart
    /// elsewhere.
    /// </summary>
    protected void Button3_Click(object sender, EventArgs e)
    {
        DataListBind();
    }



    /// <summary>
    /// 删除购物车中的商品
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void imgbtnDelete_Click(object sender, ImageClickEventArgs e)
    {
        // Each checked row's hidden PID is removed from the cart; the grid is rebound once after
        // the loop. Rows whose checkbox is not found are skipped.
        for (int i = 0; i < RepCart.Items.Count; i++)
        {
            CheckBox cbx = (CheckBox)RepCart.Items[i].FindControl("cbx");
            HiddenField lblPID = (HiddenField)RepCart.Items[i].FindControl("lblPID");
            if (cbx != null)
            {
                if (cbx.Checked == true)
                {
                    BeginStocksCar bsc = new BeginStocksCar();
                    bsc.Remove(Convert.ToInt32(lblPID.Value));
                }
            }
        }
        DataListBind();
    }
}
