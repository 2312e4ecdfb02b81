/*
 * Gives TableDAL the S_Logs table and SL_ID as its key column.
 */
using Library.Model;

namespace Library.DAL
{
    public class S_LogsDAL : TableDAL<S_LogsModel>
    {
        public S_LogsDAL() : base("S_Logs", "SL_ID") { }
    }
}
