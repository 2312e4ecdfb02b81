/*
 * Gives TableDAL the B_HistorySalePrice table and BHSP_ID as its key column.
 */
using Library.Model;

namespace Library.DAL
{
    public class B_HistorySalePriceDAL : TableDAL<B_HistorySalePriceModel>
    {
        public B_HistorySalePriceDAL() : base("B_HistorySalePrice", "BHSP_ID") { }
    }
}
