/*
 * Creates instances of the five sales delivery page classes, one private static method per page,
 * each returning a new instance as object.
 */
namespace __ASP {
    using System.Data.SqlClient;
    using Library.Utility;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    internal class FastObjectFactory_app_web_nuu1au96 {
        
        /// <summary>
        /// A private constructor, so the class is used only through its static methods.
        /// </summary>
        private FastObjectFactory_app_web_nuu1au96() {
        }
        
        /// <summary>
        /// Every Create method builds a new page object on each call; none keeps or reuses an
        /// instance.
        /// </summary>
        private static object Create_ASP_module_salesdelivery_default_aspx() {
            return new ASP.module_salesdelivery_default_aspx();
        }

        private static object Create_ASP_module_salesdelivery_printbill_aspx() {
            return new ASP.module_salesdelivery_printbill_aspx();
        }

        private static object Create_ASP_module_salesdelivery_printclear_aspx() {
            return new ASP.module_salesdelivery_printclear_aspx();
        }

        private static object Create_ASP_module_salesdelivery_outadd_aspx() {
            return new ASP.module_salesdelivery_outadd_aspx();
        }

        private static object Create_ASP_module_salesdelivery_outedit_aspx() {
            return new ASP.module_salesdelivery_outedit_aspx();
        }
    }
}
