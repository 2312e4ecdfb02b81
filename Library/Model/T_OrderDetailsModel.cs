/*
 * Holds one row of T_OrderDetails as plain settable properties with no logic, serializable for
 * binary storage.
 */
using System;

namespace Library.Model
{
    /// <summary>A row of T_OrderDetails.</summary>
    [Serializable]
    public class T_OrderDetailsModel
    {
        /// <summary>
        /// Unlike the other detail rows shown, it has no created time, creator or unit name.
        /// </summary>
        public int TOD_OrderDetailID { get; set; }
        public decimal TOD_GoodsPrice { get; set; }
        public decimal TOD_MeterBy { get; set; }
        public DateTime TOD_Modified { get; set; }
        public string TOD_ModifiedBy { get; set; }
        public int TOD_NumberBy { get; set; }
        public decimal TOD_Quantity { get; set; }
        public string TOD_OrderNumber { get; set; }
        public int TOD_GoodsID { get; set; }
    }
}
