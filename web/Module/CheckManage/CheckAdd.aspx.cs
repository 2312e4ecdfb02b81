/*
 * Creates a new stock-check record. On first load it checks the user's page permission, fills in a
 * new check number, resets the SessionCheckGoodsCar session entry and fills the store list.
 * Picking a store switches from the first panel to the second. Goods lines are kept in a
 * CheckGoodsCar: DataListBind shows them with loss and overage totals, and the delete button
 * removes ticked lines. Saving writes the header with the cart totals, then one detail row per
 * line under the same check number, then clears the cart.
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
using System.Data.SqlClient;
using Library.Model;
using System.Data.SqlTypes;
using System.Collections.Generic;
using VTSoft.Utility;

public partial class Module_CheckManage_CheckAdd : CheckPage
{
    /// <summary>
    /// 获取用户配置文件
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            // Casts the request's profile to the default profile type.
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }
    //获取应用程序实例
    protected HttpApplication ApplicationInstance
    {
        get
        {
            return Context.ApplicationInstance;
        }

    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            //判断用户权限
            S_UsersBus ub = new S_UsersBus();
            // If the user lacks rights for this page code, they are sent to wrong.aspx, and the
            // return skips all later setup.
            if (!ub.CheckPagePermission("S004M015F001"))
            {
                Server.Transfer("~/wrong.aspx");
                return;
            }

            B_CheckGoodsBus checkGoodsBus = new B_CheckGoodsBus();
            this.txtBCG_CheckNumber.Text = checkGoodsBus.GetPDNumber();

            // Sets this session entry to null so each fresh visit starts without a value left over
            // from an earlier visit.
            Session["SessionCheckGoodsCar"] = null;

            //绑定仓库
            B_StoresBus storesBus = new B_StoresBus();
            DataSet stores = storesBus.GetAllList();
            foreach (DataRow dr in stores.Tables[0].Rows)
            {
                ddlStore.Items.Add(new ListItem(dr["BS_StoresName"].ToString(), dr["BS_StoresID"].ToString()));
            }
            // The "0" placeholder is inserted after the stores are added so it sits at the top;
            // the selection handler and saving both depend on this value.
            ddlStore.Items.Insert(0, new ListItem("请选择", "0"));
        }
    }
    protected void ddlStore_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Choosing the placeholder leaves both panels as they were.
        if (ddlStore.SelectedValue != "0")
        {
            Pane01.Visible = false;
            Pane02.Visible = true;

            // Keeps the chosen store ID in a hidden field and shows the store's name on the second
            // panel.
            hifBCG_StoresID.Value = ddlStore.SelectedValue;
            litStoresName.Text = ddlStore.SelectedItem.Text;
        }
    }

    /// <summary>
    /// 绑定购物车数据表
    /// </summary>
    protected void DataListBind()
    {
        // A fresh CheckGoodsCar is made on each call, and both the repeater data and the totals
        // are read from it.
        Library.BLL.CheckGoodsCar car = new Library.BLL.CheckGoodsCar();
        RepCart.DataSource = car.GetCarData();
        RepCart.DataBind();
        // PK totals are shown as loss and PY totals as overage; the loss quantity uses plain
        // ToString, while the other three values go through DecimalToString2.
        litOther.Text = "损失总量：" + car.GetTotalMeterPK().ToString() + "&nbsp;&nbsp;损失金额：" + WebUtility.DecimalToString2(car.GetTotalMoneyPK()) + "&nbsp;&nbsp;盘盈总量：" + WebUtility.DecimalToString2(car.GetTotalMeterPY()) + "&nbsp;&nbsp;盘盈金额：" + WebUtility.DecimalToString2(car.GetTotalMoneyPY());

    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        DataListBind();
    }


    /// <summary>
    /// 删除购物车对象
    /// </summary>
    protected void imgbtnDelete_Click(object sender, ImageClickEventArgs e)
    {
        // Each repeater row holds a tick box and a hidden field with that line's ID, which is
        // passed to Remove when the box is ticked.
        for (int i = 0; i < RepCart.Items.Count; i++)
        {
            CheckBox cbx = (CheckBox)RepCart.Items[i].FindControl("cbx");
            HiddenField lblPID = (HiddenField)RepCart.Items[i].FindControl("lblPID");
            if (cbx != null)
            {
                if (cbx.Checked == true)
                {
                    Library.BLL.CheckGoodsCar car = new Library.BLL.CheckGoodsCar();
                    car.Remove(Convert.ToInt32(lblPID.Value));
                }
            }
        }
        // Rebinds after all removals so the list and totals match the cart.
        DataListBind();
    }
    protected void btnReturn_Click(object sender, EventArgs e)
    {
        Response.Redirect("Default.aspx");
    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        Library.BLL.CheckGoodsCar car = new Library.BLL.CheckGoodsCar();
        B_CheckGoodsBus checkGoodsBus = new B_CheckGoodsBus();
        B_CheckGoodsModel checkGoodsModel = new B_CheckGoodsModel();
        checkGoodsModel.BCG_CheckNumber = this.txtBCG_CheckNumber.Text.Trim();
        // Check, created and modified times all use the server clock; creator and modifier are the
        // logged-in user.
        checkGoodsModel.BCG_CheckTime = DateTime.Now;
        checkGoodsModel.BCG_CheckUser = "";
        checkGoodsModel.BCG_Created = DateTime.Now;
        checkGoodsModel.BCG_CreatedBy = User.Identity.Name;
        checkGoodsModel.BCG_LostMoney = decimal.Zero;
        checkGoodsModel.BCG_LostNum = decimal.Zero;
        checkGoodsModel.BCG_Modified = DateTime.Now;
        checkGoodsModel.BCG_ModifiedBy = User.Identity.Name;
        checkGoodsModel.BCG_OverMoney = decimal.Zero;
        checkGoodsModel.BCG_OverNum = decimal.Zero;
        checkGoodsModel.BCG_Status = "0";
        // If the placeholder is still selected, the store ID saved is 0.
        checkGoodsModel.BCG_StoresID = Convert.ToInt32(this.ddlStore.SelectedValue);
        checkGoodsModel.BCG_StoresName = this.ddlStore.SelectedItem.Text;

        DataTable dataTable = car.GetCarData();
        // The header's four totals stay zero unless the cart has rows; with an empty cart nothing
        // is saved and the user is asked to add goods first.
        if (car.GetRowCount() > 0)
        {
            checkGoodsModel.BCG_LostMoney = car.GetTotalMoneyPK();
            checkGoodsModel.BCG_LostNum = car.GetTotalMeterPK();

            checkGoodsModel.BCG_OverMoney = car.GetTotalMoneyPY();
            checkGoodsModel.BCG_OverNum = car.GetTotalMeterPY();

            // A result above zero means the header was saved, and only then are detail rows
            // written; otherwise the user is told this check number already exists.
            if (checkGoodsBus.Add(checkGoodsModel) > 0)
            {
                foreach (DataRow dr in dataTable.Rows)
                {
                    B_CheckGoodsDetailsBus checkGoodsDetailsBus = new B_CheckGoodsDetailsBus();
                    B_CheckGoodsDetailsModel checkGoodsDetailsModel = new B_CheckGoodsDetailsModel();
                    // Lines with a blank Quantity are skipped, so they add no detail row.
                    if (dr["Quantity"].ToString().Trim().Length > 0)
                    {
                        checkGoodsDetailsModel.BCGD_GoodsID = Convert.ToInt32(dr["PID"].ToString());
                        // Each detail row is linked to the header by the shared check number.
                        checkGoodsDetailsModel.BCGD_CheckNumber = checkGoodsModel.BCG_CheckNumber;
                        checkGoodsDetailsModel.BCGD_StockQuantity = Convert.ToDecimal(dr["StockQuantity"].ToString());
                        checkGoodsDetailsModel.BCGD_CheckQuantity = Convert.ToDecimal(dr["CheckQuantity"].ToString());
                        checkGoodsDetailsModel.BCGD_Quantity = Convert.ToDecimal(dr["Quantity"].ToString());
                        checkGoodsDetailsModel.BCGD_Price = Convert.ToDecimal(dr["GoodsPrice"].ToString());
                        checkGoodsDetailsModel.BCGD_Created = DateTime.Now;
                        checkGoodsDetailsModel.BCGD_CreatedBy = User.Identity.Name;
                        checkGoodsDetailsModel.BCGD_Modified = DateTime.Now;
                        checkGoodsDetailsModel.BCGD_ModifiedBy = User.Identity.Name;
                        checkGoodsDetailsBus.Add(checkGoodsDetailsModel);
                    }
                }

                // The cart is cleared only after every detail line has been handled.
                car.ClearCar();

                // Shows a success message, then the browser goes to Default.aspx.
                ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('盘点单添加成功');window.location.href='Default.aspx';</script>");
            }
            else
            {
                ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('输入的盘点单已存在，请检查后重新输入');history.go(-1);</script>");
            }
        }
        else
        {
            ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('请先添加商品');</script>");
        }
    }
}
