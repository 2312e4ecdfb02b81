/*
 * Carries one B_Goods row; TableDAL maps each property to the same-named column, ignoring case,
 * and skips in inserts and updates any property the table lacks.
 */
using System;

namespace Library.Model
{
    /// <summary>A row of B_Goods.</summary>
    [Serializable]
    public class B_GoodsModel
    {
        /// <summary>
        /// Key of B_GoodsDAL; T_ShipNoticeBus.GetShipNoticeDetailList joins B_Goods on it against
        /// TSND_GoodsID, so each notice line row there also carries these BG_ columns.
        /// </summary>
        public int BG_GoodsID { get; set; }
        public string BG_ChenFeng { get; set; }
        public string BG_ColorID { get; set; }
        public string BG_ColorName { get; set; }
        /// <summary>
        /// A NULL date column leaves this at DateTime.MinValue, since ToModel skips NULL values.
        /// </summary>
        public DateTime BG_Created { get; set; }
        public string BG_CreatedBy { get; set; }
        public string BG_FactoryCode { get; set; }
        public string BG_FuKuang { get; set; }
        public int BG_GoodTypeID { get; set; }
        public string BG_GoodsCode { get; set; }
        public string BG_GoodsName { get; set; }
        public string BG_GoodsPic { get; set; }
        public string BG_GoodsSpell { get; set; }
        public decimal BG_HighStock { get; set; }
        public decimal BG_InPrice { get; set; }
        public decimal BG_LowPrice { get; set; }
        public decimal BG_LowStock { get; set; }
        public DateTime BG_Modified { get; set; }
        public string BG_ModifiedBy { get; set; }
        public decimal BG_OutPrice { get; set; }
        public string BG_Remarks { get; set; }
        public string BG_RollerNumber { get; set; }
        public string BG_StockAlarm { get; set; }
        public int BG_SupplierID { get; set; }
        public string BG_SupplierName { get; set; }
        public string BG_UnitName { get; set; }
    }
}
