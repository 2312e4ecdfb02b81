using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    public class T_OrdersBus
    {
        private readonly T_OrdersDAL dal = new T_OrdersDAL();

        /// <summary>The sales orders not yet shipped in full nor cancelled (TO_Progress 0 or 1), for purchase orders.</summary>
        public DataSet GetNeedToShipOrderByPurchase()
        {
            return dal.GetList(0, "TO_Progress in ('0','1')", "TO_ID desc");
        }

        /// <summary>The metres of the sales order.</summary>
        public string GetOrderSumQuantity(string orderNumber)
        {
            return DbHelperMySQL.GetDecimal("select sum(TOD_Quantity) from T_OrderDetails where TOD_OrderNumber=@number", "@number", orderNumber).ToString("#0.##");
        }

        /// <summary>Sales order lines with their goods; strWhere may end in an order by.</summary>
        public DataSet GetOrdersDetailList(string strWhere)
        {
            return DbHelperMySQL.Query("select T_OrderDetails.*, B_Goods.* from T_OrderDetails left join B_Goods on BG_GoodsID=TOD_GoodsID where " + strWhere);
        }
    }
}
