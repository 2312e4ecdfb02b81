public partial class Module_BeginStocks_InEdit
{
    protected global::System.Web.UI.WebControls.HiddenField hidQueryString;
    protected global::System.Web.UI.WebControls.HiddenField hidTI_OriginalNumber;
    protected global::System.Web.UI.WebControls.TextBox txtTI_InNumber;
    protected global::System.Web.UI.WebControls.DropDownList ddlTI_InType;
    protected global::System.Web.UI.WebControls.TextBox txtTI_OriginalNumber;
    protected global::System.Web.UI.WebControls.DropDownList ddlStore;
    protected global::System.Web.UI.WebControls.DropDownList ddlTI_CreateUser;
    protected global::System.Web.UI.WebControls.TextBox txtTI_Remarks;
    protected global::System.Web.UI.WebControls.CheckBoxList chkTI_InStatus;
    protected global::System.Web.UI.WebControls.Repeater RepCart;
    protected global::System.Web.UI.WebControls.GridView gvList;
}
