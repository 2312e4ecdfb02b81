/*
 * Holds one static method per product-management page class, each creating a new instance of that
 * page and returning it as object. The private constructor keeps the holder from being
 * instantiated, and the shared parameterless signature lets every method fit one delegate type.
 */
namespace __ASP {
    
    
    internal class FastObjectFactory_app_web_z8wvzwez {
        
        /// <summary>
        /// Private and empty, so the type serves only as a container for its static methods.
        /// </summary>
        private FastObjectFactory_app_web_z8wvzwez() {
        }
        
        private static object Create_ASP_module_productmanage_productedit_aspx() {
            return new global::ASP.module_productmanage_productedit_aspx();
        }
        
        private static object Create_ASP_module_productmanage_bigpic_aspx() {
            return new global::ASP.module_productmanage_bigpic_aspx();
        }
        
        private static object Create_ASP_module_productmanage_productstockalarm_aspx() {
            return new global::ASP.module_productmanage_productstockalarm_aspx();
        }
        
        private static object Create_ASP_module_productmanage_deletemodel_aspx() {
            return new global::ASP.module_productmanage_deletemodel_aspx();
        }
        
        /// <summary>
        /// Each call returns a new instance; nothing is cached in this type.
        /// </summary>
        private static object Create_ASP_module_productmanage_default_aspx() {
            return new global::ASP.module_productmanage_default_aspx();
        }
        
        private static object Create_ASP_module_productmanage_showhistoryprice_aspx() {
            return new global::ASP.module_productmanage_showhistoryprice_aspx();
        }
        
        private static object Create_ASP_module_productmanage_productadd_aspx() {
            return new global::ASP.module_productmanage_productadd_aspx();
        }
        
        private static object Create_ASP_module_productmanage_newproduct_aspx() {
            return new global::ASP.module_productmanage_newproduct_aspx();
        }
    }
}
