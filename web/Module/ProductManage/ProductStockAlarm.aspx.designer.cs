public partial class Module_ProductManage_ProductStockAlarm
{
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.WebControls.Repeater Repeater1;
}
