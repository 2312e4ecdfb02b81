/*
 * Gives TableDAL the T_ShipNoticeDetails table and TSND_ShipNoticeDetailID as its key column.
 */
using Library.Model;

namespace Library.DAL
{
    public class T_ShipNoticeDetailsDAL : TableDAL<T_ShipNoticeDetailsModel>
    {
        public T_ShipNoticeDetailsDAL() : base("T_ShipNoticeDetails", "TSND_ShipNoticeDetailID") { }
    }
}
