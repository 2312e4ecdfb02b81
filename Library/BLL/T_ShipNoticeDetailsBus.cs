using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    /// <summary>The lines of the ship notices.</summary>
    public class T_ShipNoticeDetailsBus : BillLinesBus
    {
        private readonly T_ShipNoticeDetailsDAL dal = new T_ShipNoticeDetailsDAL();

        public T_ShipNoticeDetailsBus() : base("T_ShipNoticeDetails", "TSND_", "TSND_ShipNumber") { }

        public int Add(T_ShipNoticeDetailsModel model)
        {
            return dal.Add(model);
        }

        /// <summary>The pieces of the good on the notice.</summary>
        public int GetTSND_ShipNumberByByGoodID(string shipNumber, int goodsId)
        {
            return Pieces(shipNumber, goodsId);
        }

        /// <summary>The metres of the good on the notice.</summary>
        public string GetShipSumQuantityByGoodID(string shipNumber, int goodsId)
        {
            return Metres(shipNumber, goodsId).ToString("#0.##");
        }

        /// <summary>The metres of the notice line.</summary>
        public string GetShipQuantityByShipID(int shipNoticeDetailId)
        {
            return DbHelperMySQL.GetSum("select TSND_Quantity from T_ShipNoticeDetails where TSND_ShipNoticeDetailID=@id",
                "@id", shipNoticeDetailId);
        }

        /// <summary>The metres of the good the sales deliveries made from the notice ship (cancelled ones left out).</summary>
        public string GetOutSumQuantityByShipGoodID(string shipNumber, int goodsId)
        {
            return DbHelperMySQL.GetSum("select sum(TOD_Quantity) from T_Out join T_OutDetails on TOD_OutNumber=TO_OutNumber"
                + " where TO_OriginalNumber=@number and TO_OutType='销售发货单' and TO_OutStatus<>'2' and TOD_GoodsID=@goods",
                "@number", shipNumber, "@goods", goodsId);
        }
    }
}
