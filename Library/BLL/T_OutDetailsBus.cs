using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    /// <summary>The lines of out bills: a good, its pieces and metres a piece (nominal and real) and its price.</summary>
    public class T_OutDetailsBus : BillLinesBus
    {
        private readonly T_OutDetailsDAL dal = new T_OutDetailsDAL();

        public T_OutDetailsBus() : base("T_OutDetails", "TOD_", "TOD_OutNumber") { }

        public int Add(T_OutDetailsModel model)
        {
            return dal.Add(model);
        }

        /// <summary>Sets the line's pieces, metres, real metres, price and who changed it (the edit pages' fields).</summary>
        public bool Update(T_OutDetailsModel model)
        {
            return DbHelperMySQL.ExecuteSql("update T_OutDetails set TOD_NumberBy=@numberBy, TOD_MeterBy=@meterBy, TOD_Quantity=@quantity,"
                + " TOD_FactMeterBy=@factMeterBy, TOD_FactQuantity=@factQuantity, TOD_GoodsPrice=@price, TOD_Modified=@modified,"
                + " TOD_ModifiedBy=@modifiedBy where TOD_OutDetailID=@id", "@numberBy", model.TOD_NumberBy, "@meterBy", model.TOD_MeterBy,
                "@quantity", model.TOD_Quantity, "@factMeterBy", model.TOD_FactMeterBy, "@factQuantity", model.TOD_FactQuantity,
                "@price", model.TOD_GoodsPrice, "@modified", model.TOD_Modified, "@modifiedBy", model.TOD_ModifiedBy,
                "@id", model.TOD_OutDetailID) > 0;
        }

        public bool Delete(int outDetailId)
        {
            return dal.Delete(outDetailId);
        }

        public T_OutDetailsModel GetModel(int outDetailId)
        {
            return dal.GetModel(outDetailId);
        }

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
