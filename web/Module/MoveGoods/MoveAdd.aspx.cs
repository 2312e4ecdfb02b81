/*
 * Builds a stock transfer order that moves goods from one store to another. On first load it
 * checks the page permission, fills the user and store lists, takes a new transfer number from
 * T_MoveBus, sets Session["SessionMoveCar"] to null and binds the MoveCar rows to the repeater.
 * The delete and copy buttons change those rows and rebind after each change. btnAdd_Click checks
 * the two stores and the rows, checks stock at the sending store, saves the header and then each
 * detail line, and empties the rows.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Library.BLL;
using Library.Model;
using System.Data.SqlClient;
using System.Data;
using System.Collections.Generic;

using VTSoft.Utility;

public partial class Module_MoveGoods_MoveAdd : CheckPage
{
    /// <summary>
    /// Runs its set-up only on the first request, because the lists are filled by appending and
    /// keep their items across postbacks. Without permission the request moves to the error page
    /// and nothing else runs.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {

        if (!Page.IsPostBack)
        {
            S_UsersBus bll = new S_UsersBus();
            if (!bll.CheckPagePermission("S004M010F001"))
            {
                Server.Transfer("~/wrong.aspx");
                return;
            }
           
            BindUsers();
            BindStore();
            // Defaults the sending store to the user's own store. This must follow BindStore,
            // because a list selection can only be set to a value already in its items; the same
            // holds for the creator list after BindUsers.
            ddlTM_WareOutID.SelectedValue = bll.GetUserData.SU_StoresID.ToString();

            T_MoveBus mdb = new T_MoveBus();
            txtTM_MoveNumber.Text = mdb.GetCKDBDNumber();
            Session["SessionMoveCar"] = null;
            DataListBind();
            ddlTM_CreateUser.SelectedValue = bll.GetUserData.SU_UserID;
        }
    }
    /// <summary>
    /// Called after every change to the rows. It refreshes the repeater and the totals line from a
    /// new MoveCar, so the page always shows the current rows.
    /// </summary>
    protected void DataListBind()
    {
        MoveCar bll = new MoveCar();
        RepCart.DataSource = bll.GetCarData();
        RepCart.DataBind();
        litOther.Text = "总件数：" + bll.GetTotalNumber().ToString() + "&nbsp;&nbsp;总米数：" + WebUtility.DecimalToString2(bll.GetTotalMeter());
    }
    /// <summary>
    /// Appends one item per user row, with the real name as text and the user ID as value; it adds
    /// no blank entry.
    /// </summary>
    protected void BindUsers()
    {
        S_UsersBus bll = new S_UsersBus();
        DataSet ds = bll.GetAllList();
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            ddlTM_CreateUser.Items.Add(new ListItem(dr["SU_RealName"].ToString(), dr["SU_UserID"].ToString()));
        }
    }
    /// <summary>
    /// Fills both store lists from the same rows. Only the receiving list gets a blank "please
    /// select" item at index 0, so the sending list always has a value, and an empty receiving
    /// value is the case btnAdd_Click rejects first.
    /// </summary>
    protected void BindStore()
    {
        B_StoresBus bll = new B_StoresBus();
        DataSet ds = bll.GetAllList();
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            ddlTM_WareOutID.Items.Add(new ListItem(dr["BS_StoresName"].ToString(),dr["BS_StoresID"].ToString()));
        }
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            ddlTM_WareID.Items.Add(new ListItem(dr["BS_StoresName"].ToString(), dr["BS_StoresID"].ToString()));
        }

        ddlTM_WareID.Items.Insert(0, new ListItem("请选择", ""));


    }

    /// <summary>
    /// Checks run in a fixed order: a receiving store must be chosen, it must differ from the
    /// sending store, and at least one row must exist. Only then is stock checked and anything
    /// saved.
    /// </summary>
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        if (this.ddlTM_WareID.SelectedValue != "")
        {
            if (this.ddlTM_WareID.SelectedValue != this.ddlTM_WareOutID.SelectedValue)
            {
                MoveCar bll = new MoveCar();
                T_MoveBus orderbll = new T_MoveBus();
                T_MoveModel model = new T_MoveModel();
                // The check and receipt users are left blank and TM_IsCheck is "0", so the new
                // order is saved as not yet checked.
                model.TM_CheckTime = DateTime.Now;
                model.TM_CheckUser = "";
                model.TM_Created = DateTime.Now;
                model.TM_CreatedBy = User.Identity.Name;
                model.TM_CreateTime = DateTime.Now;
                model.TM_CreateUser = User.Identity.Name;
                model.TM_IsCheck = "0";
                model.TM_Modified = DateTime.Now;
                model.TM_ModifiedBy = User.Identity.Name;
                model.TM_MoveNumber = txtTM_MoveNumber.Text.Trim();
                model.TM_ReceiptTime = System.DateTime.Now;
                model.TM_ReceiptUser = "";
                model.TM_Remark = txtTM_Remark.Text.Trim();
                model.TM_Ware = this.ddlTM_WareID.SelectedItem.Text;
                model.TM_WareID = Convert.ToInt32(this.ddlTM_WareID.SelectedValue);
                model.TM_WareOut = this.ddlTM_WareOutID.SelectedItem.Text;
                model.TM_WareOutID = Convert.ToInt32(this.ddlTM_WareOutID.SelectedValue);
                model.TM_IsPrint = false;
                DataTable browDt = bll.GetCarData();
                if (bll.GetRowCount() > 0)
                {
                    //判断库存是否足够
                    string strMsg = "库存不足" + "\\n\\n";
                    // Keeps a running total per product ID. For example, two rows of product 7
                    // asking for 60 and 30 metres are checked as 60 and then 90 against the same
                    // stock.
                    Dictionary<int, decimal> asked = new Dictionary<int, decimal>();
                    foreach (DataRow dr in browDt.Rows)
                    {
                        int pid = Convert.ToInt32(dr["PID"].ToString());
                        string goodsCode = dr["ProductID"].ToString();
                        string name = dr["ProductName"].ToString();
                        string color = dr["ColorID"].ToString();
                        // Requested quantity is pieces times metres per piece; 3 pieces of 25.5
                        // metres ask for 76.5 metres from the sending store. A blank box counts as 0.
                        decimal quantity = (dr["NumberBy"].ToString() == "" ? 0 : Convert.ToInt32(dr["NumberBy"])) * (dr["MeterBy"].ToString() == "" ? 0 : Convert.ToDecimal(dr["MeterBy"]));
                        // The same goods on several lines (a copied row) draw on one stock: each
                        // line is checked with the lines before it.
                        quantity += asked.ContainsKey(pid) ? asked[pid] : 0;
                        asked[pid] = quantity;
                        decimal dNumber = 0;
                        //现有库存
                        B_GoodsBus bll_goods = new B_GoodsBus();
                        // Reads the stock of this product at the sending store, once for each row.
                        dNumber = bll_goods.GetInventoryByStore(pid, model.TM_WareOutID);
                        if (quantity > dNumber)
                        {
                            strMsg += "商品名称：" + JsStringEncode(name) + ",型号:" + JsStringEncode(goodsCode) + ",色别号:" + JsStringEncode(color) + ",当前库存为:" + WebUtility.DecimalToString2(dNumber) + "出库数为" + WebUtility.DecimalToString2(quantity) + "\\n\\n";
                        }
                    }
                 
                        strMsg += "请及时补充好库存再出库";
                        // The message starts at 19 characters: the 4-character heading, the
                        // 4-character escaped line breaks and the 11-character closing line. A
                        // shortage line adds at least 29 more, so a length under 40 means no row
                        // ran short.
                        if (strMsg.Length < 40)
                        {
                            // A result of 0 or less is reported as a transfer number that already
                            // exists, and the browser goes back a page.
                            if (orderbll.Add(model) > 0)
                            {
                                //添加订单之后保存商品信息
                                foreach (DataRow row in browDt.Rows)
                                {
                                    // Each saved line has a price of 0 and metres as its unit. The
                                    // quantity is pieces times metres per piece, the same product
                                    // the stock check used.
                                    T_MoveDetailsBus orderdetailsbll = new T_MoveDetailsBus();
                                    T_MoveDetailsModel orderdetailsmodel = new T_MoveDetailsModel();
                                    // Lines with a blank piece count or blank metres are skipped
                                    // when saving; the stock check above counted them as 0.
                                    if (row["NumberBy"].ToString().Trim().Length > 0 && row["MeterBy"].ToString().Trim().Length > 0)
                                    {
                                        orderdetailsmodel.TMD_Created = System.DateTime.Now;
                                        orderdetailsmodel.TMD_CreatedBy = User.Identity.Name;
                                        orderdetailsmodel.TMD_GoodsID = Convert.ToInt32(row["PID"]);
                                        orderdetailsmodel.TMD_GoodsPrice = 0;
                                        orderdetailsmodel.TMD_MeterBy = Convert.ToDecimal(row["MeterBy"].ToString());
                                        orderdetailsmodel.TMD_Modified = System.DateTime.Now;
                                        orderdetailsmodel.TMD_ModifiedBy = User.Identity.Name;
                                        orderdetailsmodel.TMD_MoveNumber = model.TM_MoveNumber;
                                        orderdetailsmodel.TMD_NumberBy = Convert.ToInt32(row["NumberBy"].ToString());
                                        orderdetailsmodel.TMD_Quantity = Convert.ToInt32(row["NumberBy"]) * Convert.ToDecimal(row["MeterBy"]);
                                        orderdetailsmodel.TMD_UnitName = "米";
                                        orderdetailsbll.Add(orderdetailsmodel);
                                    }
                                }
                                // The rows are emptied only after every detail line has been
                                // saved. The script then shows the success message and opens
                                // Default.aspx.
                                bll.ClearCar();
                                Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('仓库调拨单添加成功');window.location.href='Default.aspx';</script>");
                            }
                            else
                            {
                                Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('输入的仓库调拨单号已存在，请检查后重新输入');history.go(-1);</script>");
                            }
                        }
                        else
                        {
                            // The message goes inside a single-quoted script string. Its escaped
                            // "\\n" pairs become line breaks in the alert, and the row values in
                            // it were encoded by JsStringEncode.
                            Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('" + strMsg + "');</script>");
                        }

                }
                else
                {
                    Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('请先添加商品');</script>");
                }
               
            }
            else
            {
                Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('调出门店与调入门店不能相同');</script>");
            }
        }
        else
        {
            Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('请选择调入门店');</script>");
        }
    }
    private static string JsStringEncode(string value)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        foreach (char c in value ?? string.Empty)
        {
            if (c < 0x20 || c == '\\' || c == '\'' || c == '"' || c == '<' || c == '>' || c == '&' || c == '\u2028' || c == '\u2029')
            {
                sb.Append("\\u").Append(((int)c).ToString("x4"));
            }
            else
            {
                sb.Append(c);
            }
        }
        return sb.ToString();
    }
    protected void btnReturn_Click(object sender, EventArgs e)
    {
        Response.Redirect("Default.aspx");
    }
    /// <summary>
    /// Only rebinds, so the repeater and totals show the current rows.
    /// </summary>
    protected void Button3_Click(object sender, EventArgs e)
    {
        DataListBind();
    }
    /// <summary>
    /// Removes every checked row by the row ID in its hidden field, then rebinds once after the
    /// loop. The repeater items stay those of the last binding until then.
    /// </summary>
    protected void imgbtnDelete_Click(object sender, ImageClickEventArgs e)
    {
        for (int i = 0; i < RepCart.Items.Count; i++)
        {
            CheckBox cbx = (CheckBox)RepCart.Items[i].FindControl("cbx");
            HiddenField hif = (HiddenField)RepCart.Items[i].FindControl("lblRowID");
            if (cbx != null && cbx.Checked)
            {
                MoveCar bll = new MoveCar();
                bll.Remove(System.Convert.ToInt32(hif.Value));
            }
        }
        DataListBind();
    }
    /// <summary>
    /// Copying needs exactly one checked row; zero or several show an alert. The copy adds the same
    /// product ID again as a new row, which is why btnAdd_Click totals stock requests by product
    /// ID.
    /// </summary>
    protected void imgbtnCopy_Click(object sender, ImageClickEventArgs e)
    {
        int j = 0;
        for (int i = 0; i < RepCart.Items.Count; i++)
        {
            CheckBox cbx = (CheckBox)RepCart.Items[i].FindControl("cbx");
            HiddenField hif = (HiddenField)RepCart.Items[i].FindControl("lblRowID");
            if (cbx != null && cbx.Checked)
            {
                j++;
            }
        }
        if (j == 1)
        {
            for (int i = 0; i < RepCart.Items.Count; i++)
            {
                CheckBox cbx = (CheckBox)RepCart.Items[i].FindControl("cbx");
                HiddenField hif = (HiddenField)RepCart.Items[i].FindControl("lblPID");
                if (cbx != null && cbx.Checked)
                {
                    MoveCar bll = new MoveCar();
                    bll.Add(System.Convert.ToInt32(hif.Value));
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
