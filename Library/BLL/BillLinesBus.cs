using System.Data;
using Library.DAL;

namespace Library.BLL
{
    /// <summary>
    /// The common part of the Bus classes of a bill's lines (T_OrderDetails, T_ShipNoticeDetails, T_OutDetails,
    /// T_InDetails), which the printed bills read good by good. The columns are the prefix's GoodsID, NumberBy,
    /// Quantity and GoodsPrice; billColumn holds the bill's number.
    /// </summary>
    public abstract class BillLinesBus
    {
        private readonly string table, prefix, billColumn;

        protected BillLinesBus(string table, string prefix, string billColumn)
        {
            this.table = table;
            this.prefix = prefix;
            this.billColumn = billColumn;
        }

        /// <summary>The lines matching strWhere (which may end in an order by).</summary>
        public DataSet GetList(string strWhere)
        {
            return DbHelperMySQL.Query("select * from " + table + " where " + strWhere);
        }

        /// <summary>The goods on the bill, one row each (the GoodsID column).</summary>
        public DataSet GetDistinctGoodIDList(string billNumber)
        {
            return DbHelperMySQL.Query("select distinct " + prefix + "GoodsID from " + table + " where " + billColumn + "=@bill order by "
                + prefix + "GoodsID", "@bill", billNumber);
        }

        /// <summary>An aggregate of a column (e.g. "sum", "NumberBy") over the good's lines on the bill; 0 when there are none.</summary>
        private decimal Of(string aggregate, string column, string billNumber, int goodsId)
        {
            return DbHelperMySQL.GetDecimal("select " + aggregate + "(" + prefix + column + ") from " + table + " where " + billColumn
                + "=@bill and " + prefix + "GoodsID=@goods", "@bill", billNumber, "@goods", goodsId);
        }

        /// <summary>The pieces of the good on the bill.</summary>
        protected int Pieces(string billNumber, int goodsId)
        {
            return (int)Of("sum", "NumberBy", billNumber, goodsId);
        }

        /// <summary>The metres of the good on the bill.</summary>
        protected decimal Metres(string billNumber, int goodsId)
        {
            return Of("sum", "Quantity", billNumber, goodsId);
        }

        /// <summary>The good's price on the bill (the highest, should its lines differ).</summary>
        protected decimal Price(string billNumber, int goodsId)
        {
            return Of("max", "GoodsPrice", billNumber, goodsId);
        }
    }
}
