public partial class Module_BeginStocks_InAdd
{
    protected global::System.Web.UI.WebControls.TextBox txtTI_InNumber;
    protected global::System.Web.UI.WebControls.DropDownList ddlStore;
    protected global::System.Web.UI.WebControls.DropDownList ddlTI_CreateUser;
    protected global::System.Web.UI.WebControls.TextBox txtTI_Remarks;
    protected global::System.Web.UI.WebControls.Repeater RepCart;
    protected global::System.Web.UI.WebControls.Literal litOther;
}
