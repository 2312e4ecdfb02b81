using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    public class T_PurchaseBus
    {
        private readonly T_PurchaseDAL dal = new T_PurchaseDAL();
    }
}
