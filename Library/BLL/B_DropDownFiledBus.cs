using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    public class B_DropDownFiledBus
    {
        private readonly B_DropDownFiledDAL dal = new B_DropDownFiledDAL();
    }
}
