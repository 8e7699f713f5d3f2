/*
 * Builds connection strings for the SQLite files kept in a data folder under the application base
 * directory, and runs commands against those files. Each Execute method passes through Prepare.
 * Prepare creates a missing database file from its schema script and binds the given values to the
 * SQL's @names in order. ExecuteReader leaves the connection open for the returned reader,
 * ExecuteNonQuery closes it in a finally block, and ExecuteScalar disposes it.
 */
using System;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using Finisar.SQLite;

namespace DBUtility.SQLite
{
    /// <summary>
    /// SQLite数据库操作类：数据库放在程序目录的data文件夹中，不存在时按同名的.sql建表文件创建
    /// </summary>
    public class SQLiteHelper
    {
        public static readonly string DataDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
        /// <summary>
        /// Callers fill the {0} placeholder with a user id, giving one file per user, such as
        /// Catcher_5.db.
        /// </summary>
        public static readonly string CatcherConnstr = Connstr("Catcher_{0}.db");
        public static readonly string FansConnstr = Connstr("Fans_{0}.db");
        public static readonly string talmeTroConnstr = Connstr("talmeTro.db");
        public static readonly string TargetConnstr = Connstr("Target.db");
        /// <summary>
        /// Serialises schema creation in CreateIfMissing.
        /// </summary>
        private static readonly object lokhelper = new object();

        private static string Connstr(string file)
        {
            return "Data Source=" + Path.Combine(DataDir, file) + ";Version=3;Default Timeout=30";
        }

        public static IDataReader ExecuteReader(SQLiteCommand cmd, string sql, params object[] parms)
        {
            Prepare(cmd, sql, parms);
            try
            {
                cmd.Connection.Open();
                // CloseConnection makes disposing the reader close the connection. On failure, the
                // connection is closed here and the exception is rethrown.
                return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                cmd.Connection.Close();
                throw;
            }
        }

        public static int ExecuteNonQuery(SQLiteConnection conn, string sql, params object[] parms)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            Prepare(cmd, sql, parms);
            try
            {
                conn.Open();
                return cmd.ExecuteNonQuery();
            }
            finally
            {
                conn.Close();
            }
        }

        public static object ExecuteScalar(string connString, string sql, params object[] parms)
        {
            using (SQLiteConnection conn = new SQLiteConnection(connString))
            {
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                Prepare(cmd, sql, parms);
                conn.Open();
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// 按SQL中@参数出现的顺序绑定值，null为DBNull；数据库文件不存在时先建库
        /// </summary>
        private static void Prepare(SQLiteCommand cmd, string sql, object[] parms)
        {
            CreateIfMissing(cmd.Connection.ConnectionString);
            cmd.CommandText = sql;
            cmd.Parameters.Clear();
            int i = 0;
            // Binding is positional. For "where name=@name and userid=@userId" with values {k, 5},
            // @name gets k and @userId gets 5. A repeated @name is skipped and keeps its first
            // value. @names beyond the supplied values stay unbound, and null becomes DBNull.
            foreach (Match m in Regex.Matches(sql, @"@\w+"))
            {
                if (i >= parms.Length) break;
                if (cmd.Parameters.Exists(p => p.ParameterName == m.Value)) continue;
                cmd.Parameters.Add(new SQLiteParameter(m.Value, parms[i++] ?? DBNull.Value));
            }
        }

        private static void CreateIfMissing(string connString)
        {
            // The file path is recovered from the Data Source part of the connection string.
            string file = Regex.Match(connString, "Data Source=([^;]+)").Groups[1].Value;
            if (File.Exists(file)) return;
            lock (lokhelper)
            {
                // Checked again inside the lock so that two threads do not both run the schema for
                // the same file.
                if (File.Exists(file)) return;
                // The schema name is the file name up to its first underscore, so Catcher_5.db
                // uses Catcher.sql and talmeTro.db uses talmeTro.sql.
                string name = Path.GetFileNameWithoutExtension(file).Split('_')[0];
                string schema = File.ReadAllText(Path.Combine(DataDir, name + ".sql"));
                using (SQLiteConnection conn = new SQLiteConnection(connString))
                {
                    conn.Open();
                    new SQLiteCommand(schema, conn).ExecuteNonQuery();
                }
            }
        }
    }
}
