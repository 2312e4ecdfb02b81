/*
 * Carries one B_Customers row; BC_CustomerID is the key B_CustomersDAL inserts without and updates
 * by.
 */
using System;

namespace Library.Model
{
    /// <summary>A row of B_Customers.</summary>
    [Serializable]
    public class B_CustomersModel
    {
        public int BC_CustomerID { get; set; }
        public string BC_CustomerName { get; set; }
    }
}
