/*
 * Carries one T_In row; TableDAL reads each property from the same-named column and writes back
 * only properties the T_In table has columns for.
 */
using System;

namespace Library.Model
{
    /// <summary>A row of T_In.</summary>
    [Serializable]
    public class T_InModel
    {
        /// <summary>
        /// Key of T_InDAL; Add omits it from the insert, and Update, Delete and GetModel match the
        /// row by it.
        /// </summary>
        public int TI_ID { get; set; }
        /// <summary>
        /// If T_In has no column of this name, inserts and updates skip it and ToModel sets it only
        /// from a query result that has one; the same holds for SumNumber.
        /// </summary>
        public string S_RealName { get; set; }
        public decimal SumNumber { get; set; }
        public string TI_ApprovalStatus { get; set; }
        public DateTime TI_ApprovalTime { get; set; }
        public string TI_ApprovalUser { get; set; }
        public decimal TI_CashDiscount { get; set; }
        public DateTime TI_CheckTime { get; set; }
        public string TI_CheckUser { get; set; }
        public string TI_CreateUser { get; set; }
        public DateTime TI_Created { get; set; }
        public string TI_CreatedBy { get; set; }
        public string TI_InNumber { get; set; }
        public string TI_InStatus { get; set; }
        public string TI_InType { get; set; }
        public bool TI_IsPrint { get; set; }
        public string TI_Location { get; set; }
        public DateTime TI_Modified { get; set; }
        public string TI_ModifiedBy { get; set; }
        public string TI_OriginalNumber { get; set; }
        public string TI_PaymentWay { get; set; }
        public string TI_Remarks { get; set; }
        public string TI_ReturnReasons { get; set; }
        public decimal TI_SumMoney { get; set; }
        public int TI_SupplierID { get; set; }
        public string TI_SupplierName { get; set; }
        public string TI_WareHouse { get; set; }
        public int TI_WareHouseID { get; set; }
        public decimal TI_YuShouKuan { get; set; }
    }
}
