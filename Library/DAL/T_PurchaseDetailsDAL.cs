/*
 * Gives TableDAL the T_PurchaseDetails table and TPD_PurchaseDetailID as its key column.
 */
using Library.Model;

namespace Library.DAL
{
    public class T_PurchaseDetailsDAL : TableDAL<T_PurchaseDetailsModel>
    {
        public T_PurchaseDetailsDAL() : base("T_PurchaseDetails", "TPD_PurchaseDetailID") { }
    }
}
