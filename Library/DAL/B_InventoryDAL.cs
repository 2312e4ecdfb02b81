/*
 * Gives TableDAL the B_Inventory table and BI_ID as its key column.
 */
using Library.Model;

namespace Library.DAL
{
    public class B_InventoryDAL : TableDAL<B_InventoryModel>
    {
        public B_InventoryDAL() : base("B_Inventory", "BI_ID") { }
    }
}
