using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    public class T_ShipNoticeBus
    {
        private readonly T_ShipNoticeDAL dal = new T_ShipNoticeDAL();

        /// <summary>The notice with this number, or null.</summary>
        public T_ShipNoticeModel GetModel(string shipNumber)
        {
            return dal.GetModelBy("TSN_ShipNumber", shipNumber);
        }

        /// <summary>The notice lines matching strWhere with their goods.</summary>
        public DataSet GetShipNoticeDetailList(string strWhere)
        {
            return DbHelperMySQL.Query("select * from T_ShipNoticeDetails join B_Goods on BG_GoodsID=TSND_GoodsID where " + strWhere);
        }

        /// <summary>The notice's metres.</summary>
        public string GetShipNoticeSumQuantity(string shipNumber)
        {
            return DbHelperMySQL.GetDecimal("select sum(TSND_Quantity) from T_ShipNoticeDetails where TSND_ShipNumber=@number",
                "@number", shipNumber).ToString("#0.##");
        }

        /// <summary>The metres the sales deliveries made from the notice ship (cancelled ones left out).</summary>
        public string GetOutSumShipNoticeQuantity(string shipNumber)
        {
            return DbHelperMySQL.GetDecimal("select sum(TOD_Quantity) from T_Out join T_OutDetails on TOD_OutNumber=TO_OutNumber"
                + " where TO_OriginalNumber=@number and TO_OutType='销售发货单' and TO_OutStatus<>'2'", "@number", shipNumber).ToString("#0.##");
        }

        /// <summary>Sets the notice's progress from its deliveries: 0 nothing shipped, 1 part, 2 all (a cancelled notice, 3, stays).</summary>
        public void UpShipNoticeSateInsertUpdate(string shipNumber)
        {
            decimal total = decimal.Parse(GetShipNoticeSumQuantity(shipNumber));
            decimal shipped = decimal.Parse(GetOutSumShipNoticeQuantity(shipNumber));
            string progress = shipped <= 0 ? "0" : shipped < total ? "1" : "2";
            DbHelperMySQL.ExecuteSql("update T_ShipNotice set TSN_Progress=@progress where TSN_ShipNumber=@number and TSN_Progress<>'3'",
                "@progress", progress, "@number", shipNumber);
        }

        /// <summary>Sets the order's progress from its notices: 0 nothing noticed, 1 part, 2 all (a cancelled order, 3, stays).</summary>
        public void UpOrderStateInsertUpdate(string orderNumber)
        {
            decimal ordered = DbHelperMySQL.GetDecimal("select sum(TOD_Quantity) from T_OrderDetails where TOD_OrderNumber=@number", "@number", orderNumber);
            decimal noticed = DbHelperMySQL.GetDecimal("select sum(TSND_Quantity) from T_ShipNotice join T_ShipNoticeDetails on TSND_ShipNumber=TSN_ShipNumber"
                + " where TSN_OrderNumber=@number and TSN_Progress<>'3'", "@number", orderNumber);
            string progress = noticed <= 0 ? "0" : noticed < ordered ? "1" : "2";
            DbHelperMySQL.ExecuteSql("update T_Orders set TO_Progress=@progress where TO_OrderNumber=@number and TO_Progress<>'3'",
                "@progress", progress, "@number", orderNumber);
        }
    }
}
