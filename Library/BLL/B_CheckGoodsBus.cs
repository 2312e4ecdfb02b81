using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    public class B_CheckGoodsBus
    {
        private readonly B_CheckGoodsDAL dal = new B_CheckGoodsDAL();
    }
}
