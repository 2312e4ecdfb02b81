/*
 * Builds a purchase receipt from an outstanding purchase order. Choosing an order fills the
 * supplier fields and loads the order's lines into a DataTable. That table is kept in
 * Session["InDetails"] and bound to gvList. Copy, delete and piece-count edits each change that
 * session table and rebind the grid, and row binding sums the footer totals. On save, lines with a
 * blank piece count are dropped and the remaining metres are checked against the order's total.
 * The header is then written, followed by its detail lines.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VTSoft.Utility;
using Library.BLL;

/// <summary>
/// Marking the page with IRequiresSessionState gives it read and write session access, which it
/// needs to keep the line table in Session["InDetails"] across postbacks.
/// </summary>
public class Module_PurchaseReceive_InAdd : CheckPage, System.Web.SessionState.IRequiresSessionState
{
    protected DropDownList ddlRsPurchase;
    protected Panel Pane01;
    protected TextBox txtTI_InNumber;
    protected TextBox txtTI_SupplierName;
    /// <summary>
    /// Holds the supplier ID of the chosen order. It is filled in
    /// ddlRsPurchase_SelectedIndexChanged and parsed to an int on save, and the save reaches that
    /// parse only after an order has filled the session table.
    /// </summary>
    protected HiddenField hifGongYing;
    /// <summary>
    /// Shows the order's total metres and already-received metres, as HTML built in
    /// ddlRsPurchase_SelectedIndexChanged.
    /// </summary>
    protected Literal litMes;
    protected DropDownList ddlStore;
    protected RequiredFieldValidator RequiredFieldValidator2;
    protected DropDownList ddlTI_CreateUser;
    protected RequiredFieldValidator RequiredFieldValidator4;
    protected TextBox txtTI_OriginalNumber;
    protected TextBox txtTI_Remarks;
    protected ImageButton imgbtnCopy;
    protected ImageButton imgbtnDelete;
    protected GridView gvList;
    protected Button btnAdd;
    protected Button btnReturn;
    protected Panel Pane02;

    /// <summary>
    /// Typed access to the current request's profile.
    /// </summary>
    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }
    protected System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }

    /// <summary>
    /// Setup runs only on the first request; later postbacks keep list items and selections through
    /// view state.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.IsPostBack)
        {
            S_UsersBus bll = new S_UsersBus();
            // Users without this page's permission code are moved to the error page before any
            // list is filled, and the return stops the rest of the setup.
            if (!bll.CheckPagePermission("S004M006F001"))
            {
                Server.Transfer("~/wrong.aspx");
                return;
            }

            T_PurchaseBus bll1 = new T_PurchaseBus();
            T_InBus bllIn = new T_InBus();
            DataSet ds = bll1.GetNeedToReceivePurchase();
            ddlRsPurchase.Items.Clear();
            ddlRsPurchase.DataSource = ds;
            ddlRsPurchase.DataTextField = "TP_PurchaseNumber";
            ddlRsPurchase.DataValueField = "TP_PurchaseNumber";
            ddlRsPurchase.DataBind();
            // The blank-valued first item is what ddlRsPurchase_SelectedIndexChanged treats as no
            // order chosen.
            ddlRsPurchase.Items.Insert(0, new ListItem("请选择", ""));
            // Proposes a new receipt number. The user may edit it, and the trimmed text becomes
            // TI_InNumber and every saved line's TID_InNumber.
            txtTI_InNumber.Text = bllIn.GetCGSHDNumber();



            BindStore();
            BindUsers();
            // Preselects the current user's store and the current user. This has to follow
            // BindStore and BindUsers so the value can match an item already in the list.
            ddlStore.SelectedValue = bll.GetUserData.SU_StoresID.ToString();
            // Drops any line table left from an earlier visit, so save, copy, delete and edits do
            // nothing until an order is chosen.
            Session["InDetails"] = null;
            ddlTI_CreateUser.SelectedValue = bll.GetUserData.SU_UserID;
        }
    }


    /// <summary>
    /// Appends one item per store row, with the name as text and the ID as value. Items are added
    /// rather than replaced, so this relies on running once per first load.
    /// </summary>
    protected void BindStore()
    {
        B_StoresBus b_StoresBus = new B_StoresBus();
        DataSet ds = b_StoresBus.GetAllList();
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            this.ddlStore.Items.Add(new ListItem(dr["BS_StoresName"].ToString(), dr["BS_StoresID"].ToString()));
        }
    }

    /// <summary>
    /// Same pattern for users: the real name is shown and the user ID is the value.
    /// </summary>
    protected void BindUsers()
    {
        S_UsersBus userBus = new S_UsersBus();
        DataSet ds = userBus.GetAllList();
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            this.ddlTI_CreateUser.Items.Add(new ListItem(dr["SU_RealName"].ToString(), dr["SU_UserID"].ToString()));
        }
    }

    /// <summary>
    /// Saves only when these checks pass, in this order: a store is selected, the order is not
    /// already over-received, a line table exists, at least one line has a piece count, and the new
    /// metres fit the order total.
    /// </summary>
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        if ((ddlStore.SelectedValue != ""))
        {
            T_PurchaseBus bll_TPR = new T_PurchaseBus();
            // Both totals are for the selected order and are converted to decimal so the
            // comparisons below are numeric.
            decimal needPurchaseQuantity = Convert.ToDecimal(bll_TPR.GetPurchaseSumQuantity(this.ddlRsPurchase.SelectedValue));
            decimal have_In_quantity = Convert.ToDecimal(bll_TPR.GetPurchaseSumInQuantity(this.ddlRsPurchase.SelectedValue));
            // Rejects up front an order whose received metres already exceed its ordered metres.
            if ((needPurchaseQuantity >= have_In_quantity))
            {
                // With no line table (no order chosen since the first load) the click ends without
                // any message.
                if (Session["InDetails"] != null)
                {
                    T_InBus bll = new T_InBus();
                    Library.Model.T_InModel model = new Library.Model.T_InModel();
                    model.TI_ApprovalStatus = "未审批";
                    model.TI_ApprovalTime = System.DateTime.Now;
                    model.TI_ApprovalUser = "";
                    model.TI_CashDiscount = 0;
                    model.TI_CheckTime = System.DateTime.Now;
                    model.TI_CheckUser = "";
                    model.TI_Created = System.DateTime.Now;
                    model.TI_CreatedBy = Context.User.Identity.Name;
                    model.TI_CreateUser = ddlTI_CreateUser.SelectedValue;
                    model.TI_InNumber = txtTI_InNumber.Text.Trim();
                    model.TI_InStatus = "0";
                    model.TI_InType = "采购收货单";
                    model.TI_IsPrint = false;
                    model.TI_Modified = System.DateTime.Now;
                    model.TI_ModifiedBy = Context.User.Identity.Name;
                    model.TI_OriginalNumber = txtTI_OriginalNumber.Text.Trim();
                    model.TI_PaymentWay = "";
                    model.TI_Remarks = txtTI_Remarks.Text.Trim();
                    model.TI_ReturnReasons = "";
                    model.TI_SumMoney = 0;
                    // The supplier ID comes from the hidden field set when the order was chosen.
                    // The warehouse name and ID both come from the selected ddlStore item.
                    model.TI_SupplierID = Convert.ToInt32(hifGongYing.Value);
                    model.TI_SupplierName = txtTI_SupplierName.Text.Trim();
                    model.TI_WareHouse = ddlStore.SelectedItem.Text.Trim();
                    model.TI_WareHouseID = Convert.ToInt32(ddlStore.SelectedValue);
                    model.TI_YuShouKuan = 0;
                    DataTable dt = (DataTable)Session["InDetails"];

                    // Blank piece counts are deleted here and removed for good by AcceptChanges
                    // below; the loop runs over a copy of the rows, as deleting a row that was
                    // never accepted takes it out of the collection at once.
                    foreach (DataRow dr in dt.Select())
                    {
                        if (string.IsNullOrEmpty(dr["件数"].ToString()))
                        {
                            dr.Delete();
                        }
                    }
                    dt.AcceptChanges();
                    // If every line had a blank piece count, nothing is saved and the user is
                    // asked to complete the form.
                    if (dt.Rows.Count > 0)
                    {
                        decimal sumP = 0;
                        foreach (DataRow dr in dt.Rows)
                        {
                            // Adds pieces times metres per piece for each remaining line. For
                            // example, lines of 3 × 50 and 2 × 25 give 200.
                            sumP = sumP + (Convert.ToInt32(dr["件数"])) * (Convert.ToDecimal(dr["每件米数"]));
                        }
                        // Example: with an order total of 1000 and 700 already received, a sum of
                        // 200 gives 900 and saves. A sum of 350 gives 1050 and shows the
                        // over-limit alert instead.
                        if (needPurchaseQuantity >= have_In_quantity + sumP)
                        {
                            // The header row is written first. Detail lines are added only when
                            // Add returns a positive value; otherwise the user is alerted and the
                            // browser steps back one page.
                            if (bll.Add(model) > 0) //添加表头采购收货表
                            {
                                foreach (DataRow dr in dt.Rows)
                                {

                                    #region 添加采购详细单
                                    T_InDetailsBus bllDetails = new T_InDetailsBus();
                                    Library.Model.T_InDetailsModel modelDetails = new Library.Model.T_InDetailsModel();
                                    // Lines with a blank piece count or blank metres per piece are
                                    // skipped rather than saved.
                                    if ((dr["件数"].ToString().Trim().Length > 0) && (dr["每件米数"].ToString().Trim().Length > 0))
                                    {
                                        modelDetails.TID_Created = System.DateTime.Now;
                                        modelDetails.TID_CreatedBy = Context.User.Identity.Name;
                                        modelDetails.TID_GoodsID = Convert.ToInt32(dr["BG_GoodsID"].ToString());
                                        modelDetails.TID_GoodsPrice = Convert.ToDecimal(dr["单价"]);
                                        modelDetails.TID_InNumber = model.TI_InNumber;
                                        modelDetails.TID_MeterBy = Convert.ToDecimal(dr["每件米数"]);
                                        modelDetails.TID_Modified = System.DateTime.Now;
                                        modelDetails.TID_ModifiedBy = Context.User.Identity.Name;
                                        modelDetails.TID_NumberBy = Convert.ToInt32(dr["件数"]);
                                        // Uses the same formula as sumP, so the saved quantities
                                        // add up to the total checked above.
                                        modelDetails.TID_Quantity = (Convert.ToInt32(dr["件数"])) * (Convert.ToDecimal(dr["每件米数"]));
                                        modelDetails.TID_UnitName = "米";
                                        bllDetails.Add(modelDetails); //采购单详细加入
                                    }
                                    #endregion


                                }
                                // With the table cleared, another click on save does nothing until
                                // a new order is chosen.
                                Session["InDetails"] = null;

                                // Passes the original number, which
                                // ddlRsPurchase_SelectedIndexChanged set to the chosen order's
                                // TP_PurchaseNumber.
                                bll_TPR.UpPurchseStateInsertUpdate(model.TI_OriginalNumber);

                                // The script alerts first and then navigates to Default.aspx.
                                this.ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('采购收货单添加成功');window.location.href='Default.aspx';</script>");

                            }
                            else
                            {
                                this.ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('输入的采购收货单单号已存在，请检查后重新输入');history.go(-1);</script>");
                                return;
                            }
                        }
                        else
                        {
                            // No redirect happens here, so the user stays on the page, and blank
                            // lines have already been removed from the session table.
                            this.ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('准备添加的采购收货单总米数与已经采购收货的米数之和，大于采购单总米数，无法保存');</script>");
                        }

                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "nodata", "alert('请将信息填写完整后保存');", true);

                    }
                }
            }
            else
            {
                // Reached when received metres already exceed the ordered metres for the selected
                // order.
                this.ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('采购收货单总米数大于采购订单总米数，无法保存');</script>");
            }

        }
        else
        {
            // An empty store value stops the save before any total is fetched.
            this.ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('请先选择门店');</script>");
        }

    }

    /// <summary>
    /// Leaves without saving. The line table stays in session until the next first load clears it
    /// or a new order choice replaces it.
    /// </summary>
    protected void btnReturn_Click(object sender, EventArgs e)
    {
        Response.Redirect("Default.aspx");
    }

    /// <summary>
    /// Choosing a real order hides Pane01 and shows Pane02, fills the supplier fields, shows the
    /// totals and builds a new line table. Choosing the blank item changes nothing.
    /// </summary>
    protected void ddlRsPurchase_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (this.ddlRsPurchase.SelectedValue != "")
        {
            Pane01.Visible = false;
            Pane02.Visible = true;

            T_PurchaseBus bll = new T_PurchaseBus();
            string purchaseNumber = this.ddlRsPurchase.SelectedValue;
            
            // When no model comes back, the supplier fields keep their earlier text, but the lines
            // are still loaded below.
            Library.Model.T_PurchaseModel model = bll.GetModel(purchaseNumber);
            if (model != null)
            {
                this.txtTI_SupplierName.Text = model.TP_SupplierName;
                this.txtTI_OriginalNumber.Text = model.TP_PurchaseNumber;
                this.txtTI_SupplierName.Text = model.TP_SupplierName;
                this.hifGongYing.Value = model.TP_SupplierID.ToString();
            }

            //------------------消息提示------------
            string messageStr = "";
            // Both totals are concatenated exactly as returned, with no number formatting.
            messageStr = messageStr + "采购单米数：<font color='red'>" + bll.GetPurchaseSumQuantity(purchaseNumber) + "</font>&nbsp;&nbsp;";
            messageStr = messageStr + "已采购收货米数：<font color='red'>" + bll.GetPurchaseSumInQuantity(purchaseNumber) + "</font>";
            this.litMes.Text = messageStr;

            //-------------------------绑定明细数据到GridVIew--------------------

            DataTable dt = new DataTable();
            #region 表头添加
            // Every column is typed string, so the numbers added below are stored as text and
            // later parsed with Convert. Column order matters because gvList_RowDataBound reads
            // positions 7, 10 and 12.
            dt.Columns.Add(new DataColumn("编号", typeof(string))); //0
            dt.Columns.Add(new DataColumn("型号", typeof(string))); //1
            dt.Columns.Add(new DataColumn("商品名称", typeof(string))); //2
            dt.Columns.Add(new DataColumn("色别号", typeof(string))); //3
            dt.Columns.Add(new DataColumn("颜色", typeof(string))); //4
            dt.Columns.Add(new DataColumn("需要米数", typeof(string)));  //5
            dt.Columns.Add(new DataColumn("已收米数", typeof(string))); //6
            dt.Columns.Add(new DataColumn("件数", typeof(string))); //7
            dt.Columns.Add(new DataColumn("每件米数", typeof(string))); //8
            dt.Columns.Add(new DataColumn("BG_GoodsID", typeof(string))); //9
            dt.Columns.Add(new DataColumn("米数小计", typeof(string))); //10
            dt.Columns.Add(new DataColumn("单价", typeof(string))); //11
            dt.Columns.Add(new DataColumn("金额", typeof(string)));//12
            dt.AcceptChanges();
            #endregion

            // iRow gives each line a 编号 counting up from 1. Copy, delete and piece-count edits all
            // find rows by this number.
            int iRow = 0; //初始化初始ID

            // Single quotes are doubled before the order number goes into the filter text passed
            // to GetPurchaseDetailList.
            string strWhere = "TPD_PurchaseNumber='" + purchaseNumber.Replace("'", "''") + "' order by TPD_GoodsID";
            DataSet ds = bll.GetPurchaseDetailList(strWhere);
            if (ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {

                    //填充数据集
                    int goodsID = Convert.ToInt32(ds.Tables[0].Rows[i]["BG_GoodsID"]);
                    string goodsCode = ds.Tables[0].Rows[i]["BG_GoodsCode"].ToString();
                    string goodsName = ds.Tables[0].Rows[i]["BG_GoodsName"].ToString();
                    string colorID = ds.Tables[0].Rows[i]["BG_ColorID"].ToString();
                    string colorName = ds.Tables[0].Rows[i]["BG_ColorName"].ToString();
                    int needNumber = Convert.ToInt32(ds.Tables[0].Rows[i]["TPD_NumberBy"]);
                    decimal meterBy = Convert.ToDecimal(ds.Tables[0].Rows[i]["TPD_MeterBy"]);
                    // Ordered metres for the line. For example, 4 pieces × 30 give 120, and money
                    // is then 120 × price.
                    decimal needMeter = needNumber * meterBy;
                    // These per-line totals come back as strings, and an empty string is stored as
                    // 0 in the row below.
                    string needPurchaseQuantity = bll.GetPurchaseQuantityByPurchaseDetailID(Convert.ToInt32(ds.Tables[0].Rows[i]["TPD_PurchaseDetailID"]));
                    string have_In_quantity = bll.GetInSumQuantityByGoodsID(purchaseNumber, goodsID, meterBy);
                    decimal price = Convert.ToDecimal(ds.Tables[0].Rows[i]["TPD_GoodsPrice"]);
                    decimal money = needMeter * price; //金额初始化

                    // The initial 件数 is the order's own piece count, so an unedited line would
                    // receive the full ordered pieces.
                    dt.Rows.Add(new object[] { iRow + 1, goodsCode, goodsName, colorID, colorName, 
                            needPurchaseQuantity == "" ? new decimal(0) : Convert.ToDecimal(needPurchaseQuantity), //需要米数
                            have_In_quantity == "" ? new decimal(0) : Convert.ToDecimal(have_In_quantity), //已收米数
                            needNumber, //需要件数
                            meterBy, //每件米数
                             goodsID, needMeter, price,money }); //商品ID
                    iRow = iRow + 1;


                }

            }
            // The new table replaces any earlier one, dropping copies and edits made for a
            // previously chosen order.
            Session["InDetails"] = dt;
            this.gvList.DataSource = Session["InDetails"];
            this.gvList.DataBind();

        }
    }

    #region AddRow
    /// <summary>
    /// Duplicates exactly one ticked line as a new line with the next free 编号. Ticking none, or
    /// more than one, gives an alert instead.
    /// </summary>
    protected void imgbtnCopy_Click(object sender, ImageClickEventArgs e)
    {
        if (Session["InDetails"] != null)
        {
            DataTable dt2 = (DataTable)Session["InDetails"];
            int iNum = 0;
            // This first pass only counts ticked rows; the second pass finds that row and copies
            // it.
            for (int i = 0; i < gvList.Rows.Count; i++)
            {
                CheckBox cb = (CheckBox)gvList.Rows[i].FindControl("cbx");
                HiddenField hfid = (HiddenField)gvList.Rows[i].FindControl("lblRowID");
                if ((cb != null) && (cb.Checked))
                {
                    iNum = iNum + 1;
                }
            }
            if (iNum == 1) //只复制一行的情况下操作
            {
                for (int i = 0; i < gvList.Rows.Count; i++) //遍历列表 查找要复制的行
                {
                    CheckBox cb = (CheckBox)gvList.Rows[i].FindControl("cbx");
                    HiddenField hfid = (HiddenField)gvList.Rows[i].FindControl("lblRowID");
                    if ((cb != null) && (cb.Checked)) //找到要复制的行
                    {
                        string s = "";
                        // Collects every 编号 into a comma list and scans it for the largest. For
                        // example, numbers 1, 2, 3, 5 give max 5, so the copy gets 6 even if a
                        // smaller number was freed by a deletion.
                        foreach (DataRow dr in dt2.Rows)
                        {
                            s = s + dr["编号"].ToString() + ",";
                        }
                        s = s.Substring(0, s.Length - 1);
                        string[] temp = s.Split(',');
                        int max = Convert.ToInt32(temp[0]);
                        for (int j = 0; j <= temp.Length - 1; j++)
                        {
                            if (Convert.ToInt32(temp[j]) > max)
                            {
                                max = Convert.ToInt32(temp[j]);
                            }
                        }

                        //------Copy------

                        DataRow[] drCopy = dt2.Select("编号 = " + hfid.Value + " ");
                        // The copy keeps every value, including piece count, subtotal and amount;
                        // only 编号 changes.
                        if (drCopy.Length == 1)
                        {
                            dt2.Rows.Add(new object[]{max+1,drCopy[0]["型号"],drCopy[0]["商品名称"],
                                drCopy[0]["色别号"],
                                drCopy[0]["颜色"],
                                drCopy[0]["需要米数"],
                                drCopy[0]["已收米数"],
                                drCopy[0]["件数"],
                                drCopy[0]["每件米数"],
                                drCopy[0]["BG_GoodsID"],
                                drCopy[0]["米数小计"],
                                drCopy[0]["单价"],
                                drCopy[0]["金额"] });
                          dt2.AcceptChanges();
                        }

                    }
                }
                // Rebinding makes the new line appear in the grid and in the footer totals.
                Session["InDetails"] = dt2;
                this.gvList.DataSource = Session["InDetails"];
                this.gvList.DataBind();
            }
            else
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "info", "alert('请选择一个商品进行复制行的操作');", true);
                return;
            }
        }


    }
    #endregion

    #region Delete Row
    /// <summary>
    /// Removes every ticked line from the session table by its 编号, then rebinds. The grid rows were
    /// bound before any deletion, so each hidden field still names a row in the table.
    /// </summary>
    protected void imgbtnDelete_Click(object sender, ImageClickEventArgs e)
    {
        if (Session["InDetails"] != null)
        {
            DataTable dt2 = (DataTable)Session["InDetails"];
            for (int i = 0; i < gvList.Rows.Count; i++)
            {
                CheckBox cb = (CheckBox)gvList.Rows[i].FindControl("cbx");
                HiddenField hfid = (HiddenField)gvList.Rows[i].FindControl("lblRowID");
                if ((cb != null) && (cb.Checked))
                {
                    DataRow[] drDelete = dt2.Select("编号 = " + hfid.Value + "");
                    if (drDelete.Length == 1)
                    {
                        drDelete[0].Delete();
                        // Accepting right after Delete takes the row out of the table at once, so
                        // a later Select no longer sees it.
                        dt2.AcceptChanges();
                    }
                }

            }
            Session["InDetails"] = dt2;
            this.gvList.DataSource = Session["InDetails"];
            this.gvList.DataBind();
        }

    }
    #endregion

    #region 绑定文本框清空数据事件
    /// <summary>
    /// For each data row, attaches the piece-count change handler and adds the row to running
    /// totals. The header row resets those totals and the footer row writes them.
    /// </summary>
    protected void gvList_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            TextBox tbx = e.Row.FindControl("txtTID_NumberBy") as TextBox;
            tbx.TextChanged += new EventHandler(txtTID_NumberBy_TextChanged);
            DataRowView drv = (DataRowView)e.Row.DataItem;
            // Footer totals add up across rows while data is bound; the fields reset at the header
            // row, so each bind sums only what it binds.
            GetTotalNumber = GetTotalNumber + (drv[7].ToString() == "" ? 0 : Convert.ToInt32(drv[7]));
            // Positions 10 and 12 are 米数小计 and 金额. A blank 件数 at position 7 counts as zero pieces.
            GetTotalMeter += Convert.ToDecimal(drv[10]);
            GetTotalMoney += Convert.ToDecimal(drv[12]);  
        }
        if (e.Row.RowType == DataControlRowType.Header)
        {
            GetTotalNumber = 0;
            GetTotalMeter = 0;
            GetTotalMoney = 0;
        }
        if (e.Row.RowType == DataControlRowType.Footer)
        {
            // Footer cells 7, 9 and 11 are grid cells, not table columns. Metres and money are
            // formatted through WebUtility.DecimalToString2.
            e.Row.Cells[7].Text = "总件数:" + GetTotalNumber;
            e.Row.Cells[9].Text = "总米数:" + WebUtility.DecimalToString2(GetTotalMeter);
            e.Row.Cells[11].Text = "总金额:" + WebUtility.DecimalToString2(GetTotalMoney);
        }
    }

    /// <summary>
    /// Running footer totals: reset at the header row, added to per data row and read at the footer
    /// row.
    /// </summary>
    public int GetTotalNumber;
    public decimal GetTotalMeter; 
    public decimal GetTotalMoney;
    /// <summary>
    /// Recomputes one line after its piece count box changes: it stores the count, the metres
    /// subtotal and the amount, then rebinds.
    /// </summary>
    protected void txtTID_NumberBy_TextChanged(object sender, EventArgs e)
    {
        if (Session["InDetails"] != null)
        {
            DataTable dt2 = (DataTable)Session["InDetails"];
            TextBox tb = (TextBox)sender;
            // The text box's naming container is its grid row, which gives the row index used to
            // find the sibling controls.
            GridViewRow gvr = (GridViewRow)tb.NamingContainer;
            int index = gvr.RowIndex;
            // Reads the row's "hfID" hidden field to get the 编号 used to find the table row.
            HiddenField hfid = (HiddenField)gvList.Rows[gvr.RowIndex].FindControl("hfID");
            TextBox txtTID_NumberByNameNew = (TextBox)gvList.Rows[gvr.RowIndex].FindControl("txtTID_NumberBy");
            DataRow[] drCopy = dt2.Select("编号 = " + hfid.Value + " ");
            if (drCopy.Length == 1)
            {
                int number;
                // Text that is not an integer stores a blank count, and number is left at 0 after
                // the failed TryParse.
                drCopy[0]["件数"] = int.TryParse(txtTID_NumberByNameNew.Text, out number) ? txtTID_NumberByNameNew.Text : "";

                // A blank or non-numeric piece count is kept blank and becomes zero here, but the
                // save removes lines whose count is blank.
                decimal meterBy = Convert.ToDecimal(drCopy[0]["每件米数"]);
                drCopy[0]["米数小计"] = (number * meterBy).ToString();

                // The subtotal is parsed back from its string. For example, 4 pieces of 25.5 give
                // 102.0, and at a price of 12 the amount is 1224.0.
                decimal money = Convert.ToDecimal(drCopy[0]["米数小计"]) * Convert.ToDecimal(drCopy[0]["单价"]);
                drCopy[0]["金额"] = money.ToString();

                drCopy[0].AcceptChanges();
                dt2.AcceptChanges();
                Session["InDetails"] = dt2;
                this.gvList.DataSource = Session["InDetails"];
                // Rebinding redraws the grid, so the footer totals are summed again from the
                // updated row.
                this.gvList.DataBind();
            }

        }
    }
    #endregion


}
