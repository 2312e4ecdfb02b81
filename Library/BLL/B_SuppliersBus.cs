/*
 * Reads suppliers through B_SuppliersDAL by id, by supplier code, or as a filtered and ordered
 * list.
 */
using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    /// <summary>Suppliers.</summary>
    public class B_SuppliersBus
    {
        private readonly B_SuppliersDAL dal = new B_SuppliersDAL();

        public B_SuppliersModel GetModel(int supplierId)
        {
            return dal.GetModel(supplierId);
        }

        /// <summary>The supplier with this code, or null.</summary>
        public B_SuppliersModel GetObject(string supplierCode)
        {
            // Matches on the BS_SupplierCode column, not on the id.
            return dal.GetModelBy("BS_SupplierCode", supplierCode);
        }

        public DataSet GetList(int top, string strWhere, string orderBy)
        {
            // top, strWhere and orderBy are passed to the DAL unchanged.
            return dal.GetList(top, strWhere, orderBy);
        }
    }
}
