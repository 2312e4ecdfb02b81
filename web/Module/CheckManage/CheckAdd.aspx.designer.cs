public partial class Module_CheckManage_CheckAdd
{
    protected global::System.Web.UI.WebControls.Panel Pane01;
    protected global::System.Web.UI.WebControls.DropDownList ddlStore;
    protected global::System.Web.UI.WebControls.Panel Pane02;
    protected global::System.Web.UI.WebControls.Literal litStoresName;
    protected global::System.Web.UI.WebControls.HiddenField hifBCG_StoresID;
    protected global::System.Web.UI.WebControls.TextBox txtBCG_CheckNumber;
    protected global::System.Web.UI.WebControls.Repeater RepCart;
    protected global::System.Web.UI.WebControls.Literal litOther;
}
