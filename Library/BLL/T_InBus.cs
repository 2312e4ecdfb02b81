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

        /// <summary>The lines with their goods: the columns come in this order (the pages read some by position).</summary>
        private const string DetailSelect = "select TID_InDetailID, BG_GoodsCode, BG_GoodsName, BG_ColorID, BG_ColorName, TID_MeterBy, TID_NumberBy,"
            + " TID_Quantity, TID_GoodsPrice, TID_GoodsID, TID_InNumber, TID_UnitName, TID_Discount, BG_GoodsID, BG_UnitName"
            + " from T_InDetails left join B_Goods on BG_GoodsID=TID_GoodsID";

        /// <summary>In bills with their lines and goods; strWhere may name T_In's, T_InDetails' and B_Goods' columns and end in an order by.</summary>
        public DataSet GetInDetailDataList(string strWhere)
        {
            return DbHelperMySQL.Query("select T_In.*, T_InDetails.*, B_Goods.BG_GoodsCode, B_Goods.BG_GoodsName, B_Goods.BG_ColorID, B_Goods.BG_ColorName"
                + " from T_In left join T_InDetails on TID_InNumber=TI_InNumber left join B_Goods on BG_GoodsID=TID_GoodsID where " + strWhere);
        }

        /// <summary>The lines of the bill with this id, with their goods.</summary>
        public DataSet GetInDetailDataList(int id)
        {
            return DbHelperMySQL.Query("select T_In.*, T_InDetails.*, B_Goods.BG_GoodsCode, B_Goods.BG_GoodsName, B_Goods.BG_ColorID, B_Goods.BG_ColorName"
                + " from T_In join T_InDetails on TID_InNumber=TI_InNumber left join B_Goods on BG_GoodsID=TID_GoodsID where TI_ID=@id order by TID_InDetailID", "@id", id);
        }

        /// <summary>Lines with their goods: TID_InDetailID, BG_GoodsCode, BG_GoodsName, BG_ColorID, BG_ColorName, TID_MeterBy, TID_NumberBy, TID_Quantity, TID_GoodsPrice, ...; strWhere may end in an order by.</summary>
        public DataSet GetInDetailList(string strWhere)
        {
            return DbHelperMySQL.Query(DetailSelect + " where " + strWhere);
        }

        /// <summary>The lines of the bill with this number, for its printed form.</summary>
        public DataSet GetPrintDataList(string inNumber)
        {
            return DbHelperMySQL.Query(DetailSelect + " where TID_InNumber=@number order by TID_GoodsID, TID_InDetailID", "@number", inNumber);
        }

        /// <summary>Deletes the lines of the bill with this number.</summary>
        public bool DeleteDetailData(string inNumber)
        {
            return DbHelperMySQL.ExecuteSql("delete from T_InDetails where TID_InNumber=@number", "@number", inNumber) > 0;
        }

        /// <summary>Writes the sum of the bill's lines' money (metres × price) into TI_SumMoney.</summary>
        public void UpdateSumMoney(string inNumber)
        {
            DbHelperMySQL.ExecuteSql("update T_In set TI_SumMoney=(select ifnull(sum(TID_Quantity*TID_GoodsPrice),0) from T_InDetails where TID_InNumber=@number)"
                + " where TI_InNumber=@number", "@number", inNumber);
        }

        /// <summary>Adds the bill; returns its id, or 0 when a bill with its number exists.</summary>
        public int Add(T_InModel model)
        {
            return dal.AddUnique(model, "TI_InNumber");
        }

        /// <summary>Saves the whole bill (by its TI_ID).</summary>
        public bool Update(T_InModel model)
        {
            return dal.Update(model);
        }

        /// <summary>Saves the bill's head fields an edit changes; returns 0 when another bill has the new number.</summary>
        public int Update(T_InModel model, int id)
        {
            if (DbHelperMySQL.GetSingle("select 1 from T_In where TI_InNumber=@number and TI_ID<>@id", "@number", model.TI_InNumber, "@id", id) != null)
                return 0;
            return DbHelperMySQL.ExecuteSql("update T_In set TI_InNumber=@number, TI_InStatus=@status, TI_CreateUser=@user, TI_InType=@type,"
                + " TI_CashDiscount=@discount, TI_Remarks=@remarks, TI_WareHouse=@store, TI_WareHouseID=@storeId, TI_OriginalNumber=@original,"
                + " TI_Modified=@modified where TI_ID=@id", "@number", model.TI_InNumber, "@status", model.TI_InStatus, "@user", model.TI_CreateUser,
                "@type", model.TI_InType, "@discount", model.TI_CashDiscount, "@remarks", model.TI_Remarks, "@store", model.TI_WareHouse,
                "@storeId", model.TI_WareHouseID, "@original", model.TI_OriginalNumber, "@modified", DateTime.Now, "@id", id);
        }

        /// <summary>The bill with this id (with its creator's name as S_RealName and its pieces as SumNumber), or null.</summary>
        public T_InModel GetModel(int id)
        {
            return GetModelBy("TI_ID", id);
        }

        /// <summary>The bill with this number, or null.</summary>
        public T_InModel GetModel(string inNumber)
        {
            return GetModelBy("TI_InNumber", inNumber);
        }

        private T_InModel GetModelBy(string column, object value)
        {
            DataTable dt = DbHelperMySQL.Query("select T_In.*, SU_RealName as S_RealName,"
                + " (select ifnull(sum(TID_NumberBy),0) from T_InDetails where TID_InNumber=TI_InNumber) as SumNumber"
                + " from T_In left join S_Users on SU_UserID=TI_CreateUser where " + column + "=@value limit 1", "@value", value).Tables[0];
            return dt.Rows.Count > 0 ? T_InDAL.ToModel(dt.Rows[0]) : null;
        }

        /// <summary>A new opening stock bill number.</summary>
        public string GetQCRKDNumber()
        {
            return dal.NewNumber("TI_InNumber", "QCRK");
        }

        /// <summary>A new purchase receipt number.</summary>
        public string GetCGSHDNumber()
        {
            return dal.NewNumber("TI_InNumber", "CGSH");
        }

        /// <summary>A new transfer-in bill number.</summary>
        public string GetDBRKDNumber()
        {
            return dal.NewNumber("TI_InNumber", "DBRK");
        }
    }
}
