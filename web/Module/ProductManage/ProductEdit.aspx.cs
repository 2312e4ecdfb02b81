/*
 * Shows one product code with all its rows (one row per colour, each with its own goods ID) in an
 * editing form, and lets the user delete or update those rows. A GET with the code and Delete=True
 * deletes every row with that code and logs each one. Any other GET checks permission and fills
 * the shared fields, the supplier, the picture and the per-row grid. The grid's posted values are
 * then read back by GetTableData when Save is clicked, and btnEdit_Click writes each row back and
 * may record a new sale price. The picture path lives in hifuploader between postbacks and is
 * stored only on save.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Library;
using Library.BLL;
using Model = Library.Model;
using System.Collections.Generic;

using VTSoft.Utility;

public partial class Module_ProductManage_ProductEdit : CheckPage
{
    /// <summary>
    /// Holds the Delete query value. Only the exact, case-sensitive text "True" selects the delete
    /// path, so "true" or any other value falls through to editing.
    /// </summary>
    public string StrDelete = "false";
    protected void Page_Load(object sender, EventArgs e)
    {
        // Read on every request, but acted on only in the !IsPostBack block below.
        if (Request.QueryString["Delete"] != null)
        {
            StrDelete = Request.QueryString["Delete"];
        }
        if (!IsPostBack)
        {
            if (BG_GoodsCode != "")
            {
                // Both branches need a non-empty BG_GoodsCode; an empty code sends the user to the
                // parameter error page instead.
                if (StrDelete == "True")//删除
                {
                    S_UsersBus user = new S_UsersBus();
                    if (!user.CheckPagePermission("S003M004F003"))
                    {
                        Server.Transfer("~/wrong.aspx");
                        return;
                    }
                    // The list's delete link carries the session's key; an address made elsewhere does not.
                    if (Request.QueryString["Key"] != WebHelper.SessionKey)
                    {
                        Server.Transfer("~/EParameter.aspx");
                        return;
                    }
                    // Deletes every row sharing the code, not a single goods ID. Single quotes are
                    // doubled because the code is placed inside a quoted filter string.
                    B_GoodsBus goodBus = new B_GoodsBus();
                    List<Model.B_GoodsModel> ListModel = goodBus.GetModelList("BG_GoodsCode='" + BG_GoodsCode.Replace("'", "''") + "'");
                    if (ListModel.Count > 0)
                    {
                        // Each row is deleted before its log entry is written. The log text is
                        // built from the model fetched before the delete, so it still names the
                        // removed row.
                        for (int i = 0; i <= ListModel.Count - 1; i++)
                        {
                            Model.B_GoodsModel goodsModel = ListModel[i];
                            Model.S_LogsModel logModel = new Model.S_LogsModel();
                            S_LogsBus logsBus = new S_LogsBus();
                            logModel.SL_Description = "删除商品编号：" + goodsModel.BG_GoodsID + ",型号:" + goodsModel.BG_GoodsCode + ",商品名称：" + goodsModel.BG_GoodsName + ",色别号:" + goodsModel.BG_ColorID + ",颜色:" + goodsModel.BG_ColorName + "";

                            logModel.SL_IP = WebHelper.GetIPAddress();
                            logModel.SL_CreateTime = DateTime.Now;
                            logModel.SL_Page = WebHelper.GetRawUrl();
                            logModel.SL_UserID = this.User.Identity.Name;
                            goodBus.Delete(goodsModel.BG_GoodsID);
                            logsBus.Add(logModel);
                        }
                        // Both outcomes return to the list. Finding no rows for the code is not
                        // reported as an error.
                        Response.Redirect("Default.aspx");
                    }
                    else
                    {
                        Response.Redirect("Default.aspx");
                    }
                }
                else//编辑
                {
                    S_UsersBus user = new S_UsersBus();
                    // Either of two permissions opens the form. Saving in btnEdit_Click checks
                    // only the first, so a user holding only the second can view but not store
                    // changes.
                    if (user.CheckPagePermission("S003M004F002") || user.CheckPagePermission("S003M004F004"))
                    {
                        B_GoodsBus goodBus = new B_GoodsBus();
                        // The shared fields (name, remarks, supplier, picture) are taken from this
                        // one model. The per-colour values come from InitGridView.
                        Model.B_GoodsModel goodModel = goodBus.GetModelByDistinct(BG_GoodsCode);
                        if (goodModel != null)
                        {
                            this.txtBG_GoodsCode.Text = goodModel.BG_GoodsCode;
                            this.txtBG_GoodsName.Text = goodModel.BG_GoodsName;
                            this.txtBG_Remarks.Text = goodModel.BG_Remarks;
                            this.txtChenFeng.Text = goodModel.BG_ChenFeng;
                            this.txtFuKuang.Text = goodModel.BG_FuKuang;
                            B_SuppliersBus busSupplier = new B_SuppliersBus();
                            Model.B_SuppliersModel modelSupplier = busSupplier.GetModel(goodModel.BG_SupplierID);
                            if (modelSupplier != null)
                            {
                                txtSupplierCode.Text = modelSupplier.BS_SupplierCode;
                                HiddenField1.Value = modelSupplier.BS_SupplierID.ToString();
                                txtBG_SupplierName.Text = modelSupplier.BS_SupplierName;
                            }

                            // A null or empty path and the placeholder path all show the
                            // placeholder image. hifuploader receives the same value, because that
                            // is what btnEdit_Click saves as the picture.
                            if (goodModel.BG_GoodsPic == "" || goodModel.BG_GoodsPic == null)
                            {
                                Img1.Src = "../../Images/no_photo.gif";
                                this.hifuploader.Value = "../../Images/no_photo.gif";
                            }
                            else if (goodModel.BG_GoodsPic == "../../Images/no_photo.gif")
                            {
                                Img1.Src = "../../Images/no_photo.gif";
                                this.hifuploader.Value = "../../Images/no_photo.gif";
                            }
                            else
                            {
                                Img1.Src = goodModel.BG_GoodsPic;
                                this.hifuploader.Value = goodModel.BG_GoodsPic;
                            }
                            // The code is shown but not editable. btnEdit_Click takes the code
                            // from the query string, not from this box.
                            txtBG_GoodsCode.Attributes["readonly"] = "true";
                            // The grid is bound only on the first GET. On postbacks its rows are
                            // rebuilt by the GridView from view state, which is what lets
                            // GetTableData read the edited values.
                            InitGridView();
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
            }
            else
            {
                Server.Transfer("~/EParameter.aspx");
            }
        }
    }
    /// <summary>
    /// Read afresh from the request on each access, with "" when absent.
    /// </summary>
    public string BG_GoodsCode
    {
        get { return WebHelper.GetStringParam(Request, "BG_GoodsCode", ""); }
    }
    /// <summary>
    /// Binds one grid row per stored row whose code matches, escaped the same way as in the delete
    /// path.
    /// </summary>
    protected void InitGridView()
    {
        B_GoodsBus goodBus = new B_GoodsBus();
        DataSet ds = goodBus.GetList("BG_GoodsCode='" + BG_GoodsCode.Replace("'", "''") + "'");

        this.ProductList.DataSource = ds;
        this.ProductList.DataBind();
    }
     /// <summary>
     /// Runs for each row as it is bound. It sets the stock-alarm radio list from the row's
     /// BG_StockAlarm text.
     /// </summary>
     protected  void ProductListDataBound(object sender, GridViewRowEventArgs e)
    {

        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            #region 高级数据绑定
            DataRowView drv = (DataRowView)e.Row.DataItem;
            RadioButtonList rbl = (RadioButtonList)e.Row.FindControl("rblBG_StockAlarm");
            if (rbl != null)
            {


                // Only the trimmed text equal to the yes item selects yes. Any other value,
                // including an empty one, selects the no item.
                if (drv["BG_StockAlarm"].ToString().Trim() == "是")
                {
                    rbl.Items.FindByText("是").Selected = true;
                }
                else
                {
                    rbl.Items.FindByText("否").Selected = true;
                }
 
            }
            #endregion
        }
    }
    //供货商代码
    protected void txtSupplierCode_TextChanged(object sender, EventArgs e)
    {
        // An empty or blank code does nothing. The previously shown supplier name and HiddenField1
        // are kept.
        if (txtSupplierCode.Text.Trim().Length > 0)
        {
            B_SuppliersBus busSupplier = new B_SuppliersBus();
            Model.B_SuppliersModel modelSupplier = busSupplier.GetObject(txtSupplierCode.Text.Trim());
            if (modelSupplier != null)
            {
                 
                txtBG_SupplierName.Text = modelSupplier.BS_SupplierName;
                HiddenField1.Value = modelSupplier.BS_SupplierID.ToString();

            }
            else
            {
                // On an unknown code only an alert is shown. The name box and HiddenField1 keep
                // their earlier values.
                ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('您输入的供货商代码没有供货商，请重新输入');</script>");
            }
        }
    }


    /// <summary>
    /// Turns the grid's current inputs into a table with one string row per data row, in the column
    /// order of the Add calls. btnEdit_Click reads the cells back by those same column names.
    /// </summary>
    private DataTable GetTableData()
    {
        DataTable companyTable = new DataTable();
        
        companyTable.Columns.Add(new DataColumn("编号",typeof(string)));
        companyTable.Columns.Add(new DataColumn("色别号", typeof(string)));
        companyTable.Columns.Add(new DataColumn("颜色", typeof(string)));
        companyTable.Columns.Add(new DataColumn("供货商型号", typeof(string)));
        companyTable.Columns.Add(new DataColumn("最低售价", typeof(string)));
        companyTable.Columns.Add(new DataColumn("参考售价", typeof(string)));
        companyTable.Columns.Add(new DataColumn("最低库存", typeof(string)));
        companyTable.Columns.Add(new DataColumn("最高库存", typeof(string)));
        companyTable.Columns.Add(new DataColumn("库存报警", typeof(string)));

        companyTable.AcceptChanges();

        // Each data row must contain every control looked up below, since the casts and property
        // reads assume they exist.
        foreach (GridViewRow item in ProductList.Rows)
        {
            if (item.RowType == DataControlRowType.DataRow)
            {
                HiddenField txtID = (HiddenField)item.FindControl("txtID");
                TextBox txtBG_ColorID = (TextBox)item.FindControl("txtBG_ColorID");
                TextBox txtBG_ColorName = (TextBox)item.FindControl("txtBG_ColorName");

                TextBox txtBG_FactoryCode = (TextBox)item.FindControl("txtBG_FactoryCode");
                
                TextBox txtBG_LowPrice = (TextBox)item.FindControl("txtBG_LowPrice");
                TextBox txtBG_OutPrice = (TextBox)item.FindControl("txtBG_OutPrice");
                TextBox txtBG_LowStock = (TextBox)item.FindControl("txtBG_LowStock");
                TextBox txtBG_HighStock = (TextBox)item.FindControl("txtBG_HighStock");
                RadioButtonList rblBG_StockAlarm = (RadioButtonList)item.FindControl("rblBG_StockAlarm");


                // The first cell is the row's goods ID from the hidden field. btnEdit_Click
                // converts it with Convert.ToInt32, so it must hold an integer.
                companyTable.Rows.Add(txtID.Value, txtBG_ColorID.Text, txtBG_ColorName.Text, txtBG_FactoryCode.Text,
                    txtBG_LowPrice.Text, txtBG_OutPrice.Text, txtBG_LowStock.Text, txtBG_HighStock.Text, rblBG_StockAlarm.SelectedValue);
            }
        }
        companyTable.AcceptChanges();
        return companyTable;
    }

    protected void btnReturn_Click(object sender, EventArgs e)
    {
        Response.Redirect("Default.aspx");
    }
    #region 商品图片上传
    /// <summary>
    /// Saves the chosen file and points both the image and hifuploader at the saved path. The
    /// product keeps its old picture in storage until btnEdit_Click runs.
    /// </summary>
    protected void btnUpload_Click(object sender, EventArgs e)
    {
        string savePath = "../../Images/no_photo.gif";
        FileUpByMapPath FileUp1 = new FileUpByMapPath("~/uploadProducts/", true);
        if (FileUpload1.HasFile)
        {
            if (FileUp1.SaveFile(FileUpload1, true))
            {
                // The stored picture path is the uploader's folder path joined with the new file
                // name it produced.
                savePath = FileUp1.path + FileUp1.newFileName;
                Img1.Src = savePath;
                hifuploader.Value = savePath;
                // The uploader's ErrorMsg text is alerted on success as well as on failure.
                this.Page.ClientScript.RegisterStartupScript(base.GetType(), "", "<script>alert('" + FileUp1.ErrorMsg + "'); </script>");
            }
            else
            {
                this.Page.ClientScript.RegisterStartupScript(base.GetType(), "", "<script>alert('" + FileUp1.ErrorMsg + "'); </script>");
            }
        }
        else
        {
            this.Page.ClientScript.RegisterStartupScript(base.GetType(), "", "<script>alert('请选择上传的图片！');</script>");
        }
    }

    /// <summary>
    /// Only resets the displayed image and hidden path to the placeholder. The placeholder is
    /// written to the product on the next save.
    /// </summary>
    protected void btnDeletePic_Click(object sender, EventArgs e)
    {
        Img1.Src = "../../Images/no_photo.gif";
        hifuploader.Value = "../../Images/no_photo.gif";
    }
    #endregion

    #region 修改商品
    /// <summary>
    /// Saves each grid row as its own goods record. The shared fields are copied into every row,
    /// and each row gets its own colour, price and stock values.
    /// </summary>
    protected void btnEdit_Click(object sender, EventArgs e)
    {
        S_UsersBus user = new S_UsersBus();
        if (!user.CheckPagePermission("S003M004F002"))
        {
            Server.Transfer("~/wrong.aspx");
            return;
        }
        // Collected before any lookup, so the values come from the posted grid as the user left
        // it.
        DataTable dt = GetTableData();

        int SupplierID = 0;
        B_GoodsBus goodBus = new B_GoodsBus();
        // The supplier is resolved from the code box, not from HiddenField1. An empty code or an
        // unknown code leaves SupplierID at 0.
        if (txtSupplierCode.Text.Trim().Length > 0)
        {
            B_SuppliersBus busSupplier = new B_SuppliersBus();
            Model.B_SuppliersModel modelSupplier = busSupplier.GetObject(txtSupplierCode.Text.Trim());

            if (modelSupplier != null)
            {
                SupplierID = modelSupplier.BS_SupplierID;
            }

        }
        // With no matching supplier the whole save is skipped silently: no row is updated and no
        // message is shown.
        if (SupplierID > 0)
        {
            foreach (DataRow dr in dt.Rows)
            {
                Model.B_GoodsModel modelGoods = new Model.B_GoodsModel();

                modelGoods.BG_GoodsName = txtBG_GoodsName.Text.Trim();
                modelGoods.BG_GoodsSpell = StrToPinyin.GetChineseSpell(modelGoods.BG_GoodsName);

                // The supplier is looked up again for each row. Since SupplierID > 0 was just
                // required, the non-null branch is the one expected here.
                if (txtSupplierCode.Text.Trim().Length > 0)
                {
                    B_SuppliersBus busSupplier = new B_SuppliersBus();
                    Model.B_SuppliersModel modelSupplier = busSupplier.GetObject(txtSupplierCode.Text.Trim());
                    if (modelSupplier != null)
                    {
                        modelGoods.BG_SupplierID = modelSupplier.BS_SupplierID;
                        modelGoods.BG_SupplierName = modelSupplier.BS_SupplierName;
                    }
                    else
                    {
                        modelGoods.BG_SupplierID = 0;
                        modelGoods.BG_SupplierName = "";
                    }
                }
                

                modelGoods.BG_GoodsPic = this.hifuploader.Value;
                modelGoods.BG_RollerNumber = "";
                modelGoods.BG_ChenFeng = txtChenFeng.Text.Trim();
                modelGoods.BG_FuKuang = txtFuKuang.Text.Trim();
                modelGoods.BG_Remarks = txtBG_Remarks.Text.Trim();

                // The row's ID from the hidden field decides which record Update changes. The code
                // always comes from the query string.
                modelGoods.BG_GoodsID = Convert.ToInt32(dr["编号"].ToString().Trim());
                modelGoods.BG_GoodsCode = BG_GoodsCode;
                modelGoods.BG_ColorID = dr["色别号"].ToString().Trim();
                modelGoods.BG_ColorName = dr["颜色"].ToString().Trim();

                // A non-empty factory code is stored only when ExistsBG_FactoryCode returns false
                // for this goods ID and code. Otherwise the field is saved as empty, as it is for
                // a blank cell.
                if (dr["供货商型号"].ToString().Trim() != "")
                {
                    if (goodBus.ExistsBG_FactoryCode(modelGoods.BG_GoodsID, dr["供货商型号"].ToString().Trim()))
                    {
                        modelGoods.BG_FactoryCode = "";
                    }
                    else
                    {
                        modelGoods.BG_FactoryCode = dr["供货商型号"].ToString().Trim();
                    }
                }
                else
                {
                    modelGoods.BG_FactoryCode = "";
                }

                // TryParse overwrites sp and hs even on failure, so these starting values are
                // never stored. A price or stock cell that does not parse leaves that model field
                // unset.
                decimal sp = 1;
                decimal hs = 10000;
                if (decimal.TryParse(dr["最低售价"].ToString().Trim(), out sp))
                {
                    modelGoods.BG_LowPrice = sp;
                }
                if (decimal.TryParse(dr["参考售价"].ToString().Trim(), out sp))
                {
                    modelGoods.BG_OutPrice = sp;
                }
                // Only an empty cell gets the default of 100. The length is taken without
                // trimming, so a cell of spaces counts as filled, fails to parse and leaves the
                // field unset.
                if ((dr["最低库存"].ToString()).Length > 0)
                {
                    if (decimal.TryParse(dr["最低库存"].ToString(), out sp))
                    {
                        modelGoods.BG_LowStock = sp;
                    }
                }
                else
                {
                    modelGoods.BG_LowStock = 100;
                }
                // Likewise, an empty maximum-stock cell becomes 10000, while unparsable text
                // leaves the field unset.
                if (dr["最高库存"].ToString().Length > 0)
                {
                    if (decimal.TryParse(dr["最高库存"].ToString(), out hs))
                    {
                        modelGoods.BG_HighStock = hs;
                    }
                }
                else
                {
                    modelGoods.BG_HighStock = 10000;
                }
                // Stores the radio list's selected value as text, which ProductListDataBound
                // compares against the yes item when the page is shown again.
                modelGoods.BG_StockAlarm = dr["库存报警"].ToString().Trim();

                modelGoods.BG_Modified = DateTime.Now;
                modelGoods.BG_ModifiedBy = this.User.Identity.Name;

                goodBus.Update(modelGoods);
                if (modelGoods.BG_GoodsID > 0)
                {
                    // A history entry is considered only when both the lowest price and the
                    // reference price parsed above zero. The reference price is the one recorded.
                    if (modelGoods.BG_LowPrice > 0 && modelGoods.BG_OutPrice > 0)
                    {
                        //记录历史售价
                        Library.BLL.B_HistorySalePriceBus busHSP = new Library.BLL.B_HistorySalePriceBus();
                        Library.Model.B_HistorySalePriceModel modHSP = new Library.Model.B_HistorySalePriceModel();
                        // Asks for one history row for this goods ID, ordered by BHSP_ID
                        // descending, so the comparison is against the row with the highest ID.
                        DataSet dsHSP = busHSP.GetList(1, "BHSP_GoodsID=" + modelGoods.BG_GoodsID + "", "BHSP_ID desc");
                        if (dsHSP.Tables[0].Rows.Count > 0)
                        {
                            // An entry is added only on a change. Example: if the last recorded
                            // price is 50 and the new reference price is 55, an entry is added; if
                            // it is still 50, nothing is written. With no history at all, the else
                            // branch always adds the first entry.
                            if (Convert.ToDecimal(dsHSP.Tables[0].Rows[0]["BHSP_SalePrice"]) != modelGoods.BG_OutPrice)
                            {
                                modHSP.BHSP_AddTime = DateTime.Now;
                                modHSP.BHSP_Created = DateTime.Now;
                                modHSP.BHSP_CreatedBy = this.User.Identity.Name;
                                modHSP.BHSP_GoodsID = modelGoods.BG_GoodsID;
                                modHSP.BHSP_SalePrice = modelGoods.BG_OutPrice;
                                modHSP.BHSP_UserID = this.User.Identity.Name;
                                busHSP.Add(modHSP);
                            }
                        }
                        else
                        {
                            modHSP.BHSP_AddTime = DateTime.Now;
                            modHSP.BHSP_Created = DateTime.Now;
                            modHSP.BHSP_CreatedBy = this.User.Identity.Name;
                            modHSP.BHSP_GoodsID = modelGoods.BG_GoodsID;
                            modHSP.BHSP_SalePrice = modelGoods.BG_OutPrice;
                            modHSP.BHSP_UserID = this.User.Identity.Name;
                            busHSP.Add(modHSP);
                        }
                    }
                }
            }
            // The code is URL-encoded for the query string and then JavaScript-string-encoded to
            // fit inside the quoted script literal. Reloading the page reruns the first-GET path,
            // so the form shows the stored values.
            ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('商品信息修改成功');window.location.href='ProductEdit.aspx?BG_GoodsCode=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(BG_GoodsCode)) + "';</script>");
        }
    }
    #endregion

}
