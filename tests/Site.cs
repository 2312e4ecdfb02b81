using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web;
using MySqlConnector;

namespace FabricErp.Tests
{
    /// <summary>A browser session on the running site: it keeps cookies and posts Web Forms back with their hidden fields.</summary>
    public class Site
    {
        public static readonly string Root = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("PORT") ?? "8080") + "/";
        private readonly HttpClient client;
        public string Html { get; private set; }
        public string Url { get; private set; }
        /// <summary>The charset the last answer's Content-Type names (a browser reads the page by it).</summary>
        public string Charset { get; private set; }

        public Site()
        {
            client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = true });
        }

        public string Get(string path)
        {
            return Read(client.GetAsync(Root + path).Result);
        }

        /// <summary>Posts the current page's form back with its hidden fields, its other inputs as shown, and these fields (name matched by its end); with fileId, as a multipart form that uploads the file.</summary>
        public string Post(IDictionary<string, string> fields, string button = null, string fileId = null, string fileName = null, byte[] file = null)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(Html, "<input[^>]*>"))
            {
                string name = Attr(m.Value, "name"), type = Attr(m.Value, "type");
                if (name == null || type == "submit" || type == "button" || ((type == "checkbox" || type == "radio") && !m.Value.Contains("checked"))) continue;
                form[name] = HttpUtility.HtmlDecode(Attr(m.Value, "value") ?? "");
            }
            foreach (Match m in Regex.Matches(Html, "<select[^>]*name=\"([^\"]+)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                Match sel = Regex.Match(m.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
                if (!sel.Success) sel = Regex.Match(m.Groups[2].Value, "<option[^>]*value=\"([^\"]*)\"");
                if (sel.Success) form[m.Groups[1].Value] = HttpUtility.HtmlDecode(sel.Groups[1].Value);
            }
            foreach (KeyValuePair<string, string> f in fields)
                form[FullName(f.Key)] = f.Value;
            if (button != null)
                form[FullName(button)] = "x";
            string action = HttpUtility.HtmlDecode(Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
            Uri target = new Uri(new Uri(Url), action);
            // FormUrlEncodedContent refuses a value over 65519 characters; a page's view state can be longer.
            HttpContent content = new StringContent(string.Join("&", form.Select(f => HttpUtility.UrlEncode(f.Key) + "=" + HttpUtility.UrlEncode(f.Value))),
                System.Text.Encoding.UTF8, "application/x-www-form-urlencoded");
            if (fileId != null)
            {
                MultipartFormDataContent multi = new MultipartFormDataContent();
                foreach (KeyValuePair<string, string> f in form)
                    multi.Add(new StringContent(f.Value), "\"" + f.Key + "\"");
                multi.Add(new ByteArrayContent(file), "\"" + FullName(fileId) + "\"", "\"" + fileName + "\"");
                content = multi;
            }
            return Read(client.PostAsync(target, content).Result);
        }

        /// <summary>Calls a script service's method with JSON arguments, as a page's script does; returns the JSON answer.</summary>
        public string Call(string path, string json)
        {
            return client.PostAsync(Root + path, new StringContent(json, System.Text.Encoding.UTF8, "application/json")).Result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>The full name of the control whose name ends in this id, or the id itself.</summary>
        public string FullName(string id)
        {
            Match m = Regex.Match(Html, "name=\"([^\"]*\\$" + Regex.Escape(id) + "|" + Regex.Escape(id) + ")\"");
            return m.Success ? m.Groups[1].Value : id;
        }

        public void Login(string user, string password)
        {
            Get("Login.aspx");
            Post(new Dictionary<string, string> { { "txtUserID", user }, { "txtPassword", password } }, "btnLogin");
        }

        private string Read(HttpResponseMessage response)
        {
            Url = response.RequestMessage.RequestUri.ToString();
            Charset = response.Content.Headers.ContentType?.CharSet;
            Html = response.Content.ReadAsStringAsync().Result;
            return Html;
        }

        private static string Attr(string tag, string name)
        {
            Match m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
            return m.Success ? m.Groups[1].Value : null;
        }
    }

    /// <summary>The site's database, to arrange what a test needs and to check what a page wrote.</summary>
    public static class Db
    {
        public static readonly string ConnectionString = "Server=127.0.0.1;Port=3306;Database=" + (Environment.GetEnvironmentVariable("DB_NAME") ?? "fabricerp") + ";User ID=fabricerp;Password=fabricerp;CharSet=utf8mb4";

        public static object Scalar(string sql, params object[] values)
        {
            using (MySqlConnection conn = new MySqlConnection(ConnectionString))
            {
                conn.Open();
                MySqlCommand cmd = new MySqlCommand(sql, conn);
                for (int i = 0; i < values.Length; i += 2)
                    cmd.Parameters.AddWithValue((string)values[i], values[i + 1]);
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>Runs an insert and returns the new row's id.</summary>
        public static int Insert(string sql, params object[] values)
        {
            return Convert.ToInt32(Scalar(sql + "; select last_insert_id()", values));
        }

        /// <summary>A new user with a unique id, password "pw", and these permissions (codes or page paths).</summary>
        public static string NewUser(bool super, params string[] permissions)
        {
            string id = "u" + Guid.NewGuid().ToString("N").Substring(0, 10);
            Scalar("insert into S_Users (SU_UserID, SU_Password, SU_IsSuper, SU_StoresID, SU_RealName) values (@id, MD5('pw'), @super, 0, @id)",
                "@id", id, "@super", super ? 1 : 0);
            foreach (string p in permissions)
                Scalar("insert into S_UserPermissions (SUP_UserID, SUP_Permission) values (@id, @p)", "@id", id, "@p", p);
            return id;
        }
    }
}
