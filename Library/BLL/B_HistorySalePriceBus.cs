using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    /// <summary>The history of the goods' reference sale prices: a row each time a colour's price is set.</summary>
    public class B_HistorySalePriceBus
    {
        private readonly B_HistorySalePriceDAL dal = new B_HistorySalePriceDAL();

        public int Add(B_HistorySalePriceModel model)
        {
            return dal.Add(model);
        }

        public DataSet GetList(int top, string strWhere, string orderBy)
        {
            return dal.GetList(top, strWhere, orderBy);
        }

        /// <summary>The colour's prices, newest first.</summary>
        public DataSet GetListByGoodsID(int goodsId)
        {
            return DbHelperMySQL.Query("select * from B_HistorySalePrice where BHSP_GoodsID=@goods order by BHSP_ID desc", "@goods", goodsId);
        }
    }
}
