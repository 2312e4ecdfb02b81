/*
 * Shows and edits one existing inbound bill, chosen by the TI_ID query parameter or else by
 * looking it up through TI_InNumber. On every request, a user without permission S004M011F005 gets
 * an alert script and the response ends. The first load fills the dropdowns, loads the T_InModel
 * and copies its fields into the controls. It then enables or disables the buttons and grid column
 * by TI_InStatus. Saving rechecks the stored status, updates the header and deletes detail rows
 * under the original number. It then re-adds rows from the cart chosen by bill type and recomputes
 * the total.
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

public partial class Module_BeginStocks_InEdit : CheckPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        T_InBus inBus = new T_InBus();
        S_UsersBus bll = new S_UsersBus();
        // The check sits before the IsPostBack test, so postbacks such as btnEdit_Click are
        // checked too.
        if (!bll.CheckPagePermission("S004M011F005"))
        {
            Response.Write("<script language='javascript'>alert('您没有修改权限请于管理员联系!');parent.CloseTabPage();</script>");
            Response.End();
            return;
        }
        if (!IsPostBack)
        {
            WebUtility.hidenControls(ddlTI_InType, "期初出库单");
            WebUtility.hidenControls(chkTI_InStatus, "0");//设置CheckBoxList中InStatus为0时【未审核】挡住
            WebUtility.hidenControls(chkTI_InStatus, "2");//设置CheckBoxList中InStatus为2时【已审核】
            WebUtility.hidenControls(chkTI_InStatus, "3");//设置CheckBoxList中InStatus为3时【完成】

            //获取当前编辑对象的ID
            int EditId = TI_ID;
            // Keeps the bill id in a "TI_ID=<id>" form in a hidden field.
            hidQueryString.Value = "TI_ID=" + EditId;

            BindStore();
            WebUtility.hidenControls(ddlStore, "南昌正商广场"); //设置Dropdownlist中TI_WareHouse为 南昌正商广场 挡住

            T_InModel model = inBus.GetModel(EditId);
            // btnEdit_Click deletes detail rows under this stored number, so a number changed in
            // the textbox still replaces the old rows.
            hidTI_OriginalNumber.Value = model.TI_InNumber; //把原TI_InNumber值保存备用
            ViewState["temp"] = model;
            
            BindUsers();//绑定User

            

            WebUtility.DropDownListIndexPublice(ddlTI_InType, model.TI_InType);

            txtTI_InNumber.Text = model.TI_InNumber; //入库单号
            // These selections must follow BindStore and BindUsers, because a DropDownList only
            // accepts values that match existing items.
            ddlStore.SelectedValue = model.TI_WareHouseID.ToString(); //仓库绑定
            ddlTI_CreateUser.SelectedValue = model.TI_CreateUser; //拿货人

            txtTI_Remarks.Text = model.TI_Remarks; //摘要

            // The index returned by SelectOne marks one item of chkTI_InStatus as selected.
            int InStatus = WebUtility.SelectOne(model.TI_InStatus);            
            chkTI_InStatus.Items[InStatus].Selected = true; //单据状态
            // The checker name and date are shown only when TI_CheckUser is non-blank and that
            // user is found.
            if (model.TI_CheckUser != "")
            {
                S_UsersModel usersmodel = bll.GetModel(model.TI_CheckUser);
                if (usersmodel != null)
                {
                    litTI_CheckUser.Text = usersmodel.SU_RealName;
                    litTI_CheckTime.Text = model.TI_CheckTime.ToShortDateString();
                }
            }
            lblTI_InStatus.Text = WebUtility.GetTI_InStatus(model.TI_InStatus.ToString());
            //权限判断（没有S004M011F005打印权限时，上面已拒绝打开此页）
            btnOutPut.Attributes.Add("onclick", "window.open('PrintBill.aspx?TI_ID=" + EditId + "&R=" + VTSoft.Utility.Utils.RandomNum(7) + "','','toolbar=no,status=no,resizable=no,width=850,height=500')");
            // Without S004M011F002 saving is turned off here, and the status switch below may also
            // turn it off.
            if (!bll.CheckPagePermission("S004M011F002"))
            {
                btnSave.Enabled = false;
            }
            //判断状态，如果已审核的只有读的权限
            //如果是未审核
            switch (model.TI_InStatus)
            {
                // Status "0" keeps editing available but blocks printing. Status "1" blocks
                // editing but leaves printing on. "2" and any other value block both.
                case "0":
                    btnOutPut.Enabled = false;//还没有审核的单据不能打印
                    break;
                case "1":
                    btnSave.Enabled = false;
                    btnFinish.Enabled = false;
                    btnBad.Enabled = false;
                    gvList.Columns[7].Visible = false;   //因为已经审核完的deletecommond禁止了，所以后面就没用了，但在绑定时还是会出错，所以要取消viewstate的绑定
                    gvList.EnableViewState = false;
                    break;
                case "2":
                    btnSave.Enabled = false;
                    btnFinish.Enabled = false;
                    btnBad.Enabled = false;
                    btnOutPut.Enabled = false;
                    gvList.Columns[7].Visible = false;
                    gvList.EnableViewState = false;
                    break;
                default:
                    btnSave.Enabled = false;
                    btnFinish.Enabled = false;
                    btnBad.Enabled = false;
                    btnOutPut.Enabled = false;
                    gvList.Columns[7].Visible = false;
                    gvList.EnableViewState = false;
                    break;
            }
            btnEdit.Enabled = model.TI_InStatus == "0"; //保存修改 makes the bill unchecked again: only for an unchecked bill
            
            
            DataListBind();
        }
    }

    protected void BindStore()
    {
        B_StoresBus storeBus = new B_StoresBus();
        DataSet ds = storeBus.GetAllList();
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
    /// DataList数据绑定
    /// </summary>
    protected void DataListBind()
    {
        // RepCart shows detail rows looked up by TI_ID, while gvList shows print rows looked up by
        // TI_InNumber.
        T_InBus InBus = new T_InBus();
        RepCart.DataSource = InBus.GetInDetailDataList(TI_ID);
        RepCart.DataBind();
        gvList.DataSource = InBus.GetPrintDataList(TI_InNumber);
        gvList.DataBind();
    }
 

    /// <summary>
    /// 入库单ID：参数TI_ID，没有时为单号TI_InNumber的入库单的ID
    /// </summary>
    public int TI_ID
    {
        get
        {
            // With no TI_ID in the query string, each read of this property runs a new lookup by
            // TI_InNumber.
            if (Request.QueryString["TI_ID"] != null)
                return Convert.ToInt32(Request.QueryString["TI_ID"]);
            return new T_InBus().GetModel(TI_InNumber).TI_ID;
        }
    }

    protected void btnEdit_Click(object sender, EventArgs e)
    {
        //修改入库单
        T_InModel wInModel = new T_InModel();
        T_InBus wInBus = new T_InBus();

        wInModel.TI_InNumber = txtTI_InNumber.Text.Trim();//单号         
        // Saving always puts the bill back to status "0".
        wInModel.TI_InStatus = "0"; //新增        
        wInModel.TI_CreateUser = ddlTI_CreateUser.SelectedValue; //拿货人
        
        // The selected type decides below whether OriginalNumber is cleared and which cart
        // supplies the detail rows.
        wInModel.TI_InType = ddlTI_InType.SelectedValue;//单据类型

        wInModel.TI_CashDiscount = 0;

        wInModel.TI_Remarks = txtTI_Remarks.Text.Trim(); //备注   
        wInModel.TI_WareHouse = ddlStore.SelectedItem.Text; //仓库的中文名称；
        wInModel.TI_WareHouseID = Convert.ToInt32(ddlStore.SelectedValue); //仓库的ID

        int TI_ID = this.TI_ID; //获取当前编辑对象的ID
        // The status is re-read from storage, so a bill whose status changed after the page loaded
        // is still refused.
        if (wInBus.GetModel(TI_ID).TI_InStatus != "0")
        {
            ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('未审核的斯初入库单才可以修改')</script>");
            return;
        }
        
        if (ddlTI_InType.SelectedValue == "期初入库单")
        {
            wInModel.TI_OriginalNumber = "";
        }
        else
        {
            wInModel.TI_OriginalNumber = txtTI_OriginalNumber.Text.Trim();
        }

        String Str = "";
        DataTable InDetailTable;
        //获判断TI_InType的值不同对入库单里的Detail进行调换
        if (ddlTI_InType.SelectedValue == "期初入库单")
        {
            // Opening-stock bills take their rows from BeginStocksCar; any other type uses
            // ProductInCar. Each branch first calls its own ProductCartBind with RepCart.
            WebUtility.ProductCartBind(RepCart, ref Str);
            BeginStocksCar bsc = new BeginStocksCar();
            InDetailTable = bsc.GetCarData();
        }
        else
        {
            InCarCart.ProductCartBind(RepCart, ref Str);
            ProductInCar ipc = new ProductInCar();
            InDetailTable = ipc.GetCarData();
        }
        // An empty cart stops the save before the header or detail rows are touched.
        if (InDetailTable.Rows.Count > 0)//购物车中有多个商品
        {
            // A return above 0 counts as success. Any other result is reported as the bill number
            // already existing.
            if (wInBus.Update(wInModel, TI_ID) > 0)
            {
                // Old rows go by the original number, and new rows are added under the current
                // textbox number. If the delete returns false, the re-add and total update are
                // skipped.
                if (wInBus.DeleteDetailData(hidTI_OriginalNumber.Value))//先将原始入库单内的产品统统删掉
                {
                    foreach (DataRow dr in InDetailTable.Rows)
                    {
                        T_InDetailsBus indBus = new T_InDetailsBus();
                        T_InDetailsModel indModel = new T_InDetailsModel();
                        // Cart rows with a blank NumberBy or MeterBy are left out.
                        if (dr["NumberBy"].ToString().Trim().Length > 0 && dr["MeterBy"].ToString().Trim().Length > 0)
                        {
                            indModel.TID_InNumber = wInModel.TI_InNumber;
                            indModel.TID_GoodsID = Convert.ToInt32(dr["PID"].ToString());//商品ID
                            indModel.TID_MeterBy = Convert.ToDecimal(dr["MeterBy"].ToString());
                            indModel.TID_NumberBy = Convert.ToInt32(dr["NumberBy"].ToString());
                            // Quantity is pieces times meters per piece: 3 pieces of 40 m give
                            // 120.
                            indModel.TID_Quantity = (decimal)indModel.TID_NumberBy * indModel.TID_MeterBy;
                            indModel.TID_GoodsPrice = Convert.ToDecimal(dr["GoodsPrice"].ToString());
                            // The Discounts column is copied into TID_Discount, which the add page
                            // does not set.
                            indModel.TID_Discount = Convert.ToDecimal(dr["Discounts"].ToString());
                            indModel.TID_UnitName = "米";
                            indBus.Add(indModel);
                        }
                    }
                    // Recomputed after all rows are added, so the header total matches the
                    // rewritten details.
                    wInBus.UpdateSumMoney(wInModel.TI_InNumber);
                    // After the alert the page reloads with the same TI_ID, so the edited bill is
                    // shown again.
                    ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('编辑成功');window.location.href='InEdit.aspx?TI_ID="+TI_ID+"';</script>");
                }
                
            }
            else
            {
                ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('输入的入库单号已存在，请检查后重新输入');history.go(-1);</script>");
            }
        }
        else
        {
            ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('请先添加商品');</script>");
        }
       

    }

}
