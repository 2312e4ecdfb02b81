namespace Library.BLL
{
    /// <summary>The lines of a sales order being entered (Session["SessionOrderCar"]); a line starts at the good's sale price.</summary>
    public class OrderCar : PriceCar
    {
        public OrderCar() : base("SessionOrderCar", false) { }

        /// <summary>Sets the line's unit price (单价); returns false when there is no such line.</summary>
        public bool UpdateDanJia(int rowId, decimal danJia)
        {
            return UpdateSalePriceBy(rowId, danJia);
        }
    }
}
