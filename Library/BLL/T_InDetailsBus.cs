using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    /// <summary>The lines of the in bills.</summary>
    public class T_InDetailsBus
    {
        private readonly T_InDetailsDAL dal = new T_InDetailsDAL();

        public int Add(T_InDetailsModel model)
        {
            return dal.Add(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        public T_InDetailsModel GetModel(int id)
        {
            return dal.GetModel(id);
        }

        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>Saves the line's pieces, metres, quantity and price (by its TID_InDetailID).</summary>
        public bool Update(T_InDetailsModel model)
        {
            return DbHelperMySQL.ExecuteSql("update T_InDetails set TID_NumberBy=@number, TID_MeterBy=@meter, TID_Quantity=@quantity, TID_GoodsPrice=@price,"
                + " TID_Modified=@modified, TID_ModifiedBy=@by where TID_InDetailID=@id", "@number", model.TID_NumberBy, "@meter", model.TID_MeterBy,
                "@quantity", model.TID_Quantity, "@price", model.TID_GoodsPrice, "@modified", model.TID_Modified, "@by", model.TID_ModifiedBy,
                "@id", model.TID_InDetailID) > 0;
        }

        /// <summary>The goods of the bill, one row (TID_GoodsID) each.</summary>
        public DataSet GetDistinctGoodIDList(string inNumber)
        {
            return DbHelperMySQL.Query("select distinct TID_GoodsID from T_InDetails where TID_InNumber=@number order by TID_GoodsID", "@number", inNumber);
        }

        /// <summary>The pieces of the good on the bill.</summary>
        public int GetTID_InNumberyByGoodID(string inNumber, int goodsId)
        {
            return (int)Sum("TID_NumberBy", inNumber, goodsId);
        }

        /// <summary>The metres of the good on the bill.</summary>
        public decimal GetInSumQuantityByGoodID(string inNumber, int goodsId)
        {
            return Sum("TID_Quantity", inNumber, goodsId);
        }

        /// <summary>The price of the good on the bill.</summary>
        public decimal GetInPurchasePriceByGoodID(string inNumber, int goodsId)
        {
            return Sum("TID_GoodsPrice", inNumber, goodsId, "max");
        }

        private static decimal Sum(string column, string inNumber, int goodsId, string function = "sum")
        {
            return DbHelperMySQL.GetDecimal("select " + function + "(" + column + ") from T_InDetails where TID_InNumber=@number and TID_GoodsID=@goods",
                "@number", inNumber, "@goods", goodsId);
        }
    }
}
