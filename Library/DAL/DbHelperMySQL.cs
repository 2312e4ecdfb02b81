using System;
using System.Configuration;
using System.Data;
using MySqlConnector;

namespace Library.DAL
{
    /// <summary>
    /// The one helper over MySqlConnector that every DAL class uses. The connection string is
    /// "ConnectionString" in web.config.
    /// </summary>
    public static class DbHelperMySQL
    {
        public static string ConnectionString
        {
            get { return ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString; }
        }

        private static MySqlCommand Command(MySqlConnection conn, string sql, object[] values)
        {
            MySqlCommand cmd = new MySqlCommand(sql, conn);
            for (int i = 0; i < values.Length; i += 2)
                cmd.Parameters.AddWithValue((string)values[i], values[i + 1] ?? DBNull.Value);
            return cmd;
        }

        /// <summary>Runs a query; values are name, value pairs: "@id", 5.</summary>
        public static DataSet Query(string sql, params object[] values)
        {
            using (MySqlConnection conn = new MySqlConnection(ConnectionString))
            using (MySqlDataAdapter adapter = new MySqlDataAdapter(Command(conn, sql, values)))
            {
                DataSet ds = new DataSet();
                adapter.Fill(ds, "ds");
                return ds;
            }
        }

        public static int ExecuteSql(string sql, params object[] values)
        {
            using (MySqlConnection conn = new MySqlConnection(ConnectionString))
            {
                conn.Open();
                return Command(conn, sql, values).ExecuteNonQuery();
            }
        }

        /// <summary>The first column of the first row, or null.</summary>
        public static object GetSingle(string sql, params object[] values)
        {
            using (MySqlConnection conn = new MySqlConnection(ConnectionString))
            {
                conn.Open();
                object o = Command(conn, sql, values).ExecuteScalar();
                return o == DBNull.Value ? null : o;
            }
        }

        /// <summary>Runs an insert and returns the new row's auto-increment id.</summary>
        public static int Insert(string sql, params object[] values)
        {
            using (MySqlConnection conn = new MySqlConnection(ConnectionString))
            {
                conn.Open();
                MySqlCommand cmd = Command(conn, sql, values);
                cmd.ExecuteNonQuery();
                return (int)cmd.LastInsertedId;
            }
        }

        /// <summary>One page (from 1) of the rows the query selects, in this order; count is set to the number of all of them.</summary>
        public static DataTable QueryPage(string sql, string orderBy, VTSoft.Utility.PagerParam page, out int count, params object[] values)
        {
            count = (int)GetDecimal("select count(*) from (" + sql + ") t", values);
            long skip = (long)(page.PageIndex - 1) * page.PageSize;
            object[] all = new object[values.Length + 4];
            values.CopyTo(all, 0);
            new object[] { "@skip", skip, "@size", page.PageSize }.CopyTo(all, values.Length);
            return Query(sql + " order by " + orderBy + " limit @skip, @size", all).Tables[0];
        }

        public static decimal GetDecimal(string sql, params object[] values)
        {
            object o = GetSingle(sql, values);
            return o == null ? 0 : Convert.ToDecimal(o);
        }

        /// <summary>GetDecimal written as the pages show a sum: "#0.##" (12.5, 0).</summary>
        public static string GetSum(string sql, params object[] values)
        {
            return GetDecimal(sql, values).ToString("#0.##");
        }
    }
}
