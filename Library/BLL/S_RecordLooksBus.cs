using System.Collections.Generic;
using System.Data;
using Library.DAL;

namespace Library.BLL
{
    public class S_RecordLooksBus
    {
        /// <summary>The ids of the users whose records this user may see, the user's own first, quoted for an SQL "in (...)".</summary>
        public string GetPemissionRange(string userId)
        {
            List<string> ids = new List<string> { userId };
            foreach (DataRow row in DbHelperMySQL.Query("select SRL_LookUserID from S_RecordLooks where SRL_UserID=@user", "@user", userId).Tables[0].Rows)
                ids.Add(row[0].ToString());
            return "'" + string.Join("','", ids.ConvertAll(id => id.Replace("'", "''"))) + "'";
        }
    }
}
