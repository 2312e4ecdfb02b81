/*
 * Resets a shipment notice's printed flag so PrintBill will render it again, and writes a log
 * entry recording the reset. It runs on every request, postbacks included, after checking its own
 * page permission. If the ship number is missing, it transfers to the parameter error page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VTSoft.Utility;
using Library.BLL;
using Library.Model;

public partial class Module_ShipNoticeManage_PrintClear : CheckPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        S_UsersBus bllUsers = new S_UsersBus();
        if (bllUsers.CheckPagePermission("S004M003F007"))
        {

            if (TSN_ShipNumber != "")
            {
                // Setting TSN_IsPrint back to 0 clears the check that PrintBill's Page_Load uses
                // to refuse reprinting. The log row records the user, IP address and raw URL.
                bllUsers.UpdateTableFields("T_ShipNotice", "TSN_IsPrint=0", "TSN_ShipNumber='" + TSN_ShipNumber.Replace("'", "''") + "'");
                S_LogsBus bllLogs = new S_LogsBus();
                Library.Model.S_LogsModel modelLogs = new Library.Model.S_LogsModel();
                modelLogs.SL_Description = "重置发货通知单" + TSN_ShipNumber + "打印次数成功!";
                modelLogs.SL_IP = WebHelper.GetIPAddress();
                modelLogs.SL_CreateTime = DateTime.Now;
                modelLogs.SL_Page = WebHelper.GetRawUrl();
                modelLogs.SL_UserID = WebHelper.Get_UserID;
                bllLogs.Add(modelLogs);
            }
            else
            {

                Server.Transfer("~/EParameter.aspx");
            }
        }
        else
        {
            Server.Transfer("~/wrong.aspx");
        }
    }
    public string TSN_ShipNumber
    {
        get
        {
            return WebHelper.GetStringParam(this.Request, "TSN_ShipNumber", "");
                
        }
    }
}
