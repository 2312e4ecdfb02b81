using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    /// <summary>The lines of the sales orders.</summary>
    public class T_OrderDetailsBus : BillLinesBus
    {
        private readonly T_OrderDetailsDAL dal = new T_OrderDetailsDAL();

        public T_OrderDetailsBus() : base("T_OrderDetails", "TOD_", "TOD_OrderNumber") { }

        public int Add(T_OrderDetailsModel model)
        {
            return dal.Add(model);
        }

        public T_OrderDetailsModel GetModel(int orderDetailId)
        {
            return dal.GetModel(orderDetailId);
        }

        public bool Update(T_OrderDetailsModel model)
        {
            return dal.Update(model);
        }

        public bool Delete(int orderDetailId)
        {
            return dal.Delete(orderDetailId);
        }

        /// <summary>The pieces of the good on the order.</summary>
        public int GetTOD_NumberByByGoodID(string orderNumber, int goodsId)
        {
            return Pieces(orderNumber, goodsId);
        }

        /// <summary>The metres of the good on the order.</summary>
        public string GetOrderSumQuantityByGoodID(string orderNumber, int goodsId)
        {
            return Metres(orderNumber, goodsId).ToString("#0.##");
        }

        /// <summary>The metres of the order line.</summary>
        public string GetOrderQuantityByOrderDetailID(int orderDetailId)
        {
            return DbHelperMySQL.GetSum("select TOD_Quantity from T_OrderDetails where TOD_OrderDetailID=@id", "@id", orderDetailId);
        }

        /// <summary>The metres of the good, in pieces of meterBy metres, on the order's ship notices.</summary>
        public string GetShipNoticeSumQuantityByGoodID(string orderNumber, int goodsId, decimal meterBy)
        {
            return DbHelperMySQL.GetSum("select sum(TSND_Quantity) from T_ShipNoticeDetails inner join T_ShipNotice on TSN_ShipNumber=TSND_ShipNumber"
                + " where TSN_OrderNumber=@order and TSND_GoodsID=@goods and TSND_MeterBy=@meter",
                "@order", orderNumber, "@goods", goodsId, "@meter", meterBy);
        }
    }
}
