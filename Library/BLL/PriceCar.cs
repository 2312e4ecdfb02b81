using Library.Model;

namespace Library.BLL
{
    /// <summary>
    /// A cart whose lines' price the user sets: a sale cart's lines start at the good's reference sale
    /// price (UpdateSalePriceBy), a purchase cart's at its purchase price (UpdatePurchasePriceBy).
    /// </summary>
    public abstract class PriceCar : GoodsCar
    {
        private readonly bool purchase;

        protected PriceCar(string sessionKey, bool purchase) : base(sessionKey)
        {
            this.purchase = purchase;
        }

        protected override decimal StartPrice(B_GoodsModel goods)
        {
            return purchase ? goods.BG_InPrice : goods.BG_OutPrice;
        }

        public bool UpdateSalePriceBy(int rowId, decimal salePrice)
        {
            return Set(rowId, "GoodsPrice", salePrice);
        }

        public bool UpdatePurchasePriceBy(int rowId, decimal purchasePrice)
        {
            return Set(rowId, "GoodsPrice", purchasePrice);
        }
    }
}
