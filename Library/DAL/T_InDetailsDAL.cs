/*
 * Gives TableDAL the T_InDetails table and TID_InDetailID as its key column.
 */
using Library.Model;

namespace Library.DAL
{
    public class T_InDetailsDAL : TableDAL<T_InDetailsModel>
    {
        public T_InDetailsDAL() : base("T_InDetails", "TID_InDetailID") { }
    }
}
