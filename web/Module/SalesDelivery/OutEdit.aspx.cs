/*
 * Shows and maintains one sales delivery record, chosen by the TO_OutNumber request parameter,
 * with its detail lines listed in gvList. On the first request Page_Load checks permissions, fills
 * the store and user drop-downs, loads the header with its customer and checker, and sets the
 * buttons by status. It also keeps the header model in ViewState and binds the detail grid. Each
 * postback handler reads the record again and acts only while its status is "0": it saves header
 * fields, edits or deletes a line, checks the record (status 1, stock deduction, customer balance)
 * or voids it (status 2). Checking, voiding and line edits then refresh the linked ship notice and
 * its order through T_ShipNoticeBus.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;

public class Module_SalesDelivery_OutEdit : CheckPage, System.Web.SessionState.IRequiresSessionState {
    
    /// <summary>
    /// Running totals that gvList_RowDataBound adds up for each data row and writes into the
    /// footer; they start at zero on every new page instance.
    /// </summary>
    public int GetTotalNumber;
    
    public decimal GetTotalMeter;
    
    public decimal GetTotalMoney;
    
    
    /// <summary>
    /// txtTO_OutNumber control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txtTO_OutNumber;
    
    /// <summary>
    /// txtTO_CustomerName control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txtTO_CustomerName;
    
    /// <summary>
    /// hifKeHu control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.HiddenField hifKeHu;
    
    /// <summary>
    /// ddlStore control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.DropDownList ddlStore;
    
    /// <summary>
    /// txtTO_OriginalNumber control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txtTO_OriginalNumber;
    
    /// <summary>
    /// ddlTO_CreateUser control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.DropDownList ddlTO_CreateUser;
    
    /// <summary>
    /// txtTO_Remarks control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txtTO_Remarks;
    
    /// <summary>
    /// litTO_CheckUser control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Literal litTO_CheckUser;
    
    /// <summary>
    /// litTO_CheckTime control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Literal litTO_CheckTime;
    
    /// <summary>
    /// lblTO_OutStatus control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label lblTO_OutStatus;
    
    /// <summary>
    /// gvList control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.GridView gvList;
    
    /// <summary>
    /// btnSave control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button btnSave;
    
    /// <summary>
    /// btnFinish control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button btnFinish;
    
    /// <summary>
    /// btnBad control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button btnBad;
    
    /// <summary>
    /// btnOutPut control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button btnOutPut;
    
    /// <summary>
    /// btnReturn control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button btnReturn;
    
    /// <summary>
    /// Page_Load 事件处理。
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e) {
            // Setup runs only on the first GET; postbacks rely on control state and on the model
            // kept in ViewState["temp"].
            if(!IsPostBack)
             {
                 // An empty or missing TO_OutNumber parameter skips all setup and transfers to the
                 // parameter error page.
                 if(TO_OutNumber!="")
                 {
                Library.BLL.S_UsersBus bllus= new Library.BLL.S_UsersBus();
    
    
                // The page opens for either of the two permission codes; Save is further limited
                // to the first code further down.
                if(bllus.CheckPagePermission("S004M004F002")||bllus.CheckPagePermission("S004M004F004"))
                {
    
                }
                else
                {
                    Server.Transfer("~/wrong.aspx");
                    return;
                }
    
                // The drop-downs must be filled before their SelectedValue is assigned below,
                // because a DropDownList only accepts a value that matches an existing item.
                BindStore();
                BindUsers();
    
    
                Library.BLL.T_OutBus bll = new Library.BLL.T_OutBus();
                Library.Model.T_OutModel model = bll.GetModel(TO_OutNumber);
               
                // A number with no matching record redirects back to the list page.
                if(model!=null)
                {
    
               
                    txtTO_OutNumber.Text=model.TO_OutNumber;
    
                    Library.BLL.B_CustomersBus bllcus = new Library.BLL.B_CustomersBus();
                    Library.Model.B_CustomersModel bsmodel=bllcus.GetModel(model.TO_CustomerID);
                    // The customer name box and the hidden customer ID are filled only when the
                    // customer still exists; otherwise both stay empty.
                    if(bsmodel!=null)
                        {
                            hifKeHu.Value=bsmodel.BC_CustomerID.ToString();
                            txtTO_CustomerName.Text=bsmodel.BC_CustomerName;
                        }
    
          
                    // Throws if the stored warehouse or creator ID has no matching item in the
                    // lists bound above.
                    ddlStore.SelectedValue=model.TO_WareHouseID.ToString();
    
    
                    txtTO_OriginalNumber.Text=model.TO_OriginalNumber;
    
    
                    ddlTO_CreateUser.SelectedValue=model.TO_CreateUser;
    
    
                    txtTO_Remarks.Text=model.TO_Remarks;
    
                        
                        // Check user and time appear only when the record has a checker and that
                        // user can still be loaded.
                        if(model.TO_CheckUser!="")
                        {
                            Library.Model.S_UsersModel  ussm=bllus.GetModel(model.TO_CheckUser);
    
                            if(ussm!=null)
                            {
                                litTO_CheckUser.Text=ussm.SU_RealName;
                                litTO_CheckTime.Text=model.TO_CheckTime.ToShortDateString();
                            }
                        }
    
                       lblTO_OutStatus.Text=WebUtility.GetTO_OutStatus(model.TO_OutStatus.ToString());
    
    
                       // With print permission, the print button opens PrintBill.aspx in a new
                       // window on the client, with the number URL-encoded and an extra R value
                       // from RandomNum(7); the server-side click handler does nothing.
                       if(bllus.CheckPagePermission("S004M004F005"))
                       {
    
                           btnOutPut.Attributes.Add("onclick","window.open('PrintBill.aspx?TO_OutNumber="+UrlParam(TO_OutNumber)+"&R="+VTSoft.Utility.Utils.RandomNum(7)+"','','toolbar=no,status=no,resizable=no,width=850,height=500')");
                       }
                       else
                       {
                           btnOutPut.Visible=false;
                       }
    
            
                       // Users with only the second opening permission can view the record but not
                       // save its header.
                       if(!bllus.CheckPagePermission("S004M004F002"))
                       {
                           btnSave.Enabled=false;
                       }
    
                      
                       
                       // Status decides the buttons: "0" leaves editing open and blocks printing,
                       // "1" blocks all edits but allows printing, and "2" or any other value
                       // blocks everything.
                       switch(model.TO_OutStatus)
                       {
                           case "0":
                               btnOutPut.Enabled=false;
                        
    
                               break;
                           // Column 9 holds the row edit and delete links (see
                           // gvList_RowDataBound), so hiding it removes line editing once the
                           // record is checked.
                           case "1":
                               btnSave.Enabled=false;
                               btnFinish.Enabled=false;
                               btnBad.Enabled=false;
        
    
                               // Turning off the grid's view state keeps the read-only rows out of
                               // the page's hidden state.
                               gvList.Columns[9].Visible=false;
                               gvList.EnableViewState=false;
                        
                               
                               break;
                           // Status 2 is the value written by btnBad_Click.
                           case "2":
                               btnSave.Enabled=false;
                               btnFinish.Enabled=false;
                               btnBad.Enabled=false;
                               btnOutPut.Enabled=false;
        
       
                               gvList.Columns[9].Visible=false;
                               gvList.EnableViewState=false;
                               break;
                           default:
                               btnSave.Enabled=false;
                               btnFinish.Enabled=false;
                               btnBad.Enabled=false;
                               btnOutPut.Enabled=false;
        
    
                               gvList.Columns[9].Visible=false;
                               gvList.EnableViewState=false;
                               break;
                       }
    
                       // btnSave_Click saves from this copy, so fields it does not overwrite keep
                       // the values loaded here; the model type must be serializable to be stored
                       // in ViewState.
                       this.ViewState["temp"]=model;
    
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
    /// Adds one item per store row, shown by name with the store ID as value; items are appended,
    /// so this runs once on the first request only.
    /// </summary>
    protected void BindStore()
    {
        Library.BLL.B_StoresBus bllsto=new Library.BLL.B_StoresBus();
        System.Data.DataSet ds=bllsto.GetAllList();
        foreach(System.Data.DataRow dr in ds.Tables[0].Rows)
        {
        
            ddlStore.Items.Add(new ListItem(dr["BS_StoresName"].ToString(),dr["BS_StoresID"].ToString()));
            
        }
    }
    
    /// <summary>
    /// Fills the creator list with every user, showing the real name and using the user ID as
    /// value, which matches what TO_CreateUser stores.
    /// </summary>
    protected void BindUsers()
    {
        Library.BLL.S_UsersBus bllus=new Library.BLL.S_UsersBus();
        System.Data.DataSet ds=bllus.GetAllList();
        foreach(System.Data.DataRow dr in ds.Tables[0].Rows)
        {
        
            ddlTO_CreateUser.Items.Add(new ListItem(dr["SU_RealName"].ToString(),dr["SU_UserID"].ToString()));
            
        }
    }
    
    /// <summary>
    /// Reloads the detail rows for the current number, sorted by goods ID, and rebinds gvList,
    /// which fires gvList_RowDataBound for each row and the footer.
    /// </summary>
    protected void DataListBind()
    {
        Library.BLL.T_OutBus bll=new Library.BLL.T_OutBus();
        // Single quotes in the number are doubled before it is placed inside the quoted SQL
        // literal.
        string strWhere = "TOD_OutNumber='"+ TO_OutNumber.Replace("'","''") +"' order by TOD_GoodsID";
        DataSet ds = bll.GetOutDetailList(strWhere);
    
        gvList.DataSource=ds;
        gvList.DataBind();
    }
    
    /// <summary>
    /// Read again from the request on every access; returns an empty string when the parameter is
    /// absent.
    /// </summary>
    public string TO_OutNumber
    {
        get
        {
            return VTSoft.Utility.WebHelper.GetStringParam(Request,"TO_OutNumber","");
        }
    }
    
    /// <summary>
    /// URL-encodes a value for the client-side redirects and print link; null becomes empty, and
    /// any apostrophe becomes %27 so it cannot close the single-quoted script string it is placed
    /// in.
    /// </summary>
    private static string UrlParam(string value)
    {
        return System.Web.HttpUtility.UrlEncode(value ?? "").Replace("'", "%27");
    }
    
    protected void btnReturn_Click(object sender, System.EventArgs e) {
            Response.Redirect("Default.aspx");
    }
    
    protected void btnOutPut_Click(object sender, System.EventArgs e) {
    
    }
    
    /// <summary>
    /// Saves only creator and remarks, plus modification stamps, onto the ViewState copy, after
    /// checking permission and that the stored status is still "0".
    /// </summary>
    protected void btnSave_Click(object sender, System.EventArgs e) {
                
                Library.BLL.T_OutBus bll=new Library.BLL.T_OutBus();
                if(!new Library.BLL.S_UsersBus().CheckPagePermission("S004M004F002"))
                {
                    Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('你没有权限操作');</script>");
                    return;
                }
                // The status is read from the database, not from the ViewState copy, so a record
                // checked or voided in the meantime is refused.
                Library.Model.T_OutModel current=bll.GetModel(TO_OutNumber);
                if(current==null||current.TO_OutStatus!="0")
                {
                    Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('未审核的销售发货单才可以修改')</script>");
                    return;
                }
                // Taken from ViewState["temp"], which Page_Load set; fields other than those
                // assigned below are written back with their first-load values.
                Library.Model.T_OutModel model=(Library.Model.T_OutModel)ViewState["temp"];
                model.TO_CreateUser=ddlTO_CreateUser.SelectedValue;
                model.TO_Modified=DateTime.Now;
                model.TO_ModifiedBy=User.Identity.Name;
                model.TO_Remarks=txtTO_Remarks.Text.Trim();
                model.TO_OutNumber=TO_OutNumber;


                bll.Update(model);


                // On success the alert is followed by a reload of the page with the same number,
                // so the form shows the saved values.
                Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('销售发货单修改成功');window.location.href='OutEdit.aspx?TO_OutNumber="+ UrlParam(TO_OutNumber) +"';</script>");
    }
    
    /// <summary>
    /// Checks the record: after a stock test on every line it sets status 1, refreshes ship notice
    /// and order state, writes negative inventory movements and adds the total to the customer's
    /// balance.
    /// </summary>
    protected void btnFinish_Click(object sender, System.EventArgs e) {
            Library.BLL.S_UsersBus blluser=new Library.BLL.S_UsersBus();
    
            if(blluser.CheckPagePermission("S004M004F007"))
            {
                if(TO_OutNumber!="")
                {
    
    
                    Library.BLL.T_OutBus bll=new Library.BLL.T_OutBus();
                    Library.Model.T_OutModel model=bll.GetModel(TO_OutNumber);
                    // A record in any status other than "0" is refused; a missing record falls
                    // through and nothing happens.
                    if(model!=null&&model.TO_OutStatus!="0")
                    {
                        Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('未审核的销售发货单才可以审核')</script>");
                        return;
                    }
                    if(model!=null)
                    {
                        string strWhere = "TOD_OutNumber='"+ TO_OutNumber.Replace("'","''") +"' order by TOD_GoodsID";
                        DataSet ds = bll.GetOutDetailList(strWhere);
                        // A record with no detail lines is left unchanged and no message is shown.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
    
    
                            string error = "库存不足\\n\\n";
                            // Remaining stock per goods ID across this loop, so several lines of
                            // the same goods draw on one stock figure: with 100 in stock and lines
                            // needing 60 and 50, the first leaves 40 and the second is reported
                            // short.
                            System.Collections.Generic.Dictionary<int, decimal> left = new System.Collections.Generic.Dictionary<int, decimal>();
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                int goodid=Convert.ToInt32(dr["BG_GoodsID"].ToString());
                                string goodcode=dr["BG_GoodsCode"].ToString();
                                string goodname=dr["BG_GoodsName"].ToString();
                                string colorid=dr["BG_ColorID"].ToString();
                                // Shown in the message only; the stock test itself uses the actual
                                // quantity on the next line.
                                decimal qua=Convert.ToInt32(dr["TOD_NumberBy"])*Convert.ToDecimal(dr["TOD_MeterBy"]);
    
                                // Actual quantity leaving stock: pieces times the actual meters
                                // per piece.
                                decimal fferquan=Convert.ToInt32(dr["TOD_NumberBy"])*Convert.ToDecimal(dr["TOD_FactMeterBy"]);
                                decimal quan=0;
    
                                Library.BLL.B_GoodsBus goodsBus = new Library.BLL.B_GoodsBus();
                                // Stock is read from the warehouse only for the first line of each
                                // goods ID; later lines use the remainder stored in left.
                                quan = left.ContainsKey(goodid) ? left[goodid] : goodsBus.GetInventoryByStore(goodid, model.TO_WareHouseID);
                                left[goodid] = quan - fferquan;
    
                                if (fferquan > quan)
                                {
                                    // Names, codes and colours are JavaScript-escaped because the
                                    // message is later placed inside a single-quoted alert.
                                    error = error + "商品名称：" + System.Web.HttpUtility.JavaScriptStringEncode(goodname) + ",型号:" + System.Web.HttpUtility.JavaScriptStringEncode(goodcode) + ",色别号:" + System.Web.HttpUtility.JavaScriptStringEncode(colorid) + ",当前库存为:" + quan + "出库数为" + qua + @"\n\n";
                                }
                            }
                            error = error + "请及时补充好库存再出库";
    
                            // The message without any shortage line is 19 characters (8 for the
                            // heading with its literal \n pairs, 11 for the closing line), and
                            // each shortage line adds at least 31 more, so under 40 means no line
                            // was short.
                            if (error.Length < 40)
                            {
    
                                            // Status moves to '1' with the current user and the
                                            // database time as checker, before any inventory is
                                            // written.
                                            blluser.UpdateTableFields("T_Out","TO_OutStatus='1',TO_CheckUser='"+User.Identity.Name.Replace("'","''")+"',TO_CheckTime=getdate()","TO_OutNumber='"+TO_OutNumber.Replace("'","''")+"'");
    
                                            Library.BLL.T_ShipNoticeBus shipBus=new Library.BLL.T_ShipNoticeBus();
                                            // Notice state is refreshed first, then the notice is
                                            // read again to find its order number for the
                                            // order-state refresh.
                                            shipBus.UpShipNoticeSateInsertUpdate(model.TO_OriginalNumber);
    
                                            //更新订单状态
                                            Library.Model.T_ShipNoticeModel sn = shipBus.GetModel(model.TO_OriginalNumber);
                                            if (sn != null)
                                            {
                                                shipBus.UpOrderStateInsertUpdate(sn.TSN_OrderNumber);
                                            }
    
                                            //更新库存信息
    
                                            Library.BLL.B_InventoryBus bllInventory = new Library.BLL.B_InventoryBus();
                                            // One inventory model and one detail model are reused
                                            // for every line, with each field set again before it
                                            // is saved.
                                            Library.Model.B_InventoryModel modelInventory = new Library.Model.B_InventoryModel();
    
                                            Library.BLL.B_InventoryDetailsBus bllInventoryDetails = new Library.BLL.B_InventoryDetailsBus();
                                            Library.Model.B_InventoryDetailsModel modelInventoryDetails = new Library.Model.B_InventoryDetailsModel();
    
                                            DataSet dsDetails = bll.GetOutDetailDataList(strWhere);
                                            // This second detail query, with the same filter,
                                            // supplies the header columns (warehouse, out type,
                                            // customer) needed for the inventory records.
                                            foreach (DataRow drdetail in dsDetails.Tables[0].Rows)
                                            {
                                                modelInventory.BI_Created = DateTime.Now;
                                                modelInventory.BI_CreatedBy = User.Identity.Name;
                                                modelInventory.BI_GoodsID = Convert.ToInt32(drdetail["TOD_GoodsID"]);
                                                modelInventory.BI_Modified = DateTime.Now;
                                                modelInventory.BI_ModifiedBy = User.Identity.Name;
                                                // Stock change and detail quantity are negative,
                                                // since goods leave the warehouse.
                                                modelInventory.BI_Stock = 0 - Convert.ToDecimal(drdetail["TOD_FactQuantity"]);
                                                modelInventory.BI_StoresID = Convert.ToInt32(drdetail["TO_WareHouseID"]);
                                                modelInventory.BI_StoresName = drdetail["TO_WareHouse"].ToString();
    
                                                modelInventoryDetails.BID_InOutType = drdetail["TO_OutType"].ToString();
                                                modelInventoryDetails.BID_InOutNumber = drdetail["TO_OutNumber"].ToString();
                                                modelInventoryDetails.BID_StoresID = Convert.ToInt32(drdetail["TO_WareHouseID"]);
                                                modelInventoryDetails.BID_StoresName = drdetail["TO_WareHouse"].ToString();
                                                modelInventoryDetails.BID_GoodsID = Convert.ToInt32(drdetail["TOD_GoodsID"]);
                                                modelInventoryDetails.BID_MeterBy = Convert.ToDecimal(drdetail["TOD_FactMeterBy"]);
                                                // Pieces are stored negative while meters per piece
                                                // stay positive.
                                                modelInventoryDetails.BID_NumberBy = 0 - Convert.ToInt32(drdetail["TOD_NumberBy"]);
                                                modelInventoryDetails.BID_Quantity = 0 - Convert.ToDecimal(drdetail["TOD_FactQuantity"]);
                                                modelInventoryDetails.BID_Created = DateTime.Now;
                                                modelInventoryDetails.BID_CreatedBy = User.Identity.Name;
                                                modelInventoryDetails.BID_Modified = DateTime.Now;
                                                modelInventoryDetails.BID_ModifiedBy = User.Identity.Name;
    
                                                modelInventoryDetails.BID_CorSID = Convert.ToInt32(drdetail["TO_CustomerID"]);
                                                modelInventoryDetails.BID_CorSName = drdetail["TO_CustomerName"].ToString();
    
                                                // Add is tried first; a result of zero or less is
                                                // treated as an existing stock row, which is then
                                                // updated with the same negative change.
                                                int k = bllInventory.Add(modelInventory);
                                                if (k <= 0)
                                                {
                                                    bllInventory.Update(modelInventory);
                                                }
                                                bllInventoryDetails.Add(modelInventoryDetails);
                                            }
                                            // Adds the record's total to the customer's
                                            // BC_QiChuMoney field.
                                            blluser.UpdateTableFields("B_Customers","BC_QiChuMoney=BC_QiChuMoney+"+model.TO_SumMoney+"","BC_CustomerID='"+model.TO_CustomerID+"'");
                                            // Reloads the page so the new status 1 disables the
                                            // buttons in Page_Load.
                                            Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>window.location.href='OutEdit.aspx?TO_OutNumber="+ UrlParam(TO_OutNumber) +"';</script>");
    
    
                            }
                            else
                            {
    
                                // The assembled list of short goods is shown and the record stays
                                // at status "0".
                                Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('" + error + "');</script>");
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
    /// Voids the record: only status "0" can become '2', after which the linked ship notice and
    /// order states are refreshed and the page reloads.
    /// </summary>
    protected void btnBad_Click(object sender, System.EventArgs e) {
            Library.BLL.S_UsersBus blluser=new Library.BLL.S_UsersBus();
    
            if(blluser.CheckPagePermission("S004M004F003"))
            {
                // An empty number does nothing and gives no message.
                if(TO_OutNumber!="")
                {
    
    
                    Library.BLL.T_OutBus bll=new Library.BLL.T_OutBus();
                    Library.Model.T_OutModel model=bll.GetModel(TO_OutNumber);
    
    
                    if(model!=null&&model.TO_OutStatus=="0")
                    {
                        blluser.UpdateTableFields("T_Out","TO_OutStatus='2'","TO_OutNumber='"+TO_OutNumber.Replace("'","''")+"'");
                        Library.BLL.T_ShipNoticeBus shipBus=new Library.BLL.T_ShipNoticeBus();
                        shipBus.UpShipNoticeSateInsertUpdate(model.TO_OriginalNumber);
    
                       //更新订单状态
                        Library.Model.T_ShipNoticeModel sn = shipBus.GetModel(model.TO_OriginalNumber);
                        if (sn != null)
                        {
                            shipBus.UpOrderStateInsertUpdate(sn.TSN_OrderNumber);
                        }
    
                        Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>window.location.href='OutEdit.aspx?TO_OutNumber="+ UrlParam(TO_OutNumber) +"';</script>");
    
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
    /// Deletes one detail line while the record is at status "0", but never the last remaining
    /// line; the record must be voided instead.
    /// </summary>
    protected void gvListRowDeleting(object sender, System.Web.UI.WebControls.GridViewDeleteEventArgs e) {
             if(!new Library.BLL.S_UsersBus().CheckPagePermission("S004M004F002"))
             {
                 Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('你没有权限操作');</script>");
                 return;
             }
             Library.BLL.T_OutBus structBus=new Library.BLL.T_OutBus();
             Library.Model.T_OutModel structModel=structBus.GetModel(TO_OutNumber);
    
             if(structModel!=null)
             {
                 
                 if(structModel.TO_OutStatus=="0")
                 {
                     Library.BLL.T_OutDetailsBus dbus=new Library.BLL.T_OutDetailsBus();
                     int rowId=e.RowIndex;
                     HiddenField hfId=(HiddenField)gvList.Rows[rowId].FindControl("hfID");
                     // The count is taken before deleting: with two lines, one delete is allowed
                     // and a further one is refused.
                     DataSet ds=dbus.GetList("TOD_OutNumber='"+TO_OutNumber.Replace("'","''")+"'");
                     if(ds.Tables[0].Rows.Count==1)
                     {
                         Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('不能再删除了，如果想删除此项，你可以选择作废销售发货单')</script>");
                         return;
                     }
                    
                    
                     // The line ID comes from the hidden field in the clicked row, not from the
                     // grid's data keys.
                     dbus.Delete(Convert.ToInt32(hfId.Value));
                     DataListBind();
                     
                 }
              
                 else
                 {
                     Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('未审核的销售发货单才可以删除')</script>");
                 }
                
             }
    }
    
    /// <summary>
    /// Switches the clicked row into edit mode; the grid must be rebound for the edit template to
    /// appear.
    /// </summary>
    protected void gvListRowEditing(object sender, System.Web.UI.WebControls.GridViewEditEventArgs e) {
            gvList.EditIndex = e.NewEditIndex;
                DataListBind();
    }
    
    /// <summary>
    /// An EditIndex of -1 returns every row to display mode.
    /// </summary>
    protected void gvListRowCancelingEdit(object sender, System.Web.UI.WebControls.GridViewCancelEditEventArgs e) {
            gvList.EditIndex = -1;
            DataListBind();
    }
    
    /// <summary>
    /// Saves a detail line edited in the grid, recomputing its quantities, and refuses a change
    /// that would make the out quantities exceed the ship notice total.
    /// </summary>
    protected void gvListRowUpdating(object sender, System.Web.UI.WebControls.GridViewUpdateEventArgs e) {
             if(!new Library.BLL.S_UsersBus().CheckPagePermission("S004M004F002"))
             {
                 Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('你没有权限操作');</script>");
                 return;
             }
              Library.BLL.T_OutBus structBus=new Library.BLL.T_OutBus();
             Library.Model.T_OutModel structModel=structBus.GetModel(TO_OutNumber);
    
            if(structModel!=null)
             {
                
                 if(structModel.TO_OutStatus=="0")
                 {
    
                         int rowIndex = e.RowIndex;
    
                        HiddenField hfId=(HiddenField)gvList.Rows[rowIndex].FindControl("hfID");
                        TextBox txtTSND_NumberBy = (TextBox)gvList.Rows[rowIndex].FindControl("txtTSND_NumberBy");
    
                        TextBox txtTSND_MeterBy = (TextBox)gvList.Rows[rowIndex].FindControl("txtTSND_MeterBy");
    
                         //获取初始值
                         Library.BLL.T_OutDetailsBus xsbus=new Library.BLL.T_OutDetailsBus();
    
                        // The line is read again from the database; if it is gone, the page simply
                        // reloads.
                        Library.Model.T_OutDetailsModel xsmodel = xsbus.GetModel(Convert.ToInt32(hfId.Value));
                        if (xsmodel != null)
                        {
                            ViewState["TempXS"] = xsmodel;
                        }
                        else
                        {
                            Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>window.location.href='OutEdit.aspx?TO_OutNumber="+ UrlParam(TO_OutNumber) +"';</script>");
                            return;
                        }
    
                         // Read straight back from ViewState["TempXS"], so it is the model loaded
                         // just above.
                         Library.Model.T_OutDetailsModel modelxs=(Library.Model.T_OutDetailsModel)ViewState["TempXS"];
    
                         //获取原始米数，件数，数量信息
                         decimal oldq = modelxs.TOD_Quantity;
                         decimal meterBy; int numberBy;
                         // Text that does not parse becomes 0, which gives a zero quantity for the
                         // line.
                         modelxs.TOD_MeterBy=decimal.TryParse(txtTSND_MeterBy.Text.Trim(), out meterBy) ? meterBy : 0;
                         modelxs.TOD_NumberBy=int.TryParse(txtTSND_NumberBy.Text.Trim(), out numberBy) ? numberBy : 0;
                         modelxs.TOD_Modified = DateTime.Now;
                         modelxs.TOD_ModifiedBy = User.Identity.Name;
                         modelxs.TOD_OutDetailID=Convert.ToInt32(hfId.Value);
                          //重新计算数量
                         modelxs.TOD_Quantity=modelxs.TOD_MeterBy*modelxs.TOD_NumberBy;
    
                          //重新计算发出数量
                          string mb = System.Configuration.ConfigurationManager.AppSettings["MeterBy"];
                          // FactMeterBy replaces the meters per piece only when the entered value
                          // matches the MeterBy setting; the match is on the decimal's text, so
                          // 30.0 gives "30.0" and only matches a setting written that way.
                          string fmb = System.Configuration.ConfigurationManager.AppSettings["FactMeterBy"];
    
                          decimal ffermb = 0;
                         if (modelxs.TOD_MeterBy.ToString() == mb)
                         {
                             ffermb = Convert.ToDecimal(fmb);
                         }
                         else
                         {
                             ffermb = modelxs.TOD_MeterBy;
                         }
                         modelxs.TOD_FactMeterBy = ffermb;
                         // Actual quantity is the actual meters per piece times the pieces, the
                         // figure btnFinish_Click later tests against stock.
                         modelxs.TOD_FactQuantity = ffermb * modelxs.TOD_NumberBy;
    
                         Library.BLL.T_ShipNoticeBus shipbus = new Library.BLL.T_ShipNoticeBus();
                         decimal shipSumQuantity = Convert.ToDecimal(shipbus.GetShipNoticeSumQuantity(structModel.TO_OriginalNumber));
                         decimal shipSumQ = Convert.ToDecimal(shipbus.GetOutSumShipNoticeQuantity(structModel.TO_OriginalNumber));
                         // Existing out total plus this line's change must not exceed the notice
                         // total: with notice 100, outs 80 including the old 20, and a new 45, 80
                         // + 45 - 20 = 105 is refused.
                         if (shipSumQuantity < shipSumQ + modelxs.TOD_Quantity - oldq)
                         {
                             Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('销售发货单总米数大于发货通知单总米数，无法保存')</script>");
                             return;
                         }
    
                         // The line is saved before the notice and order states are refreshed, so
                         // they see the new quantity.
                         xsbus.Update(modelxs);
                         
                         //更新发货通知单状态
                         shipbus.UpShipNoticeSateInsertUpdate(structModel.TO_OriginalNumber);
                        
                         //更新订单状态
                         Library.Model.T_ShipNoticeModel sn = shipbus.GetModel(structModel.TO_OriginalNumber);
                         if (sn != null)
                         {
                             shipbus.UpOrderStateInsertUpdate(sn.TSN_OrderNumber);
                         }
    
    
                        Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>window.location.href='OutEdit.aspx?TO_OutNumber="+ UrlParam(TO_OutNumber) +"';</script>");
    
                 }
                 else
                 {
                     Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('未审核的销售发货单才可以修改')</script>");
                 }
             }
    }
    
    /// <summary>
    /// Adds a delete confirmation to each data row and builds the footer totals from the bound
    /// rows.
    /// </summary>
    protected void gvList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Column 9 at control index 2 is expected to be the delete LinkButton; the confirm
                // is added only when its text is the delete caption.
                if (((LinkButton)e.Row.Cells[9].Controls[2]).Text == "删除")
                {
                    ((LinkButton)e.Row.Cells[9].Controls[2]).Attributes.Add("onclick", "javascript:return confirm('你确认要删除吗?')");
                }
                // Columns are read by position: 6 adds to the piece total, 7 to the meter total,
                // and 7 times 10 to the money total; rows of (2, 30, 10) and (1, 20, 12) give 3,
                // 50 and 540.
                DataRowView drv = (DataRowView)e.Row.DataItem;
                GetTotalNumber = GetTotalNumber + Convert.ToInt32(drv[6]);
                GetTotalMeter = GetTotalMeter + Convert.ToDecimal(drv[7]);
                GetTotalMoney=GetTotalMoney+Convert.ToDecimal(drv[7])*Convert.ToDecimal(drv[10]);
            }
            // The footer is bound after all data rows, so the totals are complete when they are
            // written here.
            if (e.Row.RowType == DataControlRowType.Footer)
            {
    
                e.Row.Cells[4].Text = "总件数:" + GetTotalNumber.ToString();
                e.Row.Cells[6].Text = "总米数:" + WebUtility.DecimalToString2(GetTotalMeter);
     
                e.Row.Cells[8].Text = "总金额:" + WebUtility.DecimalToString2(GetTotalMoney);
            }
    
    	
    	
    }
    
    /// <summary>
    /// Profile 属性。
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile {
        // Casts the current context's profile to the default profile type.
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// ApplicationInstance 属性。
    /// </summary>
    protected System.Web.HttpApplication ApplicationInstance {
        // Returns the current context's application instance cast to HttpApplication.
        get {
            return ((System.Web.HttpApplication)(this.Context.ApplicationInstance));
        }
    }
}
