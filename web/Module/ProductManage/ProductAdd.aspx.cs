/*
 * Creates goods records from one shared header (code, name, supplier, picture, remarks, two text
 * fields) plus a GridView of per-colour rows. The grid's contents are rebuilt on every postback:
 * Page_Load reads the posted row controls into a DataTable through GetTableData and rebinds it,
 * and ProductListDataBound copies each row's values back into the new controls. NewRow and
 * DeleteRow rely on that rebind having already set ProductList.DataSource. btnAdd_Click drops
 * incomplete rows and writes one goods record per remaining row, plus a sale-price history record
 * when both prices are positive. The picture path passes from upload to save in the hifuploader
 * hidden field.
 */
using System;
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

public partial class Module_ProductManage_ProductAdd : CheckPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            this.InitGridView();
            //初始化图片
            Img1.Src = "../../Images/no_photo.gif";
            // The hidden field, not the image, is what btnAdd_Click reads as the picture path, so
            // both must start on the same placeholder.
            hifuploader.Value = "../../Images/no_photo.gif";

            // Set as an attribute, so the name can only come from the supplier-code lookup in
            // txtSupplierCode_TextChanged.
            txtBG_SupplierName.Attributes["readonly"] = "true";//供货商不可编辑
        }
        else
        {
            // Page_Load runs before click handlers, so by the time NewRow, DeleteRow or
            // btnAdd_Click run, the grid holds the posted values and DataSource is a DataTable
            // they can cast.
            DataTable dt = GetTableData();
            ProductList.DataSource = dt;
            ProductList.DataBind();
        }
    }

    /// <summary>
    /// 初始化为具有4行的表格
    /// </summary>
    protected void InitGridView()
    {
        DataTable dt = new DataTable();
        // The nine columns must keep this order in InitGridView and GetTableData, because the
        // Rows.Add calls here, in NewRow and in GetTableData pass values by position.
        dt.Columns.Add(new DataColumn("编号", typeof(string)));
        dt.Columns.Add(new DataColumn("色别号", typeof(string)));
        dt.Columns.Add(new DataColumn("颜色", typeof(string)));
        dt.Columns.Add(new DataColumn("供货商型号", typeof(string)));
        dt.Columns.Add(new DataColumn("最低售价", typeof(string)));
        dt.Columns.Add(new DataColumn("参考售价", typeof(string)));
        dt.Columns.Add(new DataColumn("最低库存", typeof(string)));
        dt.Columns.Add(new DataColumn("最高库存", typeof(string)));
        dt.Columns.Add(new DataColumn("库存报警", typeof(string)));
        dt.AcceptChanges();

        // Four blank rows are the minimum that DeleteRow enforces.
        for (int i = 0; i < 4; i++)
        {
            dt.Rows.Add("", "", "", "", "", "", "", "", "");
        }

        //绑定表格视图数据源
        ProductList.DataSource = dt;
        ProductList.DataBind();
    }

    /// <summary>
    /// 提取表格中的数据到DataTable中，用于保存到数据库中
    /// </summary>
    /// <returns></returns>
    private DataTable GetTableData()
    {
        DataTable dt = new DataTable();
        dt.Columns.Add(new DataColumn("编号", typeof(string)));
        dt.Columns.Add(new DataColumn("色别号", typeof(string)));
        dt.Columns.Add(new DataColumn("颜色", typeof(string)));
        dt.Columns.Add(new DataColumn("供货商型号", typeof(string)));
        dt.Columns.Add(new DataColumn("最低售价", typeof(string)));
        dt.Columns.Add(new DataColumn("参考售价", typeof(string)));
        dt.Columns.Add(new DataColumn("最低库存", typeof(string)));
        dt.Columns.Add(new DataColumn("最高库存", typeof(string)));
        dt.Columns.Add(new DataColumn("库存报警", typeof(string)));
        dt.AcceptChanges();

        // Reads the values the user typed in each data row, in grid order, so header and footer
        // rows are skipped.
        foreach (GridViewRow row in ProductList.Rows)
        {
            if (row.RowType == DataControlRowType.DataRow)
            {
                HiddenField id = (HiddenField)row.FindControl("txtID");
                TextBox colorId = (TextBox)row.FindControl("txtBG_ColorID");
                TextBox colorName = (TextBox)row.FindControl("txtBG_ColorName");
                TextBox factoryCode = (TextBox)row.FindControl("txtBG_FactoryCode");
                TextBox lowPrice = (TextBox)row.FindControl("txtBG_LowPrice");
                TextBox outPrice = (TextBox)row.FindControl("txtBG_OutPrice");
                TextBox lowStock = (TextBox)row.FindControl("txtBG_LowStock");
                TextBox highStock = (TextBox)row.FindControl("txtBG_HighStock");
                RadioButtonList stockAlarm = (RadioButtonList)row.FindControl("rblBG_StockAlarm");

                // The stock-alarm value is the radio list's SelectedValue, which is an empty
                // string when nothing is selected.
                dt.Rows.Add(id.Value, colorId.Text, colorName.Text, factoryCode.Text, lowPrice.Text, outPrice.Text, lowStock.Text, highStock.Text, stockAlarm.SelectedValue);
            }
        }
        dt.AcceptChanges();
        return dt;
    }

    protected void ProductListDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            HiddenField id = (HiddenField)e.Row.FindControl("txtID");
            TextBox colorId = (TextBox)e.Row.FindControl("txtBG_ColorID");
            TextBox colorName = (TextBox)e.Row.FindControl("txtBG_ColorName");
            TextBox factoryCode = (TextBox)e.Row.FindControl("txtBG_FactoryCode");
            TextBox lowPrice = (TextBox)e.Row.FindControl("txtBG_LowPrice");
            TextBox outPrice = (TextBox)e.Row.FindControl("txtBG_OutPrice");
            TextBox lowStock = (TextBox)e.Row.FindControl("txtBG_LowStock");
            TextBox highStock = (TextBox)e.Row.FindControl("txtBG_HighStock");
            RadioButtonList stockAlarm = (RadioButtonList)e.Row.FindControl("rblBG_StockAlarm");

            // DataItem is only set during DataBind, so this handler fills the controls from the
            // bound table row by row.
            DataRowView dr = (DataRowView)e.Row.DataItem;

            id.Value = dr["编号"].ToString();
            colorId.Text = dr["色别号"].ToString();
            colorName.Text = dr["颜色"].ToString();
            factoryCode.Text = dr["供货商型号"].ToString();
            lowPrice.Text = dr["最低售价"].ToString();
            outPrice.Text = dr["参考售价"].ToString();
            lowStock.Text = dr["最低库存"].ToString();
            highStock.Text = dr["最高库存"].ToString();
            // Setting SelectedValue to a value not among the list items throws, so the stored
            // alarm value must be empty or one of the list's values.
            stockAlarm.SelectedValue = dr["库存报警"].ToString();
        }
    }

    /// <summary>
    /// 增加一行
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void NewRow(object sender, EventArgs e)
    {
        // DataSource is the table Page_Load just built from the posted rows, so the user's input
        // is kept and one blank row is appended.
        DataTable dt = (DataTable)ProductList.DataSource;
        dt.Rows.Add("", "", "", "", "", "", "", "", "");
        dt.AcceptChanges();

        ProductList.DataSource = dt;
        ProductList.DataBind();
    }

    /// <summary>
    /// 删除最后一行
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void DeleteRow(object sender, EventArgs e)
    {
        DataTable dt = (DataTable)ProductList.DataSource;

        // Example: with 5 rows the row at index 4 is removed, leaving 4; with 4 rows the alert is
        // shown and the table is rebound unchanged.
        if (dt.Rows.Count > 4)
        {
            dt.Rows.RemoveAt(dt.Rows.Count - 1);
            dt.AcceptChanges();
        }
        else
        {
            ScriptManager.RegisterStartupScript(Page, Page.GetType(), "CanntDelete", "alert('默认行数为4个，请不要删除');", true);
        }

        ProductList.DataSource = dt;
        ProductList.DataBind();
    }

    /// <summary>
    /// 根据用户输入的供货商编号绑定供货商名称
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void txtSupplierCode_TextChanged(object sender, EventArgs e)
    {
        // A blank code does nothing, leaving any earlier supplier name and ID in place.
        if (txtSupplierCode.Text.Trim().Length > 0)
        {
            B_SuppliersBus supplierBus = new B_SuppliersBus();
            B_SuppliersModel supplierModel = supplierBus.GetObject(txtSupplierCode.Text.Trim());//根据输入的供货商代码得到供货商
            if (supplierModel != null)
            {
                this.txtBG_SupplierName.Text = supplierModel.BS_SupplierName;
                this.HiddenField1.Value = supplierModel.BS_SupplierID.ToString();//隐藏ID
            }
            else
            {
                // The lookup found no supplier, so the name and HiddenField1 keep their previous
                // values.
                ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('您输入的供货商代码没有供货商，请重新输入');</script>");
            }
        }
    }

    protected void btnAdd_Click(object sender, EventArgs e)
    {
        S_UsersBus userbus = new S_UsersBus();
        if (!userbus.CheckPagePermission("S003M004F001"))
        {
            Server.Transfer("~/wrong.aspx");
            return;
        }

        // Rows are taken from the grid controls again here rather than from DataSource.
        DataTable dt = GetTableData();

        foreach (DataRow dr in dt.Rows)
        {
            // Example: four grid rows where only the first has colour number, colour, lowest price
            // and reference price filled give one row, hence one goods record.
            if (string.IsNullOrEmpty(dr["色别号"].ToString()) || string.IsNullOrEmpty(dr["颜色"].ToString()) || string.IsNullOrEmpty(dr["最低售价"].ToString()) || string.IsNullOrEmpty(dr["参考售价"].ToString()))
            {
                dr.Delete();
            }
        }
        dt.AcceptChanges();
        //有色别号、颜色、最低售价或参考售价任一为空的行，将删除

        int SuppliersID = 0;
        // The supplier is resolved again from the code text box, not from HiddenField1; if the
        // code is blank or unknown, SuppliersID stays 0 and none of the save below runs.
        if (txtSupplierCode.Text.Trim().Length > 0)
        {
            B_SuppliersBus suppliersBus = new B_SuppliersBus();//根据代码找供货商
            B_SuppliersModel suppliersModel = suppliersBus.GetObject(txtSupplierCode.Text.Trim());
            if (suppliersModel != null)
            {
                SuppliersID = suppliersModel.BS_SupplierID;
            }
        }
        B_GoodsBus bus = new B_GoodsBus();

        if (SuppliersID > 0)
        {
            //查询商品型号是否重复
            if (bus.Exists(txtBG_GoodsCode.Text.Trim()))
            {
                ScriptManager.RegisterStartupScript(Page, Page.GetType(), "nodata", "alert('商品型号已存在,请检查后重新输入');", true);
                return;
            }

            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    B_GoodsModel model = new B_GoodsModel();
                    model.BG_GoodsCode = txtBG_GoodsCode.Text.Trim();
                    model.BG_GoodsName = txtBG_GoodsName.Text.Trim();
                    // The spell field is derived from the trimmed goods name by StrToPinyin.
                    model.BG_GoodsSpell = StrToPinyin.GetChineseSpell(model.BG_GoodsName);

                    if (txtSupplierCode.Text.Trim().Length > 0)
                    {
                        B_SuppliersBus supplierbus = new B_SuppliersBus();
                        B_SuppliersModel supplierModel = supplierbus.GetObject(txtSupplierCode.Text.Trim());
                        if (supplierModel != null)
                        {
                            model.BG_SupplierID = supplierModel.BS_SupplierID;
                            model.BG_SupplierName = supplierModel.BS_SupplierName;
                        }
                        else
                        {
                            model.BG_SupplierID = 0;
                            model.BG_SupplierName = "";
                        }
                    }

                    model.BG_GoodsPic = hifuploader.Value;
                    model.BG_ColorID = dr["色别号"].ToString().Trim();
                    model.BG_ColorName = dr["颜色"].ToString().Trim();
                    model.BG_UnitName = "米";//统一单位为‘米’
                    // The ID is set to 0 before the factory-code check, so 0 is what
                    // ExistsBG_FactoryCode receives as the goods ID.
                    model.BG_GoodsID = 0;
                    if (dr["供货商型号"].ToString().Trim() != "")
                    {
                        if (bus.ExistsBG_FactoryCode(model.BG_GoodsID, dr["供货商型号"].ToString().Trim()))
                        {
                            // A factory code that already exists does not stop the save; this row
                            // is stored with an empty factory code.
                            model.BG_FactoryCode = "";//供货商型号重复就置为空
                        }
                        else
                        {
                            model.BG_FactoryCode = dr["供货商型号"].ToString().Trim();
                        }
                    }
                    else
                    {
                        model.BG_FactoryCode = "";
                    }

                    model.BG_RollerNumber = "";
                    model.BG_ChenFeng = txtChenFeng.Text.Trim();
                    model.BG_FuKuang = txtFuKuang.Text.Trim();
                    // price and stock are reused as TryParse targets; a value that does not parse
                    // leaves the model property unassigned.
                    decimal price = 1;
                    decimal stock = 10000;
                    #region 售价
                    if (decimal.TryParse(dr["最低售价"].ToString().Trim(), out price))
                    {
                        model.BG_LowPrice = price;
                    }
                    if (decimal.TryParse(dr["参考售价"].ToString().Trim(), out price))
                    {
                        model.BG_OutPrice = price;
                    }
                    #endregion

                    // The same price variable is reused to parse the lowest stock; only an empty
                    // cell gets the default of 100.
                    if (dr["最低库存"].ToString().Length > 0)
                    {
                        if (decimal.TryParse(dr["最低库存"].ToString(), out price))
                        {
                            model.BG_LowStock = price;
                        }
                    }
                    else
                    {
                        model.BG_LowStock = 100;
                    }

                    #region 库存
                    // An empty cell gets 10000; text that is present but not numeric leaves
                    // BG_HighStock unassigned.
                    if (dr["最高库存"].ToString().Length > 0)
                    {
                        if (decimal.TryParse(dr["最高库存"].ToString(), out stock))
                        {
                            model.BG_HighStock = stock;
                        }
                    }
                    else
                    {
                        model.BG_HighStock = 10000;
                    }
                    #endregion

                    model.BG_StockAlarm = dr["库存报警"].ToString().Trim();
                    model.BG_Created = DateTime.Now;
                    model.BG_CreatedBy = User.Identity.Name;
                    model.BG_GoodTypeID = 0;
                    model.BG_InPrice = 0;
                    model.BG_Modified = DateTime.Now;
                    model.BG_ModifiedBy = User.Identity.Name;
                    model.BG_Remarks = txtBG_Remarks.Text.Trim();

                    // Add's return value is used as the new goods ID; the history record below is
                    // written only when it is positive.
                    int GoodsID = bus.Add(model);

                    //添加商品价格记录
                    if (GoodsID > 0 && model.BG_LowPrice > 0 && model.BG_OutPrice > 0)
                    {
                        B_HistorySalePriceBus hisbus = new B_HistorySalePriceBus();
                        B_HistorySalePriceModel hismodel = new B_HistorySalePriceModel();
                        hismodel.BHSP_AddTime = DateTime.Now;
                        hismodel.BHSP_Created = DateTime.Now;
                        hismodel.BHSP_CreatedBy = this.User.Identity.Name;
                        hismodel.BHSP_GoodsID = GoodsID;
                        hismodel.BHSP_SalePrice = model.BG_OutPrice;
                        hismodel.BHSP_UserID = this.User.Identity.Name;

                        hisbus.Add(hismodel);
                    }
                }

                // Written straight into the response, so the browser shows the message and then
                // navigates to Default.aspx.
                Response.Write("<script>alert('商品信息添加成功');window.location.href='Default.aspx'</script>");
            }
            else
            {
                // Every grid row lacked at least one of the four required values.
                ScriptManager.RegisterStartupScript(Page, Page.GetType(), "nodata", "alert('请将商品信息填写完整后保存');", true);
            }
        }
    }

    protected void btnReturn_Click(object sender, EventArgs e)
    {
        Response.Redirect("Default.aspx");
    }

    /// <summary>
    /// 上传商品图片
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnUpload_Click(object sender, EventArgs e)
    {
        string path = "../../Images/no_photo.gif";
        // Files are saved under ~/uploadProducts/ by FileUpByMapPath; what its two true arguments
        // control is decided inside that class and SaveFile.
        FileUpByMapPath fileup = new FileUpByMapPath("~/uploadProducts/", true);
        if (FileUpload1.HasFile)
        {
            if (fileup.SaveFile(FileUpload1, true))//上传文件
            {
                // Stored in the hidden field as well as the image so the path survives postbacks
                // and reaches btnAdd_Click.
                path = fileup.path + fileup.newFileName;
                this.Img1.Src = path;
                this.hifuploader.Value = path;
                Page.ClientScript.RegisterStartupScript(GetType(), "", "<script>alert('" + fileup.ErrorMsg + "'); </script>");
            }
            else
            {
                Page.ClientScript.RegisterStartupScript(GetType(), "", "<script>alert('" + fileup.ErrorMsg + "'); </script>");
            }
        }
        else
        {
            Page.ClientScript.RegisterStartupScript(GetType(), "", "<script>alert('请选择上传的图片！');</script>");
        }
    }

    protected void btnDeletePic_Click(object sender, EventArgs e)
    {
        // Only the page's two path values are reset to the placeholder.
        this.Img1.Src = "../../Images/no_photo.gif";
        this.hifuploader.Value = "../../Images/no_photo.gif";
    }
}
