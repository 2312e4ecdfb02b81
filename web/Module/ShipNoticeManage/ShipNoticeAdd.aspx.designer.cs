public partial class Module_ShipNoticeManage_ShipNoticeAdd
{
    protected global::System.Web.UI.WebControls.TextBox txtTSN_ShipNumber;
    protected global::System.Web.UI.WebControls.DropDownList ddlShipOrder;
    protected global::System.Web.UI.WebControls.TextBox txtTSN_OrderNumber;
    protected global::System.Web.UI.WebControls.TextBox txtTSN_CustomerName;
    protected global::System.Web.UI.WebControls.HiddenField hifKeHu;
    protected global::System.Web.UI.WebControls.DropDownList ddlStore;
    protected global::System.Web.UI.WebControls.TextBox txtTSN_Remarks;
    protected global::System.Web.UI.WebControls.Literal litMes;
    protected global::System.Web.UI.WebControls.Panel Pane01;
    protected global::System.Web.UI.WebControls.Panel Pane02;
    protected global::System.Web.UI.WebControls.GridView gvList;
    protected global::System.Web.UI.WebControls.HiddenField hifsave;
}
