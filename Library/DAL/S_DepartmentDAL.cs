/*
 * Gives TableDAL the S_Department table and SD_DepartmentID as its key column.
 */
using Library.Model;

namespace Library.DAL
{
    public class S_DepartmentDAL : TableDAL<S_DepartmentModel>
    {
        public S_DepartmentDAL() : base("S_Department", "SD_DepartmentID") { }
    }
}
