/*
 * Shows the header of one inbound bill named by the TI_ID query parameter, with its status marked
 * in chkTI_InStatus. Print permission S004M011F006 is checked first; without it, the page writes
 * an alert script that calls parent.CloseTabPage and ends the response. All fields come from one
 * T_InBus.GetModel call.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Library.BLL;
using Library.DAL;
using Library.Model;

public partial class Module_BeginStocks_PrintClear : CheckPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            T_InBus inBus = new T_InBus();
            if (!new S_UsersBus().CheckPagePermission("S004M011F006"))
            {
                Response.Write("<script language='javascript'>alert('您没有打印权限请于管理员联系!');parent.CloseTabPage();</script>");
                Response.End();
                return;
            }

            WebUtility.hidenControls(chkTI_InStatus, "0");//设置CheckBoxList中InStatus为0时【未审核】挡住
            // A missing TI_ID becomes 0 through Convert.ToInt32 before GetModel is called.
            int EditId = Convert.ToInt32(Request.QueryString["TI_ID"]);
            T_InModel inModel = inBus.GetModel(EditId);
            txtTI_InNumber.Text = inModel.TI_InNumber;
            txtTI_WareHouse.Text = inModel.TI_WareHouse;
            ltlLoader.Text = inModel.S_RealName;
            txtTI_Created.Text = inModel.TI_Created.ToString();
            txtSumNumber.Text = inModel.SumNumber.ToString();
            // Money values are formatted by DecimalToString2; the piece total uses a plain
            // ToString.
            txtSumMoney.Text = WebUtility.DecimalToString2(inModel.TI_SumMoney);
            txtTI_Remarks.Text = inModel.TI_Remarks;

            hidTI_YuShouKuan.Value = WebUtility.DecimalToString2(inModel.TI_YuShouKuan);

            // The index returned by SelectOne picks which chkTI_InStatus item is shown as
            // selected.
            int InStatus = WebUtility.SelectOne(inModel.TI_InStatus);
            chkTI_InStatus.Items[InStatus].Selected = true;

        }
    }
}
