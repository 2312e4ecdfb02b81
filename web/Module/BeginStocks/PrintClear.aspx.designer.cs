public partial class Module_BeginStocks_PrintClear
{
    protected global::System.Web.UI.WebControls.TextBox txtTI_InNumber;
    protected global::System.Web.UI.WebControls.TextBox txtTI_WareHouse;
    protected global::System.Web.UI.WebControls.Literal ltlLoader;
    protected global::System.Web.UI.WebControls.TextBox txtTI_Created;
    protected global::System.Web.UI.WebControls.TextBox txtSumNumber;
    protected global::System.Web.UI.WebControls.TextBox txtSumMoney;
    protected global::System.Web.UI.WebControls.TextBox txtTI_Remarks;
    protected global::System.Web.UI.WebControls.CheckBoxList chkTI_InStatus;
    protected global::System.Web.UI.WebControls.HiddenField hidTI_YuShouKuan;
}
