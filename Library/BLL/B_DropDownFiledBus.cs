using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    /// <summary>The values offered in the drop-down fields: one row a value of a named field.</summary>
    public class B_DropDownFiledBus
    {
        private readonly B_DropDownFiledDAL dal = new B_DropDownFiledDAL();

        public int Add(B_DropDownFiledModel model)
        {
            return dal.Add(model);
        }

        public bool Update(B_DropDownFiledModel model)
        {
            return dal.Update(model);
        }

        public B_DropDownFiledModel GetModel(int dropFiledId)
        {
            return dal.GetModel(dropFiledId);
        }

        /// <summary>The values matching strWhere, by field name and order.</summary>
        public DataSet GetList(string strWhere)
        {
            return dal.GetList(0, strWhere, "BDD_DropFiledName, BDD_IsOrder");
        }
    }
}
