/*
 * Carries one B_CheckGoods row; TableDAL.ToModel fills each property from the same-named column
 * and leaves it at its default when the value is NULL.
 */
using System;

namespace Library.Model
{
    /// <summary>A row of B_CheckGoods.</summary>
    [Serializable]
    public class B_CheckGoodsModel
    {
        /// <summary>
        /// Key of B_CheckGoodsDAL; Add omits it, while Update, Delete and GetModel match the row by
        /// it.
        /// </summary>
        public int BCG_ID { get; set; }
        public string BCG_CheckNumber { get; set; }
        public DateTime BCG_CheckTime { get; set; }
        public string BCG_CheckUser { get; set; }
        public DateTime BCG_Created { get; set; }
        public string BCG_CreatedBy { get; set; }
        public decimal BCG_LostMoney { get; set; }
        public decimal BCG_LostNum { get; set; }
        public DateTime BCG_Modified { get; set; }
        public string BCG_ModifiedBy { get; set; }
        public decimal BCG_OverMoney { get; set; }
        public decimal BCG_OverNum { get; set; }
        public string BCG_Status { get; set; }
        public int BCG_StoresID { get; set; }
        public string BCG_StoresName { get; set; }
    }
}
