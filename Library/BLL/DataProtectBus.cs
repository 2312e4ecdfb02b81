using System.Data;
using Library.DAL;

namespace Library.BLL
{
    /// <summary>The company's own details (S_Company), printed at the head of the bills.</summary>
    public class DataProtectBus
    {
        /// <summary>The company row: SC_CompanyName, SC_CompanyAddress, SC_CompanyTel, SC_CompanyFax.</summary>
        public DataSet GetCompany()
        {
            return DbHelperMySQL.Query("select * from S_Company order by SC_CompanyID limit 1");
        }
    }
}
