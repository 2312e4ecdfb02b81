/*
 * Gives TableDAL the T_OutDetails table and TOD_OutDetailID as its key column.
 */
using Library.Model;

namespace Library.DAL
{
    public class T_OutDetailsDAL : TableDAL<T_OutDetailsModel>
    {
        public T_OutDetailsDAL() : base("T_OutDetails", "TOD_OutDetailID") { }
    }
}
