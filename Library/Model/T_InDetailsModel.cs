/*
 * Carries one T_InDetails row; TableDAL maps each property to the same-named column, and NULL
 * columns leave defaults.
 */
using System;

namespace Library.Model
{
    /// <summary>A row of T_InDetails.</summary>
    [Serializable]
    public class T_InDetailsModel
    {
        /// <summary>
        /// Key of T_InDetailsDAL; Add omits it and returns the new auto-increment value.
        /// </summary>
        public int TID_InDetailID { get; set; }
        public DateTime TID_Created { get; set; }
        public string TID_CreatedBy { get; set; }
        public decimal TID_Discount { get; set; }
        public int TID_GoodsID { get; set; }
        public decimal TID_GoodsPrice { get; set; }
        public string TID_InNumber { get; set; }
        public decimal TID_MeterBy { get; set; }
        public DateTime TID_Modified { get; set; }
        public string TID_ModifiedBy { get; set; }
        public int TID_NumberBy { get; set; }
        public decimal TID_Quantity { get; set; }
        public string TID_UnitName { get; set; }
    }
}
