public partial class Module_ProductManage_ProductAdd
{
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.WebControls.TextBox txtBG_GoodsCode;
    protected global::System.Web.UI.WebControls.TextBox txtBG_GoodsName;
    protected global::System.Web.UI.WebControls.TextBox txtSupplierCode;
    protected global::System.Web.UI.WebControls.HiddenField HiddenField1;
    protected global::System.Web.UI.WebControls.TextBox txtBG_SupplierName;
    protected global::System.Web.UI.WebControls.TextBox txtChenFeng;
    protected global::System.Web.UI.WebControls.TextBox txtFuKuang;
    protected global::System.Web.UI.HtmlControls.HtmlImage Img1;
    protected global::System.Web.UI.WebControls.HiddenField hifuploader;
    protected global::System.Web.UI.WebControls.FileUpload FileUpload1;
    protected global::System.Web.UI.WebControls.Button btnUpload;
    protected global::System.Web.UI.WebControls.Button btnDeletePic;
    protected global::System.Web.UI.WebControls.TextBox txtBG_Remarks;
    protected global::System.Web.UI.UpdatePanel UpdatePanel2;
    protected global::System.Web.UI.WebControls.GridView ProductList;
    protected global::System.Web.UI.WebControls.LinkButton linkAdd;
    protected global::System.Web.UI.WebControls.LinkButton linkSub;
    protected global::System.Web.UI.WebControls.Button btnAdd;
    protected global::System.Web.UI.WebControls.Button btnReturn;
}
