/*
 * Carries one B_InventoryDetails row; TableDAL maps each property to the same-named column, and a
 * NULL value leaves the property's default, such as 0 or DateTime.MinValue.
 */
using System;

namespace Library.Model
{
    /// <summary>A row of B_InventoryDetails.</summary>
    [Serializable]
    public class B_InventoryDetailsModel
    {
        /// <summary>
        /// Key of B_InventoryDetailsDAL, omitted from inserts and matched by Update.
        /// </summary>
        public int BID_ID { get; set; }
        public int BID_CorSID { get; set; }
        public string BID_CorSName { get; set; }
        public DateTime BID_Created { get; set; }
        public string BID_CreatedBy { get; set; }
        public int BID_GoodsID { get; set; }
        public string BID_InOutNumber { get; set; }
        public string BID_InOutType { get; set; }
        public decimal BID_MeterBy { get; set; }
        public DateTime BID_Modified { get; set; }
        public string BID_ModifiedBy { get; set; }
        public int BID_NumberBy { get; set; }
        public decimal BID_Quantity { get; set; }
        public int BID_StoresID { get; set; }
        public string BID_StoresName { get; set; }
    }
}
