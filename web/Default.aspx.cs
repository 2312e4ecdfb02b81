using System;
using System.Web.UI.WebControls;
using Library.BLL;

/// <summary>The menu after login, for every user (web.config sends who is not logged in to Login): a link to the page each job starts from.</summary>
public partial class _Default : OverPage
{
    protected Literal litUser;

    protected void Page_Load(object sender, EventArgs e)
    {
        litUser.Text = Server.HtmlEncode(new S_UsersBus().GetRealName(User.Identity.Name));
    }
}
