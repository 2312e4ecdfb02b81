/*
 * Gives TableDAL the B_CheckGoodsDetails table and BCGD_ID as its key column.
 */
using Library.Model;

namespace Library.DAL
{
    public class B_CheckGoodsDetailsDAL : TableDAL<B_CheckGoodsDetailsModel>
    {
        public B_CheckGoodsDetailsDAL() : base("B_CheckGoodsDetails", "BCGD_ID") { }
    }
}
