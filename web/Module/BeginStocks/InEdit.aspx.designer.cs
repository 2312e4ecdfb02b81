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
    protected global::System.Web.UI.WebControls.Literal litTI_CheckUser;
    protected global::System.Web.UI.WebControls.Literal litTI_CheckTime;
    protected global::System.Web.UI.WebControls.Label lblTI_InStatus;
    protected global::System.Web.UI.WebControls.Button btnEdit;
    protected global::System.Web.UI.WebControls.Button btnSave;
    protected global::System.Web.UI.WebControls.Button btnFinish;
    protected global::System.Web.UI.WebControls.Button btnBad;
    protected global::System.Web.UI.WebControls.Button btnOutPut;
}
