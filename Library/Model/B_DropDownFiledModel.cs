/*
 * Carries one B_DropDownFiled row; properties map to the same-named columns, and a NULL column
 * leaves its property at its default.
 */
using System;

namespace Library.Model
{
    /// <summary>A row of B_DropDownFiled.</summary>
    [Serializable]
    public class B_DropDownFiledModel
    {
        /// <summary>
        /// Key of B_DropDownFiledDAL, left out of inserts.
        /// </summary>
        public int BDD_DropFiledID { get; set; }
        public DateTime BDD_Created { get; set; }
        public string BDD_CreatedBy { get; set; }
        public string BDD_DropFiledName { get; set; }
        public string BDD_DropFiledValue { get; set; }
        public int BDD_IsOrder { get; set; }
        public DateTime BDD_Modified { get; set; }
        public string BDD_ModifiedBy { get; set; }
    }
}
