/*
 * Gives TableDAL the B_Customers table and BC_CustomerID as its key column.
 */
using Library.Model;

namespace Library.DAL
{
    public class B_CustomersDAL : TableDAL<B_CustomersModel>
    {
        public B_CustomersDAL() : base("B_Customers", "BC_CustomerID") { }
    }
}
