using System.Web.UI;

/// <summary>The base of every page of the site (CheckPage adds the login and permission check).</summary>
public class OverPage : Page
{
    /// <summary>Names the charset in the Content-Type header (Mono leaves it out unless it is set), so that text a page writes before its markup reads right.</summary>
    protected override void OnPreInit(System.EventArgs e)
    {
        Response.Charset = "utf-8";
        base.OnPreInit(e);
    }
}
