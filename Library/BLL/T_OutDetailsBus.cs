using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    public class T_OutDetailsBus : BillLinesBus
    {
        private readonly T_OutDetailsDAL dal = new T_OutDetailsDAL();

        public T_OutDetailsBus() : base("T_OutDetails", "TOD_", "TOD_OutNumber") { }

        /// <summary>The pieces of the good on the out bill.</summary>
        public int GetTOD_OutNumberByByGoodID(string outNumber, int goodsId)
        {
            return Pieces(outNumber, goodsId);
        }

        /// <summary>The metres of the good on the out bill.</summary>
        public decimal GetOutSumQuantityByGoodID(string outNumber, int goodsId)
        {
            return Metres(outNumber, goodsId);
        }

        /// <summary>The good's sale price on the out bill (the highest, should its lines differ).</summary>
        public decimal GetOutSalePriceByGoodID(string outNumber, int goodsId)
        {
            return Price(outNumber, goodsId);
        }
    }
}
