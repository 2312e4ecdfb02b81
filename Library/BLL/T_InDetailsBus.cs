using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    public class T_InDetailsBus
    {
        private readonly T_InDetailsDAL dal = new T_InDetailsDAL();

        public int Add(T_InDetailsModel model)
        {
            return dal.Add(model);
        }
    }
}
