using Library.Model;

namespace Library.BLL
{
    /// <summary>The draft of a transfer between stores (Session["SessionMoveCar"]); its lines carry no price.</summary>
    public class MoveCar : GoodsCar
    {
        public MoveCar() : base("SessionMoveCar") { }

        protected override decimal StartPrice(B_GoodsModel goods)
        {
            return 0;
        }
    }
}
