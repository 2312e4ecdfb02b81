/*
 * Gives TableDAL the T_Out table and TO_ID as its key column.
 */
using Library.Model;

namespace Library.DAL
{
    public class T_OutDAL : TableDAL<T_OutModel>
    {
        public T_OutDAL() : base("T_Out", "TO_ID") { }
    }
}
