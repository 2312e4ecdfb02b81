/*
 * Reads customers through B_CustomersDAL, and lists the distinct customer names found on the
 * delivery bills by building MySQL text for DbHelperMySQL.Query.
 */
using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    /// <summary>Customers.</summary>
    public class B_CustomersBus
    {
        private readonly B_CustomersDAL dal = new B_CustomersDAL();

        public B_CustomersModel GetModel(int customerId)
        {
            return dal.GetModel(customerId);
        }

        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        public DataSet GetList(int top, string strWhere, string orderBy)
        {
            return dal.GetList(top, strWhere, orderBy);
        }

        /// <summary>The customer names the delivery bills (T_Out) carry, each once; strWhere and orderBy over TO_CustomerName.</summary>
        public DataSet GetDistinctKeHuList(int top, string strWhere, string orderBy)
        {
            string sql = "select distinct TO_CustomerName from T_Out";
            // strWhere and orderBy are appended as raw SQL text, so they must name columns of
            // T_Out such as TO_CustomerName; a null or empty fragment is skipped.
            if (!string.IsNullOrEmpty(strWhere)) sql += " where " + strWhere;
            if (!string.IsNullOrEmpty(orderBy)) sql += " order by " + orderBy;
            // A top of 0 or less leaves out the limit and returns every name; for example, 10
            // appends "limit 10".
            if (top > 0) sql += " limit " + top;
            return DbHelperMySQL.Query(sql);
        }
    }
}
