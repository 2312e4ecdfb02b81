/*
 * Carries one B_CheckGoodsDetails row; TableDAL matches each property to the column of the same
 * name, ignoring case.
 */
using System;

namespace Library.Model
{
    /// <summary>A row of B_CheckGoodsDetails.</summary>
    [Serializable]
    public class B_CheckGoodsDetailsModel
    {
        /// <summary>
        /// The key B_CheckGoodsDetailsDAL uses: Add leaves it out of the insert, and Update finds
        /// the row by it.
        /// </summary>
        public int BCGD_ID { get; set; }
        public string BCGD_CheckNumber { get; set; }
        public decimal BCGD_CheckQuantity { get; set; }
        public DateTime BCGD_Created { get; set; }
        public string BCGD_CreatedBy { get; set; }
        public int BCGD_GoodsID { get; set; }
        public DateTime BCGD_Modified { get; set; }
        public string BCGD_ModifiedBy { get; set; }
        public decimal BCGD_Price { get; set; }
        public decimal BCGD_Quantity { get; set; }
        public decimal BCGD_StockQuantity { get; set; }
    }
}
