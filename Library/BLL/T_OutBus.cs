using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    public class T_OutBus
    {
        private readonly T_OutDAL dal = new T_OutDAL();

        public T_OutModel GetModel(string outNumber)
        {
            return dal.GetModelBy("TO_OutNumber", outNumber);
        }
    }
}
