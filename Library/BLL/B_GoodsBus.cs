using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    /// <summary>Goods: one row a colour of a product (BG_GoodsCode is the product's model number).</summary>
    public class B_GoodsBus
    {
        private readonly B_GoodsDAL dal = new B_GoodsDAL();

        public B_GoodsModel GetModel(int goodsId)
        {
            return dal.GetModel(goodsId);
        }
    }
}
