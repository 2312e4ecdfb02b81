/*
 * Gives TableDAL the T_MoveDetails table and TMD_MoveDetailsID as its key column.
 */
using Library.Model;

namespace Library.DAL
{
    public class T_MoveDetailsDAL : TableDAL<T_MoveDetailsModel>
    {
        public T_MoveDetailsDAL() : base("T_MoveDetails", "TMD_MoveDetailsID") { }
    }
}
