/*
 * Carries one B_HistorySalePrice row; BHSP_ID is the key B_HistorySalePriceDAL leaves out of
 * inserts and updates by.
 */
using System;

namespace Library.Model
{
    /// <summary>A row of B_HistorySalePrice.</summary>
    [Serializable]
    public class B_HistorySalePriceModel
    {
        public int BHSP_ID { get; set; }
        public DateTime BHSP_AddTime { get; set; }
        public DateTime BHSP_Created { get; set; }
        public string BHSP_CreatedBy { get; set; }
        public int BHSP_GoodsID { get; set; }
        public decimal BHSP_SalePrice { get; set; }
        public string BHSP_UserID { get; set; }
    }
}
