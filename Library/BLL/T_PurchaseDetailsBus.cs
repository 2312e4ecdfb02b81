using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    public class T_PurchaseDetailsBus
    {
        private readonly T_PurchaseDetailsDAL dal = new T_PurchaseDetailsDAL();
    }
}
