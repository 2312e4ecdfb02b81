/*
 * Gives TableDAL the B_InventoryDetails table and BID_ID as its key column.
 */
using Library.Model;

namespace Library.DAL
{
    public class B_InventoryDetailsDAL : TableDAL<B_InventoryDetailsModel>
    {
        public B_InventoryDetailsDAL() : base("B_InventoryDetails", "BID_ID") { }
    }
}
