/*
 * Holds one row of T_Orders as plain settable properties with no logic, serializable for binary
 * storage.
 */
using System;

namespace Library.Model
{
    /// <summary>A row of T_Orders.</summary>
    [Serializable]
    public class T_OrdersModel
    {
        public int TO_ID { get; set; }
        public string TO_CreatUserID { get; set; }
        public DateTime TO_Created { get; set; }
        public int TO_CustomerID { get; set; }
        public string TO_CustomerName { get; set; }
        public DateTime TO_Modified { get; set; }
        public string TO_ModifiedBy { get; set; }
        public string TO_OrderNumber { get; set; }
        /// <summary>
        /// TO_Progress stays raw text; the sales summary export turns it into its shown label
        /// through WebUtility.GetTO_Progress.
        /// </summary>
        public string TO_Progress { get; set; }
        public string TO_Remarks { get; set; }
        public string TO_WhyStop { get; set; }
    }
}
