/*
 * Code-behind of an ASP.NET Web Forms page that edits one stock transfer between two stores,
 * picked by the TM_MoveNumber request parameter. Page_Load checks permissions, fills the user and
 * store lists, loads the transfer, and enables or hides controls by its TM_IsCheck status; it
 * keeps the loaded model in ViewState for btnSave. The buttons move the status: "0" allows header
 * and line edits; btnCheck checks stock in the outgoing store, sets "1", and writes an out
 * document with negative inventory records; btnDefinite turns "1" into "2" with an in document and
 * positive records for the receiving store; btnBad sets "3" from any status but "2". Each handler
 * that changes data reads the transfer again from the database rather than trusting the page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Library.Model;
using Library.BLL;
using VTSoft.Utility;

public partial class Module_MoveGoods_MoveEdit : CheckPage
{
    /// <summary>
    /// Transfer number from the request, read again on each access; an empty string is what the
    /// page treats as missing, so Page_Load sends that case to EParameter.aspx and btnBad then does
    /// nothing.
    /// </summary>
    public string TM_MoveNumber
    {
        get { return WebHelper.GetStringParam(Request, "TM_MoveNumber", ""); }
    }
    /// <summary>
    /// Doubles each single quote so the value can sit inside a quoted SQL string literal; null
    /// becomes "". For example O'Neil becomes O''Neil.
    /// </summary>
    private static string SqlEscape(string value)
    {
        return (value ?? "").Replace("'", "''");
    }
    /// <summary>
    /// URL-encodes the value, then escapes the result for a JavaScript string literal, because it
    /// is placed inside a single-quoted URL in generated onclick and startup scripts. For example
    /// A&amp;B becomes A%26B.
    /// </summary>
    private static string ScriptUrlParam(string value)
    {
        return HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(value ?? ""));
    }
    /// <summary>
    /// Runs only on the first GET; postbacks rely on control state and on the model saved under
    /// ViewState "temp". Viewing needs permission F002 or F004, and a missing transfer redirects to
    /// Default.aspx.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (TM_MoveNumber != "")
            {
                S_UsersBus usbus = new S_UsersBus();
                if (usbus.CheckPagePermission("S004M010F002")||usbus.CheckPagePermission("S004M010F004"))
                {
                    // The lists are filled before the SelectedValue assignments below so that the
                    // stored user and store IDs find matching items.
                    BindUsers();
                    BindStore();
                    T_MoveBus tsbus = new T_MoveBus();
                    T_MoveModel tsmodel = tsbus.GetModel(TM_MoveNumber);
                    
                    // The number is shown but set read-only in the browser; btnSave takes the
                    // number from the request, not from this box.
                    txtTM_MoveNumber.Attributes["readonly"] = "true";
                    if (tsmodel != null)
                    {
                        txtTM_MoveNumber.Text = tsmodel.TM_MoveNumber;
                        ddlTM_CreateUser.SelectedValue = tsmodel.TM_CreateUser.ToString();
                        ddlTM_WareOutID.SelectedValue = tsmodel.TM_WareOutID.ToString();
                        ddlTM_WareID.SelectedValue = tsmodel.TM_WareID.ToString();
                        txtTM_Remark.Text = tsmodel.TM_Remark;
                        lblTM_IsCheck.Text = WebUtility.GetTM_IsCheck(tsmodel.TM_IsCheck.Trim());
                        // Checker name and date appear only when the stored user ID resolves to a
                        // user; otherwise both literals stay as they were in the markup.
                        if (tsmodel.TM_CheckUser != "")
                        {
                            S_UsersModel susers = usbus.GetModel(tsmodel.TM_CheckUser);
                            if (susers != null)
                            {
                                litTM_CheckUser.Text = susers.SU_RealName;
                                litTM_CheckTime.Text = tsmodel.TM_CheckTime.ToShortDateString();
                            }
                        }
                        if (tsmodel.TM_ReceiptUser != "")
                        {
                            S_UsersModel susers = usbus.GetModel(tsmodel.TM_ReceiptUser);
                            if (susers != null)
                            {
                                litTM_ReceiptUser.Text = susers.SU_RealName;
                                litTM_ReceiptTime.Text = tsmodel.TM_ReceiptTime.ToShortDateString();
                            }
                        }
                        

                        // Printing needs permission F005; without it the button is hidden, not
                        // just disabled.
                        if (!usbus.CheckPagePermission("S004M010F005"))
                        {
                            btnOutPut.Visible = false;
                        }
                        else
                        {
                            btnOutPut.Attributes.Add("onclick", "window.open('PrintBill.aspx?TM_MoveNumber=" + ScriptUrlParam(TM_MoveNumber) + "&R=" + Utils.RandomNum(7) + "','','toolbar=no,status=no,resizable=no,width=850,height=500')");
                        }

                        // The receive button is made visible only for a user whose own store is
                        // the receiving store of this transfer.
                        if (tsmodel.TM_WareID == usbus.GetUserData.SU_StoresID)
                        {
                            btnDefinite.Visible = true;
                        }
                        // Permission F004 alone is enough to view the transfer, but saving needs
                        // F002.
                        if (!usbus.CheckPagePermission("S004M010F002"))
                        {
                            btnSave.Enabled = false;
                        }
                        
                        // Status "0" allows edits but not receiving. Status "1" allows receiving
                        // and cancelling. Statuses "2" and "3" and any other value lock all
                        // actions; "3" also leaves the receiving-store list enabled. Column 7
                        // holds the row edit and delete links, hidden once lines can no longer
                        // change.
                        switch (tsmodel.TM_IsCheck)
                        { 
                            case "0":
                                btnDefinite.Enabled = false;
                                break;
                            case "1":
                                btnSave.Enabled = false;
                                btnCheck.Enabled = false;
                                gvList.Columns[7].Visible = false;
                                gvList.EnableViewState = false;
                                ddlTM_WareID.Enabled = false;
                                break;
                            case "2":
                                btnSave.Enabled = false;
                                btnCheck.Enabled = false;
                                btnBad.Enabled = false;
                                btnDefinite.Enabled = false;
                                gvList.Columns[7].Visible = false;
                                gvList.EnableViewState = false;
                                ddlTM_WareID.Enabled = false;
                                break;
                            case "3":
                                btnSave.Enabled = false;
                                btnCheck.Enabled = false;
                                btnDefinite.Enabled = false;
                                btnBad.Enabled = false;
                                btnOutPut.Enabled = false;
                                gvList.Columns[7].Visible = false;
                                gvList.EnableViewState = false;
                                break;
                            default:
                                btnSave.Enabled = false;
                                btnCheck.Enabled = false;
                                btnDefinite.Enabled = false;
                                btnBad.Enabled = false;
                                btnOutPut.Enabled = false;
                                gvList.Columns[7].Visible = false;
                                gvList.EnableViewState = false;
                                break;
                        }
                        // The model must survive postbacks for btnSave, which writes only some of
                        // its fields and keeps the rest as loaded here.
                        this.ViewState["temp"] = tsmodel;
                        DataListBind();
                    }
                    else
                    {
                        Response.Redirect("Default.aspx");
                    }
                }
                else
                {
                    Server.Transfer("~/wrong.aspx");
                }
            }
            else
            {
                Server.Transfer("~/EParameter.aspx");
            }
        }
    }
    

    /// <summary>
    /// Loads the transfer's detail lines sorted by goods ID and binds them to the grid; each bind
    /// raises gvList_RowDataBound, which adds up the footer totals.
    /// </summary>
    protected void DataListBind()
    {
        T_MoveBus tsbus = new T_MoveBus();
        // The filter is sent as a SQL fragment, so the number goes through SqlEscape first.
        string select = "TMD_MoveNumber='" + SqlEscape(TM_MoveNumber) + "' order by TMD_GoodsID";
        DataSet ds = tsbus.GetMoveDetailList(select);
        gvList.DataSource = ds;
        gvList.DataBind();
    }
    /// <summary>
    /// Fills the creator list with real names as text and user IDs as values; Page_Load later
    /// selects the stored creator by ID.
    /// </summary>
    protected void BindUsers()
    {
        S_UsersBus sus = new S_UsersBus();
        DataSet ds = sus.GetAllList();
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            ddlTM_CreateUser.Items.Add(new ListItem(dr["SU_RealName"].ToString(),dr["SU_UserID"].ToString()));
        }
    }
    /// <summary>
    /// Both store lists get the same stores from one query, as name and ID pairs, so either can
    /// show any store as source or destination.
    /// </summary>
    protected void BindStore()
    {
        B_StoresBus bst = new B_StoresBus();
        DataSet ds = bst.GetAllList();
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            ddlTM_WareOutID.Items.Add(new ListItem(dr["BS_StoresName"].ToString(), dr["BS_StoresID"].ToString()));
        }
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            ddlTM_WareID.Items.Add(new ListItem(dr["BS_StoresName"].ToString(), dr["BS_StoresID"].ToString()));
        }
    }
    protected void btnReturn_Click(object sender, EventArgs e)
    {
        Response.Redirect("Default.aspx");
    }
    protected void btnOutPut_Click(object sender, EventArgs e)
    {
        
    }
    /// <summary>
    /// Saves header changes only with permission F002 and only while the database status is still
    /// "0", whatever the page shows. Outgoing and receiving stores must differ.
    /// </summary>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        if (!new S_UsersBus().CheckPagePermission("S004M010F002"))
        {
            ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('你没有权限操作');</script>");
            return;
        }
        T_MoveModel current = new T_MoveBus().GetModel(TM_MoveNumber);
        if (current == null || current.TM_IsCheck != "0")
        {
            ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('未审核的仓库调拨单才可以修改')</script>");
            return;
        }
        if (ddlTM_WareID.SelectedValue != ddlTM_WareOutID.SelectedValue)
        {
            T_MoveBus tsbus = new T_MoveBus();
            // Starts from the ViewState copy, so fields not set here, including the outgoing store
            // ID, keep the values from the first load.
            T_MoveModel tsmodel = (T_MoveModel)this.ViewState["temp"];
            tsmodel.TM_CreateUser = ddlTM_CreateUser.SelectedValue;
            tsmodel.TM_Modified = DateTime.Now;
            tsmodel.TM_ModifiedBy = User.Identity.Name;
            tsmodel.TM_MoveNumber = TM_MoveNumber;
            tsmodel.TM_Remark = txtTM_Remark.Text.Trim();
            tsmodel.TM_Ware = ddlTM_WareID.SelectedItem.Text;
            // The receiving store's name and ID are both copied from the selected item so the two
            // stay consistent.
            tsmodel.TM_WareID = Convert.ToInt32(ddlTM_WareID.SelectedValue.ToString());
            tsbus.Update(tsmodel);
            // After the alert the page is loaded again, which runs Page_Load fresh with the saved
            // data.
            ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('仓库调拨单修改成功');window.location.href='MoveEdit.aspx?TM_MoveNumber=" + ScriptUrlParam(TM_MoveNumber) + "';</script>");

        }
        else
        {
            ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('调出门店与调入门店不能相同');</script>");
        }
    }
    /// <summary>
    /// Cancel needs permission F003. It sets status "3" directly in the table for any status except
    /// "2", then calls DeleteInandOut for the number.
    /// </summary>
    protected void btnBad_Click(object sender, EventArgs e)
    {
        S_UsersBus susbus = new S_UsersBus();
        if (susbus.CheckPagePermission("S004M010F003"))
        {
            if (TM_MoveNumber != "")
            {
                T_MoveBus tsbus = new T_MoveBus();
                T_MoveModel tsmodel = tsbus.GetModel(TM_MoveNumber);
                if (tsmodel.TM_IsCheck != "2")
                {
                    // The status is written before DeleteInandOut, and the page reloads so the
                    // switch in Page_Load locks the buttons for status "3".
                    susbus.UpdateTableFields("T_Move", "TM_IsCheck='3'", "TM_MoveNumber='" + SqlEscape(TM_MoveNumber) + "'");
                    tsbus.DeleteInandOut(TM_MoveNumber);
                    ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>window.location.href='MoveEdit.aspx?TM_MoveNumber=" + ScriptUrlParam(TM_MoveNumber) + "';</script>");
                }
                else
                {
                    ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('只有仓库调拨单状态为未审核的才可以取消仓库调拨单');</script>");
                }
            }
        }
        else
        {
            ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('你没有权限操作');</script>");
        }
    }
    /// <summary>
    /// Deletes one detail line, but only while the stored status is "0"; the line's ID comes from
    /// the hfID hidden field in the clicked row.
    /// </summary>
    protected void gvListRowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        T_MoveBus tsbus = new T_MoveBus();
        T_MoveModel tsmodel = tsbus.GetModel(TM_MoveNumber);
        if (tsmodel != null)
        {
            if (tsmodel.TM_IsCheck == "0")
            {
                T_MoveDetailsBus tsdb = new T_MoveDetailsBus();
                int rowindex = e.RowIndex;
                HiddenField hfID = (HiddenField)gvList.Rows[rowindex].FindControl("hfID");
                tsdb.Delete(Convert.ToInt32(hfID.Value));
                // Binding again refreshes both the rows and the footer totals after the delete.
                DataListBind();
            }
            else 
            {
                ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('未审核的仓库调拨单才可以删除')</script>");
            }
        }
    }
    /// <summary>
    /// Edit and cancel only change EditIndex and bind again; the status check waits until the row
    /// is saved in gvListRowUpdating.
    /// </summary>
    protected void gvListRowEditing(object sender, GridViewEditEventArgs e)
    {
        gvList.EditIndex = e.NewEditIndex;
        DataListBind();
    }
    protected void gvListRowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        gvList.EditIndex = -1;
        DataListBind();
    }
    /// <summary>
    /// Saves a row's piece count and per-piece meters while the status is "0", working out the line
    /// quantity on the server.
    /// </summary>
    protected void gvListRowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        T_MoveBus tsbus = new T_MoveBus();
        T_MoveModel tsmodel = tsbus.GetModel(TM_MoveNumber);
        if (tsmodel != null)
        {
            if (tsmodel.TM_IsCheck == "0")
            {
                int rowindex = e.RowIndex;
                HiddenField hf_ID = (HiddenField)gvList.Rows[rowindex].FindControl("hfID");
                TextBox txtNumber = (TextBox)gvList.Rows[rowindex].FindControl("txtTMD_NumberBy");
                TextBox txtMeter = (TextBox)gvList.Rows[rowindex].FindControl("txtTMD_MeterBy");
                T_MoveDetailsBus tsdb = new T_MoveDetailsBus();
                T_MoveDetailsModel tsdm = tsdb.GetModel(Convert.ToInt32(hf_ID.Value));
                if (tsdm != null)
                {
                    // The line read from the database is stored under TempXS and read back on the
                    // next line, so later changes apply to that stored object.
                    this.ViewState["TempXS"] = tsdm;
                }
                T_MoveDetailsModel tsd = (T_MoveDetailsModel)this.ViewState["TempXS"];
                // Empty inputs count as zero; non-numeric text makes the Convert calls throw.
                tsd.TMD_MeterBy = txtMeter.Text.Trim() == "" ? 0 : Convert.ToDecimal(txtMeter.Text.Trim());
                tsd.TMD_NumberBy = txtNumber.Text.Trim() == "" ? 0 : Convert.ToInt32(txtNumber.Text.Trim());
                tsd.TMD_Modified = DateTime.Now;
                tsd.TMD_ModifiedBy = User.Identity.Name;
                tsd.TMD_MoveDetailsID = Convert.ToInt32(hf_ID.Value);
                // Quantity is meters times pieces; for example 12.5 meters by 4 pieces gives 50.
                tsd.TMD_Quantity = tsd.TMD_MeterBy * tsd.TMD_NumberBy;
                tsdb.Update(tsd);
                Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>window.location.href='MoveEdit.aspx?TM_MoveNumber=" + ScriptUrlParam(TM_MoveNumber) + "';</script>");
            }
            else
            {
                ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('未审核的仓库调拨单才可以修改')</script>");
            }
            
        }
        
    }
    /// <summary>
    /// Running totals for the footer; they start at zero with each new page instance and grow once
    /// per data row bound.
    /// </summary>
    public int GetTotalNumber = 0;
    public decimal GetTotalMeter = 0;
    /// <summary>
    /// Adds a delete confirm to each data row and sums two columns for the footer. The columns are
    /// read by position from the bound row view, so a change in the detail query's column order
    /// changes what the footer shows.
    /// </summary>
    protected void gvList_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // The third control in cell 7 is checked against the delete caption before the confirm
            // is added, so it is added only to a delete link.
            if (((LinkButton)e.Row.Cells[7].Controls[2]).Text == "删除")
            {
                ((LinkButton)e.Row.Cells[7].Controls[2]).Attributes.Add("onclick", "javascript:return confirm('你确认要删除吗?')");
            }
            DataRowView dr = (DataRowView)e.Row.DataItem;
            GetTotalNumber += Convert.ToInt32(dr[6]);
            GetTotalMeter += Convert.ToDecimal(dr[7]);
        }
        // The footer row is bound after all data rows, so the totals are complete by then.
        if (e.Row.RowType == DataControlRowType.Footer)
        {
            e.Row.Cells[4].Text = "总件数:" + GetTotalNumber.ToString();
            e.Row.Cells[6].Text = "总米数:" + WebUtility.DecimalToString2(GetTotalMeter);
           
        }
    }
    /// <summary>
    /// Only binds the grid again, which also rebuilds the footer totals.
    /// </summary>
    protected void Button3_Click(object sender, EventArgs e)
    {
        DataListBind();
    }
    /// <summary>
    /// Issues the goods with permission F007: the stores must differ, the status must be "0", and
    /// every line must be covered by stock in the outgoing store. It then sets status "1", records
    /// the checker, and writes an out document, one out line per detail line, and negative
    /// inventory entries.
    /// </summary>
    protected void btnCheck_Click(object sender, EventArgs e)
    {
        S_UsersBus susbus = new S_UsersBus();
        if (susbus.CheckPagePermission("S004M010F007"))
        {
            if (ddlTM_WareID.SelectedValue != ddlTM_WareOutID.SelectedValue)
            {
                T_MoveBus tsbus = new T_MoveBus();
                T_MoveModel tsmodel = tsbus.GetModel(TM_MoveNumber);
                // A missing transfer passes this test but is skipped by the next one, so no
                // message is shown for it.
                if (tsmodel != null && tsmodel.TM_IsCheck != "0")
                {
                    ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('未审核的仓库调拨单才可以审核发料')</script>");
                    return;
                }
                if (tsmodel != null)
                {
                    // DeleteInandOut runs before the stock check, so it runs even when the check
                    // then stops for lack of stock.
                    tsbus.DeleteInandOut(TM_MoveNumber);
                    string select = "TMD_MoveNumber='" + SqlEscape(TM_MoveNumber) + "' order by TMD_GoodsID";
                    DataSet ds = tsbus.GetMoveDetailList(select);
                    // A transfer with no detail lines changes nothing and shows no message.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        string Msg = "库存不足\\n\\n";
                        Dictionary<int, decimal> asked = new Dictionary<int, decimal>();
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            int GoodsID = Convert.ToInt32(dr["BG_GoodsID"].ToString());
                            string GoodsCode = dr["BG_GoodsCode"].ToString();
                            string GoodsName = dr["BG_GoodsName"].ToString();
                            string BG_ColorID = dr["BG_ColorID"].ToString();
                            // Line quantity is pieces times meters; the existing comment explains
                            // the adding up below. For example, goods 5 on two lines of 3×10 and
                            // 2×10 is compared as 30, then as 50.
                            decimal quantity = Convert.ToInt32(dr["TMD_NumberBy"]) * Convert.ToDecimal(dr["TMD_MeterBy"]);
                            // The same goods on several lines draw on one stock: each line is checked with the lines before it.
                            quantity += asked.ContainsKey(GoodsID) ? asked[GoodsID] : 0;
                            asked[GoodsID] = quantity;
                            decimal stock = 0m;
                            B_GoodsBus bgbus = new B_GoodsBus();
                            // Stock is read for the outgoing store saved on the transfer, not for
                            // the one selected in the list.
                            stock = bgbus.GetInventoryByStore(GoodsID, tsmodel.TM_WareOutID);
                            if (quantity > stock)
                            {
                                // Names and codes are escaped for the JavaScript string in the
                                // alert; the doubled backslashes reach the script as \n, which
                                // breaks lines in the alert text.
                                Msg += "商品名称：" + HttpUtility.JavaScriptStringEncode(GoodsName) + ",型号:" + HttpUtility.JavaScriptStringEncode(GoodsCode) + ",色别号:" + HttpUtility.JavaScriptStringEncode(BG_ColorID) + ",当前库存为:" + WebUtility.DecimalToString2(stock) + "出库数为" + WebUtility.DecimalToString2(quantity) + "\\n\\n";
                            }
                        }
                        Msg += "请及时补充好库存再出库";
                        // Without any shortage line the message is 19 characters (8 of heading and
                        // 11 of footer); one shortage line adds at least 29 more. So a length
                        // under 40 means every line had enough stock.
                        if (Msg.Length < 40)
                        {
                            // The status and checker are written before the out document is added.
                            susbus.UpdateTableFields("T_Move", "TM_IsCheck='1',TM_CheckUser='" + SqlEscape(User.Identity.Name) + "',TM_CheckTime=getdate()", "TM_MoveNumber='" + SqlEscape(TM_MoveNumber) + "'");

                            T_OutBus outbus = new T_OutBus();
                            T_OutModel outmodel = new T_OutModel();
                            outmodel.TO_ApprovalStatus = "未审批";
                            outmodel.TO_ApprovalTime = DateTime.Now;
                            outmodel.TO_ApprovalUser = "";
                            outmodel.TO_CashDiscount = 0;
                            outmodel.TO_CheckTime = DateTime.Now;
                            outmodel.TO_CheckUser = User.Identity.Name;
                            outmodel.TO_Created = DateTime.Now;
                            outmodel.TO_CreatedBy = User.Identity.Name;
                            outmodel.TO_CreateUser = User.Identity.Name;
                            outmodel.TO_IsPrint = false;
                            outmodel.TO_Modified = DateTime.Now;
                            outmodel.TO_ModifiedBy = User.Identity.Name;
                            // The out document refers back to the transfer number, and its
                            // customer fields hold the receiving store.
                            outmodel.TO_OriginalNumber = tsmodel.TM_MoveNumber;
                            outmodel.TO_OutNumber = outbus.GetDBCKDNumber();
                            outmodel.TO_OutStatus = "1";
                            outmodel.TO_OutType = "调拨出库单";
                            outmodel.TO_PaymentWay = "";
                            outmodel.TO_Remarks = tsmodel.TM_Remark;
                            outmodel.TO_ReturnReasons = "";
                            outmodel.TO_SumMoney = 0;
                            outmodel.TO_WareHouse = ddlTM_WareOutID.SelectedItem.Text;
                            outmodel.TO_WareHouseID = Convert.ToInt32(ddlTM_WareOutID.SelectedValue);
                            outmodel.TO_CustomerID = Convert.ToInt32(ddlTM_WareID.SelectedValue);
                            outmodel.TO_CustomerName = ddlTM_WareID.SelectedItem.Text;
                            outmodel.TO_YuShouKuan = 0;
                            // Lines and inventory entries are written only when Add returns a
                            // positive value; the redirect below runs either way.
                            if (outbus.Add(outmodel) > 0)
                            {
                                foreach (DataRow dr in ds.Tables[0].Rows)
                                {
                                    T_OutDetailsBus outdbus = new T_OutDetailsBus();
                                    T_OutDetailsModel outdmodel = new T_OutDetailsModel();
                                    outdmodel.TOD_Created = DateTime.Now;
                                    outdmodel.TOD_CreatedBy = User.Identity.Name;
                                    outdmodel.TOD_GoodsID = Convert.ToInt32(dr["BG_GoodsID"].ToString());
                                    outdmodel.TOD_Modified = DateTime.Now;
                                    outdmodel.TOD_ModifiedBy = User.Identity.Name;
                                    outdmodel.TOD_OutNumber = outmodel.TO_OutNumber;
                                    outdmodel.TOD_NumberBy = Convert.ToInt32(dr["TMD_NumberBy"]);
                                    outdmodel.TOD_MeterBy = Convert.ToDecimal(dr["TMD_MeterBy"]);
                                    outdmodel.TOD_FactMeterBy = Convert.ToDecimal(dr["TMD_MeterBy"]);
                                    outdmodel.TOD_Quantity = Convert.ToInt32(dr["TMD_NumberBy"]) * Convert.ToDecimal(dr["TMD_MeterBy"]);
                                    outdmodel.TOD_FactQuantity = Convert.ToInt32(dr["TMD_NumberBy"]) * Convert.ToDecimal(dr["TMD_MeterBy"]);
                                    outdmodel.TOD_GoodsPrice = 0;
                                    outdmodel.TOD_UnitName = "米";
                                    outdbus.Add(outdmodel);

                                    B_InventoryBus bibus = new B_InventoryBus();
                                    B_InventoryModel bimodel = new B_InventoryModel();
                                    B_InventoryDetailsBus bidbus = new B_InventoryDetailsBus();
                                    
                                    B_InventoryDetailsModel bidmodel = new B_InventoryDetailsModel();

                                    bimodel.BI_Created = DateTime.Now;
                                    bimodel.BI_CreatedBy = User.Identity.Name;
                                    bimodel.BI_GoodsID = outdmodel.TOD_GoodsID;
                                    bimodel.BI_Modified = DateTime.Now;
                                    bimodel.BI_ModifiedBy = User.Identity.Name;
                                    // Inventory goes down by the full quantity. For example 4
                                    // pieces of 12.5 meters gives a stock change of -50, with -4
                                    // pieces and meters left at 12.5 in the detail entry.
                                    bimodel.BI_Stock = -outdmodel.TOD_FactQuantity;
                                    bimodel.BI_StoresID = outmodel.TO_WareHouseID;
                                    bimodel.BI_StoresName = outmodel.TO_WareHouse;
                                    

                                    bidmodel.BID_InOutType = outmodel.TO_OutType;
                                    bidmodel.BID_InOutNumber = outmodel.TO_OutNumber;
                                    bidmodel.BID_StoresID = outmodel.TO_WareHouseID;
                                    bidmodel.BID_StoresName = outmodel.TO_WareHouse;
                                    bidmodel.BID_GoodsID = outdmodel.TOD_GoodsID;
                                    bidmodel.BID_MeterBy = outdmodel.TOD_FactMeterBy;
                                    bidmodel.BID_NumberBy = -outdmodel.TOD_NumberBy;
                                    bidmodel.BID_Quantity = -outdmodel.TOD_FactQuantity;
                                    bidmodel.BID_Created = DateTime.Now;
                                    bidmodel.BID_CreatedBy = User.Identity.Name;
                                    bidmodel.BID_Modified = DateTime.Now;
                                    bidmodel.BID_ModifiedBy = User.Identity.Name;
                                    bidmodel.BID_CorSID = 0;
                                    bidmodel.BID_CorSName = "公司内部";

                                    // When Add returns 0 or less, Update is called with the same
                                    // model.
                                    int added = bibus.Add(bimodel);
                                    if (added <= 0)
                                    {
                                        bibus.Update(bimodel);
                                    }

                                    // A detail entry is added for each line whatever happened to
                                    // the summary row above.
                                    bidbus.Add(bidmodel);

                                }
                            }


                            ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>window.location.href='MoveEdit.aspx?TM_MoveNumber=" + ScriptUrlParam(TM_MoveNumber) + "';</script>");
                        }
                        else
                        {
                            ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('" + Msg + "');</script>");
                        }
                    }
                }
            }
            else
            {
                ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('调出门店与调入门店不能相同');</script>");
                return;
            }
        }
        else
        {
            ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('你没有权限操作');</script>");
        }
    }
    /// <summary>
    /// Receives the goods with permission F008 once the status is "1": it sets status "2" and the
    /// receipt user, then writes an in document, in lines, and positive inventory entries for the
    /// receiving store.
    /// </summary>
    protected void btnDefinite_Click(object sender, EventArgs e)
    {
        S_UsersBus susbus = new S_UsersBus();
        if (susbus.CheckPagePermission("S004M010F008"))
        {
            if (ddlTM_WareID.SelectedValue != ddlTM_WareOutID.SelectedValue)
            {
                T_MoveBus tsbus = new T_MoveBus();
                T_MoveModel tsmodel = tsbus.GetModel(TM_MoveNumber);
                // The button is also enabled for status "1" only, but this check uses the status
                // read from the database.
                if (tsmodel.TM_IsCheck == "1")
                {
                    string select = "TMD_MoveNumber='" + SqlEscape(TM_MoveNumber) + "' order by TMD_GoodsID";
                    DataSet ds = tsbus.GetMoveDetailList(select);
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Receipt user and time are written before the in document is added.
                        susbus.UpdateTableFields("T_Move", "TM_IsCheck='2',TM_ReceiptUser='" + SqlEscape(User.Identity.Name) + "',TM_ReceiptTime=getdate()", "TM_MoveNumber='" + SqlEscape(TM_MoveNumber) + "'");
                        T_InBus inbus = new T_InBus();
                        T_InModel inmodel = new T_InModel();
                        inmodel.TI_ApprovalStatus = "未审批";
                        inmodel.TI_ApprovalTime = DateTime.Now;
                        inmodel.TI_ApprovalUser = "";
                        inmodel.TI_CashDiscount = 0;
                        inmodel.TI_CheckTime = DateTime.Now;
                        inmodel.TI_CheckUser = User.Identity.Name;
                        inmodel.TI_Created = DateTime.Now;
                        inmodel.TI_CreatedBy = User.Identity.Name;
                        inmodel.TI_CreateUser = User.Identity.Name;
                        inmodel.TI_OriginalNumber = tsmodel.TM_MoveNumber;
                        inmodel.TI_InNumber = inbus.GetDBRKDNumber();
                        inmodel.TI_InStatus = "1";
                        inmodel.TI_InType = "调拨入库单";
                        inmodel.TI_IsPrint = false;
                        inmodel.TI_Modified = DateTime.Now;
                        inmodel.TI_ModifiedBy = User.Identity.Name;
                        inmodel.TI_PaymentWay = "";
                        inmodel.TI_Remarks = tsmodel.TM_Remark;
                        inmodel.TI_ReturnReasons = "";
                        inmodel.TI_SumMoney = 0;
                        inmodel.TI_WareHouse = ddlTM_WareID.SelectedItem.Text;
                        inmodel.TI_WareHouseID = Convert.ToInt32(ddlTM_WareID.SelectedValue);
                        // The in document's supplier fields hold the outgoing store, matching the
                        // customer fields of the out document written by btnCheck.
                        inmodel.TI_SupplierID = Convert.ToInt32(ddlTM_WareOutID.SelectedValue);
                        inmodel.TI_SupplierName = ddlTM_WareOutID.SelectedItem.Text;
                        inmodel.TI_YuShouKuan = 0;
                        // Lines and inventory entries are written only when Add returns a positive
                        // value; the redirect runs either way.
                        if (inbus.Add(inmodel) > 0)
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                T_InDetailsBus inbusd = new T_InDetailsBus();
                                T_InDetailsModel indmodel = new T_InDetailsModel();
                                indmodel.TID_Created = DateTime.Now;
                                indmodel.TID_CreatedBy = User.Identity.Name;
                                indmodel.TID_GoodsID = Convert.ToInt32(dr["BG_GoodsID"].ToString());
                                indmodel.TID_GoodsPrice = 0;
                                indmodel.TID_InNumber = inmodel.TI_InNumber;
                                indmodel.TID_MeterBy = Convert.ToDecimal(dr["TMD_MeterBy"]);
                                indmodel.TID_Modified = DateTime.Now;
                                indmodel.TID_ModifiedBy = User.Identity.Name;
                                indmodel.TID_NumberBy = Convert.ToInt32(dr["TMD_NumberBy"]);
                                indmodel.TID_Quantity = Convert.ToInt32(dr["TMD_NumberBy"]) * Convert.ToDecimal(dr["TMD_MeterBy"]);
                                indmodel.TID_UnitName = "米";
                                inbusd.Add(indmodel);

                                B_InventoryBus bibus = new B_InventoryBus();
                                B_InventoryModel bimodel = new B_InventoryModel();
                                B_InventoryDetailsBus bidbus = new B_InventoryDetailsBus();
                                B_InventoryDetailsModel bidmodel = new B_InventoryDetailsModel();

                                bimodel.BI_Created = DateTime.Now;
                                bimodel.BI_CreatedBy = User.Identity.Name;
                                bimodel.BI_GoodsID = indmodel.TID_GoodsID;
                                bimodel.BI_Modified = DateTime.Now;
                                bimodel.BI_ModifiedBy = User.Identity.Name;
                                // The receiving store's stock goes up by the full line quantity,
                                // the positive mirror of the entries btnCheck writes for the
                                // outgoing store.
                                bimodel.BI_Stock = indmodel.TID_Quantity;
                                bimodel.BI_StoresID = inmodel.TI_WareHouseID;
                                bimodel.BI_StoresName = inmodel.TI_WareHouse;


                                bidmodel.BID_InOutType = inmodel.TI_InType;
                                bidmodel.BID_InOutNumber = inmodel.TI_InNumber;
                                bidmodel.BID_StoresID = inmodel.TI_WareHouseID;
                                bidmodel.BID_StoresName = inmodel.TI_WareHouse;
                                bidmodel.BID_GoodsID = indmodel.TID_GoodsID;
                                bidmodel.BID_MeterBy = indmodel.TID_MeterBy;
                                bidmodel.BID_NumberBy = indmodel.TID_NumberBy;
                                bidmodel.BID_Quantity = indmodel.TID_Quantity;
                                bidmodel.BID_Created = DateTime.Now;
                                bidmodel.BID_CreatedBy = User.Identity.Name;
                                bidmodel.BID_Modified = DateTime.Now;
                                bidmodel.BID_ModifiedBy = User.Identity.Name;
                                bidmodel.BID_CorSID = 0;
                                bidmodel.BID_CorSName = "公司内部";

                                // When Add returns 0 or less, Update is called with the same
                                // model.
                                int added = bibus.Add(bimodel);
                                if (added <= 0)
                                {
                                    bibus.Update(bimodel);
                                }

                                bidbus.Add(bidmodel);
                            }
                        }
                        // Reloading shows the new receipt user and time and locks every action for
                        // status "2".
                        ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>window.location.href='MoveEdit.aspx?TM_MoveNumber=" + ScriptUrlParam(TM_MoveNumber) + "';</script>");
                    }
                }
                else
                {
                    ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('商品没有调出就直接调入，请不要开玩笑:),审核发料的仓库调拨单才可以确认收料')</script>");
                    return;
                }
            }
            else
            {
                ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('调出门店与调入门店不能相同');</script>");
                return;
            }
        }
        else
        {
            ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('你没有权限操作');</script>");
        }
    }
}
