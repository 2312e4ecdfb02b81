using System;
using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    /// <summary>Ship notices (TSN_Progress: 0 not shipped, 1 shipping, 2 done, 3 cancelled), raised from a sales order's lines.</summary>
    public class T_ShipNoticeBus
    {
        private readonly T_ShipNoticeDAL dal = new T_ShipNoticeDAL();

        /// <summary>A new notice number: FHTZ-yyyyMMdd-001, -002, ...</summary>
        public string GetShipNumber()
        {
            return dal.NewNumber("TSN_ShipNumber", "FHTZ");
        }

        /// <summary>Adds the notice and returns its id; returns 0 and adds nothing when its number exists.</summary>
        public int Add(T_ShipNoticeModel model)
        {
            return dal.AddUnique(model, "TSN_ShipNumber");
        }

        public T_ShipNoticeModel GetModel(string shipNumber)
        {
            return dal.GetModelBy("TSN_ShipNumber", shipNumber);
        }

        /// <summary>The notices matching strWhere (which may end in an order by).</summary>
        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>The notice's amount: metres times price over its lines.</summary>
        public decimal GetShipNoticeSumMoney(string shipNumber)
        {
            return DbHelperMySQL.GetDecimal("select sum(TSND_Quantity*TSND_GoodsPrice) from T_ShipNoticeDetails where TSND_ShipNumber=@ship",
                "@ship", shipNumber);
        }

        /// <summary>The notice lines matching strWhere with their goods.</summary>
        public DataSet GetShipNoticeDetailList(string strWhere)
        {
            return DbHelperMySQL.Query("select * from T_ShipNoticeDetails join B_Goods on BG_GoodsID=TSND_GoodsID where " + strWhere);
        }

        /// <summary>The notice's metres.</summary>
        public string GetShipNoticeSumQuantity(string shipNumber)
        {
            return DbHelperMySQL.GetSum("select sum(TSND_Quantity) from T_ShipNoticeDetails where TSND_ShipNumber=@number",
                "@number", shipNumber);
        }

        /// <summary>The metres the sales deliveries made from the notice ship (cancelled ones left out).</summary>
        public string GetOutSumShipNoticeQuantity(string shipNumber)
        {
            return DbHelperMySQL.GetSum("select sum(TOD_Quantity) from T_Out join T_OutDetails on TOD_OutNumber=TO_OutNumber"
                + " where TO_OriginalNumber=@number and TO_OutType='销售发货单' and TO_OutStatus<>'2'", "@number", shipNumber);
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

        /// <summary>
        /// Sets the progress of the order (while not shipped or shipping) from its notices and out bills: 0 no notice yet,
        /// 1 noticed, 2 all the ordered metres shipped.
        /// </summary>
        public void UpOrderStateInsertUpdate(string orderNumber)
        {
            T_OrdersBus orders = new T_OrdersBus();
            decimal ordered = Convert.ToDecimal(orders.GetOrderSumQuantity(orderNumber));
            decimal noticed = Convert.ToDecimal(orders.GetOrderSumShipNoticeQuantity(orderNumber));
            decimal shipped = DbHelperMySQL.GetDecimal("select sum(TOD_Quantity) from T_OutDetails inner join T_Out on TO_OutNumber=TOD_OutNumber"
                + " inner join T_ShipNotice on TSN_ShipNumber=TO_OriginalNumber where TSN_OrderNumber=@order and TO_OutType='销售发货单' and TO_OutStatus<>'2'",
                "@order", orderNumber);
            string progress = noticed <= 0 ? "0" : shipped < ordered ? "1" : "2";
            DbHelperMySQL.ExecuteSql("update T_Orders set TO_Progress=@progress where TO_OrderNumber=@order and TO_Progress in ('0','1')",
                "@progress", progress, "@order", orderNumber);
        }
    }
}
