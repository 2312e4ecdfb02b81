/*
 * Gives TableDAL the T_Orders table and TO_ID as its key column.
 */
using Library.Model;

namespace Library.DAL
{
    public class T_OrdersDAL : TableDAL<T_OrdersModel>
    {
        public T_OrdersDAL() : base("T_Orders", "TO_ID") { }
    }
}
