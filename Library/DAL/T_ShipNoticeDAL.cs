/*
 * Gives TableDAL the T_ShipNotice table and TSN_ID as its key column.
 */
using Library.Model;

namespace Library.DAL
{
    public class T_ShipNoticeDAL : TableDAL<T_ShipNoticeModel>
    {
        public T_ShipNoticeDAL() : base("T_ShipNotice", "TSN_ID") { }
    }
}
