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

public class Module_SysMaintenance_SystemState : CheckPage, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Splits Environment.TickCount (milliseconds since system start) into days, hours, minutes and
    /// seconds; 90061000 ms gives 1天1小时1分钟1秒.
    /// </summary>
    protected string GetServerRunTime()
    {
        // TickCount is a signed int that wraps negative after about 24.9 days, so every part can
        // come out negative past that.
        int day = System.Environment.TickCount / 1000 / 60 / 60 / 24;
        int hour = (System.Environment.TickCount / 1000 - day * 24 * 60 * 60) / 60 / 60;
        int minute = (System.Environment.TickCount / 1000 - day * 24 * 60 * 60 - hour * 60 * 60) / 60;
        int second = (System.Environment.TickCount / 1000 - day * 24 * 60 * 60 - hour * 60 * 60 - minute * 60);
        return string.Format("{0}天{1}小时{2}分钟{3}秒", day, hour, minute, second);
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
