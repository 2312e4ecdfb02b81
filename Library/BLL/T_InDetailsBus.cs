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

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        public T_InDetailsModel GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>Saves the line's pieces, metres, quantity and price (by its TID_InDetailID).</summary>
        public bool Update(T_InDetailsModel model)
        {
            return DbHelperMySQL.ExecuteSql("update T_InDetails set TID_NumberBy=@number, TID_MeterBy=@meter, TID_Quantity=@quantity, TID_GoodsPrice=@price,"
                + " TID_Modified=@modified, TID_ModifiedBy=@by where TID_InDetailID=@id", "@number", model.TID_NumberBy, "@meter", model.TID_MeterBy,
                "@quantity", model.TID_Quantity, "@price", model.TID_GoodsPrice, "@modified", model.TID_Modified, "@by", model.TID_ModifiedBy,
                "@id", model.TID_InDetailID) > 0;
        }
    }
}
