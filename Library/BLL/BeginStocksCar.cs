using System.Data;

namespace Library.BLL
{
    /// <summary>The draft lines of an opening stock bill, in Session["SessionBeginStocksCar"]; a line starts at the good's purchase price.</summary>
    public class BeginStocksCar : PriceCar
    {
        public BeginStocksCar() : base("SessionBeginStocksCar", true) { }

        /// <summary>The line's discount (Discounts), 0 unless set.</summary>
        protected override void AddColumns(DataTable dt)
        {
            dt.Columns.Add("Discounts", typeof(decimal)).DefaultValue = 0m;
        }
    }
}
