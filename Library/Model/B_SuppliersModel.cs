/*
 * Carries one B_Suppliers row; BS_SupplierID is B_SuppliersDAL's key, left out of inserts.
 */
using System;

namespace Library.Model
{
    /// <summary>A row of B_Suppliers.</summary>
    [Serializable]
    public class B_SuppliersModel
    {
        public int BS_SupplierID { get; set; }
        public string BS_SupplierCode { get; set; }
        public string BS_SupplierName { get; set; }
    }
}
