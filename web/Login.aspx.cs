/*
 * Validates the login form, checks the credentials through S_UsersBus and issues the
 * forms-authentication ticket.
 */
using System;
using System.Web.Security;
using System.Web.UI.WebControls;
using Library.BLL;

/// <summary>Checks the user against S_Users and signs in.</summary>
public partial class Login : System.Web.UI.Page
{
    protected TextBox txtUserID;
    protected TextBox txtPassword;
    protected Label lblMessage;

    protected void btnLogin_Click(object sender, EventArgs e)
    {
        // The user id is trimmed but the password is used exactly as typed.
        string userId = txtUserID.Text.Trim();
        if (userId == "" || txtPassword.Text == "")
        {
            lblMessage.Text = "请输入用户名和密码";
            return;
        }
        if (new S_UsersBus().Login(userId, txtPassword.Text) == null)
        {
            lblMessage.Text = "用户名或密码错误";
            return;
        }
        // Passing false issues a session cookie rather than a persistent one.
        FormsAuthentication.RedirectFromLoginPage(userId, false);
    }
}
