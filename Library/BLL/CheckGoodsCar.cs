using System.Data;
using System.Linq;
using Library.Model;

namespace Library.BLL
{
    /// <summary>
    /// The draft of a stock count (Session["SessionCheckGoodsCar"]): a line a good, with its book stock in the
    /// chosen store (StockQuantity), the counted quantity (CheckQuantity, the book stock until it is entered)
    /// and their difference (Quantity: above 0 a surplus, PY; below 0 a loss, PK), priced at the good's in price.
    /// </summary>
    public class CheckGoodsCar : GoodsCar
    {
        public CheckGoodsCar() : base("SessionCheckGoodsCar") { }

        protected override decimal StartPrice(B_GoodsModel goods)
        {
            return goods.BG_InPrice;
        }

        protected override void AddColumns(DataTable dt)
        {
            dt.Columns.Add("StockQuantity", typeof(decimal));
            dt.Columns.Add("CheckQuantity", typeof(decimal));
        }

        /// <summary>Adds a line for the good with its stock in the store.</summary>
        public void Add(int pid, int storeId)
        {
            DataRow row = AddLine(pid);
            if (row == null) return;
            row["StockQuantity"] = new B_GoodsBus().GetInventoryByStore(pid, storeId);
            row["CheckQuantity"] = row["StockQuantity"];
        }

        /// <summary>Sets the counted quantity of the line; returns false when there is no such line.</summary>
        public bool UpdateCheckQuantity(int rowId, decimal checkQuantity)
        {
            DataRow row = Line(rowId);
            if (row == null) return false;
            row["CheckQuantity"] = checkQuantity;
            row["Quantity"] = checkQuantity - (decimal)row["StockQuantity"];
            return true;
        }

        /// <summary>The differences of the surplus lines (sign 1) or, as a positive sum, of the loss lines (sign -1); with money, times the price.</summary>
        private decimal Total(int sign, bool money)
        {
            return Data.Rows.Cast<DataRow>().Where(r => sign * (decimal)r["Quantity"] > 0)
                .Sum(r => sign * (decimal)r["Quantity"] * (money ? (decimal)r["GoodsPrice"] : 1));
        }

        public decimal GetTotalMeterPY()
        {
            return Total(1, false);
        }

        public decimal GetTotalMeterPK()
        {
            return Total(-1, false);
        }

        public decimal GetTotalMoneyPY()
        {
            return Total(1, true);
        }

        public decimal GetTotalMoneyPK()
        {
            return Total(-1, true);
        }
    }
}
