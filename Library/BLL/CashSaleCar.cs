namespace Library.BLL
{
    /// <summary>The lines of a cash sale (现金销售), in Session["SessionCashSaleCar"].</summary>
    public class CashSaleCar : PriceCar
    {
        public CashSaleCar() : base("SessionCashSaleCar", false) { }
    }
}
