/*
 * Gives TableDAL the T_Purchase table and TP_ID as its key column.
 */
using Library.Model;

namespace Library.DAL
{
    public class T_PurchaseDAL : TableDAL<T_PurchaseModel>
    {
        public T_PurchaseDAL() : base("T_Purchase", "TP_ID") { }
    }
}
