namespace Library.BLL
{
    /// <summary>The lines of a purchase return (采购退货), in Session["SessionPurchaseReturnCar"].</summary>
    public class PurchaseReturnCar : PriceCar
    {
        public PurchaseReturnCar() : base("SessionPurchaseReturnCar", true) { }
    }
}
