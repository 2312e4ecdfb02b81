using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    /// <summary>Sales orders (TO_Progress: 0 not shipped, 1 shipping, 2 done, 3 cancelled) and their lines.</summary>
    public class T_OrdersBus
    {
        private readonly T_OrdersDAL dal = new T_OrdersDAL();

        /// <summary>The orders still to ship (not shipped or shipping), newest first, for purchase orders.</summary>
        public DataSet GetNeedToShipOrderByPurchase()
        {
            return DbHelperMySQL.Query("select TO_OrderNumber, TO_CustomerName from T_Orders where TO_Progress in ('0','1') order by TO_ID desc");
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
            return DbHelperMySQL.GetDecimal("select sum(TOD_Quantity) from T_OrderDetails where TOD_OrderNumber=@order",
                "@order", orderNumber).ToString("#0.##");
        }
    }
}
