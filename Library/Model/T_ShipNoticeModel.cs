/*
 * Holds one row of T_ShipNotice as plain settable properties with no logic; [Serializable] lets
 * binary serialization store it.
 */
using System;

namespace Library.Model
{
    /// <summary>A row of T_ShipNotice.</summary>
    [Serializable]
    public class T_ShipNoticeModel
    {
        public int TSN_ID { get; set; }
        public DateTime TSN_Created { get; set; }
        public string TSN_CreatedBy { get; set; }
        public int TSN_CustomerID { get; set; }
        public string TSN_CustomerName { get; set; }
        public bool TSN_IsPrint { get; set; }
        public DateTime TSN_Modified { get; set; }
        public string TSN_ModifiedBy { get; set; }
        public string TSN_OrderNumber { get; set; }
        public string TSN_Progress { get; set; }
        public string TSN_Remarks { get; set; }
        public string TSN_ShipNumber { get; set; }
        public decimal TSN_SumMoney { get; set; }
        /// <summary>
        /// The warehouse is kept twice, as the text TSN_WareHouse and the number TSN_WareHouseID,
        /// and nothing here keeps the two in step.
        /// </summary>
        public string TSN_WareHouse { get; set; }
        public int TSN_WareHouseID { get; set; }
        public string TSN_WhyStop { get; set; }
    }
}
