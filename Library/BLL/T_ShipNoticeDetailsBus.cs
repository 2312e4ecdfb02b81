using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    public class T_ShipNoticeDetailsBus
    {
        private readonly T_ShipNoticeDetailsDAL dal = new T_ShipNoticeDetailsDAL();
    }
}
