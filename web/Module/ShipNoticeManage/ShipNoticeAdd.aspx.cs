/*
 * Builds a shipping notice for one sales order. On first load it checks the page permission, then
 * fills the order list, the suggested notice number and the store list. Picking an order loads its
 * lines into a DataTable kept in Session["ShipNoticeDetails"]. That table backs gvList, and the
 * copy, delete and piece-count handlers edit it and rebind. Saving drops rows with an empty 件数,
 * checks the meters against the order's totals, and inserts the header and then its detail rows.
 * It then updates the order's state and writes the summed money back onto the header.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Library.Model;
using Library.BLL;
using System.Data;


public partial class Module_ShipNoticeManage_ShipNoticeAdd : CheckPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Setup runs only on the first request; on postbacks the dropdowns and the session table
        // carry the state.
        if (!Page.IsPostBack)
        {
            S_UsersBus Permission = new S_UsersBus();
            // Without the page permission the request is transferred to the error page and none of
            // the lists are loaded.
            if (!Permission.CheckPagePermission("S004M003F001"))
            {
                Server.Transfer("~/wrong.aspx");
                return;
            }
            //查询需要发货的销售订单
            T_OrdersBus ordersBus = new T_OrdersBus();
            DataSet ds = ordersBus.GetNeedToShipOrder();
            // The list is cleared before binding, and a "请选择" item with an empty value is inserted
            // at index 0 afterwards, so an empty SelectedValue means no order is picked.
            ddlShipOrder.Items.Clear();
            ddlShipOrder.DataSource = ds;
            ddlShipOrder.DataTextField = "TO_OrderNumber";
            ddlShipOrder.DataValueField = "TO_OrderNumber";
            ddlShipOrder.DataBind();
            ddlShipOrder.Items.Insert(0, new ListItem("请选择", ""));
            //发货通知单单号
            T_ShipNoticeBus ShipNotice = new T_ShipNoticeBus();
            // The notice number is suggested by the business layer. It is read back from this text
            // box at save time, so what the user leaves in it is what gets stored.
            txtTSN_ShipNumber.Text = ShipNotice.GetShipNumber();
            //绑定门店列表
            B_StoresBus Stores = new B_StoresBus();
            DataSet dsStore = Stores.GetAllList();
            // Each store becomes an item showing BS_StoresName with BS_StoresID as its value; the
            // value is parsed as the warehouse ID when saving.
            foreach (DataRow rowStore in dsStore.Tables[0].Rows)
            {
                ddlStore.Items.Add(new ListItem(rowStore["BS_StoresName"].ToString(), rowStore["BS_StoresID"].ToString()));
            }
            ddlStore.Items.Insert(0, new ListItem("请选择", ""));
            // Clears any detail table left in the session from an earlier visit, so a save can
            // only use lines loaded on this page.
            Session["ShipNoticeDetails"] = null;
        }
    }
    /// <summary>
    /// Appends every store to ddlStore without clearing it first and without adding the "请选择"
    /// placeholder.
    /// </summary>
    protected void BindStore()
    {
        B_StoresBus Stores = new B_StoresBus();
        DataSet dsStore = Stores.GetAllList();
        foreach (DataRow rowStore in dsStore.Tables[0].Rows)
        {
            ddlStore.Items.Add(new ListItem(rowStore["BS_StoresName"].ToString(), rowStore["BS_StoresID"].ToString()));
        }
    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        // The empty value belongs to the placeholder, so a store must be chosen before anything
        // else is checked.
        if (ddlStore.SelectedValue != "")
        {
            T_OrdersBus Orders = new T_OrdersBus();
            // Both totals are in meters: the first is the whole order, the second is what existing
            // shipping notices already cover for it.
            decimal sumQuantity = Convert.ToDecimal(Orders.GetOrderSumQuantity(ddlShipOrder.SelectedValue));//订单总米数
            decimal orderSumQuantity = Convert.ToDecimal(Orders.GetOrderSumShipNoticeQuantity(ddlShipOrder.SelectedValue));//关联该订单已通知发货的总米数
            // A new notice is only possible while the order is not yet fully covered. If the
            // session table is null, the click does nothing and shows no message.
            if (orderSumQuantity < sumQuantity)
            {
                if (Session["ShipNoticeDetails"] != null)
                {
                    T_ShipNoticeBus bllShipNotice = new T_ShipNoticeBus();
                    T_ShipNoticeModel mShipNotice = new T_ShipNoticeModel();
                    mShipNotice.TSN_Created = System.DateTime.Now;
                    mShipNotice.TSN_CreatedBy = this.User.Identity.Name;
                    // hifKeHu is filled with the customer ID when an order is selected in
                    // ddlShipOrder_SelectedIndexChanged.
                    mShipNotice.TSN_CustomerID = Convert.ToInt32(hifKeHu.Value);
                    mShipNotice.TSN_CustomerName = txtTSN_CustomerName.Text.Trim();
                    mShipNotice.TSN_Modified = System.DateTime.Now;
                    mShipNotice.TSN_ModifiedBy = this.User.Identity.Name;
                    mShipNotice.TSN_OrderNumber = txtTSN_OrderNumber.Text.Trim();
                    mShipNotice.TSN_Progress = "0";
                    mShipNotice.TSN_Remarks = txtTSN_Remarks.Text.Trim();
                    mShipNotice.TSN_ShipNumber = txtTSN_ShipNumber.Text.Trim();
                    // The total money starts at 0 and is replaced after the details are stored,
                    // using the sum the business layer computes for this notice number.
                    mShipNotice.TSN_SumMoney = 0;
                    mShipNotice.TSN_WareHouse = ddlStore.SelectedItem.Text.Trim();
                    mShipNotice.TSN_WareHouseID = Convert.ToInt32(ddlStore.SelectedValue);
                    mShipNotice.TSN_WhyStop = "";

                    DataTable dt = (DataTable)Session["ShipNoticeDetails"];
                    // Select() returns a separate array of rows, so deleting rows inside this loop
                    // does not disturb the enumeration. AcceptChanges below then removes the
                    // deleted rows for real, and Rows.Count only counts the lines that remain.
                    foreach (DataRow dr in dt.Select())
                    {
                        if (string.IsNullOrEmpty(dr["件数"].ToString()))
                        {
                            dr.Delete();
                        }
                    }
                    dt.AcceptChanges();
                    if (dt.Rows.Count > 0)
                    {
                        // Adds up the meters this notice would add. For example, rows of 2 × 50
                        // and 3 × 100 give 400.
                        decimal tempQuantity = 0;
                        foreach (DataRow dr in dt.Rows)
                        {
                            tempQuantity += Convert.ToInt32(dr["件数"]) * Convert.ToDecimal(dr["每件米数"]);
                        }
                        // Compares the order total with the meters already noticed plus this
                        // notice. With an order of 1000, 600 already noticed and 400 new, 1000 >=
                        // 1000 saves directly; with 500 new it is 1100 and the save goes to the
                        // else branch.
                        if (sumQuantity >= orderSumQuantity + tempQuantity)
                        {
                            // A result above 0 means the header was inserted. Otherwise the user
                            // is told the notice number already exists and the page goes back.
                            int _n = bllShipNotice.Add(mShipNotice);
                            if (_n > 0)//发货通知单添加成功
                            {
                                foreach (DataRow dr in dt.Rows)
                                {
                                    T_ShipNoticeDetailsBus bllShipNoticeDetails = new T_ShipNoticeDetailsBus();
                                    T_ShipNoticeDetailsModel mShipNoticeDetails = new T_ShipNoticeDetailsModel();
                                    // Rows where either the piece count or the meters per piece is
                                    // blank are skipped and produce no detail record.
                                    if (dr["件数"].ToString().Trim().Length > 0 && dr["每件米数"].ToString().Trim().Length > 0)
                                    {
                                        mShipNoticeDetails.TSND_Created = System.DateTime.Now;
                                        mShipNoticeDetails.TSND_CreatedBy = this.User.Identity.Name;
                                        mShipNoticeDetails.TSND_GoodsID = Convert.ToInt32(dr["BG_GoodsID"].ToString());
                                        mShipNoticeDetails.TSND_GoodsPrice = Convert.ToDecimal(dr["售价"]);
                                        mShipNoticeDetails.TSND_Modified = System.DateTime.Now;
                                        mShipNoticeDetails.TSND_MeterBy = Convert.ToDecimal(dr["每件米数"]);
                                        mShipNoticeDetails.TSND_ModifiedBy = this.User.Identity.Name;
                                        mShipNoticeDetails.TSND_NumberBy = Convert.ToInt32(dr["件数"]);
                                        // The stored quantity is the piece count times the meters
                                        // per piece, the same product summed into tempQuantity.
                                        mShipNoticeDetails.TSND_Quantity = Convert.ToInt32(dr["件数"]) * Convert.ToDecimal(dr["每件米数"]);
                                        mShipNoticeDetails.TSND_ShipNumber = mShipNotice.TSN_ShipNumber;
                                        mShipNoticeDetails.TSND_UnitName = "米";
                                        bllShipNoticeDetails.Add(mShipNoticeDetails);
                                    }
                                }
                                Session["ShipNoticeDetails"] = null;
                                // The order matters here. The details must be inserted before
                                // GetShipNoticeSumMoney is called, because the money is summed
                                // from this notice's stored lines and then written onto the header
                                // row.
                                bllShipNotice.UpOrderStateInsertUpdate(mShipNotice.TSN_OrderNumber);
                                decimal thisSumMoney = bllShipNotice.GetShipNoticeSumMoney(mShipNotice.TSN_ShipNumber);
                                S_UsersBus Users = new S_UsersBus();
                                // The notice number is placed in a quoted SQL literal, with each
                                // single quote doubled.
                                Users.UpdateTableFields("T_ShipNotice", "TSN_SumMoney=" + thisSumMoney + "", "TSN_ShipNumber='" + mShipNotice.TSN_ShipNumber.Replace("'", "''") + "'");
                                ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('发货通知单添加成功');window.location.href='Default.aspx';</script>");
                            }
                            else
                            {
                                ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('输入的发货通知单单号已存在，请检查后重新输入');history.go(-1);</script>");
                                return;
                            }
                        }
                        else
                        {
                            
                                // When the meters exceed the order total, the page registers a
                                // client call to relogin3 and stops unless hifsave holds something
                                // other than "0". In that case the notice is saved the same way as
                                // the branch above.
                                if (hifsave.Value == "0")
                                {
                                    Page.RegisterStartupScript("ggg",
                                        " <script>relogin3();</script>");
                                    return;
                                }
                                else
                                {
                                     int _n = bllShipNotice.Add(mShipNotice);
                                     if (_n > 0)//发货通知单添加成功
                                     {
                                         foreach (DataRow dr in dt.Rows)
                                         {
                                             T_ShipNoticeDetailsBus bllShipNoticeDetails = new T_ShipNoticeDetailsBus();
                                             T_ShipNoticeDetailsModel mShipNoticeDetails = new T_ShipNoticeDetailsModel();
                                             if (dr["件数"].ToString().Trim().Length > 0 && dr["每件米数"].ToString().Trim().Length > 0)
                                             {
                                                 mShipNoticeDetails.TSND_Created = System.DateTime.Now;
                                                 mShipNoticeDetails.TSND_CreatedBy = this.User.Identity.Name;
                                                 mShipNoticeDetails.TSND_GoodsID = Convert.ToInt32(dr["BG_GoodsID"].ToString());
                                                 mShipNoticeDetails.TSND_GoodsPrice = Convert.ToDecimal(dr["售价"]);
                                                 mShipNoticeDetails.TSND_Modified = System.DateTime.Now;
                                                 mShipNoticeDetails.TSND_MeterBy = Convert.ToDecimal(dr["每件米数"]);
                                                 mShipNoticeDetails.TSND_ModifiedBy = this.User.Identity.Name;
                                                 mShipNoticeDetails.TSND_NumberBy = Convert.ToInt32(dr["件数"]);
                                                 mShipNoticeDetails.TSND_Quantity = Convert.ToInt32(dr["件数"]) * Convert.ToDecimal(dr["每件米数"]);
                                                 mShipNoticeDetails.TSND_ShipNumber = mShipNotice.TSN_ShipNumber;
                                                 mShipNoticeDetails.TSND_UnitName = "米";
                                                 bllShipNoticeDetails.Add(mShipNoticeDetails);
                                             }
                                         }
                                         Session["ShipNoticeDetails"] = null;
                                         bllShipNotice.UpOrderStateInsertUpdate(mShipNotice.TSN_OrderNumber);
                                         decimal thisSumMoney = bllShipNotice.GetShipNoticeSumMoney(mShipNotice.TSN_ShipNumber);
                                         S_UsersBus Users = new S_UsersBus();
                                         Users.UpdateTableFields("T_ShipNotice", "TSN_SumMoney=" + thisSumMoney + "", "TSN_ShipNumber='" + mShipNotice.TSN_ShipNumber.Replace("'", "''") + "'");
                                         ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('发货通知单添加成功');window.location.href='Default.aspx';</script>");
                                     }
                                     else
                                     {
                                         ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('输入的发货通知单单号已存在，请检查后重新输入');history.go(-1);</script>");
                                         return;
                                     }
                                }
                          
                        }
                    }
                    else
                    {
                        // Reached when every row had an empty 件数, so nothing is left to save.
                        ScriptManager.RegisterStartupScript(this.Page, Page.GetType(), "nodata", "alert('请将信息填写完整后保存');", true);
                    }
                }
            }
            else
            {
                // Reached when the notices already cover the whole order total or more.
                ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('通知发货总米数大于订单总米数，无法保存');</script>");
            }
        }
        else
        {
            // Shown when the store dropdown is still on its placeholder.
            ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('请先选择门店');</script>");
        }
    }
    //返回
    protected void btnReturn_Click(object sender, EventArgs e)
    {
        // Leaves without saving; the session table is left as it is and cleared on the next first
        // load.
        Response.Redirect("Default.aspx");
    }
    //加载选中的销售订单
    protected void ddlShipOrder_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Ignores the placeholder item. Switching panels shows the detail area only once a real
        // order is chosen.
        if (ddlShipOrder.SelectedValue != "")
        {
            Pane01.Visible = false;
            Pane02.Visible = true;
            T_OrdersBus Orders = new T_OrdersBus();
            String OrderNumber = ddlShipOrder.SelectedValue;
            T_OrdersModel mOrders = Orders.GetModel(OrderNumber);
            if (mOrders != null)
            {
                txtTSN_OrderNumber.Text = mOrders.TO_OrderNumber;
                txtTSN_CustomerName.Text = mOrders.TO_CustomerName;
                hifKeHu.Value = mOrders.TO_CustomerID.ToString();
            }
            // The summary label shows the order's total meters and the meters already covered by
            // notices, the same two figures the save checks.
            string litStr = "销售订单总米数：<font color='red'>" + Orders.GetOrderSumQuantity(OrderNumber) + "</font>&nbsp;&nbsp;";
            litStr += "已通知发货总米数：<font color='red'>" + Orders.GetOrderSumShipNoticeQuantity(OrderNumber) + "</font>";
            litMes.Text = litStr;

            // Columns are added in this order because Rows.Add below and in the copy handler pass
            // values by position. gvList_RowDataBound also reads 件数 and 小计 by index, as 7 and 10.
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("编号", typeof(String)));
            dt.Columns.Add(new DataColumn("型号", typeof(String)));
            dt.Columns.Add(new DataColumn("商品名称", typeof(String)));
            dt.Columns.Add(new DataColumn("色别号", typeof(String)));
            dt.Columns.Add(new DataColumn("颜色", typeof(String)));
            dt.Columns.Add(new DataColumn("订单米数", typeof(String)));
            dt.Columns.Add(new DataColumn("通知发货米数", typeof(String)));
            dt.Columns.Add(new DataColumn("件数", typeof(String)));
            dt.Columns.Add(new DataColumn("每件米数", typeof(String)));
            dt.Columns.Add(new DataColumn("BG_GoodsID", typeof(String)));
            dt.Columns.Add(new DataColumn("小计", typeof(String)));
            dt.Columns.Add(new DataColumn("售价", typeof(String)));
            dt.AcceptChanges();
            // The order number is quoted with single quotes doubled, and the lines come back
            // ordered by goods ID.
            string strwhere = "TOD_OrderNumber='" + OrderNumber.Replace("'", "''") + "' order by TOD_GoodsID";
            DataSet dsOrderDetails = Orders.GetOrdersDetailList(strwhere);
            if (dsOrderDetails.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < dsOrderDetails.Tables[0].Rows.Count; i++)
                {
                    int BG_GoodsID = Convert.ToInt32(dsOrderDetails.Tables[0].Rows[i]["BG_GoodsID"]);
                    string BG_GoodsCode = dsOrderDetails.Tables[0].Rows[i]["BG_GoodsCode"].ToString();
                    string BG_GoodsName = dsOrderDetails.Tables[0].Rows[i]["BG_GoodsName"].ToString();
                    string BG_ColorID = dsOrderDetails.Tables[0].Rows[i]["BG_ColorID"].ToString();
                    string BG_ColorName = dsOrderDetails.Tables[0].Rows[i]["BG_ColorName"].ToString();
                    int TOD_NumberBy = Convert.ToInt32(dsOrderDetails.Tables[0].Rows[i]["TOD_NumberBy"]);
                    decimal TOD_MeterBy = Convert.ToDecimal(dsOrderDetails.Tables[0].Rows[i]["TOD_MeterBy"]);
                    decimal TOD_Quantity = Convert.ToDecimal(dsOrderDetails.Tables[0].Rows[i]["TOD_Quantity"]);
                    decimal TOD_GoodsPrice = Convert.ToDecimal(dsOrderDetails.Tables[0].Rows[i]["TOD_GoodsPrice"]);
                    T_OrderDetailsBus bllOrderDetails = new T_OrderDetailsBus();
                    // 订单米数 is looked up per order line. 通知发货米数 is what existing notices cover for
                    // the same order, goods and meters per piece.
                    string TOD_Quantity_str = bllOrderDetails.GetOrderQuantityByOrderDetailID(Convert.ToInt32(dsOrderDetails.Tables[0].Rows[i]["TOD_OrderDetailID"]));
                    string ShipNoticeSumQuantity_str = bllOrderDetails.GetShipNoticeSumQuantityByGoodID(OrderNumber, BG_GoodsID, TOD_MeterBy);
                    // 编号 runs 1..n and is the key that copy, delete and text-change use to find a
                    // row. 件数 starts at the order line's piece count and 小计 at the line's
                    // quantity.
                    dt.Rows.Add(i + 1, BG_GoodsCode, BG_GoodsName, BG_ColorID, BG_ColorName, TOD_Quantity_str, ShipNoticeSumQuantity_str, TOD_NumberBy, TOD_MeterBy, BG_GoodsID, TOD_Quantity, TOD_GoodsPrice);
                }
            }
            // The session table is the single source for the grid from here on. Every later
            // handler edits this table and rebinds gvList from it.
            Session["ShipNoticeDetails"] = dt;
            gvList.DataSource = Session["ShipNoticeDetails"];
            gvList.DataBind();
        }
    }

    //复制
    protected void imgbtnCopy_Click(object sender, ImageClickEventArgs e)
    {
        if (Session["ShipNoticeDetails"] != null)
        {
            DataTable dtOrderDetails = (DataTable)Session["ShipNoticeDetails"];
            int checkedCount = 0;
            // A first pass only counts the ticked rows, because copying is allowed for exactly one
            // row.
            for (int j = 0; j < gvList.Rows.Count; j++)
            {
                CheckBox cb = (CheckBox)gvList.Rows[j].FindControl("cbx");
                HiddenField hfRowID = (HiddenField)gvList.Rows[j].FindControl("lblRowID");
                if (cb != null && cb.Checked == true)
                {
                    checkedCount++;
                }
            }
            if (checkedCount == 1)
            {
                for (int i = 0; i < gvList.Rows.Count; i++)
                {
                    CheckBox cb = (CheckBox)gvList.Rows[i].FindControl("cbx");
                    HiddenField hfRowID = (HiddenField)gvList.Rows[i].FindControl("lblRowID");
                    if (cb != null && cb.Checked == true)
                    {
                        //行编号最大值
                        string strOldRowIDs = "";
                        // Finds the largest 编号 by joining all values with commas, splitting them
                        // again and keeping the maximum. For 编号 1, 2 and 3 it gives 3.
                        foreach (DataRow drr in dtOrderDetails.Rows)
                        {
                            strOldRowIDs += drr["编号"].ToString() + ",";
                        }
                        strOldRowIDs = strOldRowIDs.Substring(0, strOldRowIDs.Length - 1);

                        string[] strArrayOldRowIDs;
                        int MaxOldRowID;
                        strArrayOldRowIDs = strOldRowIDs.Split(',');
                        MaxOldRowID = Convert.ToInt32(strArrayOldRowIDs[0]);
                        for (int l = 0; l <= strArrayOldRowIDs.Length - 1; l++)
                        {
                            if (Convert.ToInt32(strArrayOldRowIDs[l]) > MaxOldRowID)
                            {
                                MaxOldRowID = Convert.ToInt32(strArrayOldRowIDs[l]);
                            }
                        }
                        DataRow[] myDataRow;
                        // Finds the source row through the 编号 held in the row's lblRowID hidden
                        // field.
                        myDataRow = dtOrderDetails.Select("编号 = " + hfRowID.Value + " ");
                        if (myDataRow.Length == 1)
                        {
                            // The copy gets 编号 MaxOldRowID + 1 and every other value of the source
                            // row. Copying row 2 of rows 1–3 adds row 4 with row 2's data, so one
                            // goods line can be split across several piece sizes.
                            dtOrderDetails.Rows.Add(MaxOldRowID + 1, myDataRow[0]["型号"], myDataRow[0]["商品名称"], myDataRow[0]["色别号"], myDataRow[0]["颜色"], myDataRow[0]["订单米数"], myDataRow[0]["通知发货米数"], myDataRow[0]["件数"], myDataRow[0]["每件米数"], myDataRow[0]["BG_GoodsID"], myDataRow[0]["小计"], myDataRow[0]["售价"]);
                            dtOrderDetails.AcceptChanges();
                        }
                    }
                }
                Session["ShipNoticeDetails"] = dtOrderDetails;
                gvList.DataSource = Session["ShipNoticeDetails"];
                gvList.DataBind();
            }
            else
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "info", "alert('请选择一个商品进行复制行的操作');", true);
            }
        }
    }

    //删除行
    protected void imgbtnDelete_Click(object sender, ImageClickEventArgs e)
    {
        if (Session["ShipNoticeDetails"] != null)
        {
            DataTable dtOrderDetails = (DataTable)Session["ShipNoticeDetails"];

            // Each ticked grid row is matched to its table row by 编号. AcceptChanges after each
            // Delete removes the row at once, so later lookups do not see it.
            for (int i = 0; i < gvList.Rows.Count; i++)
            {
                CheckBox cb = (CheckBox)gvList.Rows[i].FindControl("cbx");
                HiddenField hfRowID = (HiddenField)gvList.Rows[i].FindControl("lblRowID");
                if (cb != null && cb.Checked == true)
                {
                    DataRow[] myDataRow;
                    myDataRow = dtOrderDetails.Select("编号 = " + hfRowID.Value + "");
                    if (myDataRow.Length == 1)
                    {
                        myDataRow[0].Delete();
                        dtOrderDetails.AcceptChanges();
                    }
                }
            }
            Session["ShipNoticeDetails"] = dtOrderDetails;
            gvList.DataSource = Session["ShipNoticeDetails"];
            gvList.DataBind();
        }
    }

    /// <summary>
    /// Running totals filled by gvList_RowDataBound while the grid binds, then written into its
    /// footer. They start at 0 for each new page instance.
    /// </summary>
    public int GetTotalNumber = 0;
    public decimal GetTotalMeter = 0;

    protected void gvList_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            TextBox tb = e.Row.FindControl("txtTOD_NumberBy") as TextBox;
            // Hooks the piece-count text box of every bound row to txtTOD_NumberBy_TextChanged, so
            // editing a count recalculates that row.
            tb.TextChanged += new EventHandler(this.txtTOD_NumberBy_TextChanged);
            DataRowView myDataRow = (DataRowView)e.Row.DataItem;
            // Column 7 is 件数, where an empty value counts as 0; column 10 is 小计, which is always
            // added.
            GetTotalNumber += myDataRow[7].ToString() == "" ? 0 : Convert.ToInt32(myDataRow[7]);
            GetTotalMeter += Convert.ToDecimal(myDataRow[10]);
        }
        if (e.Row.RowType == DataControlRowType.Footer)
        {
            // The footer shows the summed piece count in cell 7 and the summed meters, formatted
            // by WebUtility.DecimalToString2, in cell 9.
            e.Row.Cells[7].Text = "总件数:" + GetTotalNumber.ToString();
            e.Row.Cells[9].Text = "总米数:" + WebUtility.DecimalToString2(GetTotalMeter);
        }
    }
    protected void txtTOD_NumberBy_TextChanged(object sender, EventArgs e)
    {
        if (Session["ShipNoticeDetails"] != null)
        {
            DataTable dt = (DataTable)Session["ShipNoticeDetails"];
            TextBox curTextBox = (TextBox)sender;
            // The edited text box's NamingContainer is its GridViewRow. That gives the row index,
            // and the row's hfID hidden field gives the 编号 to look up.
            GridViewRow curRow = (GridViewRow)curTextBox.NamingContainer;
            int rowIndex = curRow.RowIndex;
            HiddenField hfID = (HiddenField)gvList.Rows[curRow.RowIndex].FindControl("hfID");
            TextBox tb = (TextBox)gvList.Rows[curRow.RowIndex].FindControl("txtTOD_NumberBy");
            DataRow[] myDataRow;
            myDataRow = dt.Select("编号 = " + hfID.Value + " ");
            if (myDataRow.Length == 1)
            {
                int n;
                // An empty or integer entry is stored. Anything else only raises an alert, and the
                // row keeps its earlier 件数.
                if (tb.Text == "" || int.TryParse(tb.Text, out n))
                    myDataRow[0]["件数"] = tb.Text;
                else
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "info", "alert('件数请填写整数');", true);
                int num = myDataRow[0]["件数"].ToString() == "" ? 0 : Convert.ToInt32(myDataRow[0]["件数"]);
                decimal meter = Convert.ToDecimal(myDataRow[0]["每件米数"]);
                // Recomputes 小计 from the stored count. For example, 3 pieces at 50 meters gives
                // "150", and an empty count gives 0.
                myDataRow[0]["小计"] = (num * meter).ToString();
                myDataRow[0].AcceptChanges();
                dt.AcceptChanges();
                Session["ShipNoticeDetails"] = dt;
                // Rebinding redraws the grid, so the footer totals reflect the new 小计.
                gvList.DataSource = Session["ShipNoticeDetails"];
                gvList.DataBind();
            }
        }
    }
}
