using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    public class T_OrdersBus
    {
        private readonly T_OrdersDAL dal = new T_OrdersDAL();
    }
}
