namespace Library.BLL
{
    /// <summary>The lines of an over-order (超单), priced at cost, in Session["SessionOverOrdersCar"].</summary>
    public class OverOrdersCar : PriceCar
    {
        public OverOrdersCar() : base("SessionOverOrdersCar", true) { }
    }
}
