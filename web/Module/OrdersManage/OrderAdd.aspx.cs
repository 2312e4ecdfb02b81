/*
 * Builds a new sales order: the first load checks permission, fills the salesperson list and a
 * fresh order number, and resets the session cart. Saving writes the header, then one detail row
 * per cart row, then the order total, and empties the cart. Button3 only re-reads the cart and its
 * totals.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using Library.BLL;
using Library.Model;

/// <summary>A new sales order: its lines are drafted in OrderCar through OrderService.asmx, then saved with the header.</summary>
public class Module_OrdersManage_OrderAdd : CheckPage
{
    protected TextBox txtTO_OrderNumber;
    protected TextBox txtTO_CustomerName;
    protected HiddenField hifKeHu;
    protected DropDownList ddlTO_CreatUserID;
    protected TextBox txtTO_CreateTime;
    protected TextBox txtTO_Remarks;
    protected Repeater RepCart;
    protected Literal litOther;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            S_UsersBus usersBus = new S_UsersBus();
            // Without this permission the request goes to wrong.aspx and nothing else on the page
            // is set up.
            if (!usersBus.CheckPagePermission("S004M001F001"))
            {
                Server.Transfer("~/wrong.aspx");
                return;
            }
            BindUsers();
            T_OrdersBus ordersBus = new T_OrdersBus();
            // The generated number is made read-only in the browser, because btnAdd_Click saves it
            // as the order's key.
            txtTO_OrderNumber.Text = ordersBus.GetXSDDNumber();
            txtTO_OrderNumber.Attributes["readonly"] = "true";
            txtTO_CustomerName.Attributes["readonly"] = "true";
            txtTO_CreateTime.Text = DateTime.Now.ToShortDateString();
            // The cart session entry is cleared before DataListBind, so the first render shows the
            // cart as it stands after the reset.
            Session["SessionOrderCar"] = null;//清理session
            DataListBind();

            // This must follow BindUsers, because the list has to hold the current user's id
            // before it can be selected.
            ddlTO_CreatUserID.SelectedValue = usersBus.GetUserData.SU_UserID;
        }
    }

    /// <summary>
    /// 订单明细车绑定
    /// </summary>
    protected void DataListBind()
    {
        OrderCar car = new OrderCar();
        RepCart.DataSource = car.GetCarData();
        RepCart.DataBind();

        // The totals line is built from the same cart as the repeater: piece count, metres and
        // money, the last two formatted by DecimalToString2.
        litOther.Text = "总件数：" + car.GetTotalNumber().ToString() + "&nbsp;&nbsp;总米数：" + WebUtility.DecimalToString2(car.GetTotalMeter()) + "&nbsp;&nbsp;总金额：" + WebUtility.DecimalToString2(car.GetTotalMoney());
    }

    /// <summary>
    /// 绑定业务员
    /// </summary>
    protected void BindUsers()
    {
        S_UsersBus usersBus = new S_UsersBus();
        DataSet ds = usersBus.GetAllList();
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            ddlTO_CreatUserID.Items.Add(new ListItem(dr["SU_RealName"].ToString(), dr["SU_UserID"].ToString()));
        }
    }

    /// <summary>
    /// 保存销售订单
    /// </summary>
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        OrderCar car = new OrderCar();
        T_OrdersBus ordersBus = new T_OrdersBus();
        T_OrdersModel model = new T_OrdersModel();
        model.TO_OrderNumber = txtTO_OrderNumber.Text.Trim();
        // The customer is known only by the id in hifKeHu; the name text box just carries its
        // display name.
        model.TO_CustomerID = Convert.ToInt32(hifKeHu.Value);
        model.TO_CustomerName = txtTO_CustomerName.Text.Trim();
        model.TO_CreatUserID = ddlTO_CreatUserID.SelectedValue;
        // A blank date falls back to now; otherwise the text is parsed with the server's culture.
        model.TO_Created = txtTO_CreateTime.Text.Trim().Length > 0 ? Convert.ToDateTime(txtTO_CreateTime.Text.Trim()) : DateTime.Now;
        model.TO_Progress = "0"; //未发
        model.TO_Remarks = txtTO_Remarks.Text.Trim();
        model.TO_WhyStop = "";
        model.TO_Modified = DateTime.Now;
        model.TO_ModifiedBy = User.Identity.Name;

        // The checks run in order (customer, then a non-empty cart), so no header is saved for an
        // order without lines.
        if (model.TO_CustomerID <= 0)
        {
            ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('请选择客户');</script>");
        }
        else if (car.GetRowCount() == 0)
        {
            ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('请先添加商品');</script>");
        }
        else if (ordersBus.Add(model) > 0)
        {
            T_OrderDetailsBus detailsBus = new T_OrderDetailsBus();
            foreach (DataRow dr in car.GetCarData().Rows)
            {
                T_OrderDetailsModel detail = new T_OrderDetailsModel();
                detail.TOD_OrderNumber = model.TO_OrderNumber;
                detail.TOD_GoodsID = (int)dr["PID"];
                detail.TOD_NumberBy = (int)dr["NumberBy"];
                detail.TOD_MeterBy = (decimal)dr["MeterBy"];
                // Quantity is pieces times metres per piece, for example 3 pieces of 25.5 m give
                // 76.5.
                detail.TOD_Quantity = detail.TOD_NumberBy * detail.TOD_MeterBy;
                detail.TOD_GoodsPrice = (decimal)dr["GoodsPrice"];
                detail.TOD_Modified = DateTime.Now;
                detail.TOD_ModifiedBy = User.Identity.Name;
                detailsBus.Add(detail);
            }
            // The total is updated only after every detail row is added, so it covers all of them.
            ordersBus.UpdateSumMoney(model.TO_OrderNumber);
            car.ClearCar();
            // The order number is URL-encoded and then JavaScript-encoded, so it stays intact
            // inside the single-quoted script string.
            ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('销售订单添加成功');window.location.href='OrderEdit.aspx?TO_OrderNumber="
                + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(model.TO_OrderNumber)) + "';</script>");
        }
        else
        {
            // This message is shown whenever Add returns 0 or less.
            ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('销售订单号已存在，请返回后重新新增');</script>");
        }
    }

    protected void btnReturn_Click(object sender, EventArgs e)
    {
        Response.Redirect("SaleOrder.aspx");
    }

    /// <summary>
    /// Re-reads the cart and its totals without saving anything.
    /// </summary>
    protected void Button3_Click(object sender, EventArgs e)
    {
        DataListBind();
    }
}
