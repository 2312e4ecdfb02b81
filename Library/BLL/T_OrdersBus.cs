using System.Data;
using Library.DAL;
using Library.Model;
using VTSoft.Utility;

namespace Library.BLL
{
    /// <summary>Sales orders (TO_Progress: 0 not shipped, 1 shipping, 2 done, 3 cancelled) and their lines.</summary>
    public class T_OrdersBus
    {
        private readonly T_OrdersDAL dal = new T_OrdersDAL();

        /// <summary>A new order number: XSDD-yyyyMMdd-001, -002, ...</summary>
        public string GetXSDDNumber()
        {
            return dal.NewNumber("TO_OrderNumber", "XSDD");
        }

        /// <summary>Adds the order and returns its id; returns 0 and adds nothing when its number exists.</summary>
        public int Add(T_OrdersModel model)
        {
            return dal.AddUnique(model, "TO_OrderNumber");
        }

        /// <summary>Writes the order's amount (GetOrderSumMoney) into TO_SumMoney.</summary>
        public void UpdateSumMoney(string orderNumber)
        {
            DbHelperMySQL.ExecuteSql("update T_Orders set TO_SumMoney=@sum where TO_OrderNumber=@order",
                "@sum", GetOrderSumMoney(orderNumber), "@order", orderNumber);
        }

        public T_OrdersModel GetModel(string orderNumber)
        {
            return dal.GetModelBy("TO_OrderNumber", orderNumber);
        }

        public bool Update(T_OrdersModel model)
        {
            return dal.Update(model);
        }

        /// <summary>The orders matching strWhere (which may end in an order by).</summary>
        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>One page of the orders matching strWhere, newest first; count is how many match in all.</summary>
        public DataTable GetOrdersPagerList(string strWhere, PagerParam pager, out int count)
        {
            return DbHelperMySQL.QueryPage("select * from T_Orders where " + strWhere, "TO_ID desc", pager, out count);
        }

        /// <summary>The orders still to ship (not shipped or shipping), newest first.</summary>
        public DataSet GetNeedToShipOrder()
        {
            return DbHelperMySQL.Query("select TO_OrderNumber, TO_CustomerName from T_Orders where TO_Progress in ('0','1') order by TO_ID desc");
        }

        /// <summary>The orders still to ship (not shipped or shipping), newest first, for purchase orders.</summary>
        public DataSet GetNeedToShipOrderByPurchase()
        {
            return GetNeedToShipOrder();
        }

        /// <summary>
        /// Order lines with their goods; strWhere may name T_OrderDetails' and B_Goods' columns and end in an order by.
        /// Columns 6, 7 and 9 are the pieces, the metres and the amount (the edit page totals them by position).
        /// </summary>
        public DataSet GetOrdersDetailList(string strWhere)
        {
            return DbHelperMySQL.Query("select TOD_OrderDetailID, BG_GoodsID, BG_GoodsCode, BG_GoodsName, BG_ColorID, BG_ColorName, TOD_NumberBy,"
                + " TOD_Quantity, TOD_GoodsPrice, TOD_Quantity*TOD_GoodsPrice as TOD_Money, TOD_MeterBy, TOD_OrderNumber, BG_FactoryCode, BG_SupplierID"
                + " from T_OrderDetails inner join B_Goods on BG_GoodsID=TOD_GoodsID where " + strWhere);
        }

        /// <summary>The metres ordered.</summary>
        public string GetOrderSumQuantity(string orderNumber)
        {
            return DbHelperMySQL.GetSum("select sum(TOD_Quantity) from T_OrderDetails where TOD_OrderNumber=@order",
                "@order", orderNumber);
        }

        /// <summary>The metres on the order's ship notices.</summary>
        public string GetOrderSumShipNoticeQuantity(string orderNumber)
        {
            return DbHelperMySQL.GetSum("select sum(TSND_Quantity) from T_ShipNoticeDetails inner join T_ShipNotice"
                + " on TSN_ShipNumber=TSND_ShipNumber where TSN_OrderNumber=@order", "@order", orderNumber);
        }

        /// <summary>The order's amount: metres times price over its lines.</summary>
        public decimal GetOrderSumMoney(string orderNumber)
        {
            return DbHelperMySQL.GetDecimal("select sum(TOD_Quantity*TOD_GoodsPrice) from T_OrderDetails where TOD_OrderNumber=@order",
                "@order", orderNumber);
        }

        /// <summary>Whether every ship notice of the order is done or cancelled.</summary>
        public bool ShipNoticeIsFinish(string orderNumber)
        {
            return DbHelperMySQL.GetSingle("select 1 from T_ShipNotice where TSN_OrderNumber=@order and TSN_Progress not in ('2','3')",
                "@order", orderNumber) == null;
        }
    }
}
