public partial class Module_MoveGoods_MoveAdd
{
    protected global::System.Web.UI.WebControls.TextBox txtTM_MoveNumber;
    protected global::System.Web.UI.WebControls.DropDownList ddlTM_WareOutID;
    protected global::System.Web.UI.WebControls.DropDownList ddlTM_WareID;
    protected global::System.Web.UI.WebControls.DropDownList ddlTM_CreateUser;
    protected global::System.Web.UI.WebControls.TextBox txtTM_Remark;
    protected global::System.Web.UI.WebControls.Repeater RepCart;
    protected global::System.Web.UI.WebControls.Literal litOther;
}
