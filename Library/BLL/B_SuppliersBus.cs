using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    public class B_SuppliersBus
    {
        private readonly B_SuppliersDAL dal = new B_SuppliersDAL();
    }
}
