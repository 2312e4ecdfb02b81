/*
 * Gives TableDAL the B_Goods table and BG_GoodsID as its key column.
 */
using Library.Model;

namespace Library.DAL
{
    public class B_GoodsDAL : TableDAL<B_GoodsModel>
    {
        public B_GoodsDAL() : base("B_Goods", "BG_GoodsID") { }
    }
}
