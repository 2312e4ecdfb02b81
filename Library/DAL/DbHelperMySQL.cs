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

        public static decimal GetDecimal(string sql, params object[] values)
        {
            object o = GetSingle(sql, values);
            return o == null ? 0 : Convert.ToDecimal(o);
        }
    }
}
