// Stand-in for the Socut.Data library, which is not available: runs the site's SQL on SQLite
// through Mono.Data.Sqlite, with the connection string "ConnectionString" from web.config.
using System;
using System.Configuration;
using System.Data;
using Mono.Data.Sqlite;

namespace Socut
{
    public static class Data
    {
        private static SqliteConnection Open()
        {
            SqliteConnection conn = new SqliteConnection(ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
            conn.Open();
            return conn;
        }

        public static int ExecuteNonQuery(string sql)
        {
            using (SqliteConnection conn = Open())
            using (SqliteCommand cmd = new SqliteCommand(sql, conn))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>The first column of the first row; whole numbers as Int32, SQL NULL as DBNull.</summary>
        public static object ExecuteScalar(string sql)
        {
            using (SqliteConnection conn = Open())
            using (SqliteCommand cmd = new SqliteCommand(sql, conn))
            {
                object value = cmd.ExecuteScalar();
                if (value == null)
                {
                    return DBNull.Value;
                }
                return value is long ? (object)Convert.ToInt32(value) : value;
            }
        }

        public static DataSet ExecuteDataSet(string sql)
        {
            return ExecuteDataSet(sql, "Table");
        }

        public static DataSet ExecuteDataSet(string sql, string tableName)
        {
            DataSet ds = new DataSet();
            using (SqliteConnection conn = Open())
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(sql, conn))
            {
                adapter.Fill(ds, tableName);
            }
            return ds;
        }
    }

    /// <summary>A forward-only reader over one query, read by column name. It reads all rows at once,
    /// so that its callers may write to the database while it is open, as they do.</summary>
    public class Reader
    {
        private DataTable table;
        private int row = -1;

        public Reader(string sql)
        {
            table = Data.ExecuteDataSet(sql).Tables[0];
        }

        public object this[string name]
        {
            get { return table.Rows[row][name]; }
        }

        public bool Read()
        {
            return ++row < table.Rows.Count;
        }

        public void Close()
        {
        }
    }
}
