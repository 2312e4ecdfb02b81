/*
 * Writes a log entry through S_LogsDAL and returns what its Add returns.
 */
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    public class S_LogsBus
    {
        private readonly S_LogsDAL dal = new S_LogsDAL();

        public int Add(S_LogsModel model)
        {
            return dal.Add(model);
        }
    }
}
