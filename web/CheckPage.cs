/*
 * Checks access as each derived page initializes: signed-in users who fail the per-URL permission
 * check go to the error page, and anonymous users are told to log in again.
 */
using System;
using System.Web;
using VTSoft.Utility;
using Library.BLL;


/// <summary>
///CheckPage 的摘要说明
/// </summary>
public class CheckPage : OverPage
{
    protected override void OnInit(EventArgs e)
    {

        if (User.Identity.IsAuthenticated)
        {
            S_UsersBus us = new S_UsersBus();
            if (!us.CheckPagePermissionBy(WebHelper.GetRawUrl()))
            {
                Server.Transfer("~/wrong.aspx");
            }
        }
        else
        {
            Response.Write("<script>alert('由于您太长时间没有操作,为了安全起见请重新登陆!'); </script>");
            Response.Write("<script>parent.frames.document.location.href='../../Login.aspx'; </script>");
            // Ending the response stops base.OnInit and everything after it.
            Response.End();
        }
        base.OnInit(e);
    }
}
