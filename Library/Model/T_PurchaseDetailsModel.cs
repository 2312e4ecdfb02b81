/*
 * Holds one row of T_PurchaseDetails as plain settable properties with no logic, serializable for
 * binary storage.
 */
using System;

namespace Library.Model
{
    /// <summary>A row of T_PurchaseDetails.</summary>
    [Serializable]
    public class T_PurchaseDetailsModel
    {
        public int TPD_PurchaseDetailID { get; set; }
        public DateTime TPD_Created { get; set; }
        public string TPD_CreatedBy { get; set; }
        public int TPD_GoodsID { get; set; }
        /// <summary>
        /// TPD_GoodsPrice, TPD_MeterBy and TPD_Quantity are decimal, while TPD_NumberBy holds whole
        /// numbers only.
        /// </summary>
        public decimal TPD_GoodsPrice { get; set; }
        public decimal TPD_MeterBy { get; set; }
        public DateTime TPD_Modified { get; set; }
        public string TPD_ModifiedBy { get; set; }
        public int TPD_NumberBy { get; set; }
        public string TPD_PurchaseNumber { get; set; }
        public decimal TPD_Quantity { get; set; }
        public string TPD_UnitName { get; set; }
    }
}
