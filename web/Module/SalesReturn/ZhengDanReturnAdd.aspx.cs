/*
 * Builds a sales return covering a whole outbound order, with the order number taken from the
 * query string. On first load the page checks permission, fills the store and staff lists, takes a
 * fresh return number, and copies every detail line of the source order into the return cart. A
 * new SaleReturnCar is created in each method, yet all of them see the same cart contents, so the
 * cart carries state from load through row deletion to save. Saving checks the customer and
 * prices, writes the header through T_OutBus, writes one detail per cart row with a negated piece
 * count, and then empties the cart.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.Linq;
public class Module_SalesReturn_ZhengDanReturnAdd : CheckPage
{
    protected ScriptManager ScriptManager1;
    protected TextBox txtTO_OutNumber;
    protected RequiredFieldValidator RequiredFieldValidator2;
    protected TextBox txtTO_CustomerName;
    protected HiddenField hifKeHu;
    protected DropDownList ddlStore;
    protected RequiredFieldValidator RequiredFieldValidator5;
    protected DropDownList ddlTO_CreateUser;
    protected RequiredFieldValidator RequiredFieldValidator4;
    protected TextBox txtTO_OriginalNumber;
    protected TextBox txtTO_ReturnReasons;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected TextBox txtTO_Remarks;
    protected Button BtnPostGirdList;
    protected ImageButton imgbtnDelete;
    protected Repeater RepCart;
    protected Literal litOther;
    protected UpdatePanel UpdatePanel2;
    protected Button btnAdd;
    protected Button btnReturn;

    /// <summary>
    /// 退货单号
    /// </summary>
    public string TO_OutNumber { get { return VTSoft.Utility.WebHelper.GetStringParam(Request, "TO_OutNumber", ""); } }


    #region 页面初始化，数据加载
    protected void Page_Load(object sender, EventArgs e)
    {

        if (!IsPostBack)
        {
            Library.BLL.S_UsersBus UserBus = new Library.BLL.S_UsersBus();
            //检查操作权限
            if (!UserBus.CheckPagePermission("S004M005F001"))
            {
                // Server.Transfer does not return control to this method, and return makes sure no
                // list binding or cart loading happens for a user without permission.
                Server.Transfer("~/wrong.aspx");
                return;
            }
            BindStore();
            BindUsers();
            Library.BLL.T_OutBus OutBus = new Library.BLL.T_OutBus();
            // A new return number is generated on each first load; btnAdd_Click later saves
            // whatever number this box holds.
            txtTO_OutNumber.Text = OutBus.GetXSTHDNumber();
            txtTO_CustomerName.Attributes["readonly"] = "true";

            txtTO_OriginalNumber.Text = TO_OutNumber;
            txtTO_OriginalNumber.Attributes["readonly"] = "true";

            Library.Model.T_OutModel model = OutBus.GetModel(TO_OutNumber);

            if (model != null)
            {
                hifKeHu.Value = model.TO_CustomerID.ToString();
                txtTO_CustomerName.Text = model.TO_CustomerName;

                //整单退货：发货单的明细放入退货车
                Library.BLL.SaleReturnCar carBus = new Library.BLL.SaleReturnCar();
                // The cart is emptied before loading so that lines left from an earlier return are
                // not mixed into this one.
                carBus.ClearCar();
                foreach (DataRow dr in OutBus.GetOutDetailList("TOD_OutNumber=@number order by TOD_GoodsID", "@number", TO_OutNumber).Tables[0].Rows)
                {
                    // Each line enters the cart with goods ID, piece count, meters per piece and
                    // unit price, in goods ID order.
                    carBus.Add(Convert.ToInt32(dr["TOD_GoodsID"]), Convert.ToInt32(dr["TOD_NumberBy"]), Convert.ToDecimal(dr["TOD_MeterBy"]), Convert.ToDecimal(dr["TOD_GoodsPrice"]));
                }
            }

            DataListBind();

            // Default selections are set after BindStore and BindUsers so that the matching items
            // already exist in the lists.
            ddlStore.SelectedValue = UserBus.GetUserData.SU_StoresID.ToString();
            ddlTO_CreateUser.SelectedValue = UserBus.GetUserData.SU_UserID;
        }
    }
    #endregion

    #region 绑定数据
    protected void DataListBind()
    {
        Library.BLL.SaleReturnCar carBus = new Library.BLL.SaleReturnCar();
        RepCart.DataSource = carBus.GetCarData();
        RepCart.DataBind();
        // Totals are read from the same cart that fills the repeater, so the figures match the
        // rows shown.
        litOther.Text = "总件数：" + carBus.GetTotalNumber() + "&nbsp;&nbsp;总米数：" + WebUtility.DecimalToString2(carBus.GetTotalMeter()) + "&nbsp;&nbsp;总金额：" + WebUtility.DecimalToString2(carBus.GetTotalMoney()) + "";
    }
    #endregion

    #region 绑定仓库名称
    protected void BindStore()
    {
        Library.BLL.B_StoresBus bus = new Library.BLL.B_StoresBus();
        DataSet ds = bus.GetAllList();
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            ddlStore.Items.Add(new ListItem(dr["BS_StoresName"].ToString(), dr["BS_StoresID"].ToString()));
        }
    }
    #endregion

    #region 绑定员工
    protected void BindUsers()
    {
        Library.BLL.S_UsersBus bus = new Library.BLL.S_UsersBus();
        DataSet ds = bus.GetAllList();
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            ddlTO_CreateUser.Items.Add(new ListItem(dr["SU_RealName"].ToString(), dr["SU_UserID"].ToString()));
        }
    }
    #endregion


    protected void btnAdd_Click(object sender, EventArgs e)
    {
        Library.BLL.SaleReturnCar carBus = new Library.BLL.SaleReturnCar();
        Library.BLL.T_OutBus OutBus = new Library.BLL.T_OutBus();
        Library.Model.T_OutModel outModel = new Library.Model.T_OutModel();


        outModel.TO_OutNumber = txtTO_OutNumber.Text.Trim();
        outModel.TO_OutType = "销售退货单";
        outModel.TO_OriginalNumber = txtTO_OriginalNumber.Text.Trim();
        outModel.TO_WareHouse = ddlStore.SelectedItem.Text.Trim();
        outModel.TO_WareHouseID = Convert.ToInt32(ddlStore.SelectedValue);
        // An empty hidden customer field makes Convert.ToInt32 throw; a value of 0 or less skips
        // the whole save without any message.
        outModel.TO_CustomerID = Convert.ToInt32(hifKeHu.Value);
        outModel.TO_CustomerName = txtTO_CustomerName.Text.Trim();

        outModel.TO_CheckTime = DateTime.Now;
        outModel.TO_CheckUser = "";
        outModel.TO_ApprovalStatus = "未审批";
        outModel.TO_ApprovalTime = DateTime.Now;
        outModel.TO_ApprovalUser = "";
        outModel.TO_IsPrint = false;

        outModel.TO_PaymentWay = "";
        outModel.TO_SumMoney = 0;
        outModel.TO_CashDiscount = 0;
        outModel.TO_ReturnReasons = txtTO_ReturnReasons.Text.Trim();

        outModel.TO_OutStatus = "0";

        outModel.TO_Modified = DateTime.Now;
        outModel.TO_ModifiedBy = User.Identity.Name;
        outModel.TO_Created = DateTime.Now;
        outModel.TO_CreatedBy = User.Identity.Name;

        outModel.TO_CreateUser = ddlTO_CreateUser.SelectedValue;
        outModel.TO_Remarks = txtTO_Remarks.Text.Trim();
        outModel.TO_YuShouKuan = 0;
        DataTable dt = carBus.GetCarData();

        if (outModel.TO_CustomerID > 0)
        {
            if (carBus.GetRowCount() > 0)
            {
                // "\\n" in the C# source becomes a literal \n inside the JavaScript alert string,
                // which shows as a line break in the alert.
                string errText = "单价为0不能保存\\n\\n";
                //检查购物车中单价是否都大于0
                foreach (DataRow dr in dt.Rows)
                {
                    string ProductID = dr["ProductID"].ToString();
                    string ProductName = dr["ProductName"].ToString();
                    string ColorID = dr["ColorID"].ToString();
                    decimal GoodsPrice = Convert.ToDecimal(dr["GoodsPrice"]);
                    if (GoodsPrice == 0)
                    {
                        // Product text is JavaScript-encoded so that quotes in names do not end
                        // the alert string literal.
                        errText += "商品名称：" + HttpUtility.JavaScriptStringEncode(ProductName) + ",型号:" + HttpUtility.JavaScriptStringEncode(ProductID) + ",色别号:" + HttpUtility.JavaScriptStringEncode(ColorID) + "单价为0\\n\\n";
                    }
                }
                errText += "请先确认好单价再保存";
                // The length check stands for "no zero-price rows". The base text is 12 characters
                // and the closing text is 10, so the message is 22 characters long when every
                // price is nonzero. Each zero-price row adds at least 22 more characters, which
                // brings the total to 44 or more, so any zero-price row blocks the save and shows
                // the alert.
                if (errText.Length < 40)//提示文本要大于40，不然不显示
                {



                    // A result of 0 or less is reported to the user as a duplicate return number.
                    if (OutBus.Add(outModel) > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            Library.BLL.T_OutDetailsBus OutDetailsBus = new Library.BLL.T_OutDetailsBus();
                            Library.Model.T_OutDetailsModel OutDetailsModel = new Library.Model.T_OutDetailsModel();
                            // Rows with an empty count or meter value are skipped and produce no
                            // detail record.
                            if (dr["NumberBy"].ToString().Trim().Length > 0 && dr["MeterBy"].ToString().Trim().Length > 0)
                            {
                                OutDetailsModel.TOD_OutNumber = outModel.TO_OutNumber;
                                // The goods ID is read from the cart's PID column. The other row
                                // values are parsed from their string form.
                                OutDetailsModel.TOD_GoodsID = Convert.ToInt32(dr["PID"].ToString());
                                OutDetailsModel.TOD_MeterBy = Convert.ToDecimal(dr["MeterBy"].ToString());
                                OutDetailsModel.TOD_FactMeterBy = Convert.ToDecimal(dr["FactMeterBy"].ToString());
                                OutDetailsModel.TOD_NumberBy = Convert.ToInt32(dr["NumberBy"].ToString());
                                if (OutDetailsModel.TOD_NumberBy > 0)
                                {
                                    // Return lines are stored with a negative piece count, and a
                                    // count that is already negative or zero is left as is.
                                    // Example: 3 pieces of 25.5 m gives NumberBy -3, Quantity
                                    // -76.5 and, with FactMeterBy 25, FactQuantity -75.
                                    OutDetailsModel.TOD_NumberBy = -OutDetailsModel.TOD_NumberBy;
                                }
                                OutDetailsModel.TOD_Quantity = OutDetailsModel.TOD_NumberBy * OutDetailsModel.TOD_MeterBy;
                                OutDetailsModel.TOD_FactQuantity = OutDetailsModel.TOD_NumberBy * OutDetailsModel.TOD_FactMeterBy;
                                OutDetailsModel.TOD_GoodsPrice = Convert.ToDecimal(dr["GoodsPrice"].ToString());
                                OutDetailsModel.TOD_UnitName = "米";
                                OutDetailsModel.TOD_Created = DateTime.Now;
                                OutDetailsModel.TOD_CreatedBy = User.Identity.Name;
                                OutDetailsModel.TOD_Modified = DateTime.Now;
                                OutDetailsModel.TOD_ModifiedBy = User.Identity.Name;

                                OutDetailsBus.Add(OutDetailsModel);
                            }
                        }
                        // The cart is cleared only after the header and the details have been
                        // written, so a failed save keeps the lines for another attempt.
                        carBus.ClearCar();
                        ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('销售退货单添加成功');window.location.href='Default.aspx';</script>");

                    }
                    else
                    {
                        ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('输入的销售退货单号已存在，请检查后重新输入');history.go(-1);</script>");
                    }
                }
                else
                {
                    // This path shows the zero-price list, and nothing is written.
                    ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('" + errText + "');</script>");
                }
            }
            else
            {
                ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('请先添加商品');</script>");
            }
        }
    }



    protected void btnReturn_Click(object sender, EventArgs e)
    {
        Response.Redirect("Default.aspx");
    }

    protected void Button3_Click(object sender, EventArgs e)
    {
        // Rebinds the repeater and totals from the current cart contents.
        DataListBind();
    }
    protected void imgbtnDelete_Click(object sender, ImageClickEventArgs e)
    {
        // Each checked row is removed from the cart by the ID held in its hidden field. The
        // repeater is rebound only after the loop, so the item indexes stay stable while the loop
        // runs.
        for (int i = 0; i < RepCart.Items.Count; i++)
        {
            CheckBox chkbox = (CheckBox)RepCart.Items[i].FindControl("cbx");
            HiddenField hif = (HiddenField)RepCart.Items[i].FindControl("lblRowID");
            if (chkbox != null && chkbox.Checked)//如果被选中
            {
                Library.BLL.SaleReturnCar carBus = new Library.BLL.SaleReturnCar();
                carBus.Remove(Convert.ToInt32(hif.Value));
            }

        }

        DataListBind();
    }
}
