/*
 * Builds and saves a sales delivery (out) document from a chosen ship notice. On first load the
 * page checks permission, lists the notices still to ship, proposes an out number and fills the
 * store and handler lists. Choosing a notice copies its header fields and builds a detail table
 * from its lines, which is kept in Session["OutDetails"] across postbacks. Copying, deleting and
 * editing piece counts all change that table and rebind the grid, whose row binding totals pieces,
 * meters and money for the footer. Saving checks the meters against the notice, zero prices and
 * store stock, then writes the header and each detail and updates the notice and order state.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Configuration;
using Library.Model;
using Library.BLL;
using VTSoft.Utility;

/// <summary>
/// Every grid handler here works on the same session table, and each one rebinds gvList from it
/// after changing it.
/// </summary>
public class Module_SalesDelivery_OutAdd : CheckPage
{
    /// <summary>
    /// Running totals that gvList_RowDataBound adds up row by row and writes into the footer. They
    /// start at zero because ASP.NET creates a new page object for each request.
    /// </summary>
    public int GetTotalNumber = 0;
    public decimal GetTotalMeter = 0;
    public decimal GetTotalMoney = 0;

    protected DropDownList ddlShipOrder;
    protected Panel Pane01;
    protected TextBox txtTO_OriginalNumber;
    protected TextBox txtTO_CustomerName;
    /// <summary>
    /// Holds the customer ID copied from the selected notice; btnAdd_Click converts it to the
    /// document's customer ID.
    /// </summary>
    protected HiddenField hifKeHu;
    protected DropDownList ddlStore;
    protected RequiredFieldValidator RequiredFieldValidator2;
    protected Literal litMes;
    protected TextBox txtTO_OutNumber;
    protected DropDownList ddlTO_CreateUser;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected TextBox txtTO_Remarks;
    protected ImageButton imgbtnCopy;
    protected ImageButton imgbtnDelete;
    protected GridView gvList;
    protected Button btnAdd;
    protected Button btnReturn;
    protected Panel Pane02;

    /// <summary>
    /// All set-up runs only on the first GET. Postbacks keep the lists and values through view
    /// state.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            //判断是否有该页面权限
            S_UsersBus sub = new S_UsersBus();
            // Without the page permission the request is transferred to the error page, so none of
            // the binding below runs.
            if (!sub.CheckPagePermission("S004M004F001"))
                Server.Transfer("~/wrong.aspx");

            T_OutBus sub1 = new T_OutBus();
            // Text and value are both the notice number, so SelectedValue can be passed straight
            // to the notice lookups.
            DataSet ds = sub1.GetNeedToShipNotice();
            ddlShipOrder.Items.Clear();
            ddlShipOrder.DataSource = ds;
            ddlShipOrder.DataTextField = "TSN_ShipNumber";
            ddlShipOrder.DataValueField = "TSN_ShipNumber";
            ddlShipOrder.DataBind();
            // The blank "请选择" item at index 0 is what ddlShipOrder_SelectedIndexChanged and the
            // save checks treat as no notice chosen.
            ddlShipOrder.Items.Insert(0, new ListItem("请选择", ""));
            // Proposes the next out number. The field stays editable, and btnAdd_Click saves
            // whatever it holds.
            txtTO_OutNumber.Text = sub1.GetXSFHDNumber();
            BindStore();//绑定门店
            BindUsers();//绑定经办人

            //清空session
            Session["OutDetails"] = null;

            // The lists must already be bound before these defaults are set, or the user's store
            // and ID have no matching item to select.
            ddlStore.SelectedValue = sub.GetUserData.SU_StoresID.ToString();
            ddlTO_CreateUser.SelectedValue = sub.GetUserData.SU_UserID;
        }
    }

    #region 绑定门店
    /// <summary>
    /// Adds one item per store, with the name as text and the store ID as value. No blank item is
    /// added, so the first store is selected unless a value is set.
    /// </summary>
    protected void BindStore()
    {
        B_StoresBus sub = new B_StoresBus();
        DataSet ds = sub.GetAllList();
        DataTable dt = ds.Tables[0];

        foreach (DataRow dr in dt.Rows)
        {
            ddlStore.Items.Add(new ListItem(dr["BS_StoresName"].ToString(), dr["BS_StoresID"].ToString()));
        }
    }
    #endregion

    #region 绑定经办人
    /// <summary>
    /// Fills the handler list with real names as text and user IDs as value; Page_Load then
    /// preselects the current user.
    /// </summary>
    protected void BindUsers()
    {
        S_UsersBus sub = new S_UsersBus();
        DataSet ds = sub.GetAllList();
        DataTable dt = ds.Tables[0];

        foreach (DataRow dr in dt.Rows)
        {
            ddlTO_CreateUser.Items.Add(new ListItem(dr["SU_RealName"].ToString(), dr["SU_UserID"].ToString()));
        }
    }
    #endregion

    #region 保存
    /// <summary>
    /// Runs the checks in order: store chosen, notice not over-shipped, details present, nominal
    /// meters within the notice, no zero price, then enough stock. Only when all pass are the
    /// header, details, notice state and order state written.
    /// </summary>
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        if (ddlStore.SelectedValue != "")
        {
            T_ShipNoticeBus tsb = new T_ShipNoticeBus();

            //发货通知单总米数
            decimal shipNoticeSumQuantity = Convert.ToDecimal(tsb.GetShipNoticeSumQuantity(ddlShipOrder.SelectedValue));
            //已经发货的米数
            decimal outSumShipNoticeQuantity = Convert.ToDecimal(tsb.GetOutSumShipNoticeQuantity(ddlShipOrder.SelectedValue));

            // First pass, before this document counts: the meters already shipped must not exceed
            // the notice total.
            if (shipNoticeSumQuantity >= outSumShipNoticeQuantity)
            {
                // With no detail table in session (no notice chosen, or the table was cleared
                // after a save) the click ends without any message.
                if (Session["OutDetails"] != null)
                {
                    T_OutBus sub = new T_OutBus();
                    T_OutModel model = new T_OutModel();
                    // A new document starts unapproved, unprinted, with out status "0" and zero
                    // money and discount. The approval and check times are set to now with empty
                    // user fields.
                    model.TO_ApprovalStatus = "未审批";
                    model.TO_ApprovalTime = DateTime.Now;
                    model.TO_ApprovalUser = "";
                    model.TO_CashDiscount = 0;
                    model.TO_CheckTime = DateTime.Now;
                    model.TO_CheckUser = "";
                    model.TO_Created = DateTime.Now;
                    model.TO_CreatedBy = Page.User.Identity.Name;
                    model.TO_CreateUser = ddlTO_CreateUser.SelectedValue;
                    model.TO_CustomerID = Convert.ToInt32(hifKeHu.Value);
                    model.TO_CustomerName = txtTO_CustomerName.Text.Trim();
                    model.TO_IsPrint = false;
                    model.TO_Modified = DateTime.Now;
                    model.TO_ModifiedBy = Page.User.Identity.Name;
                    model.TO_OriginalNumber = txtTO_OriginalNumber.Text.Trim();
                    model.TO_OutNumber = txtTO_OutNumber.Text.Trim();
                    model.TO_OutStatus = "0";
                    model.TO_OutType = "销售发货单";
                    model.TO_PaymentWay = "";
                    model.TO_Remarks = txtTO_Remarks.Text.Trim();
                    model.TO_ReturnReasons = "";
                    model.TO_SumMoney = 0;
                    // The warehouse is saved both as the store's display text and as its numeric
                    // ID. The ID is also used for the stock lookups below.
                    model.TO_WareHouse = ddlStore.SelectedItem.Text.Trim();
                    model.TO_WareHouseID = Convert.ToInt32(ddlStore.SelectedValue);
                    model.TO_YuShouKuan = 0;

                    DataTable dt = (DataTable)Session["OutDetails"];
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Rows with an empty piece count or an empty per-piece length are dropped
                        // before any total or check. AcceptChanges commits the deletions so the
                        // later loops and Rows.Count see only filled rows.
                        if (string.IsNullOrEmpty(dr["件数"].ToString()) || string.IsNullOrEmpty(dr["每件米数"].ToString()))
                        {
                            dr.Delete();
                        }
                    }
                    dt.AcceptChanges();

                    // If every row was dropped, the user is asked to complete the data and the
                    // method returns.
                    if (dt.Rows.Count > 0)
                    {
                        decimal outQuantity = 0;
                        foreach (DataRow dr in dt.Rows)
                        {
                            // Nominal meters of this document, summed over rows as pieces ×
                            // per-piece meters. For example, 3 × 50 + 2 × 40 = 230.
                            outQuantity += Convert.ToInt32(dr["件数"]) * Convert.ToDecimal(dr["每件米数"]);
                        }

                        // Second pass, now counting this document. With a notice total of 1000 and
                        // 900 already shipped, adding 230 gives 1130 > 1000, so the save is
                        // refused.
                        if (shipNoticeSumQuantity >= (outSumShipNoticeQuantity + outQuantity))
                        {
                            #region 判断单价是否为0和库存是否不足
                            // The message starts with a fixed header and tail of 22 characters.
                            // Each zero-price row appends at least 22 more, so a length under 40
                            // at the next test means no row was added.
                            string check = "单价为0不能保存\\n\\n";
                            foreach (DataRow dr in dt.Rows)
                            {
                                //商品编码
                                string goodsCode = dr["型号"].ToString();
                                //商品名称
                                string goodsName = dr["商品名称"].ToString();
                                //色别号
                                string colorCode = dr["色别号"].ToString();

                                //单价
                                decimal gp = Convert.ToDecimal(dr["单价"]);

                                if (gp == 0)
                                {
                                    // Goods name, code and colour are JavaScript-encoded because
                                    // the message is placed inside an alert('...') string. The
                                    // escaped \\n becomes a line break in the alert.
                                    check += "商品名称：" + HttpUtility.JavaScriptStringEncode(goodsName) + ",型号:" + HttpUtility.JavaScriptStringEncode(goodsCode) + ",色别号:" + HttpUtility.JavaScriptStringEncode(colorCode) + "单价为0\\n\\n";
                                }
                            }
                            check += "请先确认好单价再保存";

                            // The stock check runs only when no zero-price row was found.
                            if (check.Length < 40)
                            {
                                // Same length rule as the price check: the header and tail total
                                // 19 characters, and any short-stock row appends at least 29 more,
                                // so a length under 40 means every line is covered.
                                string checkQuantity = "库存不足\\n\\n";
                                // Maps each goods ID to the stock still left after the lines
                                // checked so far, so stock is read from the store only once per
                                // good.
                                System.Collections.Generic.Dictionary<int, decimal> left = new System.Collections.Generic.Dictionary<int, decimal>();
                                foreach (DataRow dr in dt.Rows)
                                {
                                    //商品ID
                                    int goodsID = Convert.ToInt32(dr["BG_GoodsID"].ToString());
                                    //商品编码
                                    string goodsCode = dr["型号"].ToString();
                                    //商品名称
                                    string goodsName = dr["商品名称"].ToString();
                                    //色别号
                                    string colorCode = dr["色别号"].ToString();
                                    //米数小计
                                    decimal sumQuantity = Convert.ToInt32(dr["件数"]) * Convert.ToDecimal(dr["每件米数"]);
                                    //实际米数小计
                                    decimal factSumQuantity = Convert.ToInt32(dr["件数"]) * Convert.ToDecimal(dr["实际每件米数"]);
                                    //当前库存
                                    decimal goodsNum = 0;
                                    B_GoodsBus gb = new B_GoodsBus();
                                    goodsNum = left.ContainsKey(goodsID) ? left[goodsID] : gb.GetInventoryByStore(goodsID, model.TO_WareHouseID);
                                    // For example, with 200 in stock, a first line of 148.5 leaves
                                    // 51.5, and a copied line of 148.5 is then reported as short.
                                    left[goodsID] = goodsNum - factSumQuantity;
                                    // Stock is compared against the actual quantity (件数 × 实际每件米数),
                                    // for example 3 × 49.5 = 148.5. The message below shows the
                                    // nominal quantity (件数 × 每件米数), so the two figures can differ.
                                    // A good on several lines (a copied row) is checked against
                                    // the stock its earlier lines leave.
                                    if (factSumQuantity > goodsNum)
                                    {
                                        checkQuantity += "商品名称：" + HttpUtility.JavaScriptStringEncode(goodsName) + ",型号:" + HttpUtility.JavaScriptStringEncode(goodsCode) + ",色别号:" + HttpUtility.JavaScriptStringEncode(colorCode) + ",当前库存为:" + goodsNum.DecimalToString2() + "出库数为" + sumQuantity.DecimalToString2() + "\\n\\n";
                                    }
                                }
                                checkQuantity += "请及时补充好库存再出库";

                                if (checkQuantity.Length < 40)
                                {
                                    #region 添加发货单
                                    // The header is written first; details are written only if Add
                                    // returns a positive result. Any other result is reported to
                                    // the user as a duplicate out number.
                                    if (sub.Add(model) > 0)
                                    {
                                        foreach (DataRow dr in dt.Rows)
                                        {
                                            T_OutDetailsBus tsdb = new T_OutDetailsBus();
                                            T_OutDetailsModel tsdm = new T_OutDetailsModel();

                                            // Only rows with both the piece count and the
                                            // per-piece meters filled become detail records.
                                            if (dr["件数"].ToString().Trim().Length > 0 && dr["每件米数"].ToString().Trim().Length > 0)
                                            {
                                                tsdm.TOD_Created = DateTime.Now;
                                                tsdm.TOD_CreatedBy = Page.User.Identity.Name;
                                                tsdm.TOD_GoodsID = Convert.ToInt32(dr["BG_GoodsID"].ToString());
                                                tsdm.TOD_Modified = DateTime.Now;
                                                tsdm.TOD_ModifiedBy = Page.User.Identity.Name;
                                                // Each detail is linked to the header through the
                                                // out number, not through a generated key.
                                                tsdm.TOD_OutNumber = model.TO_OutNumber;
                                                tsdm.TOD_NumberBy = Convert.ToInt32(dr["件数"]);
                                                tsdm.TOD_MeterBy = Convert.ToDecimal(dr["每件米数"]);
                                                tsdm.TOD_FactMeterBy = Convert.ToDecimal(dr["实际每件米数"]);
                                                // Two quantities are stored: nominal (pieces ×
                                                // per-piece meters) and actual (pieces × actual
                                                // per-piece meters). The unit is always meters.
                                                tsdm.TOD_Quantity = Convert.ToInt32(dr["件数"]) * Convert.ToDecimal(dr["每件米数"]);
                                                tsdm.TOD_FactQuantity = Convert.ToInt32(dr["件数"]) * Convert.ToDecimal(dr["实际每件米数"]);
                                                tsdm.TOD_GoodsPrice = Convert.ToDecimal(dr["单价"]);
                                                tsdm.TOD_UnitName = "米";
                                                tsdb.Add(tsdm);
                                            }

                                        }
                                        // Clearing the table means a repeated click finds no
                                        // details and saves nothing again.
                                        Session["OutDetails"] = null;

                                        //修改发货通知单状态
                                        tsb.UpShipNoticeSateInsertUpdate(model.TO_OriginalNumber);

                                        //修改订单状态
                                        T_ShipNoticeModel tsnm = tsb.GetModel(model.TO_OriginalNumber);
                                        // The order state is updated only when the notice is
                                        // found, using its order number.
                                        if (tsnm != null)
                                        {
                                            tsb.UpOrderStateInsertUpdate(tsnm.TSN_OrderNumber);
                                        }

                                        // On success the browser is sent back to the list page; on
                                        // failure it goes back one step in history.
                                        Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('销售发货单添加成功');window.location.href='Default.aspx';</script>");
                                    }
                                    else
                                    {
                                        Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('输入的销售发货单单号已存在，请检查后重新输入');history.go(-1);</script>");
                                    }
                                    #endregion
                                }
                                else
                                {
                                    // Shows the short-stock list; nothing is saved.
                                    Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('" + checkQuantity + "');</script>");
                                }
                            }
                            else
                            {
                                // Shows the zero-price list; nothing is saved and the stock check
                                // is skipped.
                                Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('" + check + "');</script>");
                            }
                            #endregion
                        }
                        else
                        {
                            Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('准备添加的销售发货单总米数与已经销售发货的米数之和，大于发货通知单总米数，无法保存');</script>");
                        }
                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(Page, Page.GetType(), "nodata", "alert('请将信息填写完整后保存');", true);
                        return;
                    }
                }
            }
            else
            {
                // Reached when the notice was already over-shipped before this document.
                Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('销售发货单总米数大于发货通知单总米数，无法保存');</script>");
            }
        }
        else
        {
            Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('请先选择门店');</script>");
        }
    }
    #endregion

    #region 返回
    protected void btnReturn_Click(object sender, EventArgs e)
    {
        Response.Redirect("Default.aspx");
    }
    #endregion

    #region 切换发货通知单
    /// <summary>
    /// Choosing the blank item changes nothing. Any real notice swaps the panels, fills the header
    /// from the notice and rebuilds the detail table from scratch, so earlier copies and edits are
    /// lost.
    /// </summary>
    protected void ddlShipOrder_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddlShipOrder.SelectedValue != "")
        {
            Pane01.Visible = false;
            Pane02.Visible = true;

            T_ShipNoticeBus bus = new T_ShipNoticeBus();
            string ShipNumber = ddlShipOrder.SelectedValue;
            T_ShipNoticeModel model = bus.GetModel(ShipNumber);
            if (model != null)
            {
                txtTO_CustomerName.Text = model.TSN_CustomerName;
                txtTO_OriginalNumber.Text = model.TSN_ShipNumber;
                // The notice's warehouse replaces the user's default store chosen in Page_Load.
                ddlStore.SelectedValue = model.TSN_WareHouseID.ToString();
                hifKeHu.Value = model.TSN_CustomerID.ToString();
            }

            string message = "";
            // Shows the notice total and the meters already shipped in red, so they can be
            // compared before saving.
            message = "发货通知单总米数：<font color='red'>" + bus.GetShipNoticeSumQuantity(ShipNumber) + "</font>&nbsp;&nbsp;";
            message += "已销售发货总米数：<font color='red'>" + bus.GetOutSumShipNoticeQuantity(ShipNumber) + "</font>";
            litMes.Text = message;

            DataTable dt = new DataTable();
            // All columns hold strings, and their order matters: gvList_RowDataBound reads columns
            // 7, 11 and 13 (件数, 米数小计, 金额) by index.
            dt.Columns.Add(new DataColumn("编号", typeof(string)));
            dt.Columns.Add(new DataColumn("型号", typeof(string)));
            dt.Columns.Add(new DataColumn("商品名称", typeof(string)));
            dt.Columns.Add(new DataColumn("色别号", typeof(string)));
            dt.Columns.Add(new DataColumn("颜色", typeof(string)));
            dt.Columns.Add(new DataColumn("需要米数", typeof(string)));
            dt.Columns.Add(new DataColumn("已发米数", typeof(string)));
            dt.Columns.Add(new DataColumn("件数", typeof(string)));
            dt.Columns.Add(new DataColumn("每件米数", typeof(string)));
            dt.Columns.Add(new DataColumn("实际每件米数", typeof(string)));
            dt.Columns.Add(new DataColumn("BG_GoodsID", typeof(string)));
            dt.Columns.Add(new DataColumn("米数小计", typeof(string)));
            dt.Columns.Add(new DataColumn("单价", typeof(string)));
            dt.Columns.Add(new DataColumn("金额", typeof(string)));
            dt.AcceptChanges();

            // The notice number is put into the filter text with single quotes doubled, and detail
            // lines come back ordered by goods ID.
            string where = "TSND_ShipNumber='" + ShipNumber.Replace("'", "''") + "' order by TSND_GoodsID";

            DataSet ds = bus.GetShipNoticeDetailList(where);

            if (ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    //商品ID
                    int goodsID = Convert.ToInt32(ds.Tables[0].Rows[i]["BG_GoodsID"]);
                    //商品编码
                    string goodsCode = ds.Tables[0].Rows[i]["BG_GoodsCode"].ToString();
                    //商品名称
                    string goodsName = ds.Tables[0].Rows[i]["BG_GoodsName"].ToString();
                    //色别
                    string colorId = ds.Tables[0].Rows[i]["BG_ColorID"].ToString();
                    //颜色
                    string colorName = ds.Tables[0].Rows[i]["BG_ColorName"].ToString();
                    //件数
                    int numberBy = Convert.ToInt32(ds.Tables[0].Rows[i]["TSND_NumberBy"]);
                    //每件米数
                    decimal meterBy = Convert.ToDecimal(ds.Tables[0].Rows[i]["TSND_MeterBy"]);
                    //米数小计
                    decimal quantity = Convert.ToDecimal(ds.Tables[0].Rows[i]["TSND_Quantity"]);

                    //单价
                    decimal goodsPrice = Convert.ToDecimal(ds.Tables[0].Rows[i]["TSND_GoodsPrice"]);

                    // The actual per-piece meters are taken from the MeterBy and FactMeterBy app
                    // settings. When the line's per-piece meters, as text, equals MeterBy,
                    // FactMeterBy is used; otherwise the actual value is the same as the nominal
                    // one.
                    string mb_j = ConfigurationManager.AppSettings["MeterBy"];
                    string fb_j = ConfigurationManager.AppSettings["FactMeterBy"];
                    decimal fb = 0;

                    // The comparison is on strings, so decimal scale matters: a value of 50.00
                    // gives "50.00" and would not match a setting of "50".
                    if (meterBy.ToString() == mb_j)
                    {
                        fb = Convert.ToDecimal(fb_j);
                    }
                    else
                    {
                        fb = Convert.ToDecimal(ds.Tables[0].Rows[i]["TSND_MeterBy"]);
                    }

                    T_ShipNoticeDetailsBus tsdb = new T_ShipNoticeDetailsBus();

                    //发货通知单已发数量
                    string shippedQuantity = tsdb.GetShipQuantityByShipID(Convert.ToInt32(ds.Tables[0].Rows[i]["TSND_ShipNoticeDetailID"]));
                    //已发
                    string outShippedQuantity = tsdb.GetOutSumQuantityByShipGoodID(ShipNumber, goodsID);

                    //金额
                    decimal sumMoney = quantity * goodsPrice;
                    // Values follow the column order above. 编号 counts from 1, and the amount is
                    // quantity × price rounded to 2 decimals, for example 150 × 12.345 = 1851.75.
                    dt.Rows.Add(i + 1, goodsCode, goodsName, colorId, colorName, shippedQuantity, outShippedQuantity, numberBy, meterBy, fb, goodsID, quantity, goodsPrice, decimal.Round(sumMoney, 2).ToString());
                }
            }

            // The table is kept in session so the copy, delete, edit and save handlers can work on
            // it in later postbacks.
            Session["OutDetails"] = dt;
            gvList.DataSource = Session["OutDetails"];
            gvList.DataBind();
        }
    }
    #endregion

    #region 复制行
    /// <summary>
    /// Exactly one row must be checked. That row is appended again with all its values and a new 编号
    /// one above the current highest.
    /// </summary>
    protected void imgbtnCopy_Click(object sender, ImageClickEventArgs e)
    {
        if (Session["OutDetails"] != null)
        {
            DataTable dt = (DataTable)Session["OutDetails"];
            int q = 0;

            for (int i = 0; i < gvList.Rows.Count; i++)
            {
                CheckBox cbx = (CheckBox)gvList.Rows[i].FindControl("cbx");

                if (cbx != null && cbx.Checked)
                {
                    q++;
                }
            }

            // Zero or several checked rows give an alert, and the table is left as it is.
            if (q == 1)
            {
                for (int i = 0; i < gvList.Rows.Count; i++)
                {
                    CheckBox cbx = (CheckBox)gvList.Rows[i].FindControl("cbx");
                    HiddenField hif = (HiddenField)gvList.Rows[i].FindControl("lblRowID");

                    if (cbx != null && cbx.Checked)
                    {
                        // Finds the highest 编号 by joining the values with commas and parsing them
                        // back. Rows numbered 1, 2 and 4 give x = 4, so the copy gets 5, and
                        // numbers stay unique after deletions.
                        string bh = "";
                        foreach (DataRow dr in dt.Rows)
                        {
                            bh += dr["编号"].ToString() + ",";
                        }
                        bh = bh.Substring(0, bh.Length - 1);

                        string[] newArray = bh.Split(',');
                        int x = Convert.ToInt32(newArray[0]);
                        for (int j = 0; j <= newArray.Length - 1; j++)
                        {
                            if (Convert.ToInt32(newArray[j]) > x)
                            {
                                x = Convert.ToInt32(newArray[j]);
                            }
                        }

                        // The row is found through the 编号 held in the grid row's lblRowID hidden
                        // field.
                        DataRow[] drs = dt.Select("编号 = " + hif.Value + " ");
                        if (drs.Length == 1)
                        {
                            dt.Rows.Add(x + 1, drs[0]["型号"], drs[0]["商品名称"], drs[0]["色别号"], drs[0]["颜色"], drs[0]["需要米数"], drs[0]["已发米数"], drs[0]["件数"], drs[0]["每件米数"], drs[0]["实际每件米数"], drs[0]["BG_GoodsID"], drs[0]["米数小计"], drs[0]["单价"], drs[0]["金额"]);
                            dt.AcceptChanges();
                        }
                    }
                }

                //重新绑定
                Session["OutDetails"] = dt;
                gvList.DataSource = Session["OutDetails"];
                gvList.DataBind();
            }
            else
            {
                ScriptManager.RegisterStartupScript(Page, GetType(), "info", "alert('请选择一个商品进行复制行的操作');", true);
                return;
            }
        }
    }
    #endregion

    #region 删除行
    /// <summary>
    /// Removes every checked row, matching each grid row to a table row by the 编号 in lblRowID.
    /// Nothing is renumbered, so gaps in 编号 remain.
    /// </summary>
    protected void imgbtnDelete_Click(object sender, ImageClickEventArgs e)
    {
        if (Session["OutDetails"] != null)
        {
            DataTable dt = (DataTable)Session["OutDetails"];

            for (int i = 0; i < gvList.Rows.Count; i++)
            {
                CheckBox cbx = (CheckBox)gvList.Rows[i].FindControl("cbx");
                HiddenField hif = (HiddenField)gvList.Rows[i].FindControl("lblRowID");

                if (cbx != null && cbx.Checked)
                {
                    DataRow[] drs = dt.Select("编号 = " + hif.Value + " ");
                    if (drs.Length == 1)
                    {
                        drs[0].Delete();
                        dt.AcceptChanges();
                    }
                }
            }

            //重新绑定
            Session["OutDetails"] = dt;
            gvList.DataSource = Session["OutDetails"];
            gvList.DataBind();
        }
    }
    #endregion

    #region 行数据绑定
    /// <summary>
    /// Runs once per grid row during each DataBind. Data rows get the piece-count change handler
    /// and add to the totals, and the footer then shows the sums.
    /// </summary>
    protected void gvList_RowDataBound(object sender, GridViewRowEventArgs e)
    {

        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            TextBox txtTOD_NumberBy = e.Row.FindControl("txtTOD_NumberBy") as TextBox;
            txtTOD_NumberBy.TextChanged += new EventHandler(txtTOD_NumberBy_TextChanged);

            DataRowView rowv = (DataRowView)e.Row.DataItem;
            // A blank piece count adds 0. The subtotal (index 11) and amount (index 13) must parse
            // as decimals.
            GetTotalNumber += rowv[7].ToString() == "" ? 0 : Convert.ToInt32(rowv[7]);
            GetTotalMeter += Convert.ToDecimal(rowv[11]);
            GetTotalMoney += Convert.ToDecimal(rowv[13]);
        }
        if (e.Row.RowType == DataControlRowType.Footer)
        {
            // Footer cells 7, 9 and 11 receive the totals; the meters and money are formatted by
            // DecimalToString2.
            e.Row.Cells[7].Text = "总件数:" + GetTotalNumber.ToString();
            e.Row.Cells[9].Text = "总米数:" + GetTotalMeter.DecimalToString2();
            e.Row.Cells[11].Text = "总金额:" + GetTotalMoney.DecimalToString2();
        }

    }
    #endregion

    /// <summary>
    /// Recomputes one row when its piece count box changes, then rebinds so the grid and footer
    /// totals reflect the new values.
    /// </summary>
    protected void txtTOD_NumberBy_TextChanged(object sender, EventArgs e)
    {
        if (Session["OutDetails"] != null)
        {
            DataTable dt = (DataTable)Session["OutDetails"];
            TextBox txtChange = (TextBox)sender;
            // The grid row is found from the text box's naming container, and the table row from
            // the 编号 in that row's hfID field.
            GridViewRow gvr = (GridViewRow)txtChange.NamingContainer;

            HiddenField hif = (HiddenField)gvList.Rows[gvr.RowIndex].FindControl("hfID");
            TextBox txtL = (TextBox)gvList.Rows[gvr.RowIndex].FindControl("txtTOD_NumberBy");

            DataRow[] drs = dt.Select("编号 = " + hif.Value + " ");
            if (drs.Length == 1)
            {
                // The new piece count goes into the row first. The subtotal, actual meters and
                // amount are then all recomputed from it.
                // A count that is not a whole number goes in blank, as a cleared box does.
                int numberBy;
                drs[0]["件数"] = int.TryParse(txtL.Text, out numberBy) ? txtL.Text : "";

                decimal meterBy = Convert.ToDecimal(drs[0]["每件米数"]);
                // TryParse leaves numberBy at 0 on failure, so a blank or invalid count gives a
                // subtotal of 0. For example, 4 × 50 gives 200.
                drs[0]["米数小计"] = (numberBy * meterBy).ToString();

                string mb_j = ConfigurationManager.AppSettings["MeterBy"];
                string fb_j = ConfigurationManager.AppSettings["FactMeterBy"];
                decimal fb = 0;
                // Same MeterBy/FactMeterBy rule as when the table is built, so the actual
                // per-piece value is reset on every edit.
                if (meterBy.ToString() == mb_j)
                {
                    fb = Convert.ToDecimal(fb_j);
                }
                else
                {
                    fb = meterBy;
                }
                drs[0]["实际每件米数"] = fb;

                decimal sumMoney = 0;
                sumMoney = Convert.ToDecimal(drs[0]["米数小计"]) * Convert.ToDecimal(drs[0]["单价"]);
                // The amount is the subtotal × price rounded to 2 decimals; for example, 200 ×
                // 12.5 = 2500.00.
                drs[0]["金额"] = Decimal.Round(sumMoney, 2);
                drs[0].AcceptChanges();
                dt.AcceptChanges();
                Session["OutDetails"] = dt;
                gvList.DataSource = Session["OutDetails"];
                gvList.DataBind();
            }
        }
    }
}
