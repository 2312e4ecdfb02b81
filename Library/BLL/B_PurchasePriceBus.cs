using Library.DAL;

namespace Library.BLL
{
    /// <summary>Purchase prices of goods.</summary>
    public class B_PurchasePriceBus
    {
        /// <summary>The good's purchase price from the supplier: its BG_InPrice when the supplier is the good's, else 0.</summary>
        public decimal GetPurchasePriceByMore(int goodsId, int supplierId)
        {
            return DbHelperMySQL.GetDecimal("select BG_InPrice from B_Goods where BG_GoodsID=@goods and BG_SupplierID=@supplier",
                "@goods", goodsId, "@supplier", supplierId);
        }
    }
}
