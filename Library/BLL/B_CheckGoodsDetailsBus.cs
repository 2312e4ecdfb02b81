using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    /// <summary>The lines of a stock count: a good's book stock, counted quantity and their difference.</summary>
    public class B_CheckGoodsDetailsBus
    {
        private readonly B_CheckGoodsDetailsDAL dal = new B_CheckGoodsDetailsDAL();

        public int Add(B_CheckGoodsDetailsModel model)
        {
            return dal.Add(model);
        }
    }
}
