using System.Data;
using Library.DAL;
using Library.Model;
using VTSoft.Utility;

namespace Library.BLL
{
    /// <summary>
    /// Out bills: sales deliveries (XSFH), sales returns (XSTH, their lines count negative) and the
    /// out side of transfers (DBCK); TO_OutType names the kind, TO_OutStatus is 0 unchecked,
    /// 1 checked, 2 cancelled.
    /// </summary>
    public class T_OutBus
    {
        private readonly T_OutDAL dal = new T_OutDAL();

        /// <summary>Adds the bill; returns 0 and adds nothing when its number exists.</summary>
        public int Add(T_OutModel model)
        {
            return dal.AddUnique(model, "TO_OutNumber");
        }

        public bool Update(T_OutModel model)
        {
            return dal.Update(model);
        }

        /// <summary>The bill with this number, or null.</summary>
        public T_OutModel GetModel(string outNumber)
        {
            return dal.GetModelBy("TO_OutNumber", outNumber);
        }

        /// <summary>A new sales delivery number.</summary>
        public string GetXSFHDNumber()
        {
            return dal.NewNumber("TO_OutNumber", "XSFH");
        }

        /// <summary>A new sales return number.</summary>
        public string GetXSTHDNumber()
        {
            return dal.NewNumber("TO_OutNumber", "XSTH");
        }

        /// <summary>A new transfer out number.</summary>
        public string GetDBCKDNumber()
        {
            return dal.NewNumber("TO_OutNumber", "DBCK");
        }

        /// <summary>The ship notices still to deliver (progress 0 not shipped, 1 shipping).</summary>
        public DataSet GetNeedToShipNotice()
        {
            return DbHelperMySQL.Query("select * from T_ShipNotice where TSN_Progress in ('0','1') order by TSN_ID desc");
        }

        /// <summary>
        /// The lines matching strWhere with their goods, columns in this order: TOD_OutDetailID,
        /// BG_GoodsID, BG_GoodsCode, BG_GoodsName, BG_ColorID, BG_ColorName, TOD_NumberBy,
        /// TOD_Quantity, TOD_MeterBy, TOD_FactMeterBy, TOD_GoodsPrice, TOD_FactQuantity, ...; values are strWhere's parameters.
        /// </summary>
        public DataSet GetOutDetailList(string strWhere, params object[] values)
        {
            return DbHelperMySQL.Query("select TOD_OutDetailID, BG_GoodsID, BG_GoodsCode, BG_GoodsName, BG_ColorID, BG_ColorName,"
                + " TOD_NumberBy, TOD_Quantity, TOD_MeterBy, TOD_FactMeterBy, TOD_GoodsPrice, TOD_FactQuantity, TOD_OutNumber,"
                + " TOD_GoodsID, TOD_UnitName from T_OutDetails join B_Goods on BG_GoodsID=TOD_GoodsID where " + strWhere, values);
        }

        /// <summary>The lines matching strWhere with their bill and goods.</summary>
        public DataSet GetOutDetailDataList(string strWhere)
        {
            return DbHelperMySQL.Query("select * from T_Out join T_OutDetails on TOD_OutNumber=TO_OutNumber"
                + " join B_Goods on BG_GoodsID=TOD_GoodsID where " + strWhere);
        }

        /// <summary>The bill's metres.</summary>
        public string GetOutSumQuantity(string outNumber)
        {
            return DbHelperMySQL.GetSum("select sum(TOD_Quantity) from T_OutDetails where TOD_OutNumber=@number", "@number", outNumber);
        }

        /// <summary>One page of the bills matching strWhere, newest first; rowCount is set to the number of all matching bills.</summary>
        public DataTable GetOutPagerList(string strWhere, PagerParam pagerParam, ref int rowCount)
        {
            return DbHelperMySQL.QueryPage("select * from T_Out where " + strWhere, "TO_ID desc", pagerParam, out rowCount);
        }
    }
}
