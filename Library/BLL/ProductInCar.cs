using System.Data;

namespace Library.BLL
{
    /// <summary>The draft lines of an in bill other than an opening stock bill, in Session["SessionProductInCar"].</summary>
    public class ProductInCar : PriceCar
    {
        public ProductInCar() : base("SessionProductInCar", true) { }

        /// <summary>The line's discount (Discounts), 0 unless set.</summary>
        protected override void AddColumns(DataTable dt)
        {
            dt.Columns.Add("Discounts", typeof(decimal)).DefaultValue = 0m;
        }
    }

    /// <summary>Loads ProductInCar from a page's lines.</summary>
    public static class InCarCart
    {
        /// <summary>Loads ProductInCar with the lines of the repeater (see WebUtility.ProductCartBind).</summary>
        public static void ProductCartBind(System.Web.UI.WebControls.Repeater rep, ref string str)
        {
            WebUtility.CartBind(new ProductInCar(), rep, ref str);
        }
    }
}
