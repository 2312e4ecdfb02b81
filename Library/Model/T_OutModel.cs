/*
 * Holds one row of T_Out as plain settable properties with no logic; [Serializable] lets binary
 * serialization, such as out-of-process session state, store it.
 */
using System;

namespace Library.Model
{
    /// <summary>A row of T_Out.</summary>
    [Serializable]
    public class T_OutModel
    {
        public int TO_ID { get; set; }
        /// <summary>
        /// TO_ApprovalStatus, TO_OutStatus and TO_OutType are strings, so callers compare them as
        /// text, while TO_IsPrint is a bool.
        /// </summary>
        public string TO_ApprovalStatus { get; set; }
        public DateTime TO_ApprovalTime { get; set; }
        public string TO_ApprovalUser { get; set; }
        /// <summary>
        /// TO_CashDiscount, TO_SumMoney and TO_YuShouKuan are decimal, so money amounts keep exact
        /// cents.
        /// </summary>
        public decimal TO_CashDiscount { get; set; }
        /// <summary>
        /// The DateTime properties cannot be null; a time never set reads as DateTime.MinValue.
        /// </summary>
        public DateTime TO_CheckTime { get; set; }
        public string TO_CheckUser { get; set; }
        public string TO_CreateUser { get; set; }
        public DateTime TO_Created { get; set; }
        public string TO_CreatedBy { get; set; }
        public int TO_CustomerID { get; set; }
        public string TO_CustomerName { get; set; }
        public bool TO_IsPrint { get; set; }
        public DateTime TO_Modified { get; set; }
        public string TO_ModifiedBy { get; set; }
        public string TO_OriginalNumber { get; set; }
        public string TO_OutNumber { get; set; }
        public string TO_OutStatus { get; set; }
        public string TO_OutType { get; set; }
        public string TO_PaymentWay { get; set; }
        public string TO_Remarks { get; set; }
        public string TO_ReturnReasons { get; set; }
        public decimal TO_SumMoney { get; set; }
        public string TO_WareHouse { get; set; }
        public int TO_WareHouseID { get; set; }
        public decimal TO_YuShouKuan { get; set; }
    }
}
