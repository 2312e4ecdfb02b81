/*
 * Gives TableDAL the B_Suppliers table and BS_SupplierID as its key column.
 */
using Library.Model;

namespace Library.DAL
{
    public class B_SuppliersDAL : TableDAL<B_SuppliersModel>
    {
        public B_SuppliersDAL() : base("B_Suppliers", "BS_SupplierID") { }
    }
}
