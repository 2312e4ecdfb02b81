/*
 * Hands each add, update, delete and lookup of a transfer's lines straight to one
 * T_MoveDetailsDAL, with no checks or sums of its own, unlike the in, out and order line classes.
 */
using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    /// <summary>The lines of the transfers between stores.</summary>
    public class T_MoveDetailsBus
    {
        /// <summary>
        /// Made with each instance, so every T_MoveDetailsBus has its own data access object.
        /// </summary>
        private readonly T_MoveDetailsDAL dal = new T_MoveDetailsDAL();

        public int Add(T_MoveDetailsModel model)
        {
            return dal.Add(model);
        }

        public bool Update(T_MoveDetailsModel model)
        {
            return dal.Update(model);
        }

        public bool Delete(int moveDetailsId)
        {
            return dal.Delete(moveDetailsId);
        }

        public T_MoveDetailsModel GetModel(int moveDetailsId)
        {
            return dal.GetModel(moveDetailsId);
        }
    }
}
