/*
 * Carries one B_Inventory row; TableDAL maps properties to same-named columns, leaving defaults
 * where a column is NULL.
 */
using System;

namespace Library.Model
{
    /// <summary>A row of B_Inventory.</summary>
    [Serializable]
    public class B_InventoryModel
    {
        /// <summary>
        /// Key of B_InventoryDAL, omitted from inserts.
        /// </summary>
        public int BI_ID { get; set; }
        public DateTime BI_Created { get; set; }
        public string BI_CreatedBy { get; set; }
        public int BI_GoodsID { get; set; }
        public DateTime BI_Modified { get; set; }
        public string BI_ModifiedBy { get; set; }
        public decimal BI_Stock { get; set; }
        public int BI_StoresID { get; set; }
        public string BI_StoresName { get; set; }
    }
}
