/*
 * Builds a new sales-return order from a cart held by SaleReturnCar. The first load checks page
 * permission, fills the store and creator lists, takes a fresh return number and resets the cart's
 * session entry. DataListBind then shows the cart rows and totals, and the delete and copy buttons
 * change the cart and rebind it. Saving needs a customer and cart rows, and it rejects zero
 * prices. It writes the header through T_OutBus, then one T_OutDetailsBus row per filled cart line
 * with the count negated, and finally clears the cart.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Library.BLL;
using Library.Model;

public partial class Module_SalesReturn_ReturnAdd : CheckPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {

            S_UsersBus usersBus = new S_UsersBus();
            // Without this permission the request is transferred to the error page, and the return
            // keeps any of the setup below from running.
            if (!usersBus.CheckPagePermission("S004M005F001"))
            {
                Server.Transfer("~/wrong.aspx");
                return;
            }


            BindStore();
            BindUsers();

            //【单号】自动产生出库单号、退货单号
            T_OutBus outBus = new T_OutBus();
            // The number is written into the textbox, and the save handler reads it back from
            // there.
            this.txtTO_OutNumber.Text = outBus.GetXSTHDNumber();

            // The customer name box is read-only in the browser; the customer id itself travels in
            // hifKeHu.
            this.txtTO_CustomerName.Attributes["readonly"] = "true";

            // This runs only on a fresh load, so postbacks keep whatever this entry holds until
            // the order is saved.
            Session["SessionSaleReturnCar"] = null;
            DataListBind();

            // The defaults are set after the lists are filled, because SelectedValue needs the
            // items to exist; the store default is the user's SU_StoresID.
            this.ddlStore.SelectedValue = usersBus.GetUserData.SU_StoresID.ToString();            
            this.ddlTO_CreateUser.SelectedValue = usersBus.GetUserData.SU_UserID;
        }
    }

    protected void DataListBind()
    {
        SaleReturnCar carBus = new SaleReturnCar();
        this.RepCart.DataSource = carBus.GetCarData();
        this.RepCart.DataBind();

        // The totals line shows pieces, metres and money, with the two decimals formatted by
        // WebUtility.DecimalToString2 and spaced with HTML &nbsp;.
        this.litOther.Text = "总件数：" + carBus.GetTotalNumber().ToString() +
                           "&nbsp;&nbsp;总米数：" + WebUtility.DecimalToString2(carBus.GetTotalMeter()) +
                           "&nbsp;&nbsp;总金额：" + WebUtility.DecimalToString2(carBus.GetTotalMoney());
    }

    protected void BindStore()
    {
        B_StoresBus store = new B_StoresBus();
        DataSet ds = store.GetAllList();
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            
            // The store name is shown and the store id is the value; btnAdd reads both.
            this.ddlStore.Items.Add(new ListItem(dr["BS_StoresName"].ToString(), dr["BS_StoresID"].ToString()));
        }
    }

    protected void BindUsers()
    {
        S_UsersBus users = new S_UsersBus();
        DataSet ds = users.GetAllList();
        foreach (DataRow dr in ds.Tables[0].Rows)
        {            
            this.ddlTO_CreateUser.Items.Add(new ListItem(dr["SU_RealName"].ToString(), dr["SU_UserID"].ToString()));
        }
    }

    protected void btnAdd_Click(object sender, EventArgs e)
    {
        SaleReturnCar carBus = new SaleReturnCar();
        T_OutBus outBus = new T_OutBus();
        T_OutModel outModel = new T_OutModel();
        outModel.TO_OutNumber = this.txtTO_OutNumber.Text.Trim();
        outModel.TO_OutType = "销售退货单";
        outModel.TO_OriginalNumber = this.txtTO_OriginalNumber.Text.Trim();
        outModel.TO_WareHouse = ddlStore.SelectedItem.Text.Trim();
        outModel.TO_WareHouseID = Convert.ToInt32(ddlStore.SelectedValue);
        // The customer id comes from the hidden field hifKeHu; when it is not above 0, the rest of
        // the click is skipped with no message.
        outModel.TO_CustomerID = Convert.ToInt32(hifKeHu.Value);
        outModel.TO_CustomerName = this.txtTO_CustomerName.Text.Trim();
        outModel.TO_CheckTime = DateTime.Now;
        outModel.TO_CheckUser = "";
        outModel.TO_ApprovalStatus = "未审批";
        outModel.TO_ApprovalTime = DateTime.Now;
        outModel.TO_ApprovalUser = "";
        outModel.TO_IsPrint = false;
        outModel.TO_PaymentWay = "";
        outModel.TO_SumMoney = 0;
        outModel.TO_CashDiscount = 0;
        outModel.TO_ReturnReasons = this.txtTO_ReturnReasons.Text.Trim();
        // New orders start with TO_OutStatus "0", zero money totals and empty check, approval and
        // payment fields.
        outModel.TO_OutStatus = "0";
        outModel.TO_Modified = DateTime.Now;
        outModel.TO_ModifiedBy = User.Identity.Name;
        outModel.TO_Created = DateTime.Now;
        outModel.TO_CreatedBy = User.Identity.Name;
        //【出库单制单人】根据登录用户自动产生，但可以修改
        outModel.TO_CreateUser = ddlTO_CreateUser.SelectedValue;
        outModel.TO_Remarks = this.txtTO_Remarks.Text.Trim();
        outModel.TO_YuShouKuan = 0;

        // The cart table is read once and used for both the price check and the detail rows.
        DataTable carBusData = carBus.GetCarData();

        if (outModel.TO_CustomerID > 0)
        {
            if (carBus.GetRowCount() > 0)
            {

                //***************单价为0不能添加到数据库
                string strError = "单价为0不能保存\\n\\n";
                string OP_GoodID, OP_GoodName, OP_ColorID;
                decimal OP_GoodPrice;

                foreach (DataRow dr in carBusData.Rows)
                {
                    OP_GoodID = dr["ProductID"].ToString();
                    OP_GoodName = dr["ProductName"].ToString();
                    OP_ColorID = dr["ColorID"].ToString();
                    OP_GoodPrice = Convert.ToDecimal(dr["GoodsPrice"]);

                    if (OP_GoodPrice == 0)
                    {
                        // Names and ids are JavaScript-string-encoded because strError is placed
                        // inside an alert('...') script.
                        strError += "商品名称：" + HttpUtility.JavaScriptStringEncode(OP_GoodName) + ",型号:" + HttpUtility.JavaScriptStringEncode(OP_GoodID) + ",色别号:" + HttpUtility.JavaScriptStringEncode(OP_ColorID) + "单价为0\\n\\n";
                    }
                }

                strError += "请先确认好单价再保存";
                // The length test detects zero-price rows. The header is 12 characters, counting
                // each \\n as two, and the closing text is 10, giving 22. Any appended row adds at
                // least 22 more, reaching 44, so a length under 40 means every price was non-zero.
                if (strError.Length < 40)
                {
                    // Details are written only after Add returns a positive result for the header;
                    // otherwise the alert reports the number as already existing and goes back a
                    // page.
                    if (outBus.Add(outModel) > 0)
                    {
                        foreach (DataRow dr in carBusData.Rows)
                        {
                            T_OutDetailsBus outDetailBus = new T_OutDetailsBus();
                            T_OutDetailsModel outDetailModel = new T_OutDetailsModel();
                            // Cart rows with an empty NumberBy or MeterBy are not written as
                            // details.
                            if (dr["NumberBy"].ToString().Trim().Length > 0 && dr["MeterBy"].ToString().Trim().Length > 0)
                            {
                                outDetailModel.TOD_OutNumber = outModel.TO_OutNumber;
                                outDetailModel.TOD_GoodsID = Convert.ToInt32(dr["PID"].ToString());
                                outDetailModel.TOD_MeterBy = Convert.ToDecimal(dr["MeterBy"].ToString());
                                outDetailModel.TOD_FactMeterBy = Convert.ToDecimal(dr["FactMeterBy"].ToString());
                                outDetailModel.TOD_NumberBy = Convert.ToInt32(dr["NumberBy"].ToString());
                                //【销售退货单】的数量要取反
                                if (outDetailModel.TOD_NumberBy > 0) { outDetailModel.TOD_NumberBy = -outDetailModel.TOD_NumberBy; }
                                outDetailModel.TOD_Quantity = outDetailModel.TOD_NumberBy * outDetailModel.TOD_MeterBy;
                                outDetailModel.TOD_FactQuantity = outDetailModel.TOD_NumberBy * outDetailModel.TOD_FactMeterBy;
                                outDetailModel.TOD_GoodsPrice = Convert.ToDecimal(dr["GoodsPrice"].ToString());
                                outDetailModel.TOD_UnitName = "米";
                                outDetailModel.TOD_Created = DateTime.Now;
                                outDetailModel.TOD_CreatedBy = User.Identity.Name;
                                outDetailModel.TOD_Modified = DateTime.Now;
                                outDetailModel.TOD_ModifiedBy = User.Identity.Name;
                                outDetailBus.Add(outDetailModel);
                            }
                        }

                        // The cart is cleared only after all detail rows are added; the script
                        // then alerts and sends the browser to Default.aspx.
                        carBus.ClearCar();
                        Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('销售退货单添加成功');window.location.href='Default.aspx';</script>");

                    }
                    else
                    {
                        Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('输入的销售退货单号已存在，" +
                                   "请检查后重新输入');history.go(-1);</script>");
                    }
                }
                else
                {
                    Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('" +
                          strError + "');</script>");
                }
            }
            else
            {
                // This branch is reached when a customer is set but the cart is empty.
                Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('请先添加商品');</script>");
            }

        }
    }

    protected void btnReturn_Click(object sender, EventArgs e)
    {
        Response.Redirect("Default.aspx");
    }


    protected void btnZhengDan_Click(object sender, EventArgs e)
    {
        Response.Redirect("ZhengDanReturnAdd.aspx");
    }

    protected void Button3_Click(object sender, EventArgs e)
    {
        DataListBind();
    }

    protected void imgbtnDelete_Click(object sender, ImageClickEventArgs e)
    {
        // Each checked row's hidden lblRowID value is passed to SaleReturnCar.Remove, and the list
        // is rebound afterward so it shows the cart after removal.
        for (int i = 0; i < this.RepCart.Items.Count; i++)
        {
            CheckBox cbx = (CheckBox)this.RepCart.Items[i].FindControl("cbx");
            HiddenField lblRowID = (HiddenField)this.RepCart.Items[i].FindControl("lblRowID");

            if (cbx != null && cbx.Checked == true)
            {
                SaleReturnCar carBus = new SaleReturnCar();
                carBus.Remove(Convert.ToInt32(lblRowID.Value));
            }
        }

        DataListBind();
    }

    protected void imgbtnCopy_Click(object sender, ImageClickEventArgs e)
    {
        int count = 0;
        for (int i = 0; i < this.RepCart.Items.Count; i++)
        {
            CheckBox cbx = (CheckBox)this.RepCart.Items[i].FindControl("cbx");
            HiddenField lblRowID = (HiddenField)this.RepCart.Items[i].FindControl("lblRowID");

            if (cbx != null && cbx.Checked == true)
            {
                count++;
            }
        }

        // Copying needs exactly one checked row; zero or several checked rows show the alert
        // instead.
        if (count == 1)
        {
            for (int i = 0; i < this.RepCart.Items.Count; i++)
            {
                CheckBox cbx = (CheckBox)this.RepCart.Items[i].FindControl("cbx");
                HiddenField lblPID = (HiddenField)this.RepCart.Items[i].FindControl("lblPID");

                if (cbx != null && cbx.Checked == true)
                {
                    SaleReturnCar carBus = new SaleReturnCar();
                    // The checked row's product id from lblPID is added to the cart again, which
                    // gives a new cart row for the same product.
                    carBus.Add(Convert.ToInt32(lblPID.Value));
                }
            }

            DataListBind();
        }
        else
        {
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "info", "alert('请选择一个商品进行复制行的操作');", true);
        }
    }
}
