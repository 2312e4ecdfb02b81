/*
 * Gives TableDAL the T_Move table and TM_ID as its key column.
 */
using Library.Model;

namespace Library.DAL
{
    public class T_MoveDAL : TableDAL<T_MoveModel>
    {
        public T_MoveDAL() : base("T_Move", "TM_ID") { }
    }
}
