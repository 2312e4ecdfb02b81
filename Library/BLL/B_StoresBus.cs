/*
 * Reads stores through B_StoresDAL, either one store by its id or all of them.
 */
using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    public class B_StoresBus
    {
        private readonly B_StoresDAL dal = new B_StoresDAL();

        public B_StoresModel GetModel(int storesId)
        {
            return dal.GetModel(storesId);
        }

        public DataSet GetAllList()
        {
            // A top of 0 and an empty filter ask for every store, ordered by BS_StoresID.
            return dal.GetList(0, "", "BS_StoresID");
        }
    }
}
