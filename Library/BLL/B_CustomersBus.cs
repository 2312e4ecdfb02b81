using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    public class B_CustomersBus
    {
        private readonly B_CustomersDAL dal = new B_CustomersDAL();

        public B_CustomersModel GetModel(int customerId)
        {
            return dal.GetModel(customerId);
        }
    }
}
