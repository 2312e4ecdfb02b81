using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    public class T_MoveBus
    {
        private readonly T_MoveDAL dal = new T_MoveDAL();
    }
}
