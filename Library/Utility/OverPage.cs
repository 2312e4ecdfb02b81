using System.Web.UI;

/// <summary>The base of every page of the site (CheckPage adds the login and permission check).</summary>
public class OverPage : Page
{
}
