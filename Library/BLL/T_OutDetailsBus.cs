using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    public class T_OutDetailsBus
    {
        private readonly T_OutDetailsDAL dal = new T_OutDetailsDAL();

        public int Add(T_OutDetailsModel model)
        {
            return dal.Add(model);
        }
    }
}
