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
        internal static SqliteConnection Open()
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

    /// <summary>A forward-only reader over one query, read by column name.</summary>
    public class Reader
    {
        private SqliteConnection conn;
        private SqliteDataReader reader;

        public Reader(string sql)
        {
            conn = Data.Open();
            reader = new SqliteCommand(sql, conn).ExecuteReader();
        }

        public object this[string name]
        {
            get { return reader[name]; }
        }

        public bool Read()
        {
            return reader.Read();
        }

        public void Close()
        {
            reader.Close();
            conn.Close();
        }
    }
}
