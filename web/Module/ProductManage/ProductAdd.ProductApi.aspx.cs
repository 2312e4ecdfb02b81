/*
 * Adds a new product through a web form. On first load the page prepares the product grid. The add
 * button inserts one row into BG_Goods with a parameterized SQL statement, run by the shared
 * MSSqlServer instance. As grid rows bind they get header styling and click colors. Other handlers
 * return to the list page, clear the picture fields, or look up a supplier when its code changes.
 * Save fills parameter values by array position, so the indexes used below must match the order in
 * which the parameters are declared.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlTypes;
using VTSoft.UIControlsLibrary;
using VTSoft.UtilityLibrary;

public partial class Module_ProductManage_ProductAdd : System.Web.UI.Page
{
    
    protected void Page_Load(object sender, EventArgs e)
    {

        // IsPostBack is false only on the first request, so AddRow is not repeated on postbacks
        // from the buttons or the supplier text box.
        if (!IsPostBack)
        {
            AddRow();
        }
    }



    /// <summary>
    /// 保存产品信息函数
    /// </summary>
    /// <returns>保存是否成功</returns>
    private bool Save()
    {
        //在数据库中添加该新建产品
        string strSQL = @"insert into BG_Goods(
        BG_GoodsCode,   --商品编号
        BG_GoodsName,   --商品名称
        BG_GoodsType,   --商品类型
        BG_ForeignName,   --商品外文名称
        BG_KeyWord,   --关键词
        BG_Remarks,  --备注
        BG_Explain,  --商品说明
        BG_ModelNo,   --商品型号
        BG_EnterpriseCode ,   --企业编号
        BG_IsDel,    --是否删除
        BG_CreatePerson,
        BG_CreateTime,
        BG_UpdatePerson,
        BG_UpdateTime,
        BG_OriginName,       --商品序列四级原始分类名称           
        BG_UnitCode,   --计量单位
        BG_UpperWeight,   --重量上限
        BG_LowerWeight,   --重量下限
        BG_UpperLength,   --长度上限
        BG_LowerLength,   --长度下限
        BG_UpperWidth,   --宽度上限
        BG_LowerWidth,   ---宽度下限
        BG_UpperHeight,  --高度上限
        BG_LowerHeight ,  --高度下限
        BG_UpperCapacity,   --体积上限
        BG_LowerCapacity,   --体积下线
        BG_AveragePrice,   --平均购买单价
        BG_NewPrice,   --最新购买单价
        BG_TrademarkID,   --商品商标编号
        BG_BarcodeType,   --条码类型
        BG_LowStock,   --库存下限
        BG_HighStock,   --库存上限
        BG_StockAlarm,
        BG_OldOut ,  --断货信息
        BG_IsOpenDim,   --规格是否区分.要按行用radiobutton显示
        BG_IsActive         --可用状态
        ) VALUES (
        @BG_GoodsCode,
        @BG_GoodsName,
        @BG_GoodsType,
        @BG_ForeignName,
        @BG_KeyWord,
        @BG_Remarks,
        @BG_Explain,
        @BG_ModelNo,
        @BG_EnterpriseCode ,
        @BG_IsDel,
        @BG_CreatePerson,
        @BG_CreateTime,
        @BG_UpdatePerson,
        @BG_UpdateTime,
        @BG_OriginName,
        @BG_UnitCode,
        @BG_UpperWeight,
        @BG_LowerWeight,
        @BG_UpperLength,
        @BG_LowerLength,
        @BG_UpperWidth,
        @BG_LowerWidth,
        @BG_UpperHeight,
        @BG_LowerHeight,
        @BG_UpperCapacity,
        @BG_LowerCapacity,
        @BG_AveragePrice,
        @BG_NewPrice,
        @BG_TrademarkID,
        @BG_BarcodeType,
        @BG_LowStock,
        @BG_HighStock,
        @BG_StockAlarm,
        @BG_OldOut,
        @BG_IsOpenDim,    --规格是否区分
        @BG_IsActive    --可用状态
         )";

        // The array holds 38 entries. Each is created with its name and DbType, and string entries
        // also get a maximum size. Only four of them receive values below, each taken from a page
        // text box and trimmed of surrounding whitespace.
        DbParameter[] updateDbParameters = new DbParameter[38];
        updateDbParameters[0] = new DbParameter("@BG_GoodsCode", DbType.String, 128);
        updateDbParameters[1] = new DbParameter("@BG_GoodsName", DbType.String, 150);
        updateDbParameters[2] = new DbParameter("@BG_GoodsType", DbType.String, 25);
        updateDbParameters[3] = new DbParameter("@BG_ForeignName", DbType.String, 150);
        updateDbParameters[4] = new DbParameter("@BG_KeyWord", DbType.String, 150);
        updateDbParameters[5] = new DbParameter("@BG_Remarks", DbType.String, 255);
        updateDbParameters[6] = new DbParameter("@BG_Explain", DbType.String, 255);
        updateDbParameters[7] = new DbParameter("@BG_ModelNo", DbType.String, 16);
        updateDbParameters[8] = new DbParameter("@BG_EnterpriseCode", DbType.String, 20);
        updateDbParameters[9] = new DbParameter("@BG_IsDel", DbType.Byte, 1);
        updateDbParameters[10] = new DbParameter("@BG_CreatePerson", DbType.String, 128);
        updateDbParameters[11] = new DbParameter("@BG_CreateTime", DbType.DateTime);
        updateDbParameters[12] = new DbParameter("@BG_UpdatePerson", DbType.String, 128);
        updateDbParameters[13] = new DbParameter("@BG_UpdateTime", DbType.DateTime);
        updateDbParameters[14] = new DbParameter("@BG_OriginName", DbType.String, 150);
        updateDbParameters[15] = new DbParameter("@BG_UnitCode", DbType.String, 25);
        updateDbParameters[16] = new DbParameter("@BG_UpperWeight", DbType.Decimal);
        updateDbParameters[17] = new DbParameter("@BG_LowerWeight",DbType.Decimal);
        updateDbParameters[18] = new DbParameter("@BG_UpperLength", DbType.Decimal);
        updateDbParameters[19] = new DbParameter("@BG_LowerLength",DbType.Decimal);
        updateDbParameters[20] = new DbParameter("@BG_UpperWidth",DbType.Decimal);
        updateDbParameters[21] = new DbParameter("@BG_LowerWidth", DbType.Decimal);
        updateDbParameters[22] = new DbParameter("@BG_UpperHeight",DbType.Decimal);
        updateDbParameters[23] = new DbParameter("@BG_LowerHeight", DbType.Decimal);
        updateDbParameters[24] = new DbParameter("@BG_UpperCapacity", DbType.Decimal);
        updateDbParameters[25] = new DbParameter("@BG_LowerCapacity", DbType.Decimal);
        updateDbParameters[26] = new DbParameter("@BG_AveragePrice", DbType.Decimal);
        updateDbParameters[27] = new DbParameter("@BG_NewPrice", DbType.Decimal);
        updateDbParameters[28] = new DbParameter("@BG_TrademarkID", DbType.Int32);
        updateDbParameters[29] = new DbParameter("@BG_BarcodeType", DbType.String, 30);
        updateDbParameters[30] = new DbParameter("@BG_LowStock", DbType.Decimal);
        updateDbParameters[31] = new DbParameter("@BG_HighStock", DbType.Decimal);
        updateDbParameters[32] = new DbParameter("@BG_StockAlarm", DbType.Byte, 1);
        updateDbParameters[33] = new DbParameter("@BG_OldOut", DbType.Byte, 1);
        updateDbParameters[34] = new DbParameter("@BG_OriginCode", DbType.String, 150);
        updateDbParameters[35] = new DbParameter("@BG_SupplierCode", DbType.String, 128);
        updateDbParameters[36] = new DbParameter("@BG_IsOpenDim", DbType.Boolean);       //规格是否区分
        updateDbParameters[37] = new DbParameter("@BG_IsActive", DbType.Boolean);        //可用状态
        // Values are assigned by index: 0 is the goods code, 1 the name, 5 the remarks and 35 the
        // supplier code. Reordering the declarations above would send these values to different
        // parameters.
        updateDbParameters[0].Value = txtBG_GoodsCode.Text.Trim();
        updateDbParameters[1].Value = txtBG_GoodsName.Text.Trim();
        updateDbParameters[5].Value = txtBG_Remarks.Text.Trim();
        updateDbParameters[35].Value = txtSupplierCode.Text.Trim();

        // CmdCommandText returns a count of affected rows. One inserted row gives 1, so Save
        // returns true, and 0 makes it return false. Exceptions from running the command are not
        // caught here and reach the caller.
        int rowsAffected = VTSoft.SPH.DB.MSSqlServer.Instance.CmdCommandText(strSQL, updateDbParameters);
        if (rowsAffected > 0)
        {
            return true;
        }
        return false;


    }

    /// <summary>
    /// Runs the insert when the add button is clicked. The boolean returned by Save is not used
    /// here.
    /// </summary>
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        Save();
    }

    /// <summary>
    /// 表格GridView绑定单元格的时候
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void ProductListDataBound(object sender, GridViewRowEventArgs e)
    {
        // Header cells 0 to 2 get the CSS class, so the grid needs at least three columns. With
        // fewer, indexing Cells throws ArgumentOutOfRangeException.
        if (e.Row.RowType == DataControlRowType.Header)//如果是一个标题行
        {
            e.Row.Cells[0].CssClass = "CssGridViewHeader";
            e.Row.Cells[1].CssClass = "CssGridViewHeader";
            e.Row.Cells[2].CssClass = "CssGridViewHeader";

        }
        else
        {
            // Every row type other than the header reaches this branch, including footer or pager
            // rows. Each such row creates its own VtGridView wrapper around ProductList, then sets
            // the clicked color #dfe2f6 on that row and the unclicked color #DBDBDB.
            VtGridView oVtGridView = new VtGridView(ProductList);

            oVtGridView.SetRowClickedBGColor(e.Row, "#dfe2f6");
            oVtGridView.SetRowUnClickedBGColors("#DBDBDB");

        }
    }

    protected void btnUpload_Click(object sender, EventArgs e)
    {

    }
    protected void btnReturn_Click(object sender, EventArgs e)
    {
        // The path is relative to this page's folder. By default Response.Redirect ends the
        // current response, so nothing after it runs.
        Response.Redirect("ProductList.aspx");
    }

    private void AddRow()
    {       //新增时，初始添加99行
        // Rows are prepared only when the query string has no ID key. Any ID value, even an empty
        // one as in "?ID=", skips the loop.
        if (Request.QueryString["ID"] == null)
        {
            VtGridView oVtProductView = new VtGridView(ProductList);

            // The loop runs for i from 0 through 98, which makes 99 calls to CreateRow.
            for (int i = 0; i <= 98; i++)
            {
                //将数据添加到GridView中去
                GridViewRow dr = oVtProductView.CreateRow();
            }
        }
    }

    protected void btnDeletePic_Click(object sender, EventArgs e)
    {

        // Clears the displayed image and the hifuploader hidden value together, so the page
        // neither shows nor posts back the previous picture.
        Img1.Src = "";
        hifuploader.Value = "";
    }

    protected void txtSupplierCode_TextChanged(object sender, EventArgs e)
    {

        // TextChanged fires on a postback when the text differs from its earlier value. Each time,
        // the trimmed code is passed to getGoodsSupplierBySupplierCode.
        getGoodsSupplierBySupplierCode(txtSupplierCode.Text.Trim());
    }
}
