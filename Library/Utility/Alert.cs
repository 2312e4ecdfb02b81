using System.Web;
using System.Web.UI;

namespace VTSoft.Utility
{
    /// <summary>Shows a message box on the page being answered.</summary>
    public static class Alert
    {
        public static void Show(string message)
        {
            Register("alert('" + HttpUtility.JavaScriptStringEncode(message) + "');");
        }

        /// <summary>Shows the message, then opens url in the window named target ("" for this window).</summary>
        public static void Show(string message, string url, string target)
        {
            string window = string.IsNullOrEmpty(target) ? "window" : target;
            Register("alert('" + HttpUtility.JavaScriptStringEncode(message) + "');" + window + ".location.href='"
                + HttpUtility.JavaScriptStringEncode(url) + "';");
        }

        private static void Register(string script)
        {
            Page page = (Page)HttpContext.Current.Handler;
            page.ClientScript.RegisterStartupScript(typeof(Alert), "alert", script, true);
        }
    }
}
