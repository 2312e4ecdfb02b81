public partial class Module_SalesReturn_ReturnAdd
{
    protected global::System.Web.UI.WebControls.TextBox txtTO_OutNumber;
    protected global::System.Web.UI.WebControls.TextBox txtTO_CustomerName;
    protected global::System.Web.UI.WebControls.HiddenField hifKeHu;
    protected global::System.Web.UI.WebControls.DropDownList ddlStore;
    protected global::System.Web.UI.WebControls.DropDownList ddlTO_CreateUser;
    protected global::System.Web.UI.WebControls.TextBox txtTO_OriginalNumber;
    protected global::System.Web.UI.WebControls.TextBox txtTO_ReturnReasons;
    protected global::System.Web.UI.WebControls.TextBox txtTO_Remarks;
    protected global::System.Web.UI.WebControls.Repeater RepCart;
    protected global::System.Web.UI.WebControls.Literal litOther;
}
