/*
 * Gives TableDAL the B_Stores table and BS_StoresID as its key column.
 */
using Library.Model;

namespace Library.DAL
{
    public class B_StoresDAL : TableDAL<B_StoresModel>
    {
        public B_StoresDAL() : base("B_Stores", "BS_StoresID") { }
    }
}
