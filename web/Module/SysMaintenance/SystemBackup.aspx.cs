/*
 * On the first request it writes a fixed notice and ends the response, so nothing else on the page
 * renders; postbacks skip that branch. Profile and ApplicationInstance hide the base members and
 * read their values from the current context.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VTSoft.Utility;
using Library.BLL;
using Library.Model;

public class Module_SysMaintenance_SystemBackup : CheckPage, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            Response.Write("免费版无此功能，需要注册专业版,请联系QQ:10000,Email:sales@vendor.example");
            Response.End();
        }
    }
    #region 屏蔽
    protected new DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)Context.Profile;
        }
    }
    protected new HttpApplication ApplicationInstance
    {
        get
        {
            return Context.ApplicationInstance;
        }
    }
    #endregion
}
