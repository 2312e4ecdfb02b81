using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    public class T_InDetailsBus : BillLinesBus
    {
        private readonly T_InDetailsDAL dal = new T_InDetailsDAL();

        public T_InDetailsBus() : base("T_InDetails", "TID_", "TID_InNumber") { }

        /// <summary>The pieces of the good on the in bill.</summary>
        public int GetTID_InNumberyByGoodID(string inNumber, int goodsId)
        {
            return Pieces(inNumber, goodsId);
        }

        /// <summary>The metres of the good on the in bill.</summary>
        public decimal GetInSumQuantityByGoodID(string inNumber, int goodsId)
        {
            return Metres(inNumber, goodsId);
        }

        /// <summary>The good's purchase price on the in bill (the highest, should its lines differ).</summary>
        public decimal GetInPurchasePriceByGoodID(string inNumber, int goodsId)
        {
            return Price(inNumber, goodsId);
        }

        public int Add(T_InDetailsModel model)
        {
            return dal.Add(model);
        }
    }
}
