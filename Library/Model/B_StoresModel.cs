/*
 * Carries one B_Stores row; BS_StoresID is B_StoresDAL's key.
 */
using System;

namespace Library.Model
{
    /// <summary>A row of B_Stores.</summary>
    [Serializable]
    public class B_StoresModel
    {
        public int BS_StoresID { get; set; }
        public string BS_StoresName { get; set; }
    }
}
