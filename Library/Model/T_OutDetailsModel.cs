/*
 * Holds one row of T_OutDetails as plain settable properties with no logic, serializable for
 * binary storage.
 */
using System;

namespace Library.Model
{
    /// <summary>A row of T_OutDetails.</summary>
    [Serializable]
    public class T_OutDetailsModel
    {
        /// <summary>
        /// Its TOD_ prefix is the same as T_OrderDetailsModel's, so a property name such as
        /// TOD_GoodsID alone does not tell which row type it belongs to.
        /// </summary>
        public int TOD_OutDetailID { get; set; }
        public DateTime TOD_Created { get; set; }
        public string TOD_CreatedBy { get; set; }
        /// <summary>
        /// TOD_FactMeterBy and TOD_FactQuantity are decimals kept apart from TOD_MeterBy and
        /// TOD_Quantity, so the two pairs can hold different values.
        /// </summary>
        public decimal TOD_FactMeterBy { get; set; }
        public decimal TOD_FactQuantity { get; set; }
        public int TOD_GoodsID { get; set; }
        public decimal TOD_GoodsPrice { get; set; }
        public decimal TOD_MeterBy { get; set; }
        public DateTime TOD_Modified { get; set; }
        public string TOD_ModifiedBy { get; set; }
        public int TOD_NumberBy { get; set; }
        public string TOD_OutNumber { get; set; }
        public decimal TOD_Quantity { get; set; }
        public string TOD_UnitName { get; set; }
    }
}
