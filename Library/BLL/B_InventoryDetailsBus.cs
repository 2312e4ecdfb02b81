using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    /// <summary>The stock movements: one row a good that a bill took into or out of a store.</summary>
    public class B_InventoryDetailsBus
    {
        private readonly B_InventoryDetailsDAL dal = new B_InventoryDetailsDAL();

        public int Add(B_InventoryDetailsModel model)
        {
            return dal.Add(model);
        }
    }
}
