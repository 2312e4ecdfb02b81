/*
 * Gives TableDAL the T_In table and TI_ID as its key column.
 */
using Library.Model;

namespace Library.DAL
{
    public class T_InDAL : TableDAL<T_InModel>
    {
        public T_InDAL() : base("T_In", "TI_ID") { }
    }
}
