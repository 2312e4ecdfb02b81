/*
 * Holds one row of T_Move as plain settable properties with no logic; [Serializable] lets binary
 * serialization, such as out-of-process session state, store it.
 */
using System;

namespace Library.Model
{
    /// <summary>A row of T_Move.</summary>
    [Serializable]
    public class T_MoveModel
    {
        public int TM_ID { get; set; }
        /// <summary>
        /// None of the DateTime properties can be null, so a time that was never set reads as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime TM_CheckTime { get; set; }
        public string TM_CheckUser { get; set; }
        public DateTime TM_CreateTime { get; set; }
        public string TM_CreateUser { get; set; }
        public DateTime TM_Created { get; set; }
        public string TM_CreatedBy { get; set; }
        /// <summary>
        /// TM_IsCheck is a string, unlike the bool TM_IsPrint, so it is compared as text.
        /// </summary>
        public string TM_IsCheck { get; set; }
        public bool TM_IsPrint { get; set; }
        public DateTime TM_Modified { get; set; }
        public string TM_ModifiedBy { get; set; }
        public string TM_MoveNumber { get; set; }
        public DateTime TM_ReceiptTime { get; set; }
        public string TM_ReceiptUser { get; set; }
        public string TM_Remark { get; set; }
        public string TM_Ware { get; set; }
        public int TM_WareID { get; set; }
        public string TM_WareOut { get; set; }
        public int TM_WareOutID { get; set; }
    }
}
