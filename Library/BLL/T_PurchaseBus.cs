using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    /// <summary>Purchase orders (TP_Progress: 0 nothing received, 1 receiving, 2 received, 3 cancelled) and what has been received against them.</summary>
    public class T_PurchaseBus
    {
        private readonly T_PurchaseDAL dal = new T_PurchaseDAL();

        /// <summary>The receipt lines of the purchase order that count (receipts not cancelled).</summary>
        private const string Received = " from T_InDetails join T_In on TI_InNumber=TID_InNumber"
            + " where TI_InType='采购收货单' and TI_InStatus in ('0','1') and TI_OriginalNumber=@number";

        /// <summary>Adds the order; returns its id, or 0 when an order with its number exists.</summary>
        public int Add(T_PurchaseModel model)
        {
            return dal.AddUnique(model, "TP_PurchaseNumber");
        }

        /// <summary>The order with this number, or null.</summary>
        public T_PurchaseModel GetModel(string purchaseNumber)
        {
            return dal.GetModelBy("TP_PurchaseNumber", purchaseNumber);
        }

        /// <summary>A new purchase order number.</summary>
        public string GetCGDDNumber()
        {
            return dal.NewNumber("TP_PurchaseNumber", "CGDD");
        }

        /// <summary>The orders that still wait for goods.</summary>
        public DataSet GetNeedToReceivePurchase()
        {
            return dal.GetList(0, "TP_Progress in ('0','1')", "TP_ID desc");
        }

        /// <summary>Order lines with their orders and goods; strWhere may end in an order by.</summary>
        public DataSet GetPurchaseDetailList(string strWhere)
        {
            return DbHelperMySQL.Query("select T_PurchaseDetails.*, T_Purchase.*, B_Goods.* from T_PurchaseDetails"
                + " join T_Purchase on TP_PurchaseNumber=TPD_PurchaseNumber left join B_Goods on BG_GoodsID=TPD_GoodsID where " + strWhere);
        }

        /// <summary>The metres ordered.</summary>
        public string GetPurchaseSumQuantity(string purchaseNumber)
        {
            return DbHelperMySQL.GetSum("select sum(TPD_Quantity) from T_PurchaseDetails where TPD_PurchaseNumber=@number", "@number", purchaseNumber);
        }

        /// <summary>The order's amount.</summary>
        public string GetPurchaseSumMoney(string purchaseNumber)
        {
            return DbHelperMySQL.GetSum("select sum(TPD_Quantity*TPD_GoodsPrice) from T_PurchaseDetails where TPD_PurchaseNumber=@number", "@number", purchaseNumber);
        }

        /// <summary>The metres received against the order.</summary>
        public string GetPurchaseSumInQuantity(string purchaseNumber)
        {
            return DbHelperMySQL.GetSum("select sum(TID_Quantity)" + Received, "@number", purchaseNumber);
        }

        /// <summary>The metres of the order line.</summary>
        public string GetPurchaseQuantityByPurchaseDetailID(int purchaseDetailId)
        {
            return DbHelperMySQL.GetSum("select sum(TPD_Quantity) from T_PurchaseDetails where TPD_PurchaseDetailID=@id", "@id", purchaseDetailId);
        }

        /// <summary>The metres of the good, in pieces of meterBy metres, received against the order.</summary>
        public string GetInSumQuantityByGoodsID(string purchaseNumber, int goodsId, decimal meterBy)
        {
            return DbHelperMySQL.GetSum("select sum(TID_Quantity)" + Received + " and TID_GoodsID=@goods and TID_MeterBy=@meter",
                "@number", purchaseNumber, "@goods", goodsId, "@meter", meterBy);
        }

        /// <summary>The metres ordered from suppliers for the sales order (orders not cancelled).</summary>
        public string GetOrderHavePurchaseQuantity(string orderNumber)
        {
            return DbHelperMySQL.GetSum("select sum(TPD_Quantity) from T_PurchaseDetails join T_Purchase on TP_PurchaseNumber=TPD_PurchaseNumber"
                + " where TP_Progress<>'3' and TP_OrderNumber=@order", "@order", orderNumber);
        }

        /// <summary>The metres of the good, in pieces of meterBy metres, ordered from suppliers for the sales order.</summary>
        public string GetHavePurchaseQuantityByGoodID(string orderNumber, int goodsId, decimal meterBy)
        {
            return DbHelperMySQL.GetSum("select sum(TPD_Quantity) from T_PurchaseDetails join T_Purchase on TP_PurchaseNumber=TPD_PurchaseNumber"
                + " where TP_Progress<>'3' and TP_OrderNumber=@order and TPD_GoodsID=@goods and TPD_MeterBy=@meter",
                "@order", orderNumber, "@goods", goodsId, "@meter", meterBy);
        }

        /// <summary>Sets the order's progress from what has been received: 0 nothing, 1 part, 2 all (a cancelled order stays so).</summary>
        public void UpPurchseStateInsertUpdate(string purchaseNumber)
        {
            decimal ordered = DbHelperMySQL.GetDecimal("select sum(TPD_Quantity) from T_PurchaseDetails where TPD_PurchaseNumber=@number", "@number", purchaseNumber);
            decimal received = DbHelperMySQL.GetDecimal("select sum(TID_Quantity)" + Received, "@number", purchaseNumber);
            string progress = received <= 0 ? "0" : received < ordered ? "1" : "2";
            DbHelperMySQL.ExecuteSql("update T_Purchase set TP_Progress=@progress where TP_PurchaseNumber=@number and TP_Progress<>'3'",
                "@progress", progress, "@number", purchaseNumber);
        }
    }
}
