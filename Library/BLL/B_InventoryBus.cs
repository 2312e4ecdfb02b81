using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    /// <summary>The stock of each good in each store: one row a good and store.</summary>
    public class B_InventoryBus
    {
        private readonly B_InventoryDAL dal = new B_InventoryDAL();

        /// <summary>Adds the good's row in the store with BI_Stock; returns 0 and adds nothing when the row exists (then call Update).</summary>
        public int Add(B_InventoryModel model)
        {
            if (DbHelperMySQL.GetSingle("select 1 from B_Inventory where BI_GoodsID=@goods and BI_StoresID=@store",
                "@goods", model.BI_GoodsID, "@store", model.BI_StoresID) != null)
                return 0;
            return dal.Add(model);
        }

        /// <summary>Adds model.BI_Stock (negative for goods that leave) to the stock of the good in the store.</summary>
        public bool Update(B_InventoryModel model)
        {
            return DbHelperMySQL.ExecuteSql("update B_Inventory set BI_Stock=BI_Stock+@stock, BI_Modified=@modified, BI_ModifiedBy=@by"
                + " where BI_GoodsID=@goods and BI_StoresID=@store", "@stock", model.BI_Stock, "@modified", model.BI_Modified,
                "@by", model.BI_ModifiedBy, "@goods", model.BI_GoodsID, "@store", model.BI_StoresID) > 0;
        }
    }
}
