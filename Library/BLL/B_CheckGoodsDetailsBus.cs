using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    public class B_CheckGoodsDetailsBus
    {
        private readonly B_CheckGoodsDetailsDAL dal = new B_CheckGoodsDetailsDAL();
    }
}
