using System.Data;

namespace Library.BLL
{
    /// <summary>The draft lines of a purchase order, in Session["SessionPurchaseCar"]: one line a good, known by the good's id (its RowID is the PID).</summary>
    public class PurchaseCar : PriceCar
    {
        public PurchaseCar() : base("SessionPurchaseCar", true) { }

        /// <summary>Adds a line for the good unless the draft has one.</summary>
        public new void Add(int pid)
        {
            if (Line(pid) != null) return;
            DataRow row = AddLine(pid);
            if (row != null) row["RowID"] = pid;
        }

        public bool UpdateDanJia(int pid, decimal price)
        {
            return UpdatePurchasePriceBy(pid, price);
        }
    }
}
