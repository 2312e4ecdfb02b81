/*
 * Event handlers for the edit page of an inbound stock bill identified by TI_InNumber. Each
 * handler that changes data first checks a page permission code, then reloads the bill through
 * T_InBus, and acts only while TI_InStatus is "0". The save handler writes header fields, and
 * approval sets the status to '1' and posts every detail row into inventory and a ledger. Voiding
 * sets the status to '2', and the grid handlers edit or delete detail rows and then recompute the
 * bill totals with UpdateSumMoney. RowDataBound adds up the meter and money figures into page
 * fields that the footer row then displays.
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
using System.Drawing.Imaging;
/// <summary>
/// 功能页面：斯初入库单修改
/// </summary>
public partial class Module_BeginStocks_InEdit : CheckPage
{
    public string store = "";
    public int GetTotalNumber;
    /// <summary>
    /// Running totals that gvList_RowDataBound adds to for each data row and prints in the footer;
    /// they start at zero with each page instance.
    /// </summary>
    public decimal GetTotalMeter;
    public decimal GetTotalMoney;
    /// <summary>
    /// 入库单主键
    /// </summary>
    public string TI_InNumber
    {
        get
        {
            // Taken from the request parameter TI_InNumber, with the hidden field's value passed
            // as the fallback argument.
            return VTSoft.Utility.WebHelper.GetStringParam(Request, "TI_InNumber", hidTI_OriginalNumber.Value);
        }
    }
    private static string ScriptUrlParam(string value)
    {
        // URL-encodes first so the value fits a query string, then JavaScript-encodes it so quotes
        // or backslashes cannot end the single-quoted literal in the redirect scripts; for example
        // "A 1" becomes "A+1".
        return HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(value));
    }
    protected void btnReturn_Click(object sender, EventArgs e)
    {
        Response.Redirect("Default.aspx");
    }
    /// <summary>
    /// 打印
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnOutPut_Click(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// 保存修改
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        T_InBus bll = new T_InBus();
        // The permission check runs before the bill is loaded, so an unauthorised user only sees
        // the alert.
        if (!new S_UsersBus().CheckPagePermission("S004M011F002"))
        {
            ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('你没有权限操作');</script>");
            return;
        }
        T_InModel model = bll.GetModel(TI_ID); //the bill as it is now, not as the page found it
        // Only status "0" may be changed; the approve and void handlers below move a bill to '1'
        // and '2'.
        if (model.TI_InStatus != "0")
        {
            ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('未审核的斯初入库单才可以修改')</script>");
            return;
        }
        // Only these header fields come from the page; all other fields keep the values just
        // reloaded from storage.
        model.TI_CreateUser = ddlTI_CreateUser.SelectedValue;
        model.TI_Modified = DateTime.Now;
        model.TI_ModifiedBy = User.Identity.Name;
        model.TI_Remarks = txtTI_Remarks.Text.Trim();
        model.TI_InNumber = TI_InNumber;
        bll.Update(model);
        // Alerts success, then reloads the page for the same bill so the saved values are shown.
        ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('斯初入库单修改成功');window.location.href='InEdit.aspx?TI_InNumber=" + ScriptUrlParam(TI_InNumber) + "';</script>");
    }
    /// <summary>
    /// 审核
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnFinish_Click(object sender, EventArgs e)
    {
        //权限控制
        S_UsersBus userbll = new S_UsersBus();
        if (userbll.CheckPagePermission("S004M011F007"))
        {
            // An empty bill number does nothing and shows no message.
            if (TI_InNumber != "")
            {
                T_InBus infobll = new T_InBus();
                T_InModel model = infobll.GetModel(TI_InNumber);
                // Re-reading the status here keeps an already approved or voided bill from being
                // posted to inventory again.
                if (model != null && model.TI_InStatus == "0")
                {
                    //先持久化
                    userbll.UpdateTableFields("T_In", "TI_InStatus='1',TI_CheckUser='" + User.Identity.Name.Replace("'", "''") + "',TI_CheckTime=getdate()", "TI_InNumber='" + TI_InNumber.Replace("'", "''") + "'");
                    //转到库存主表
                    B_InventoryBus bll = new B_InventoryBus();
                    // The same two model objects are reused for every detail row, with each field
                    // overwritten per row before Add is called.
                    B_InventoryModel bmodel = new B_InventoryModel();
                    //转到库存明细
                    B_InventoryDetailsBus billdetailbll = new B_InventoryDetailsBus();
                    B_InventoryDetailsModel billdetailmodel = new B_InventoryDetailsModel();
                    // The bill number has its quotes doubled before going into the filter text,
                    // and rows are ordered by goods id; each row also carries header columns such
                    // as warehouse, type and supplier.
                    DataSet ds = infobll.GetInDetailDataList("TID_InNumber='" + TI_InNumber.Replace("'", "''") + "' order by TID_GoodsID");
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        bmodel.BI_Created = DateTime.Now;
                        bmodel.BI_CreatedBy = User.Identity.Name;
                        bmodel.BI_GoodsID = Convert.ToInt32(dr["TID_GoodsID"]);
                        bmodel.BI_Modified = DateTime.Now;
                        bmodel.BI_ModifiedBy = User.Identity.Name;
                        // Stock takes the row's quantity, which the row update sets to meter ×
                        // number.
                        bmodel.BI_Stock = Convert.ToDecimal(dr["TID_Quantity"]);
                        bmodel.BI_StoresID = Convert.ToInt32(dr["TI_WareHouseID"]);
                        bmodel.BI_StoresName = dr["TI_WareHouse"].ToString();
                        //记录流水账
                        billdetailmodel.BID_InOutType = dr["TI_InType"].ToString();
                        billdetailmodel.BID_InOutNumber = dr["TI_InNumber"].ToString();
                        billdetailmodel.BID_StoresID = Convert.ToInt32(dr["TI_WareHouseID"]);
                        billdetailmodel.BID_StoresName = dr["TI_WareHouse"].ToString();
                        billdetailmodel.BID_GoodsID = Convert.ToInt32(dr["TID_GoodsID"]);
                        billdetailmodel.BID_MeterBy = Convert.ToDecimal(dr["TID_MeterBy"]);
                        billdetailmodel.BID_NumberBy = Convert.ToInt32(dr["TID_NumberBy"]);
                        billdetailmodel.BID_Quantity = Convert.ToDecimal(dr["TID_Quantity"]);
                        billdetailmodel.BID_Created = DateTime.Now;
                        billdetailmodel.BID_CreatedBy = User.Identity.Name;
                        billdetailmodel.BID_Modified = DateTime.Now;
                        billdetailmodel.BID_ModifiedBy = User.Identity.Name;
                        billdetailmodel.BID_CorSID = Convert.ToInt32(dr["TI_SupplierID"]);
                        billdetailmodel.BID_CorSName = dr["TI_SupplierName"].ToString();
                        // A non-positive result from Add makes the handler Update the same
                        // inventory model instead.
                        int num = bll.Add(bmodel);
                        if (num <= 0)
                        {
                            bll.Update(bmodel);
                        }
                        // One ledger entry is added for each detail row, whichever inventory path
                        // was taken.
                        billdetailbll.Add(billdetailmodel);
                    }
                    // Reloads the page without an alert so the new status is shown.
                    ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>window.location.href='InEdit.aspx?TI_InNumber=" + ScriptUrlParam(TI_InNumber) + "';</script>");
                }
                else
                    ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('只有状态为未审核可以审核');</script>");
            }
        }
        else
        {
            ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('你没有权限操作');</script>");
        }
    }
    /// <summary>
    /// 作废
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnBad_Click(object sender, EventArgs e)
    {
        S_UsersBus userbll = new S_UsersBus();
        if (userbll.CheckPagePermission("S004M011F003"))
        {
            if (TI_InNumber != "")
            {
                T_InBus infobll = new T_InBus();
                T_InModel model = infobll.GetModel(TI_InNumber);
                if (model != null && model.TI_InStatus == "0")
                {
                    // Voiding only changes the status; no inventory or ledger rows are written.
                    userbll.UpdateTableFields("T_In", "TI_InStatus='2'", "TI_InNumber='" + TI_InNumber.Replace("'", "''") + "'");
                    ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>window.location.href='InEdit.aspx?TI_InNumber=" + ScriptUrlParam(TI_InNumber) + "';</script>");
                }
                else
                    ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('只有状态为未审核可以作废');</script>");
            }
        }
        else
        {
            ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('你没有权限操作');</script>");
        }
    }
    /// <summary>
    /// 删除产品事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void gvListRowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        T_InBus bll = new T_InBus();
        T_InModel infomodel = bll.GetModel(TI_InNumber);
        // If the bill cannot be found, the delete does nothing and shows no message.
        if (infomodel != null)
        {
            if (infomodel.TI_InStatus == "0")
            {
                T_InDetailsBus detailbll = new T_InDetailsBus();
                int i = e.RowIndex;
                HiddenField hf = (HiddenField)(gvList.Rows[i].FindControl("hfID"));
                DataSet ds = detailbll.GetList("TID_InNumber='" + TI_InNumber.Replace("'", "''") + "'");
                // A bill must keep at least one detail row; the last one cannot be deleted and the
                // user is told to void the bill instead.
                if (ds.Tables[0].Rows.Count == 1)
                {
                    ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('不能再删除了，如果想删除此项，你可以选择作废斯初入库单')</script>");
                    return;
                }
                // The detail id comes from the row's hidden field, and the bill totals are
                // recomputed before the grid is rebound.
                detailbll.Delete(Convert.ToInt32(hf.Value));
                bll.UpdateSumMoney(TI_InNumber);
                DataListBind();
            }
            else
            {
                ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('未审核的斯初入库单才可以删除')</script>");
            }
        }
    }
    /// <summary>
    /// 修改产品明细
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void gvListRowEditing(object sender, GridViewEditEventArgs e)
    {
        // Puts the chosen row into edit mode and rebinds so the grid shows its edit template.
        gvList.EditIndex = e.NewEditIndex;
        DataListBind();
    }
    /// <summary>
    /// 取消修改产品
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void gvListRowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        // An edit index of -1 leaves edit mode without saving.
        gvList.EditIndex = -1;
        DataListBind();
    }
    /// <summary>
    /// 修改产品
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void gvListRowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        T_InBus bll = new T_InBus();
        T_InModel model = bll.GetModel(TI_InNumber);
        if (model != null)
        {
            if (model.TI_InStatus == "0")
            {
                int i = e.RowIndex;//行号
                HiddenField hfid = (HiddenField)(gvList.Rows[i].FindControl("hfID"));
                TextBox txtTID_MeterBy = (TextBox)(gvList.Rows[i].FindControl("txtTID_MeterBy"));
                TextBox txtTID_GoodsPrice = (TextBox)(gvList.Rows[i].FindControl("txtTID_GoodsPrice"));
                T_InDetailsBus inbus = new T_InDetailsBus();
                T_InDetailsModel inmodel = new T_InDetailsModel();
                // A blank box is stored as 0, while non-numeric text makes Convert.ToDecimal throw
                // a FormatException.
                inmodel.TID_MeterBy = txtTID_MeterBy.Text.Trim() == "" ? 0 : Convert.ToDecimal(txtTID_MeterBy.Text.Trim());
                // The piece count is not editable here; it is read back from the stored detail
                // row.
                inmodel.TID_NumberBy = inbus.GetModel(Convert.ToInt32(hfid.Value)).TID_NumberBy;
                inmodel.TID_GoodsPrice = txtTID_GoodsPrice.Text.Trim() == "" ? 0 : Convert.ToDecimal(txtTID_GoodsPrice.Text.Trim());
                inmodel.TID_Modified = DateTime.Now;
                inmodel.TID_ModifiedBy = User.Identity.Name;
                inmodel.TID_InDetailID = Convert.ToInt32(hfid.Value);
                // Quantity is derived from meter × number; for example 12.5 meters per piece × 4
                // pieces gives 50.
                inmodel.TID_Quantity = inmodel.TID_MeterBy * inmodel.TID_NumberBy;
                inbus.Update(inmodel);
                // The header totals are recomputed from the updated details, and the page reload
                // then drops edit mode.
                bll.UpdateSumMoney(TI_InNumber);
                this.Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>window.location.href='InEdit.aspx?TI_InNumber=" + ScriptUrlParam(TI_InNumber) + "';</script>");
            }
            else
                ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('未审核的斯初入库单才可以修改')</script>");
        }
    }
    /// <summary>
    /// 明细产品删除确认框
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void gvList_RowDataBound(object sender, GridViewRowEventArgs e)
    {


        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // The third control in cell 7 is taken to be the row's delete link, and the confirm
            // prompt is attached only when its text is the delete caption.
            if (((LinkButton)(e.Row.Cells[7]).Controls[2]).Text == "删除")
            {
                ((LinkButton)(e.Row.Cells[7].Controls[2])).Attributes.Add("onclick", "javascript:return confirm('你确认要删除吗?')");
            }
            DataRowView dr = (DataRowView)e.Row.DataItem;
            // Column 7 holds meters and column 8 holds price, so money is price × meter; for
            // example 10.5 meters at 3.2 adds 33.6.
            GetTotalMeter = GetTotalMeter + Convert.ToDecimal(dr[7]);
            GetTotalMoney = GetTotalMoney + Convert.ToDecimal(dr[8]) * Convert.ToDecimal(dr[7]);
        }
        // The footer is bound after the data rows, so the totals are complete when they are
        // written here.
        if (e.Row.RowType == DataControlRowType.Footer)
        {

            e.Row.Cells[4].Text = "总米数:" + WebUtility.DecimalToString2(GetTotalMeter);
            e.Row.Cells[6].Text = "总金额:" + WebUtility.DecimalToString2(GetTotalMoney);
        }
    }
    /// <summary>
    /// 条件查找
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button3_Click(object sender, EventArgs e)
    {
        // Rebinds the grid with the page's current search conditions.
        DataListBind();
    }
}
