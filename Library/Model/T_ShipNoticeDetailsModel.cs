/*
 * Holds one row of T_ShipNoticeDetails as plain settable properties with no logic, serializable
 * for binary storage.
 */
using System;

namespace Library.Model
{
    /// <summary>A row of T_ShipNoticeDetails.</summary>
    [Serializable]
    public class T_ShipNoticeDetailsModel
    {
        public int TSND_ShipNoticeDetailID { get; set; }
        public DateTime TSND_Created { get; set; }
        public string TSND_CreatedBy { get; set; }
        public int TSND_GoodsID { get; set; }
        /// <summary>
        /// The price, meters and quantity are decimal, while TSND_NumberBy holds whole numbers
        /// only.
        /// </summary>
        public decimal TSND_GoodsPrice { get; set; }
        public decimal TSND_MeterBy { get; set; }
        public DateTime TSND_Modified { get; set; }
        public string TSND_ModifiedBy { get; set; }
        public int TSND_NumberBy { get; set; }
        public decimal TSND_Quantity { get; set; }
        public string TSND_ShipNumber { get; set; }
        public string TSND_UnitName { get; set; }
    }
}
