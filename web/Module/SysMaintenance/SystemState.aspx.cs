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
    /// Splits the seconds since system start into days, hours, minutes and seconds; 90061 s gives
    /// 1天1小时1分钟1秒.
    /// </summary>
    protected string GetServerRunTime()
    {
        // Read once from the Stopwatch timestamp, which counts from system start as TickCount does
        // (the monotonic clock under Mono) but in a long, so it does not wrap as TickCount's signed
        // int does after about 24.9 days.
        long seconds = System.Diagnostics.Stopwatch.GetTimestamp() / System.Diagnostics.Stopwatch.Frequency;
        long day = seconds / 60 / 60 / 24;
        long hour = (seconds - day * 24 * 60 * 60) / 60 / 60;
        long minute = (seconds - day * 24 * 60 * 60 - hour * 60 * 60) / 60;
        long second = (seconds - day * 24 * 60 * 60 - hour * 60 * 60 - minute * 60);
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
