/*
 * Gives TableDAL the T_OrderDetails table and TOD_OrderDetailID as its key column.
 */
using Library.Model;

namespace Library.DAL
{
    public class T_OrderDetailsDAL : TableDAL<T_OrderDetailsModel>
    {
        public T_OrderDetailsDAL() : base("T_OrderDetails", "TOD_OrderDetailID") { }
    }
}
