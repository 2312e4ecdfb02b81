namespace Library.BLL
{
    /// <summary>The lines of a lost order (丢单), in Session["SessionLostOrdersCar"].</summary>
    public class LostOrdersCar : PriceCar
    {
        public LostOrdersCar() : base("SessionLostOrdersCar", false) { }
    }
}
