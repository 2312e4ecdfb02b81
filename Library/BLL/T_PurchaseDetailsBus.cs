/*
 * Passes purchase order lines to T_PurchaseDetailsDAL, whose Add inserts the row and returns the
 * new row's auto-increment id.
 */
using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    /// <summary>The lines of the purchase orders.</summary>
    public class T_PurchaseDetailsBus
    {
        private readonly T_PurchaseDetailsDAL dal = new T_PurchaseDetailsDAL();

        public int Add(T_PurchaseDetailsModel model)
        {
            return dal.Add(model);
        }
    }
}
