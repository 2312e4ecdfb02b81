/*
 * Holds one row of T_MoveDetails as plain settable properties with no logic of its own;
 * [Serializable] lets binary serialization store it, as out-of-process session state needs.
 */
using System;

namespace Library.Model
{
    /// <summary>A row of T_MoveDetails.</summary>
    [Serializable]
    public class T_MoveDetailsModel
    {
        public int TMD_MoveDetailsID { get; set; }
        public DateTime TMD_Created { get; set; }
        public string TMD_CreatedBy { get; set; }
        public int TMD_GoodsID { get; set; }
        public decimal TMD_GoodsPrice { get; set; }
        /// <summary>
        /// TMD_MeterBy and TMD_Quantity are decimal, so fractional amounts survive, while
        /// TMD_NumberBy holds only whole numbers.
        /// </summary>
        public decimal TMD_MeterBy { get; set; }
        public DateTime TMD_Modified { get; set; }
        public string TMD_ModifiedBy { get; set; }
        public string TMD_MoveNumber { get; set; }
        public int TMD_NumberBy { get; set; }
        public decimal TMD_Quantity { get; set; }
        public string TMD_UnitName { get; set; }
    }
}
