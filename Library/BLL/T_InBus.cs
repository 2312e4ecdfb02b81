using System;
using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    /// <summary>In bills (purchase receipts, opening stock, transfers in) and their lines.</summary>
    public class T_InBus
    {
        private readonly T_InDAL dal = new T_InDAL();

        /// <summary>In bills with their lines and goods; strWhere may name T_In's, T_InDetails' and B_Goods' columns and end in an order by.</summary>
        public DataSet GetInDetailDataList(string strWhere)
        {
            return DbHelperMySQL.Query("select T_In.*, T_InDetails.*, B_Goods.BG_GoodsCode, B_Goods.BG_GoodsName, B_Goods.BG_ColorID, B_Goods.BG_ColorName"
                + " from T_In left join T_InDetails on TID_InNumber=TI_InNumber left join B_Goods on BG_GoodsID=TID_GoodsID where " + strWhere);
        }

        /// <summary>A new transfer-in bill number (调拨入库单): DBRKD and the time.</summary>
        public string GetDBRKDNumber()
        {
            return "DBRKD" + DateTime.Now.ToString("yyyyMMddHHmmssfff");
        }

        public int Add(T_InModel model)
        {
            return dal.Add(model);
        }

        public T_InModel GetModel(string inNumber)
        {
            return dal.GetModelBy("TI_InNumber", inNumber);
        }
    }
}
