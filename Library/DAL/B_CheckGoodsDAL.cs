/*
 * Gives TableDAL the B_CheckGoods table and BCG_ID as its key column.
 */
using Library.Model;

namespace Library.DAL
{
    public class B_CheckGoodsDAL : TableDAL<B_CheckGoodsModel>
    {
        public B_CheckGoodsDAL() : base("B_CheckGoods", "BCG_ID") { }
    }
}
