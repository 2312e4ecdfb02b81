/*
 * Holds one row of T_Purchase as plain settable properties with no logic; [Serializable] lets
 * binary serialization, such as out-of-process session state, store it.
 */
using System;

namespace Library.Model
{
    /// <summary>A row of T_Purchase.</summary>
    [Serializable]
    public class T_PurchaseModel
    {
        public int TP_ID { get; set; }
        public DateTime TP_CheckTime { get; set; }
        public string TP_CheckUser { get; set; }
        public DateTime TP_Created { get; set; }
        public string TP_CreatedBy { get; set; }
        /// <summary>
        /// TP_IsCheck and TP_Progress are strings compared as text, unlike the bool TP_IsPrint.
        /// </summary>
        public string TP_IsCheck { get; set; }
        public bool TP_IsPrint { get; set; }
        public DateTime TP_Modified { get; set; }
        public string TP_ModifiedBy { get; set; }
        public string TP_OrderNumber { get; set; }
        public string TP_Progress { get; set; }
        public string TP_PurchaseNumber { get; set; }
        public string TP_Remarks { get; set; }
        /// <summary>
        /// TP_ShouTime, like the other DateTime properties, cannot be null and reads as
        /// DateTime.MinValue when never set.
        /// </summary>
        public DateTime TP_ShouTime { get; set; }
        public decimal TP_SumMoney { get; set; }
        public int TP_SupplierID { get; set; }
        public string TP_SupplierName { get; set; }
        public string TP_UserID { get; set; }
        public string TP_WhyStop { get; set; }
    }
}
