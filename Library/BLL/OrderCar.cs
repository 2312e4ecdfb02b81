using Library.Model;

namespace Library.BLL
{
    /// <summary>The lines of a sales order being entered (Session["SessionOrderCar"]); a line starts at the good's sale price.</summary>
    public class OrderCar : GoodsCar
    {
        public OrderCar() : base("SessionOrderCar") { }

        protected override decimal StartPrice(B_GoodsModel goods)
        {
            return goods.BG_OutPrice;
        }

        /// <summary>Sets the line's unit price (单价); returns false when there is no such line.</summary>
        public bool UpdateDanJia(int rowId, decimal danJia)
        {
            return Set(rowId, "GoodsPrice", danJia);
        }
    }
}
