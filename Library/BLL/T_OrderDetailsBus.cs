using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    public class T_OrderDetailsBus
    {
        private readonly T_OrderDetailsDAL dal = new T_OrderDetailsDAL();
    }
}
