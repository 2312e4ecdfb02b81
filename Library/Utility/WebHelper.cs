using System;
using System.Web;

namespace VTSoft.Utility
{
    /// <summary>Reads the current request: its address, parameters, client and user.</summary>
    public static class WebHelper
    {
        /// <summary>The requested path with its query string.</summary>
        public static string GetRawUrl()
        {
            return HttpContext.Current.Request.RawUrl;
        }

        /// <summary>A query string or form value, or defaultValue when it is missing.</summary>
        public static string GetStringParam(HttpRequest request, string name, string defaultValue)
        {
            string value = request.QueryString[name] ?? request.Form[name];
            return value ?? defaultValue;
        }

        /// <summary>A query string or form value as a number, or defaultValue when it is missing or not a number.</summary>
        public static int GetIntParam(HttpRequest request, string name, int defaultValue)
        {
            int value;
            return int.TryParse(GetStringParam(request, name, ""), out value) ? value : defaultValue;
        }

        public static string GetIPAddress()
        {
            HttpRequest request = HttpContext.Current.Request;
            return request.ServerVariables["HTTP_X_FORWARDED_FOR"] ?? request.UserHostAddress;
        }

        /// <summary>A random key kept in the session: the delete links of the site's pages carry it (Key=), so an address
        /// made elsewhere, which cannot know it, deletes nothing.</summary>
        public static string SessionKey
        {
            get
            {
                if (HttpContext.Current.Session["SessionKey"] == null)
                    HttpContext.Current.Session["SessionKey"] = Guid.NewGuid().ToString("N");
                return (string)HttpContext.Current.Session["SessionKey"];
            }
        }

        /// <summary>The logged-in user's id.</summary>
        public static string Get_UserID
        {
            get { return HttpContext.Current.User.Identity.Name; }
        }
    }
}
