using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    public class T_OutBus
    {
        private readonly T_OutDAL dal = new T_OutDAL();
    }
}
