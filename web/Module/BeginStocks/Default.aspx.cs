/*
 * Page class that inherits CheckPage and leaves Page_Load empty, so its own code does nothing when
 * the page loads.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Library.BLL;
using Library.DAL;
using Library.Model;


public partial class Module_BeginStocks_Default : CheckPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
