public partial class Module_MoveGoods_MoveEdit
{
    protected global::System.Web.UI.WebControls.TextBox txtTM_MoveNumber;
    protected global::System.Web.UI.WebControls.DropDownList ddlTM_WareOutID;
    protected global::System.Web.UI.WebControls.DropDownList ddlTM_WareID;
    protected global::System.Web.UI.WebControls.DropDownList ddlTM_CreateUser;
    protected global::System.Web.UI.WebControls.TextBox txtTM_Remark;
    protected global::System.Web.UI.WebControls.Label lblTM_IsCheck;
    protected global::System.Web.UI.WebControls.Literal litTM_CheckUser;
    protected global::System.Web.UI.WebControls.Literal litTM_CheckTime;
    protected global::System.Web.UI.WebControls.Literal litTM_ReceiptUser;
    protected global::System.Web.UI.WebControls.Literal litTM_ReceiptTime;
    protected global::System.Web.UI.WebControls.GridView gvList;
    protected global::System.Web.UI.WebControls.Button btnSave;
    protected global::System.Web.UI.WebControls.Button btnCheck;
    protected global::System.Web.UI.WebControls.Button btnDefinite;
    protected global::System.Web.UI.WebControls.Button btnBad;
    protected global::System.Web.UI.WebControls.Button btnOutPut;
}
