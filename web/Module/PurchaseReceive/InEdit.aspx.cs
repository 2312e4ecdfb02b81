/*
 * Code-behind for a page that shows one purchase receipt, named by the TI_InNumber query
 * parameter, and lets users edit it, check it, void it, and edit or delete its detail lines. The
 * first request checks permissions and fills the warehouse and user dropdowns. It then loads the
 * header, keeps a copy in view state, binds the detail grid, and enables buttons by status: "0" is
 * editable, "1" can only be printed, and "2" or anything else is read-only. Save, check, void and
 * the grid's update and delete re-read the header from the database and act only while its status
 * is still "0". Checking also writes inventory rows and adds the receipt total to the supplier's
 * balance. The detail-grid handlers refresh the linked purchase order's state after each change.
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
using Library.Model;
public partial class Module_PurchaseReceive_InEdit : CheckPage
{
    /// <summary>
    /// Running totals for the grid footer. They start at zero with each page instance and are added
    /// to row by row in gvList_RowDataBound.
    /// </summary>
    public int GetTotalNumber;
    public decimal GetTotalQuantity;
    public decimal GetTotalMoney;
    /// <summary>
    /// All setup happens only on the first GET. Postbacks rely on the button handlers and the view
    /// state saved here.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // An empty or missing receipt number sends the user to EParameter.aspx instead.
            if (TI_InNumber != "")
            {
                S_UsersBus userBus = new S_UsersBus();
                // Either F002 (edit) or F004 is enough to view the page. The return stops further
                // processing after the transfer.
                if (!userBus.CheckPagePermission("S004M006F002") && !userBus.CheckPagePermission("S004M006F004"))
                {
                    Server.Transfer("~/wrong.aspx");
                    return;
                }
                // The dropdowns are filled before SelectedValue is set further down, so the stored
                // warehouse and creator ids can match an existing item.
                BindStore();
                BindUsers();

                T_InBus inBus = new T_InBus();
                // If the receipt number has no record, the user is redirected to the list page.
                T_InModel inModel = inBus.GetModel(TI_InNumber);
                if (inModel != null)
                {
                    txtTI_InNumber.Text = inModel.TI_InNumber;
                    B_SuppliersBus supplierBus = new B_SuppliersBus();
                    B_SuppliersModel supplierModel = supplierBus.GetModel(inModel.TI_SupplierID);
                    if (supplierModel != null)
                    {
                        // The hidden field keeps the supplier id beside the displayed name. Both
                        // stay blank when the supplier is not found.
                        hifGongYing.Value = supplierModel.BS_SupplierID.ToString();
                        txtTI_SupplierName.Text = supplierModel.BS_SupplierName;
                    }

                    ddlStore.SelectedValue = inModel.TI_WareHouseID.ToString();
                    txtTI_OriginalNumber.Text = inModel.TI_OriginalNumber;
                    ddlTI_CreateUser.SelectedValue = inModel.TI_CreateUser;
                    txtTI_Remarks.Text = inModel.TI_Remarks;
                    // The checker's name and the check date are shown only when a checker is
                    // recorded and that user still resolves.
                    if (inModel.TI_CheckUser != "")
                    {
                        S_UsersModel userModel = userBus.GetModel(inModel.TI_CheckUser);
                        if (userModel != null)
                        {
                            litTI_CheckUser.Text = userModel.SU_RealName;
                            litTI_CheckTime.Text = inModel.TI_CheckTime.ToShortDateString();
                        }
                    }
                    lblTI_InStatus.Text = WebUtility.GetTI_InStatus(inModel.TI_InStatus.ToString());

                    // Permission F005 controls printing. The button opens PrintBill.aspx in a
                    // popup. The receipt number is encoded through UrlParam so it can sit inside
                    // the single-quoted script.
                    if (!userBus.CheckPagePermission("S004M006F005"))
                    {
                        btnOutPut.Visible = false;
                    }
                    else
                    {
                        btnOutPut.Attributes.Add("onclick", "window.open('PrintBill.aspx?TI_InNumber=" + UrlParam(TI_InNumber) + "&R=" + VTSoft.Utility.Utils.RandomNum(7) + "','','toolbar=no,status=no,resizable=no,width=850,height=500')");
                    }

                    // Without F002 Save is disabled regardless of status. The status switch below
                    // can only disable further.
                    if (!userBus.CheckPagePermission("S004M006F002"))
                    {
                        btnSave.Enabled = false;
                    }

                    // Status "0" (unchecked) keeps everything but printing. Status "1" (checked)
                    // leaves only printing. "2" and any other value disable all actions. Column 9
                    // holds the grid's edit and delete links, so hiding it blocks line edits.
                    switch (inModel.TI_InStatus)
                    {
                        case "0":
                            btnOutPut.Enabled = false;
                            break;
                        case "1":
                            btnSave.Enabled = false;
                            btnFinish.Enabled = false;
                            btnBad.Enabled = false;
                            gvList.Columns[9].Visible = false;
                            gvList.EnableViewState = false;
                            break;
                        case "2":
                            btnSave.Enabled = false;
                            btnFinish.Enabled = false;
                            btnBad.Enabled = false;
                            btnOutPut.Enabled = false;
                            gvList.Columns[9].Visible = false;
                            gvList.EnableViewState = false;
                            break;
                        default:
                            btnSave.Enabled = false;
                            btnFinish.Enabled = false;
                            btnBad.Enabled = false;
                            btnOutPut.Enabled = false;
                            gvList.Columns[9].Visible = false;
                            gvList.EnableViewState = false;
                            break;
                    }
                    // The loaded header is kept for btnSave_Click, which changes a few fields on
                    // this copy and writes it back.
                    ViewState["temp"] = inModel;
                    DataListBind();
                }
                else
                {
                    Response.Redirect("Default.aspx");
                }
            }
            else
            {
                Server.Transfer("~/EParameter.aspx");
            }
        }
    }

    /// <summary>
    /// Adds one item per store row, with the name as text and the id as value. Items are appended,
    /// so this runs only on the first load.
    /// </summary>
    protected void BindStore()
    {
        B_StoresBus storesBus = new B_StoresBus();
        DataSet ds = storesBus.GetAllList();
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            ddlStore.Items.Add(new ListItem(dr["BS_StoresName"].ToString(), dr["BS_StoresID"].ToString()));
        }
    }

    /// <summary>
    /// Same pattern for users: the real name is shown and the user id is the value, which matches
    /// TI_CreateUser.
    /// </summary>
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
    /// Doubles apostrophes in the receipt number before quoting it. The ORDER BY clause is carried
    /// inside the condition string passed to GetInDetailList.
    /// </summary>
    protected void DataListBind()
    {
        T_InBus inBus = new T_InBus();
        string strWhere = "TID_InNumber='" + TI_InNumber.Replace("'", "''") + "' order by TID_GoodsID";
        DataSet ds = inBus.GetInDetailList(strWhere);
        gvList.DataSource = ds;
        gvList.DataBind();
    }

    /// <summary>
    /// Read from the request on every access. It yields "" when the parameter is absent, and the
    /// callers test for that.
    /// </summary>
    public string TI_InNumber
    {
        get { return VTSoft.Utility.WebHelper.GetStringParam(Request, "TI_InNumber", ""); }
    }

    /// <summary>
    /// HttpUtility.UrlEncode leaves apostrophes as they are. Turning them into %27 keeps the value
    /// from ending the single-quoted JavaScript strings it is placed in.
    /// </summary>
    private static string UrlParam(string value)
    {
        return HttpUtility.UrlEncode(value).Replace("'", "%27");
    }

    protected void btnReturn_Click(object sender, EventArgs e)
    {
        Response.Redirect("Default.aspx");
    }

    protected void btnOutPut_Click(object sender, EventArgs e)
    {
     
    }
    /// <summary>
    /// The permission and the status are checked again against the database. A page loaded while
    /// the receipt was unchecked cannot save after someone else checks it.
    /// </summary>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        T_InBus inBus = new T_InBus();
        if (!new S_UsersBus().CheckPagePermission("S004M006F002"))
        {
            Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('你没有权限操作');</script>");
            return;
        }
        T_InModel current = inBus.GetModel(TI_InNumber);
        if (current == null || current.TI_InStatus != "0")
        {
            Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('未审核的采购收货单才可以修改')</script>");
            return;
        }
        // Only the creator and the remarks come from the form. The supplier, warehouse and
        // original number keep the values loaded into view state on first load.
        T_InModel inModel = (T_InModel)ViewState["temp"];
        inModel.TI_CreateUser = ddlTI_CreateUser.SelectedValue;
        inModel.TI_InNumber = TI_InNumber;
        inModel.TI_Modified = System.DateTime.Now;
        inModel.TI_ModifiedBy = Page.User.Identity.Name;
        inModel.TI_Remarks = txtTI_Remarks.Text.Trim();
        inBus.Update(inModel);
        // After the alert the page reloads through a fresh GET, so Page_Load rebuilds controls
        // from the saved record.
        Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('采购收货单修改成功');window.location.href='InEdit.aspx?TI_InNumber=" + UrlParam(TI_InNumber) + "';</script>");
    }

    /// <summary>
    /// Checking a receipt needs permission F007 and a status of "0". It also requires at least one
    /// detail line with no zero unit price. With no detail lines nothing happens and no message is
    /// shown.
    /// </summary>
    protected void btnFinish_Click(object sender, EventArgs e)
    {
        S_UsersBus userBus = new S_UsersBus();
        if (userBus.CheckPagePermission("S004M006F007"))
        {
            if (TI_InNumber != "")
            {
                T_InBus inBus = new T_InBus();
                // Totals are recalculated before the model is read, so TI_SumMoney added to the
                // supplier below is current.
                inBus.UpdateSumMoney(TI_InNumber);
                T_InModel inModel = inBus.GetModel(TI_InNumber);
                if (inModel != null)
                {
                    if (inModel.TI_InStatus != "0")
                    {
                        Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('只有状态为未审核可以审核');</script>");
                        return;
                    }
                    string strWhere = "TID_InNumber='" + TI_InNumber.Replace("'", "''") + "' order by TID_GoodsID";
                    DataSet ds = inBus.GetInDetailList(strWhere);
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The message starts with a header and ends with a footer. The "\\n" stays
                        // as a literal backslash-n so the JavaScript alert shows line breaks.
                        string alertMsg = "单价为0不能保存\\n\\n";
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Goods fields are JavaScript-encoded because they end up inside the
                            // alert's single-quoted string.
                            string GoodsCode = HttpUtility.JavaScriptStringEncode(dr["BG_GoodsCode"].ToString());
                            string GoodsName = HttpUtility.JavaScriptStringEncode(dr["BG_GoodsName"].ToString());
                            string ColorNo = HttpUtility.JavaScriptStringEncode(dr["BG_ColorID"].ToString());
                            decimal price = Convert.ToDecimal(dr["TID_GoodsPrice"]);
                            if (price == 0)
                            {
                                alertMsg += "商品名称：" + GoodsName + ",型号:" + GoodsCode + ",色别号:" + ColorNo + "单价为0\\n\\n";
                            }
                        }
                        alertMsg += "请先确认好单价再保存";
                        // Length tells whether any zero-price line was added. Header (12 chars)
                        // plus footer (10) is 22. Each listed line adds at least 22 more, which
                        // makes 44 or more, so a value below 40 means every price is non-zero.
                        if (alertMsg.Length < 40)
                        {
                            // Marks the receipt checked (status "1") and records the current user.
                            // getdate() takes the time from the database server.
                            userBus.UpdateTableFields("T_In", "TI_InStatus='1',TI_CheckUser='" + Page.User.Identity.Name.Replace("'", "''") + "',TI_CheckTime=getdate()", "TI_InNumber='" + TI_InNumber.Replace("'", "''") + "'");

                            T_PurchaseBus purchaseBus = new T_PurchaseBus();
                            // The linked purchase order, found by the receipt's original number,
                            // has its state recalculated after the receipt changes status.
                            purchaseBus.UpPurchseStateInsertUpdate(inModel.TI_OriginalNumber);
                            B_InventoryBus inventoryBus = new B_InventoryBus();
                            // The two models are built once and reused. Every field is reassigned
                            // for each detail row before it is saved.
                            B_InventoryModel inventoryModel = new B_InventoryModel();
                            B_InventoryDetailsBus inventoryDetailsBus = new B_InventoryDetailsBus();
                            B_InventoryDetailsModel inventoryDetailsModel = new B_InventoryDetailsModel();
                            DataSet ds2 = inBus.GetInDetailDataList(strWhere);
                            foreach (DataRow dr2 in ds2.Tables[0].Rows)
                            {
                                inventoryModel.BI_Created = System.DateTime.Now;
                                inventoryModel.BI_CreatedBy = Page.User.Identity.Name;
                                inventoryModel.BI_GoodsID = Convert.ToInt32(dr2["TID_GoodsID"]);
                                inventoryModel.BI_Modified = System.DateTime.Now;
                                inventoryModel.BI_ModifiedBy = Page.User.Identity.Name;
                                inventoryModel.BI_Stock = Convert.ToDecimal(dr2["TID_Quantity"]);
                                inventoryModel.BI_StoresID = Convert.ToInt32(dr2["TI_WareHouseID"]);
                                inventoryModel.BI_StoresName = dr2["TI_WareHouse"].ToString();

                                inventoryDetailsModel.BID_InOutType = dr2["TI_InType"].ToString();
                                inventoryDetailsModel.BID_InOutNumber = dr2["TI_InNumber"].ToString();
                                inventoryDetailsModel.BID_StoresID = Convert.ToInt32(dr2["TI_WareHouseID"]);
                                inventoryDetailsModel.BID_StoresName = dr2["TI_WareHouse"].ToString();
                                inventoryDetailsModel.BID_GoodsID = Convert.ToInt32(dr2["TID_GoodsID"]);
                                inventoryDetailsModel.BID_MeterBy = Convert.ToDecimal(dr2["TID_MeterBy"]);
                                inventoryDetailsModel.BID_NumberBy = Convert.ToInt32(dr2["TID_NumberBy"]);
                                inventoryDetailsModel.BID_Quantity = Convert.ToDecimal(dr2["TID_Quantity"]);

                                inventoryDetailsModel.BID_Created = System.DateTime.Now;
                                inventoryDetailsModel.BID_CreatedBy = Page.User.Identity.Name;
                                inventoryDetailsModel.BID_Modified = System.DateTime.Now;
                                inventoryDetailsModel.BID_ModifiedBy = Page.User.Identity.Name;
                                inventoryDetailsModel.BID_CorSID = Convert.ToInt32(dr2["TI_SupplierID"]);
                                inventoryDetailsModel.BID_CorSName = dr2["TI_SupplierName"].ToString();
                                // When Add reports no row inserted (0 or less), Update is called
                                // with the same model. The inventory detail row is added in both
                                // cases.
                                int result = inventoryBus.Add(inventoryModel);
                                if (result <= 0)
                                {
                                    inventoryBus.Update(inventoryModel);
                                }
                                inventoryDetailsBus.Add(inventoryDetailsModel);
                            }
                            // The supplier's BS_QiChuMoney is raised by the receipt total. The
                            // amount is placed directly into the SQL text.
                            userBus.UpdateTableFields("B_Suppliers", "BS_QiChuMoney=BS_QiChuMoney+" + inModel.TI_SumMoney + "", "BS_SupplierID='" + inModel.TI_SupplierID + "'");
                            Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>window.location.href='InEdit.aspx?TI_InNumber=" + UrlParam(TI_InNumber) + "';</script>");
                        }
                        else
                        {
                            // Lists every zero-price line so the user can fix the prices before
                            // checking again.
                            Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('" + alertMsg + "');</script>");
                        }
                    }
                }
            }
        }
        else
        {
            Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('你没有权限操作');</script>");
        }
    }

    /// <summary>
    /// Voiding needs permission F003 and works only while the status is "0". It sets status "2" and
    /// refreshes the purchase order state so the order no longer counts this receipt the same way.
    /// </summary>
    protected void btnBad_Click(object sender, EventArgs e)
    {
        S_UsersBus userBus = new S_UsersBus();
        if (userBus.CheckPagePermission("S004M006F003"))
        {
            if (TI_InNumber != "")
            {
                T_InBus inBus = new T_InBus();
                T_InModel inModel = inBus.GetModel(TI_InNumber);
                if (inModel != null && inModel.TI_InStatus == "0")
                {
                    userBus.UpdateTableFields("T_In", "TI_InStatus='2'", "TI_InNumber='" + TI_InNumber.Replace("'", "''") + "'");
                    T_PurchaseBus purchaseBus = new T_PurchaseBus();
                    purchaseBus.UpPurchseStateInsertUpdate(inModel.TI_OriginalNumber);
                    Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>window.location.href='InEdit.aspx?TI_InNumber=" + UrlParam(TI_InNumber) + "';</script>");
                }
                else
                {
                    Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('只有状态为未审核可以作废');</script>");
                }
            }
        }
        else
        {
            Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('你没有权限操作');</script>");
        }
    }

    /// <summary>
    /// Deleting a line needs F002 and an unchecked receipt. The line id comes from the row's hfID
    /// hidden field.
    /// </summary>
    protected void gvListRowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        if (!new S_UsersBus().CheckPagePermission("S004M006F002"))
        {
            Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('你没有权限操作');</script>");
            return;
        }
        T_InBus inBus = new T_InBus();
        T_InModel inModel = inBus.GetModel(TI_InNumber);
        if (inModel != null)
        {
            if (inModel.TI_InStatus == "0")
            {
                T_InDetailsBus inDetailsBus = new T_InDetailsBus();
                int RowIndex = e.RowIndex;
                HiddenField hfID = (HiddenField)gvList.Rows[RowIndex].FindControl("hfID");

                DataSet ds2 = inDetailsBus.GetList("TID_InNumber='" + TI_InNumber.Replace("'", "''") + "'");
                // The last remaining line cannot be deleted, so a receipt always keeps at least
                // one line. The user is told to void the receipt instead.
                if (ds2.Tables[0].Rows.Count == 1)
                {
                    Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('不能再删除了，如果想删除此项，你可以选择作废采购收货单')</script>");
                }
                else
                {
                    inDetailsBus.Delete(Convert.ToInt32(hfID.Value));
                    // The purchase order state is recalculated after the line is removed, then the
                    // grid is rebound so totals and rows match the database.
                    new T_PurchaseBus().UpPurchseStateInsertUpdate(inModel.TI_OriginalNumber);
                    DataListBind();
                }
            }
            else
            {
                Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('未审核的采购收货单才可以删除')</script>");
            }
        }
    }

    /// <summary>
    /// Switching a row into edit mode requires a rebind so the GridView renders that row's edit
    /// template.
    /// </summary>
    protected void gvListRowEditing(object sender, GridViewEditEventArgs e)
    {
        gvList.EditIndex = e.NewEditIndex;
        DataListBind();
    }

    protected void gvListRowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        // An EditIndex of -1 leaves edit mode for all rows.
        gvList.EditIndex = -1;
        DataListBind();
    }
    /// <summary>
    /// Only the piece count can be edited. The quantity is derived from it, and the change is
    /// refused if the receipts would exceed the purchase order's total quantity.
    /// </summary>
    protected void gvListRowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        if (!new S_UsersBus().CheckPagePermission("S004M006F002"))
        {
            Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('你没有权限操作');</script>");
            return;
        }
        T_InBus inBus = new T_InBus();
        T_InModel inModel = inBus.GetModel(TI_InNumber);
        if (inModel != null)
        {
            if (inModel.TI_InStatus == "0")
            {
                int RowIndex = e.RowIndex;
                HiddenField hfID = (HiddenField)gvList.Rows[RowIndex].FindControl("hfID");
                TextBox txtTID_NumberBy = (TextBox)gvList.Rows[RowIndex].FindControl("txtTID_NumberBy");
                T_InDetailsBus inDetailsBus = new T_InDetailsBus();
                T_InDetailsModel inDetailsModel = inDetailsBus.GetModel(Convert.ToInt32(hfID.Value));
                if (inDetailsModel != null)
                {
                    // The detail is passed through the TempXS view state key and read back on the
                    // next line.
                    ViewState["TempXS"] = inDetailsModel;
                }

                T_InDetailsModel inDetailsModel2 = (T_InDetailsModel)ViewState["TempXS"];
                // The line's quantity before the edit, used below to swap old for new in the
                // received total.
                decimal modeQuantity = inDetailsModel2.TID_Quantity;
                int numberBy;
                // A count that does not parse as an integer becomes 0, which also makes the new
                // quantity 0.
                int.TryParse(txtTID_NumberBy.Text.Trim(), out numberBy);
                inDetailsModel2.TID_NumberBy = numberBy;
                inDetailsModel2.TID_Modified = System.DateTime.Now;
                inDetailsModel2.TID_ModifiedBy = Page.User.Identity.Name;
                inDetailsModel2.TID_InDetailID = Convert.ToInt32(hfID.Value);
                // Quantity is the per-piece length times the piece count. For example, 25.5 × 4
                // gives 102.
                inDetailsModel2.TID_Quantity = inDetailsModel2.TID_MeterBy * inDetailsModel2.TID_NumberBy;

                T_PurchaseBus purchaseBus = new T_PurchaseBus();
                decimal SumQuantity = Convert.ToDecimal(purchaseBus.GetPurchaseSumQuantity(inModel.TI_OriginalNumber));
                decimal SumInQuantity = Convert.ToDecimal(purchaseBus.GetPurchaseSumInQuantity(inModel.TI_OriginalNumber));
                // Ordered 500 with 450 received, this line's old value being 100. A new value of
                // 102 gives 452, which is accepted. A new value of 160 gives 510, which is
                // refused.
                if (SumQuantity < (SumInQuantity + inDetailsModel2.TID_Quantity - modeQuantity))
                {
                    Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('采购收货单总米数大于采购订单总米数，无法保存')</script>");
                    return;
                }

                // Saved only after the quantity check passes. The purchase order state is then
                // refreshed and the page reloaded.
                inDetailsBus.Update(inDetailsModel2);

                purchaseBus.UpPurchseStateInsertUpdate(inModel.TI_OriginalNumber);
                Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>window.location.href='InEdit.aspx?TI_InNumber=" + UrlParam(TI_InNumber) + "';</script>");
            }
            else
            {
                Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('未审核的采购收货单才可以修改')</script>");
            }
        }
    }
    /// <summary>
    /// Runs once for each grid row. Data rows add to the running totals, and the footer row, bound
    /// last, displays them.
    /// </summary>
    protected void gvList_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Controls[2] in cell 9 is checked for the delete link's text before a confirm dialog
            // is attached. Rows in edit mode show different links there.
            if ((((LinkButton)e.Row.Cells[9].Controls[2]).Text) == "删除")
            {
                ((LinkButton)e.Row.Cells[9].Controls[2]).Attributes.Add("onclick", "javascript:return confirm('你确认要删除吗?')");
            }
            DataRowView drv = (DataRowView)e.Row.DataItem;
            // Columns are read by position from the detail data set: 6 is piece count, 7 is
            // quantity, 8 is unit price. Money is quantity × price, so 102 × 3.5 adds 357.
            GetTotalNumber += Convert.ToInt32(drv[6]);
            GetTotalQuantity += Convert.ToDecimal(drv[7]);
            GetTotalMoney += Convert.ToDecimal(drv[7]) * Convert.ToDecimal(drv[8]);
        }
        if (e.Row.RowType == DataControlRowType.Footer)
        {
            // The footer shows the count in cell 4, and the quantity and money in cells 6 and 8,
            // formatted through DecimalToString2.
            e.Row.Cells[4].Text = "总件数:" + GetTotalNumber.ToString();
            e.Row.Cells[6].Text = "总米数:" + WebUtility.DecimalToString2(GetTotalQuantity);
            e.Row.Cells[8].Text = "总金额:" + WebUtility.DecimalToString2(GetTotalMoney);
        }
    }
}
