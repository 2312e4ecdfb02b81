/*
 * Shows one picture whose path comes from the picpath request parameter, set as the source of Img1
 * on the first load. An empty parameter shows ../../Images/no_photo.gif instead, a path resolved
 * relative to this page two folders up.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VTSoft.Utility;
using System.Web.SessionState;
using Wuqi.Webdiyer;

public class Module_ProductManage_bigpic : CheckPage, IRequiresSessionState
{
    protected HtmlImage Img1;
    protected HtmlForm form1;

    /// <summary>
    /// Hides the base Profile with one typed as DefaultProfile, cast from the current context.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected new HttpApplication ApplicationInstance
    {
        get
        {
            return ((HttpApplication)(this.Context.ApplicationInstance));
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {

            if (picpath != "")
            {
                Img1.Src = picpath;
            }
            else
            {
                Img1.Src = "../../Images/no_photo.gif";
            }

        }
    }
    public string picpath
    {
        get
        {
            return WebHelper.GetStringParam(Request, "picpath", "");
        }
    }
}
