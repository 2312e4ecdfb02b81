public partial class Module_SalesReturn_Default
{
    protected global::System.Web.UI.WebControls.TextBox txtTO_OutNumber;
    protected global::System.Web.UI.WebControls.TextBox txtTO_OriginalNumber;
    protected global::System.Web.UI.WebControls.TextBox txtTO_CustomerName;
    protected global::System.Web.UI.WebControls.DropDownList ddlTO_OutStatus;
    protected global::System.Web.UI.WebControls.TextBox txtStartTime;
    protected global::System.Web.UI.WebControls.TextBox txtEndTime;
    protected global::System.Web.UI.WebControls.Repeater Repeater1;
    protected global::Wuqi.Webdiyer.AspNetPager AspNetPager1;
}
