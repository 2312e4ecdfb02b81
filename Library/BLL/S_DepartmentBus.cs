/*
 * Reads one department's row by its id through S_DepartmentDAL; no other operation is offered.
 */
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    public class S_DepartmentBus
    {
        private readonly S_DepartmentDAL dal = new S_DepartmentDAL();

        public S_DepartmentModel GetModel(int departmentId)
        {
            return dal.GetModel(departmentId);
        }
    }
}
