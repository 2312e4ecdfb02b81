/*
 * Carries one S_Department row; SD_DepartmentID is S_DepartmentDAL's key, left out of inserts.
 */
using System;

namespace Library.Model
{
    /// <summary>A row of S_Department.</summary>
    [Serializable]
    public class S_DepartmentModel
    {
        public int SD_DepartmentID { get; set; }
        public string SD_DepName { get; set; }
    }
}
