/*
 * Gives TableDAL the S_Users table and SU_UserID as its key column.
 */
using Library.Model;

namespace Library.DAL
{
    public class S_UsersDAL : TableDAL<S_UsersModel>
    {
        public S_UsersDAL() : base("S_Users", "SU_UserID") { }
    }
}
