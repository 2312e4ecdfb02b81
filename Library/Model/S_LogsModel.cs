/*
 * Carries one S_Logs row; SL_ID is the key S_LogsDAL leaves out of inserts, and the other
 * properties map to same-named columns.
 */
using System;

namespace Library.Model
{
    /// <summary>A row of S_Logs.</summary>
    [Serializable]
    public class S_LogsModel
    {
        public int SL_ID { get; set; }
        public DateTime SL_CreateTime { get; set; }
        public string SL_Description { get; set; }
        public string SL_IP { get; set; }
        public string SL_Page { get; set; }
        public string SL_UserID { get; set; }
    }
}
