/*
 * Gives TableDAL the B_DropDownFiled table and BDD_DropFiledID as its key column.
 */
using Library.Model;

namespace Library.DAL
{
    public class B_DropDownFiledDAL : TableDAL<B_DropDownFiledModel>
    {
        public B_DropDownFiledDAL() : base("B_DropDownFiled", "BDD_DropFiledID") { }
    }
}
