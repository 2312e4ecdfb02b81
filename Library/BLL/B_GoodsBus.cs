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

        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>The good's stock in all stores.</summary>
        public decimal GetInventory(int goodsId)
        {
            return DbHelperMySQL.GetDecimal("select sum(BI_Stock) from B_Inventory where BI_GoodsID=@goods", "@goods", goodsId);
        }

        /// <summary>The good's stock in one store.</summary>
        public decimal GetInventoryByStore(int goodsId, int storesId)
        {
            return DbHelperMySQL.GetDecimal("select sum(BI_Stock) from B_Inventory where BI_GoodsID=@goods and BI_StoresID=@store",
                "@goods", goodsId, "@store", storesId);
        }
    }
}
