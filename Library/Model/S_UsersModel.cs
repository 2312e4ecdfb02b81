/*
 * Carries one S_Users row; its key for S_UsersDAL is the string SU_UserID, used by Update, Delete
 * and GetModel.
 */
using System;

namespace Library.Model
{
    /// <summary>A row of S_Users.</summary>
    [Serializable]
    public class S_UsersModel
    {
        public string SU_UserID { get; set; }
        public string SU_Password { get; set; }
        public int SU_IsSuper { get; set; }
        public int SU_StoresID { get; set; }
        public string SU_RealName { get; set; }
    }
}
