/*
 * Code-behind for a page that edits one sales return (a T_Out record whose number comes from the
 * query string), approves it, or voids it. Page_Load loads the header into the form, sets which
 * buttons work from the user's permissions and the record's status, keeps the loaded model in
 * ViewState, and binds its detail lines to gvList. The save, approve, void and row-editing
 * handlers each reload the record and act only while its status is "0". Approval also writes a
 * stock entry per detail line and adds the return total to the customer's BC_QiChuMoney. Most
 * actions finish by registering a script that reloads the page with the same return number.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using VTSoft.Utility;
using Library.Model;
using Library.BLL;
using System.Web.Services;
public partial class Module_SalesReturn_ReturnEdit : CheckPage
{
    #region 列表用的统计
    /// <summary>
    /// Running totals summed by gvList_RowDataBound over the data rows and printed in the footer;
    /// they start at zero for each request because the page object is new each time.
    /// </summary>
    public int GetTotalNumber = 0;
    public decimal GetTotalMeter = 0;
    public decimal GetTotalMoney = 0;
    #endregion
    #region 属性
    public string TO_OutNumber
    {
        // Read from the request on every access and "" when absent; every lookup, update filter
        // and redirect URL in this page uses this value.
        get { return WebHelper.GetStringParam(Request, "TO_OutNumber", ""); }
    }
    #endregion
    #region 按钮代码
    protected void btnReturn_Click(object sender, EventArgs e)
    {
        Response.Redirect("Default.aspx");
    }
    protected void btnOutPut_Click(object sender, EventArgs e)
    {
        
    }
    /// <summary>
    /// The status is checked again on the server, because the record may have been approved or
    /// voided since this page was rendered and the disabled button only reflects the state at
    /// render time.
    /// </summary>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        T_OutBus obj = new T_OutBus();
        T_OutModel current = obj.GetModel(TO_OutNumber);
        if (current == null || current.TO_OutStatus != "0")
        {
            Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('未审核的销售退货单才可以修改')</script>");
            return;
        }
        // The model saved in ViewState at first load supplies every field that is not overwritten
        // below, so those fields are written back as they were when the page was first shown.
        T_OutModel objM = (T_OutModel)this.ViewState["temp"];
        objM.TO_CreateUser = ddlTO_CreateUser.SelectedValue;
        objM.TO_Modified = DateTime.Now;
        objM.TO_ModifiedBy = Page.User.Identity.Name;
        objM.TO_Remarks = txtTO_Remarks.Text.Trim();
        objM.TO_OutNumber = TO_OutNumber;
        objM.TO_ReturnReasons = txtTO_ReturnReasons.Text.Trim();
        // hifKeHu holds the customer ID set at page load (or by the customer picker); an empty or
        // non-numeric value makes Convert.ToInt32 throw before Update runs.
        objM.TO_CustomerID = Convert.ToInt32(hifKeHu.Value);
        objM.TO_CustomerName = txtTO_CustomerName.Text.Trim();
        objM.TO_OriginalNumber = txtTO_OriginalNumber.Text.Trim();
        obj.Update(objM);
        // The reload drops the current postback state so the form shows the record as now stored.
        Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('销售退货单修改成功');window.location.href='ReturnEdit.aspx?TO_OutNumber="+ScriptUrlValue(this.TO_OutNumber)+"';</script>");
    }
    /// <summary>
    /// Approval needs permission S004M005F007 and a return still at status "0"; it sets status "1"
    /// with the approver and server time, then posts stock movements and the customer balance
    /// change.
    /// </summary>
    protected void btnFinish_Click(object sender, EventArgs e)
    {
        S_UsersBus su = new S_UsersBus();
        if (su.CheckPagePermission("S004M005F007"))
        {
            if (TO_OutNumber != "")
            {
                T_OutBus obj = new T_OutBus();
                T_OutModel objM = obj.GetModel(TO_OutNumber);
                if (objM != null && objM.TO_OutStatus == "0")
                {
                    su.UpdateTableFields("T_Out", "TO_OutStatus='1',TO_CheckUser='" + SqlText(Page.User.Identity.Name) + "',TO_CheckTime=getdate()", "TO_OutNumber='" + SqlText(this.TO_OutNumber) + "'");
                    B_InventoryBus binv = new B_InventoryBus();
                    B_InventoryModel binvM = new B_InventoryModel();
                    B_InventoryDetailsBus invDetail = new B_InventoryDetailsBus();
                    B_InventoryDetailsModel invDetailM = new B_InventoryDetailsModel();
                    //插入出库信息
                    DataSet outDetails = obj.GetOutDetailDataList("TOD_OutNumber='" + SqlText(this.TO_OutNumber) + "' order by TOD_GoodsID");
                    // binvM and invDetailM are single objects reused for every row; each pass
                    // reassigns every field it needs before the Add calls, so no value carries
                    // over from the previous line.
                    foreach (DataRow row in outDetails.Tables[0].Rows)
                    {
                        binvM.BI_Created = DateTime.Now;
                        binvM.BI_CreatedBy = Page.User.Identity.Name;
                        binvM.BI_GoodsID = Convert.ToInt32(row["TOD_GoodsID"]);
                        binvM.BI_Modified = DateTime.Now;
                        binvM.BI_ModifiedBy = Page.User.Identity.Name;
                        // The stock change is the negated fact quantity; for lines stored
                        // negative, as gvListRowUpdating stores them, a FactQuantity of -10 gives
                        // BI_Stock 10.
                        binvM.BI_Stock = -Convert.ToDecimal(row["TOD_FactQuantity"]);
                        binvM.BI_StoresID = Convert.ToInt32(row["TO_WareHouseID"]);
                        binvM.BI_StoresName = row["TO_WareHouse"].ToString();
                        invDetailM.BID_InOutType = row["TO_OutType"].ToString();
                        invDetailM.BID_InOutNumber = row["TO_OutNumber"].ToString();
                        invDetailM.BID_StoresID = Convert.ToInt32(row["TO_WareHouseID"]);
                        invDetailM.BID_StoresName = row["TO_WareHouse"].ToString();
                        invDetailM.BID_GoodsID = Convert.ToInt32(row["TOD_GoodsID"]);
                        // The meter-per-piece value is copied unchanged, while the piece count and
                        // quantity are negated like the stock change.
                        invDetailM.BID_MeterBy = Convert.ToDecimal(row["TOD_FactMeterBy"]);
                        invDetailM.BID_NumberBy = -Convert.ToInt32(row["TOD_NumberBy"]);
                        invDetailM.BID_Quantity = -Convert.ToDecimal(row["TOD_FactQuantity"]);
                        invDetailM.BID_Created = DateTime.Now;
                        invDetailM.BID_CreatedBy = Page.User.Identity.Name;
                        invDetailM.BID_Modified = DateTime.Now;
                        invDetailM.BID_ModifiedBy = Page.User.Identity.Name;
                        invDetailM.BID_CorSID = Convert.ToInt32(row["TO_CustomerID"]);
                        invDetailM.BID_CorSName = row["TO_CustomerName"].ToString();
                        // When Add returns zero or less, the same model is passed to Update
                        // instead, so one call or the other records the stock change for that
                        // goods ID and warehouse.
                        int added = binv.Add(binvM);
                        if (added <= 0)
                        {
                            binv.Update(binvM);
                        }
                        invDetail.Add(invDetailM);
                    }
                    //客户算账
                    su.UpdateTableFields("B_Customers", "BC_QiChuMoney=BC_QiChuMoney+" + objM.TO_SumMoney + "", "BC_CustomerID='" + objM.TO_CustomerID + "'");
                    // Approval shows no message; the page just reloads with the new status, which
                    // then disables editing.
                    Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>window.location.href='ReturnEdit.aspx?TO_OutNumber="+ScriptUrlValue(this.TO_OutNumber)+"';</script>");
                }
                else
                {
                    Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('只有状态为未审核可以审核');</script>");
                }
            }
        }
        else
        {
            Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('你没有权限操作');</script>");
        }
    }
    /// <summary>
    /// Voiding needs permission S004M005F003 and moves a status "0" return to "2"; no stock or
    /// customer figures are touched.
    /// </summary>
    protected void btnBad_Click(object sender, EventArgs e)
    {
        S_UsersBus su = new S_UsersBus();
        if (su.CheckPagePermission("S004M005F003"))
        {
            if (TO_OutNumber != "")
            {
                T_OutBus obj = new T_OutBus();
                T_OutModel objM = obj.GetModel(TO_OutNumber);
                if (objM.TO_OutStatus == "0")
                {
                    su.UpdateTableFields("T_Out", "TO_OutStatus='2'", "TO_OutNumber='" + SqlText(this.TO_OutNumber) + "'");
                    Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>window.location.href='ReturnEdit.aspx?TO_OutNumber="+ScriptUrlValue(this.TO_OutNumber)+"';</script>");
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
    #endregion
    #region gvList操作
    /// <summary>
    /// A detail line can be deleted only while the return is unapproved, and never the last
    /// remaining line.
    /// </summary>
    protected void gvListRowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        T_OutBus obj = new T_OutBus();
        T_OutModel objM = obj.GetModel(TO_OutNumber);
        if (objM != null)
        {
            if (objM.TO_OutStatus == "0")
            {
                T_OutDetailsBus td=new T_OutDetailsBus();
                int index = e.RowIndex;
                HiddenField hf = (HiddenField)gvList.Rows[index].FindControl("hfID");
                // The line count is read before deleting; with 2 lines the selected one is
                // removed, with 1 the user is told to void the whole return instead.
                DataSet ds = td.GetList("TOD_OutNumber='" + SqlText(TO_OutNumber) + "'");
                if (ds.Tables[0].Rows.Count == 1)
                {
                    Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('不能再删除了，如果想删除此项，你可以选择作废销售退货单')</script>");
                }
                else
                {
                    // The detail ID comes from the hfID hidden field in the clicked row, not from
                    // the grid's DataKeys.
                    td.Delete(Convert.ToInt32(hf.Value));
                    DataListBind();
                }
            }
            else
            {
                Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('未审核的销售退货单才可以删除')</script>");
            }
        }
    }
    protected void gvListRowEditing(object sender, GridViewEditEventArgs e)
    {
        // Entering and leaving edit mode only change EditIndex and rebind; no data is written.
        gvList.EditIndex = e.NewEditIndex;
        DataListBind();
    }
    protected void gvListRowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        // -1 means no row is in edit mode.
        gvList.EditIndex = -1;
        DataListBind();
    }
    /// <summary>
    /// Saves the piece count, meters per piece and price typed into the edited row, then derives
    /// the stored quantities from them.
    /// </summary>
    protected void gvListRowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        T_OutBus obj = new T_OutBus();
        T_OutModel objM = obj.GetModel(TO_OutNumber);
        if (objM != null)
        {
            if (objM.TO_OutStatus == "0")
            {
                int index = e.RowIndex;
                HiddenField hf = (HiddenField)gvList.Rows[index].FindControl("hfID");
                TextBox txtTOD_NumberBy = (TextBox)gvList.Rows[index].FindControl("txtTOD_NumberBy");
                TextBox txtTOD_MeterBy = (TextBox)gvList.Rows[index].FindControl("txtTOD_MeterBy");
                TextBox txtTOD_GoodsPrice = (TextBox)gvList.Rows[index].FindControl("txtTOD_GoodsPrice");
                T_OutDetailsBus td = new T_OutDetailsBus();
                T_OutDetailsModel tdm = new T_OutDetailsModel();
                // Each text box must hold a valid number; an empty or malformed entry makes
                // Convert throw.
                tdm.TOD_MeterBy = Convert.ToDecimal(txtTOD_MeterBy.Text.Trim());
                tdm.TOD_NumberBy = Convert.ToInt32(txtTOD_NumberBy.Text.Trim());
                tdm.TOD_GoodsPrice = Convert.ToDecimal(txtTOD_GoodsPrice.Text.Trim());
                // Piece counts are stored negative for returns, so a typed 4 becomes -4 and a
                // typed -4 stays -4.
                if (tdm.TOD_NumberBy > 0)
                {
                    tdm.TOD_NumberBy = -tdm.TOD_NumberBy;
                }
                tdm.TOD_Modified = DateTime.Now;
                tdm.TOD_ModifiedBy = Page.User.Identity.Name;
                tdm.TOD_OutDetailID = Convert.ToInt32(hf.Value);
                // Quantity follows the sign of the piece count: 2.5 meters by -4 pieces gives -10.
                tdm.TOD_Quantity = tdm.TOD_MeterBy * tdm.TOD_NumberBy;
                string meterBySetting = System.Configuration.ConfigurationManager.AppSettings["MeterBy"];
                string factMeterBySetting = System.Configuration.ConfigurationManager.AppSettings["FactMeterBy"];
                decimal FactMeterBy = 0;
                decimal FactQuantity = 0;
                // The MeterBy app setting is matched against the decimal's text, so the entry must
                // be written the same way, scale included (1.0 does not match "1").
                if (tdm.TOD_MeterBy.ToString() == meterBySetting)
                {
                    // On a match the stored fact meters per piece come from the FactMeterBy app
                    // setting; with FactMeterBy 0.9 and -4 pieces the fact quantity is -3.6.
                    // Otherwise the fact values equal the entered ones.
                    FactMeterBy = Convert.ToDecimal(factMeterBySetting);
                    FactQuantity = FactMeterBy * tdm.TOD_NumberBy;
                }
                else
                {
                    FactMeterBy = tdm.TOD_MeterBy;
                    FactQuantity = tdm.TOD_Quantity;
                }
                tdm.TOD_FactMeterBy = FactMeterBy;
                tdm.TOD_FactQuantity = FactQuantity;
                td.Update(tdm);
                Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>window.location.href='ReturnEdit.aspx?TO_OutNumber="+ScriptUrlValue(this.TO_OutNumber)+"';</script>");
            }
            else
            {
                Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('未审核的销售退货单才可以修改')</script>");
            }
        }
    }
    protected void gvList_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Cell 9 holds the command buttons; when the third control there is the delete link it
            // gets a browser confirm, so declining cancels the postback.
            if (((LinkButton)e.Row.Cells[9].Controls[2]).Text == "删除")
            {
                ((LinkButton)e.Row.Cells[9].Controls[2]).Attributes.Add("onclick", "javascript:return confirm('你确认要删除吗?')");
            }
            DataRowView dataRow = (DataRowView)e.Row.DataItem;
            // Columns are read by position: 6 is the piece count, 7 the meters, and money is
            // column 7 times column 10.
            GetTotalNumber += Convert.ToInt32(dataRow[6]);
            GetTotalMeter += Convert.ToDecimal(dataRow[7]);
            GetTotalMoney += Convert.ToDecimal(dataRow[7]) * Convert.ToDecimal(dataRow[10]);
        }
        // The footer is bound after all data rows, so the totals are complete when written here.
        if (e.Row.RowType == DataControlRowType.Footer)
        {
            e.Row.Cells[4].Text = "总件数:" + GetTotalNumber.ToString();
            e.Row.Cells[6].Text = "总米数:" + WebUtility.DecimalToString2(GetTotalMeter);
            e.Row.Cells[8].Text = "总金额:" + WebUtility.DecimalToString2(GetTotalMoney);
        }
    }
    #endregion
    #region 方法
    /// <summary>
    /// All setup runs only on the first request; postbacks rely on ViewState for the form, the
    /// dropdowns and the stored model.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (TO_OutNumber != "")
            {
                S_UsersBus su = new S_UsersBus();
                // The user needs at least one of S004M005F002 or S004M005F004 to open the page at
                // all.
                if (!su.CheckPagePermission("S004M005F002")&&!su.CheckPagePermission("S004M005F004"))
                {
                    Server.Transfer("~/wrong.aspx");
                }
                else
                {
                    // The dropdowns are filled before their SelectedValue is set below, because a
                    // value can only be selected once a matching item exists.
                    BindStore();
                    BindUsers();
                    T_OutBus obj = new T_OutBus();
                    T_OutModel objM = obj.GetModel(TO_OutNumber);
                    if (objM != null)
                    {
                        txtTO_OutNumber.Text = objM.TO_OutNumber;
                        B_CustomersBus bc = new B_CustomersBus();
                        B_CustomersModel bcm = bc.GetModel(objM.TO_CustomerID);
                        if (bcm != null)
                        {
                            hifKeHu.Value = bcm.BC_CustomerID + "";
                            txtTO_CustomerName.Text = bcm.BC_CustomerName;
                        }
                        ddlStore.SelectedValue = objM.TO_WareHouseID+"";
                        txtTO_OriginalNumber.Text = objM.TO_OriginalNumber;
                        ddlTO_CreateUser.SelectedValue = objM.TO_CreateUser.Trim();
                        txtTO_Remarks.Text = objM.TO_Remarks;
                        txtTO_ReturnReasons.Text = objM.TO_ReturnReasons;
                        // Approver name and date are shown only when a checker is recorded and
                        // that user can still be found.
                        if (objM.TO_CheckUser != "")
                        {
                            S_UsersModel usm = su.GetModel(objM.TO_CheckUser);
                            if (usm != null)
                            {
                                litTO_CheckUser.Text = usm.SU_RealName;
                                litTO_CheckTime.Text = objM.TO_CheckTime.ToShortDateString();
                            }
                        }
                        #region 权限控制
                        lblTO_OutStatus.Text = WebUtility.GetTO_OutStatus(objM.TO_OutStatus.ToString());
                        if (!su.CheckPagePermission("S004M005F005"))
                        {
                            btnOutPut.Visible = false;
                        }
                        else
                        {
                            // Printing opens PrintBill.aspx in a browser window from this client
                            // script, with a random value added to the query.
                            btnOutPut.Attributes.Add("onclick", "window.open('PrintBill.aspx?TO_OutNumber=" + ScriptUrlValue(TO_OutNumber) + "&R=" + Utils.RandomNum(7) + "','','toolbar=no,status=no,resizable=no,width=850,height=500')");
                        }
                        // Without S004M005F002 the page can still be viewed, but saving is
                        // disabled.
                        if (!su.CheckPagePermission("S004M005F002"))
                        {
                            btnSave.Enabled = false;
                        }
                        // Status "0" allows editing but not printing; "1" allows only printing;
                        // "2" and any unknown value disable all actions and hide the row command
                        // column.
                        switch (objM.TO_OutStatus)
                        {
                            case "0"://未审核
                                btnOutPut.Enabled = false;
                                break;
                            case "1"://已审核
                                btnSave.Enabled = false;
                                btnFinish.Enabled = false;
                                btnBad.Enabled = false;
                                gvList.Columns[9].Visible = false;
                                gvList.EnableViewState = false;
                                break;
                            case "2"://作废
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
                        #endregion
                        // The model stored here is what btnSave_Click edits, so it must be
                        // serializable into ViewState.
                        this.ViewState["temp"] = objM;
                        DataListBind();
                    }
                    else
                    {
                        // An unknown return number sends the user back to the list page.
                        Page.Response.Redirect("Default.aspx");
                    }
                }
            }
            else
            {
                Server.Transfer("~/EParameter.aspx");
            }
        }
    }
    /// <summary>
    /// Store names are the item text and store IDs are the values, matching TO_WareHouseID as set
    /// in Page_Load.
    /// </summary>
    protected void BindStore()
    {
        B_StoresBus sb = new B_StoresBus();
        DataSet ds = sb.GetAllList();
        foreach (DataRow row in ds.Tables[0].Rows)
        {
            ddlStore.Items.Add(new ListItem(row["BS_StoresName"].ToString(), row["BS_StoresID"].ToString()));
        }
    }
    /// <summary>
    /// Users are listed by real name with the user ID as value, matching the trimmed TO_CreateUser
    /// value selected in Page_Load.
    /// </summary>
    protected void BindUsers()
    {
        S_UsersBus su = new S_UsersBus();
        DataSet ds = su.GetAllList();
        foreach (DataRow row in ds.Tables[0].Rows)
        {
            ddlTO_CreateUser.Items.Add(new ListItem(row["SU_RealName"].ToString(), row["SU_UserID"].ToString()));
        }
    }
    /// <summary>
    /// Rebinding raises gvList_RowDataBound for each line and then the footer, which fills the page
    /// totals.
    /// </summary>
    protected void DataListBind()
    {
        T_OutBus obj = new T_OutBus();
        string StrWhere = "TOD_OutNumber='" + SqlText(TO_OutNumber) + "' order by TOD_GoodsID";
        DataSet ds = obj.GetOutDetailList(StrWhere);
        gvList.DataSource = ds;
        gvList.DataBind();
    }
    private static string SqlText(string value)
    {
        // Doubles single quotes so a value can sit inside a quoted SQL string literal in the where
        // clauses built here; null becomes "".
        return value == null ? "" : value.Replace("'", "''");
    }
    private static string ScriptUrlValue(string value)
    {
        // The value is URL-encoded for the query string and then escaped for a single-quoted
        // JavaScript string, the two places it is placed in the redirect scripts.
        return HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(value ?? ""));
    }
    #endregion
    /// <summary>
    /// Only rebinds the detail grid from the database, without saving anything.
    /// </summary>
    protected void Button3_Click(object sender, EventArgs e)
    {
        DataListBind();
    }
}
