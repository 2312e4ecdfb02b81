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
    }
}
