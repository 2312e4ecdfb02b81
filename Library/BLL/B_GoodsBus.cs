using System.Collections.Generic;
using System.Data;
using System.Linq;
using Library.DAL;
using Library.Model;
using VTSoft.Utility;

namespace Library.BLL
{
    /// <summary>Goods: one row a colour of a product (BG_GoodsCode is the product's model number).</summary>
    public class B_GoodsBus
    {
        private readonly B_GoodsDAL dal = new B_GoodsDAL();

        /// <summary>The columns Update writes; a string left null in the model keeps the stored value.</summary>
        private static readonly string[] updateColumns = { "BG_GoodsCode", "BG_GoodsName", "BG_GoodsSpell", "BG_SupplierID",
            "BG_SupplierName", "BG_GoodsPic", "BG_ColorID", "BG_ColorName", "BG_UnitName", "BG_FactoryCode", "BG_RollerNumber",
            "BG_ChenFeng", "BG_FuKuang", "BG_LowPrice", "BG_OutPrice", "BG_LowStock", "BG_HighStock", "BG_StockAlarm",
            "BG_Remarks", "BG_Modified", "BG_ModifiedBy" };

        public B_GoodsModel GetModel(int goodsId)
        {
            return dal.GetModel(goodsId);
        }

        /// <summary>The stock of the good in all stores.</summary>
        public decimal GetInventory(int goodsId)
        {
            return DbHelperMySQL.GetDecimal("select sum(BI_Stock) from B_Inventory where BI_GoodsID=@goods", "@goods", goodsId);
        }

        /// <summary>The good's stock in one store.</summary>
        public decimal GetInventoryByStore(int goodsId, int storesId)
        {
            return DbHelperMySQL.GetDecimal("select sum(BI_Stock) from B_Inventory where BI_GoodsID=@goods and BI_StoresID=@store",
                "@goods", goodsId, "@store", storesId);
        }

        /// <summary>Adds a colour of a product; returns its BG_GoodsID.</summary>
        public int Add(B_GoodsModel model)
        {
            return dal.Add(model);
        }

        /// <summary>Updates the colour BG_GoodsID (the product edit page sets no creation fields).</summary>
        public bool Update(B_GoodsModel model)
        {
            List<object> values = new List<object> { "@BG_GoodsID", model.BG_GoodsID };
            foreach (string column in updateColumns)
                values.AddRange(new object[] { "@" + column, typeof(B_GoodsModel).GetProperty(column).GetValue(model) });
            string sql = "update B_Goods set " + string.Join(",", updateColumns.Select(c => c + "=ifnull(@" + c + "," + c + ")"))
                + " where BG_GoodsID=@BG_GoodsID";
            return DbHelperMySQL.ExecuteSql(sql, values.ToArray()) > 0;
        }

        public bool Delete(int goodsId)
        {
            return dal.Delete(goodsId);
        }

        /// <summary>Deletes the colour goodsId of the product goodsCode; returns true when the product has no colour left.</summary>
        public bool DeleteModel(string goodsCode, int goodsId)
        {
            DbHelperMySQL.ExecuteSql("delete from B_Goods where BG_GoodsCode=@code and BG_GoodsID=@id", "@code", goodsCode, "@id", goodsId);
            return !dal.Exists("BG_GoodsCode", goodsCode);
        }

        /// <summary>Whether a product with this model number exists.</summary>
        public bool Exists(string goodsCode)
        {
            return dal.Exists("BG_GoodsCode", goodsCode);
        }

        /// <summary>Whether another colour than goodsId (0: any) has this supplier's model number.</summary>
        public bool ExistsBG_FactoryCode(int goodsId, string factoryCode)
        {
            return DbHelperMySQL.GetSingle("select 1 from B_Goods where BG_FactoryCode=@code and BG_GoodsID<>@id limit 1",
                "@code", factoryCode, "@id", goodsId) != null;
        }

        /// <summary>The first colour of the product: the fields all its colours share.</summary>
        public B_GoodsModel GetModelByDistinct(string goodsCode)
        {
            return dal.GetModelBy("BG_GoodsCode", goodsCode);
        }

        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        public DataSet GetList(int top, string strWhere, string orderBy)
        {
            return dal.GetList(top, strWhere, orderBy);
        }

        /// <summary>One row a product (its first colour); whereClause starts with "where" or is empty.</summary>
        public DataSet GetList(int top, string whereClause, string orderBy, bool distinct)
        {
            return dal.GetList(top, "BG_GoodsID in (select min(BG_GoodsID) from B_Goods " + whereClause + " group by BG_GoodsCode)", orderBy);
        }

        public List<B_GoodsModel> GetModelList(string strWhere)
        {
            return dal.GetModelList(strWhere);
        }

        /// <summary>A page of the colours matching strWhere, ordered by product and colour; totalCount is the number of all.</summary>
        public DataTable GetProductPagerDetailsList(string strWhere, PagerParam page, ref int totalCount)
        {
            return DbHelperMySQL.QueryPage("select * from B_Goods where " + strWhere, "BG_GoodsCode, BG_GoodsID", page, out totalCount);
        }

        /// <summary>A page of the products (one row each, its first colour) whose code, name and supplier contain these texts; totalCount is the number of all.</summary>
        public DataTable GetProductPagerList(string goodsCode, string goodsName, string supplierName, PagerParam page, ref int totalCount)
        {
            return DbHelperMySQL.QueryPage("select * from B_Goods where BG_GoodsID in (select min(BG_GoodsID) from B_Goods where BG_GoodsCode like concat('%',@code,'%')"
                + " and BG_GoodsName like concat('%',@name,'%') and ifnull(BG_SupplierName,'') like concat('%',@supplier,'%') group by BG_GoodsCode)",
                "BG_GoodsID desc", page, out totalCount, "@code", goodsCode, "@name", goodsName, "@supplier", supplierName);
        }
    }
}
