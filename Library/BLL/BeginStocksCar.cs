using System.Data;
using Library.Model;

namespace Library.BLL
{
    /// <summary>The draft lines of an opening stock bill, in Session["SessionBeginStocksCar"]; a line starts at the good's purchase price.</summary>
    public class BeginStocksCar : GoodsCar
    {
        public BeginStocksCar() : base("SessionBeginStocksCar") { }

        protected override decimal StartPrice(B_GoodsModel goods)
        {
            return goods.BG_InPrice;
        }

        /// <summary>The line's discount (Discounts), 0 unless set.</summary>
        protected override void AddColumns(DataTable dt)
        {
            dt.Columns.Add("Discounts", typeof(decimal)).DefaultValue = 0m;
        }

        public bool UpdatePurchasePriceBy(int rowId, decimal price)
        {
            return Set(rowId, "GoodsPrice", price);
        }
    }
}
