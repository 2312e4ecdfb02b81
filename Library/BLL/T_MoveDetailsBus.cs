using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    public class T_MoveDetailsBus
    {
        private readonly T_MoveDetailsDAL dal = new T_MoveDetailsDAL();
    }
}
