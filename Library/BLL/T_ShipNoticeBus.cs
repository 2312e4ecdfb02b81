using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    public class T_ShipNoticeBus
    {
        private readonly T_ShipNoticeDAL dal = new T_ShipNoticeDAL();
    }
}
