/*
 * Lets a user raise a purchase order against a sales order that still needs shipping, with a line
 * grid built from that sales order's goods. Choosing a sales order in ddlShipOrder builds a
 * DataTable of lines and stores it in Session["OrderDetails"]. The delete button and the pieces
 * and price text boxes edit that session table and rebind gvList. btnAdd filters it, checks the
 * quantity limits, then saves the header, the details and the recalculated total money. The
 * session table is the only state these handlers share, so it must be set by a sales-order
 * selection before any of them acts.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using VTSoft.Utility;
using Library.BLL;
using Library.Model;

public partial class Module_PurchaseManage_PurchaseAdd : CheckPage
{
    protected DropDownList ddlShipOrder;

    protected Panel Pane01;

    protected TextBox txtTP_PurchaseNumber;

    protected TextBox txtTP_SupplierName;

    protected RequiredFieldValidator RequiredFieldValidator3;

    protected HiddenField hifGongYing;

    protected Literal litMes;

    protected DropDownList ddlTP_UserID;

    protected RequiredFieldValidator RequiredFieldValidator4;

    protected TextBox txtTP_Created;

    protected TextBox txtTP_Remarks;

    protected TextBox txtTP_ShouTime;

    protected ImageButton imgbtnDelete;

    protected GridView gvList;

    protected Button btnAdd;

    protected Button btnReturn;

    protected Panel Pane02;
    /// <summary>
    /// Running totals for the grid footer: the header row resets them, data rows add to them, and
    /// the footer row prints them. They only hold valid sums during a single DataBind pass.
    /// </summary>
    public int GetTotalNumberby;

    public decimal GetTotalQuantity;

    public decimal GetTotalMoney;

    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)base.Context.Profile; }
    }

    protected HttpApplication ApplicationInstance
    {
        get
        {
            return base.Context.ApplicationInstance;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // The setup runs only on the first request. This keeps the user's dropdown, grid and text
        // entries intact across postbacks.
        if (!base.IsPostBack)
        {
            S_UsersBus usersBus = new S_UsersBus();

            if (!usersBus.CheckPagePermission("S004M002F001"))
            {
                // Users without this page permission are transferred away before any data is
                // loaded.
                Server.Transfer("~/wrong.aspx");
                return;
            }

            T_OrdersBus odBus = new T_OrdersBus();

            DataSet details = odBus.GetNeedToShipOrderByPurchase();

            ddlShipOrder.Items.Clear();

            ddlShipOrder.DataSource = details;
            ddlShipOrder.DataTextField = "TO_OrderNumber";
            ddlShipOrder.DataValueField = "TO_OrderNumber";
            ddlShipOrder.DataBind();
            // The prompt item has an empty value, which ddlShipOrder_SelectedIndexChanged treats
            // as "no order chosen".
            ddlShipOrder.Items.Insert(0, new ListItem("请选择", ""));

            BindUsers();

            T_PurchaseBus bus = new T_PurchaseBus();

            txtTP_PurchaseNumber.Text = bus.GetCGDDNumber();

            txtTP_SupplierName.Attributes["readonly"] = "true";

            txtTP_Created.Text = DateTime.Now.ToShortDateString();
            txtTP_ShouTime.Text = DateTime.Now.ToShortDateString();
            // Clears any line table left from an earlier visit, so btnAdd cannot save lines from
            // another sales order.
            Session["OrderDetails"] = null;

            // Preselects the signed-in user. This must run after BindUsers has added the items.
            ddlTP_UserID.SelectedValue = usersBus.GetUserData.SU_UserID;
        }
    }

    /// <summary>
    /// Appends one item per user row, with the real name as text and the user ID as value. It does
    /// not clear the list first, so it is only called from the first-load branch.
    /// </summary>
    protected void BindUsers()
    {
        S_UsersBus userBus = new S_UsersBus();

        DataSet ds = userBus.GetAllList();

        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            ddlTP_UserID.Items.Add(new ListItem(dr["SU_RealName"].ToString(), dr["SU_UserID"].ToString()));
        }
    }

    protected void btnAdd_Click(object sender, EventArgs e)
    {
        T_OrdersBus ordersBus = new T_OrdersBus();

        T_PurchaseBus purchaseBus = new T_PurchaseBus();

        // Both quantities are looked up for the currently selected sales order. They are the
        // order's total meters and the meters already on earlier purchase orders.
        decimal sumOrdersQuantity = Convert.ToDecimal(ordersBus.GetOrderSumQuantity(ddlShipOrder.SelectedValue));

        decimal havePurchase = Convert.ToDecimal(purchaseBus.GetOrderHavePurchaseQuantity(ddlShipOrder.SelectedValue));

        string purchaseRange = System.Configuration.ConfigurationManager.AppSettings["QuantityBy"];

        string lowRuleQuantity = System.Configuration.ConfigurationManager.AppSettings["LowQuantityBy"];

        string highRuleQuantity = System.Configuration.ConfigurationManager.AppSettings["HighQuantityBy"];

        // The allowed purchase total is the order total raised by a tolerance ratio from
        // configuration. Above the QuantityBy threshold the high ratio applies, below it the low
        // ratio, and exactly at it no ratio. Example: a total of 1000 with threshold 500 and high
        // ratio 0.05 gives 1000 × 1.05 = 1050.
        decimal realSumOrdersQuantity = 0;

        if (sumOrdersQuantity > Convert.ToDecimal(purchaseRange))
        {
            realSumOrdersQuantity = sumOrdersQuantity * (1 + Convert.ToDecimal(highRuleQuantity));
        }
        else if (sumOrdersQuantity < Convert.ToDecimal(purchaseRange))
        {
            realSumOrdersQuantity = sumOrdersQuantity * (1 + Convert.ToDecimal(lowRuleQuantity));
        }
        else
        {
            realSumOrdersQuantity = sumOrdersQuantity;
        }

        // The first check rejects the save if earlier purchases have already reached the allowed
        // total. If the session has no line table, nothing is saved and no message is shown.
        if (havePurchase < realSumOrdersQuantity)
        {
            if (Session["OrderDetails"] != null)
            {
                T_PurchaseModel tpModel = new T_PurchaseModel();
                tpModel.TP_CheckTime = DateTime.Now;
                tpModel.TP_CheckUser = "";
                if (txtTP_Created.Text.Trim().Length > 0)
                {
                    tpModel.TP_Created = Convert.ToDateTime(txtTP_Created.Text.Trim());
                }
                else
                {
                    tpModel.TP_Created = DateTime.Now;
                }
                tpModel.TP_CreatedBy = base.User.Identity.Name;
                tpModel.TP_IsCheck = "";
                tpModel.TP_IsPrint = false;
                tpModel.TP_Modified = DateTime.Now;
                tpModel.TP_ModifiedBy = base.User.Identity.Name;
                tpModel.TP_OrderNumber = ddlShipOrder.SelectedValue.Trim();
                // A new header starts with progress "0" and a sum of money of 0. The real sum is
                // written after the details are saved.
                tpModel.TP_Progress = "0";
                tpModel.TP_PurchaseNumber = txtTP_PurchaseNumber.Text.Trim();
                tpModel.TP_Remarks = txtTP_Remarks.Text.Trim();
                tpModel.TP_SumMoney = 0;
                // The supplier ID comes from the hidden field, not the read-only name box.
                // Convert.ToInt32 throws if the field is empty.
                tpModel.TP_SupplierID = Convert.ToInt32(hifGongYing.Value);
                tpModel.TP_SupplierName = txtTP_SupplierName.Text.Trim();
                tpModel.TP_UserID = ddlTP_UserID.SelectedValue;
                tpModel.TP_WhyStop = "";
                if (txtTP_ShouTime.Text.Trim().Length > 0)
                {
                    tpModel.TP_ShouTime = Convert.ToDateTime(txtTP_ShouTime.Text.Trim());
                }
                else
                {
                    tpModel.TP_ShouTime = DateTime.Now;
                }

                DataTable dt = (DataTable)Session["OrderDetails"];

                // Rows with a blank piece count or a blank price are deleted. Select() returns a
                // separate array, so deleting while looping does not disturb the iteration.
                // AcceptChanges then removes the deleted rows from the table.
                foreach (DataRow dr in dt.Select())
                {
                    if ((dr["件数"].ToString().Trim().Length <= 0) || (dr["单价"].ToString().Trim().Length <= 0))
                    {
                        dr.Delete();
                    }
                }

                dt.AcceptChanges();

                // If every row was blank, the user is asked to complete the form instead of saving
                // an empty order.
                if (dt.Rows.Count > 0)
                {
                    decimal compareQuantity = 0;

                    // Sums pieces × meters per piece over the remaining rows. Example: rows of 3 ×
                    // 50 and 2 × 40 give 150 + 80 = 230 meters.
                    foreach (DataRow dr in dt.Rows)
                    {
                        compareQuantity = compareQuantity + Convert.ToInt32(dr["件数"]) * Convert.ToDecimal(dr["每件米数"]);
                    }

                    // The second check includes the new lines. Earlier purchases plus this order
                    // must not go beyond the allowed total.
                    if (realSumOrdersQuantity >= (havePurchase + compareQuantity))
                    {
                        // A result of 0 or less is treated as a failed insert. The alert reports
                        // the purchase number as already used and sends the browser back one page.
                        int flag = purchaseBus.Add(tpModel);

                        if (flag > 0)
                        {
                            foreach (DataRow dr in dt.Rows)
                            {
                                T_PurchaseDetailsBus pdBus = new T_PurchaseDetailsBus();
                                T_PurchaseDetailsModel pdModel = new T_PurchaseDetailsModel();
                                // This repeats the blank check made above. The rows have already
                                // been filtered, so every remaining row passes.
                                if ((dr["件数"].ToString().Trim().Length > 0) && (dr["单价"].ToString().Trim().Length > 0))
                                {
                                    pdModel.TPD_Created = DateTime.Now;
                                    pdModel.TPD_CreatedBy = base.User.Identity.Name;
                                    pdModel.TPD_GoodsID = Convert.ToInt32(dr["BG_GoodsID"].ToString());
                                    pdModel.TPD_GoodsPrice = Convert.ToDecimal(dr["单价"]);
                                    pdModel.TPD_Modified = DateTime.Now;
                                    pdModel.TPD_ModifiedBy = base.User.Identity.Name;
                                    pdModel.TPD_PurchaseNumber = tpModel.TP_PurchaseNumber;
                                    // The stored quantity is in meters, pieces × meters per piece,
                                    // with the unit name fixed to meters. Pieces and meters per
                                    // piece are also stored separately.
                                    pdModel.TPD_Quantity = Convert.ToInt32(dr["件数"]) * Convert.ToDecimal(dr["每件米数"]);
                                    pdModel.TPD_UnitName = "米";
                                    pdModel.TPD_MeterBy = Convert.ToDecimal(dr["每件米数"]);
                                    pdModel.TPD_NumberBy = Convert.ToInt32(dr["件数"]);
                                    pdBus.Add(pdModel);
                                }
                            }

                            Session["OrderDetails"] = null;

                            // The header was saved with a sum of 0. The real total is read back
                            // from the saved details and written onto the header. This only works
                            // after all the detail rows above have been added.
                            decimal sumMoney = Convert.ToDecimal(purchaseBus.GetPurchaseSumMoney(tpModel.TP_PurchaseNumber));

                            S_UsersBus uBus = new S_UsersBus();
                            // Single quotes in the purchase number are doubled before it goes into
                            // the filter text.
                            uBus.UpdateTableFields("T_Purchase", "TP_SumMoney=" + sumMoney + "", "TP_PurchaseNumber='" + tpModel.TP_PurchaseNumber.Replace("'", "''") + "'");

                            Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('采购订单添加成功');window.location.href='Default.aspx';</script>");
                        }
                        else
                        {
                            Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('输入的采购订单单号已存在，请检查后重新输入');history.go(-1);</script>");
                        }
                    }
                    else
                    {
                        Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('准备添加的采购订单总米数与已采购总米数之和，已经大于销售订单总米数，无法保存');</script>");
                    }


                }
                else
                {
                    ScriptManager.RegisterStartupScript(Page, Page.GetType(), "nodata", "alert('请将信息填写完整后保存');", true);
                }
            }
        }
        else
        {
            Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('采购订单总米数大于销售订单总米数，无法保存');</script>");
        }


    }

    protected void btnReturn_Click(object sender, EventArgs e)
    {
        Response.Redirect("Default.aspx");
    }

    /// <summary>
    /// Choosing the empty prompt item does nothing. The panels and the session table stay as they
    /// were.
    /// </summary>
    protected void ddlShipOrder_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddlShipOrder.SelectedValue != "")
        {
            // Switches from the first panel to the grid panel and shows the order's total meters
            // next to the meters already purchased.
            Pane01.Visible = false;
            Pane02.Visible = true;

            T_OrdersBus ordersBus = new T_OrdersBus();
            T_PurchaseBus purchaseBus = new T_PurchaseBus();

            string orderNumber = ddlShipOrder.SelectedValue;

            string strMes = "";
            strMes = "销售订单总米数：<font color='red'>" + ordersBus.GetOrderSumQuantity(orderNumber) + "</font>&nbsp;&nbsp;";
            strMes = strMes + "已下采购单总米数：<font color='red'>" + purchaseBus.GetOrderHavePurchaseQuantity(orderNumber) + "</font>";

            litMes.Text = strMes;

            // The column order matters. Rows are added by position below, and gvList_RowDataBound
            // reads positions 8 (pieces) and 10 (meter subtotal) and writes footer cells 8, 10 and
            // 12. All columns hold strings, so numbers are stored as text.
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("编号", typeof(string)));
            dt.Columns.Add(new DataColumn("型号", typeof(string)));
            dt.Columns.Add(new DataColumn("商品名称", typeof(string)));
            dt.Columns.Add(new DataColumn("色别号", typeof(string)));
            dt.Columns.Add(new DataColumn("颜色", typeof(string)));
            dt.Columns.Add(new DataColumn("厂家型号", typeof(string)));
            dt.Columns.Add(new DataColumn("销售单米数", typeof(string)));
            dt.Columns.Add(new DataColumn("已采购米数", typeof(string)));
            dt.Columns.Add(new DataColumn("件数", typeof(string)));
            dt.Columns.Add(new DataColumn("每件米数", typeof(string)));
            dt.Columns.Add(new DataColumn("米数小计", typeof(string)));
            dt.Columns.Add(new DataColumn("单价", typeof(string)));
            dt.Columns.Add(new DataColumn("BG_GoodsID", typeof(string)));
            dt.Columns.Add(new DataColumn("金额", typeof(string)));
            dt.AcceptChanges();

            string cond = "TOD_OrderNumber='" + orderNumber.Replace("'", "''") + "' order by TOD_GoodsID";
            DataSet odDs = ordersBus.GetOrdersDetailList(cond);
            if (odDs.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < odDs.Tables[0].Rows.Count; i++)
                {
                    // One grid line is built per sales-order detail row, ordered by goods ID. The
                    // pieces and meters per piece are copied from the sales order as starting
                    // values for the user to edit.
                    int goodsID = Convert.ToInt32(odDs.Tables[0].Rows[i]["BG_GoodsID"]);
                    string BG_GoodsCode = odDs.Tables[0].Rows[i]["BG_GoodsCode"].ToString();
                    string BgGoodsName = odDs.Tables[0].Rows[i]["BG_GoodsName"].ToString();
                    string BG_ColorID = odDs.Tables[0].Rows[i]["BG_ColorID"].ToString();
                    string BG_ColorName = odDs.Tables[0].Rows[i]["BG_ColorName"].ToString();
                    string BG_FactoryCode = odDs.Tables[0].Rows[i]["BG_FactoryCode"].ToString();
                    int TOD_NumberBy = Convert.ToInt32(odDs.Tables[0].Rows[i]["TOD_NumberBy"]);
                    decimal TOD_MeterBy = Convert.ToDecimal(odDs.Tables[0].Rows[i]["TOD_MeterBy"]);
                    decimal totalQuantity = TOD_NumberBy * TOD_MeterBy;
                    T_OrderDetailsBus odBus = new T_OrderDetailsBus();
                    decimal TOD_Quantity = Convert.ToDecimal(odDs.Tables[0].Rows[i]["TOD_Quantity"]);

                    // A blank result for meters already purchased is shown as 0.
                    string HaveQuanity = purchaseBus.GetHavePurchaseQuantityByGoodID(orderNumber, goodsID, TOD_MeterBy);

                    decimal GoodsPrice = 0;
                    B_PurchasePriceBus bPurchasePriceBus = new B_PurchasePriceBus();

                    // The default unit price is looked up by goods ID and that goods row's
                    // supplier ID.
                    GoodsPrice = bPurchasePriceBus.GetPurchasePriceByMore(goodsID, Convert.ToInt32(odDs.Tables[0].Rows[i]["BG_SupplierID"]));

                    decimal Money = 0;
                    // Example: 4 pieces × 25 meters at a price of 12 gives a subtotal of 100 and
                    // an amount of 1200.
                    Money = totalQuantity * GoodsPrice;

                    // The first column holds i + 1, a 1-based line number. The delete and
                    // text-change handlers use it to find a row with Select, so it must stay
                    // unique within the table.
                    dt.Rows.Add(new object[] { i + 1, BG_GoodsCode, BgGoodsName, 
							BG_ColorID, BG_ColorName, BG_FactoryCode, TOD_Quantity ,(HaveQuanity==""?0:Convert.ToDecimal(HaveQuanity)),TOD_NumberBy,TOD_MeterBy,totalQuantity,GoodsPrice,goodsID,Money});
                }
            }
            // The table goes into session so that later postbacks can edit it and btnAdd can save
            // it.
            Session["OrderDetails"] = dt;
            gvList.DataSource = Session["OrderDetails"];
            gvList.DataBind();
        }
    }

    protected void imgbtnDelete_Click(object sender, ImageClickEventArgs e)
    {
        if (Session["OrderDetails"] != null)
        {
            DataTable dt = (DataTable)Session["OrderDetails"];
            // Loops over the grid rows from the last bind and looks up data rows by their line
            // number, not by position. Deleting one row therefore does not change which data row a
            // later checkbox refers to.
            int rowscount = gvList.Rows.Count;
            for (int i = 0; i < rowscount; i++)
            {
                CheckBox box = (CheckBox)gvList.Rows[i].FindControl("cbx");

                HiddenField hfRowID = (HiddenField)gvList.Rows[i].FindControl("lblRowID");

                if (box != null && box.Checked)
                {
                    DataRow[] drs = dt.Select("编号 = " + hfRowID.Value + "");
                    // A row is deleted only when exactly one row matches the line number. Other
                    // cases are skipped.
                    if (drs.Length == 1)
                    {
                        drs[0].Delete();
                        dt.AcceptChanges();
                    }
                }
            }
            Session["OrderDetails"] = dt;
            gvList.DataSource = Session["OrderDetails"];
            gvList.DataBind();
        }
    }

    /// <summary>
    /// Runs once per grid row while binding: the header first, then the data rows, then the footer.
    /// That order is what makes resetting, adding and printing the totals work.
    /// </summary>
    protected void gvList_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Attaches the change handlers to each row's pieces and price boxes, so edits can
            // recalculate that row.
            TextBox TxtNumberBy = e.Row.FindControl("txtTPD_NumberBy") as TextBox;
            TxtNumberBy.TextChanged += new EventHandler(txtTPD_NumberBy_TextChanged);

            TextBox TxtPrice = e.Row.FindControl("txtTPD_GoodsPrice") as TextBox;
            TxtPrice.TextChanged += new EventHandler(txtTPD_GoodsPrice_TextChanged);

            DataRowView drv = (DataRowView)e.Row.DataItem;

            // A blank piece count adds 0. The subtotal column is converted directly, so it is
            // expected to hold a number.
            GetTotalNumberby = GetTotalNumberby + (drv[8].ToString() == "" ? 0 : Convert.ToInt32(drv[8]));

            GetTotalQuantity = GetTotalQuantity + Convert.ToDecimal(drv[10]);
        }

        if (e.Row.RowType == DataControlRowType.Header)
        {
            GetTotalNumberby = 0;

            GetTotalQuantity = 0;

            GetTotalMoney = 0;
        }

        if (e.Row.RowType == DataControlRowType.Footer)
        {
            e.Row.Cells[8].Text = "总件数:" + GetTotalNumberby.ToString();

            e.Row.Cells[10].Text = "总米数:" + WebUtility.DecimalToString2(GetTotalQuantity);

            // The money total is summed from the session table rather than from the bound rows, so
            // it covers every row in the table.
            if (Session["OrderDetails"] != null)
            {
                DataTable dt = (DataTable)Session["OrderDetails"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    GetTotalMoney = GetTotalMoney + Convert.ToDecimal(dt.Rows[i]["金额"]);
                }

                e.Row.Cells[12].Text = "总金额:" + WebUtility.DecimalToString2(GetTotalMoney);
            }
        }
    }

    /// <summary>
    /// Finds the edited grid row through the text box's naming container. It then uses that row's
    /// hidden line number to find the matching data row.
    /// </summary>
    protected void txtTPD_NumberBy_TextChanged(object sender, EventArgs e)
    {
        if (Session["OrderDetails"] != null)
        {
            DataTable dt = (DataTable)Session["OrderDetails"];

            TextBox txt = (TextBox)sender;
            GridViewRow gvRow = (GridViewRow)txt.NamingContainer;
            int rowID = gvRow.RowIndex;

            HiddenField hfID = (HiddenField)gvList.Rows[gvRow.RowIndex].FindControl("hfID");
            TextBox TxtNumberBy = (TextBox)gvList.Rows[gvRow.RowIndex].FindControl("txtTPD_NumberBy");

            DataRow[] drs = dt.Select("编号 = " + hfID.Value + " ");
            if (drs.Length == 1)
            {
                int Numberby;
                // Text that does not parse as an integer is stored as blank. TryParse then leaves
                // Numberby at 0, so the subtotal and amount become 0. btnAdd later drops rows with
                // a blank piece count.
                drs[0]["件数"] = int.TryParse(TxtNumberBy.Text, out Numberby) ? TxtNumberBy.Text : "";

                decimal meterby = Convert.ToDecimal(drs[0]["每件米数"]);

                // A blank price counts as 0 for the amount.
                decimal Goodsprice = drs[0]["单价"].ToString() == "" ? 0 : Convert.ToDecimal(drs[0]["单价"]);

                // The subtotal is stored as formatted text and read back to compute the amount.
                // Example: 4 × 25 = 100 meters, and at a price of 12 the amount is 1200.
                drs[0]["米数小计"] = WebUtility.DecimalToString2(Numberby * meterby);

                drs[0]["金额"] = WebUtility.DecimalToString2(Convert.ToDecimal(drs[0]["米数小计"]) * Goodsprice);

                drs[0].AcceptChanges();
                dt.AcceptChanges();

                Session["OrderDetails"] = dt;
                gvList.DataSource = Session["OrderDetails"];
                // Rebinding redraws the row and recomputes the footer totals from the updated
                // table.
                gvList.DataBind();
            }
        }
    }

    protected void txtTPD_GoodsPrice_TextChanged(object sender, EventArgs e)
    {
        if (Session["OrderDetails"] != null)
        {
            DataTable dt = (DataTable)Session["OrderDetails"];

            TextBox txt = (TextBox)sender;
            GridViewRow gvRow = (GridViewRow)txt.NamingContainer;
            int rowID = gvRow.RowIndex;

            HiddenField hfID = (HiddenField)gvList.Rows[gvRow.RowIndex].FindControl("hfID");
            TextBox TxtPrice = (TextBox)gvList.Rows[gvRow.RowIndex].FindControl("txtTPD_GoodsPrice");

            DataRow[] drs = dt.Select("编号 = " + hfID.Value + " ");
            if (drs.Length == 1)
            {
                decimal Goodsprice;
                // Text that does not parse as a decimal is stored as blank, and the amount is
                // computed with a price of 0. The meter subtotal is left unchanged.
                drs[0]["单价"] = decimal.TryParse(TxtPrice.Text, out Goodsprice) ? TxtPrice.Text : "";

                drs[0]["金额"] = WebUtility.DecimalToString2(Convert.ToDecimal(drs[0]["米数小计"]) * Goodsprice);

                drs[0].AcceptChanges();
                dt.AcceptChanges();

                Session["OrderDetails"] = dt;
                gvList.DataSource = Session["OrderDetails"];
                gvList.DataBind();
            }
        }
    }
}
