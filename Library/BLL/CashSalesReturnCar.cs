namespace Library.BLL
{
    /// <summary>The lines of a cash sale's return (现金退货), in Session["SessionCashSalesReturnCar"].</summary>
    public class CashSalesReturnCar : PriceCar
    {
        public CashSalesReturnCar() : base("SessionCashSalesReturnCar", false) { }
    }
}
