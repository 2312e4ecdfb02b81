public partial class Module_SalesReturn_ReturnEdit
{
    protected global::System.Web.UI.WebControls.TextBox txtTO_OutNumber;
    protected global::System.Web.UI.WebControls.TextBox txtTO_CustomerName;
    protected global::System.Web.UI.WebControls.HiddenField hifKeHu;
    protected global::System.Web.UI.WebControls.DropDownList ddlStore;
    protected global::System.Web.UI.WebControls.TextBox txtTO_OriginalNumber;
    protected global::System.Web.UI.WebControls.DropDownList ddlTO_CreateUser;
    protected global::System.Web.UI.WebControls.TextBox txtTO_ReturnReasons;
    protected global::System.Web.UI.WebControls.TextBox txtTO_Remarks;
    protected global::System.Web.UI.WebControls.Literal litTO_CheckUser;
    protected global::System.Web.UI.WebControls.Literal litTO_CheckTime;
    protected global::System.Web.UI.WebControls.Label lblTO_OutStatus;
    protected global::System.Web.UI.WebControls.GridView gvList;
    protected global::System.Web.UI.WebControls.Button btnSave;
    protected global::System.Web.UI.WebControls.Button btnFinish;
    protected global::System.Web.UI.WebControls.Button btnBad;
    protected global::System.Web.UI.WebControls.Button btnOutPut;
}
