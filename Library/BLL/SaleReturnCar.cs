using System.Configuration;
using System.Data;

namespace Library.BLL
{
    /// <summary>
    /// The draft lines of a sales return (Session["SessionSaleReturnCar"]), shared by the return pages
    /// and SaleReturnService. A line starts at the good's sale price; FactMeterBy, the metres a piece
    /// really holds, follows MeterBy (or is web.config's FactMeterBy where MeterBy is web.config's MeterBy).
    /// </summary>
    public class SaleReturnCar : PriceCar
    {
        public SaleReturnCar() : base("SessionSaleReturnCar", false) { }

        protected override void AddColumns(DataTable dt)
        {
            string meterBy = ConfigurationManager.AppSettings["MeterBy"];
            dt.Columns.Add("FactMeterBy", typeof(decimal), meterBy == null ? "MeterBy"
                : "IIF(MeterBy=" + meterBy + "," + ConfigurationManager.AppSettings["FactMeterBy"] + ",MeterBy)");
        }

        /// <summary>Adds a line with these pieces, metres a piece and price (a line of the bill returned whole).</summary>
        public void Add(int pid, int numberBy, decimal meterBy, decimal salePrice)
        {
            DataRow row = AddLine(pid);
            if (row == null) return;
            row["GoodsPrice"] = salePrice;
            Set((int)row["RowID"], "NumberBy", numberBy);
            Set((int)row["RowID"], "MeterBy", meterBy);
        }
    }
}
