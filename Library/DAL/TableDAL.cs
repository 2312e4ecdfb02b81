using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace Library.DAL
{
    /// <summary>
    /// Data access for one table whose columns carry the names of the model's properties. Each
    /// table's DAL class derives from it with the table's name and key column; the model's
    /// properties that the table has no column for are left out of inserts and updates.
    /// strWhere and orderBy are SQL fragments written by the callers.
    /// </summary>
    public class TableDAL<T> where T : new()
    {
        private static readonly Dictionary<string, HashSet<string>> columnsByTable = new Dictionary<string, HashSet<string>>();
        protected readonly string Table;
        protected readonly string Key;

        public TableDAL(string table, string key)
        {
            Table = table;
            Key = key;
        }

        private HashSet<string> Columns
        {
            get
            {
                lock (columnsByTable)
                {
                    HashSet<string> columns;
                    if (!columnsByTable.TryGetValue(Table, out columns))
                    {
                        DataTable dt = DbHelperMySQL.Query("select * from " + Table + " limit 0").Tables[0];
                        columns = new HashSet<string>(dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName), StringComparer.OrdinalIgnoreCase);
                        columnsByTable[Table] = columns;
                    }
                    return columns;
                }
            }
        }

        private IEnumerable<PropertyInfo> Fields(bool withKey)
        {
            return typeof(T).GetProperties().Where(p => Columns.Contains(p.Name) && (withKey || p.Name != Key));
        }

        private static object[] Values(T model, IEnumerable<PropertyInfo> fields)
        {
            return fields.SelectMany(p => new object[] { "@" + p.Name, p.GetValue(model) }).ToArray();
        }

        /// <summary>Inserts the row (the key column is the table's auto-increment) and returns its id.</summary>
        public int Add(T model)
        {
            List<PropertyInfo> fields = Fields(false).ToList();
            string sql = "insert into " + Table + "(" + string.Join(",", fields.Select(p => p.Name)) + ") values ("
                + string.Join(",", fields.Select(p => "@" + p.Name)) + ")";
            return DbHelperMySQL.Insert(sql, Values(model, fields));
        }

        /// <summary>Adds the row unless one has the model's value in the number column; returns its id, or 0 when the number exists.</summary>
        public int AddUnique(T model, string numberColumn)
        {
            if (Exists(numberColumn, typeof(T).GetProperty(numberColumn).GetValue(model)))
                return 0;
            return Add(model);
        }

        /// <summary>Updates the row whose key the model holds.</summary>
        public bool Update(T model)
        {
            List<PropertyInfo> fields = Fields(true).ToList();
            string sql = "update " + Table + " set " + string.Join(",", fields.Where(p => p.Name != Key).Select(p => p.Name + "=@" + p.Name))
                + " where " + Key + "=@" + Key;
            return DbHelperMySQL.ExecuteSql(sql, Values(model, fields)) > 0;
        }

        public bool Delete(object id)
        {
            return DbHelperMySQL.ExecuteSql("delete from " + Table + " where " + Key + "=@id", "@id", id) > 0;
        }

        public T GetModel(object id)
        {
            return GetModelBy(Key, id);
        }

        /// <summary>The first row whose column equals the value, or null.</summary>
        public T GetModelBy(string column, object value)
        {
            DataTable dt = DbHelperMySQL.Query("select * from " + Table + " where " + column + "=@value limit 1", "@value", value).Tables[0];
            return dt.Rows.Count > 0 ? ToModel(dt.Rows[0]) : default(T);
        }

        /// <summary>The next bill number of the day in the column: PREFIX-yyyyMMdd-001, -002, ...</summary>
        public string NewNumber(string column, string prefix)
        {
            string head = prefix + "-" + DateTime.Now.ToString("yyyyMMdd") + "-";
            object last = DbHelperMySQL.GetSingle("select max(" + column + ") from " + Table + " where " + column + " like @head", "@head", head + "%");
            int next = last == null ? 1 : Convert.ToInt32(last.ToString().Substring(head.Length)) + 1;
            return head + next.ToString("000");
        }

        public bool Exists(string column, object value)
        {
            return DbHelperMySQL.GetSingle("select count(1) from " + Table + " where " + column + "=@value", "@value", value).ToString() != "0";
        }

        public DataSet GetList(string strWhere)
        {
            return GetList(0, strWhere, "");
        }

        /// <summary>Rows matching strWhere, ordered by orderBy; at most top rows when top is above 0.</summary>
        public DataSet GetList(int top, string strWhere, string orderBy)
        {
            string sql = "select * from " + Table;
            if (!string.IsNullOrEmpty(strWhere)) sql += " where " + strWhere;
            if (!string.IsNullOrEmpty(orderBy)) sql += " order by " + orderBy;
            if (top > 0) sql += " limit " + top;
            return DbHelperMySQL.Query(sql);
        }

        public List<T> GetModelList(string strWhere)
        {
            return GetList(strWhere).Tables[0].Rows.Cast<DataRow>().Select(ToModel).ToList();
        }

        public static T ToModel(DataRow row)
        {
            T model = new T();
            foreach (PropertyInfo p in typeof(T).GetProperties())
            {
                if (!row.Table.Columns.Contains(p.Name) || row[p.Name] == DBNull.Value || !p.CanWrite) continue;
                Type type = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                p.SetValue(model, Convert.ChangeType(row[p.Name], type));
            }
            return model;
        }
    }
}
