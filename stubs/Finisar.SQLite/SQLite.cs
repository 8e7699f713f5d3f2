/*
 * Stand-in for Finisar.SQLite, which no package registry serves. It holds only what the program's
 * data layer uses (SQLiteConnection, SQLiteCommand, SQLiteParameter) and hands the work to Mono's
 * own Mono.Data.Sqlite. A busy or locked database reaches the caller as "database is locked".
 */
using System;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;

namespace Finisar.SQLite
{
    public class SQLiteConnection : IDisposable
    {
        internal readonly SqliteConnection Inner;

        public SQLiteConnection(string connectionString)
        {
            Inner = new SqliteConnection(connectionString);
        }

        public string ConnectionString
        {
            get { return Inner.ConnectionString; }
        }

        public ConnectionState State
        {
            get { return Inner.State; }
        }

        public void Open()
        {
            SQLiteCommand.Run(() => { Inner.Open(); return 0; });
        }

        public void Close()
        {
            Inner.Close();
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }

    public class SQLiteParameter
    {
        public string ParameterName;
        public object Value;

        public SQLiteParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }
    }

    public class SQLiteCommand : IDisposable
    {
        public SQLiteConnection Connection;
        public string CommandText;
        public readonly List<SQLiteParameter> Parameters = new List<SQLiteParameter>();

        public SQLiteCommand(string commandText, SQLiteConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public IDataReader ExecuteReader(CommandBehavior behavior)
        {
            return Run(() => Build().ExecuteReader(behavior));
        }

        public int ExecuteNonQuery()
        {
            return Run(() => Build().ExecuteNonQuery());
        }

        public object ExecuteScalar()
        {
            return Run(() => Build().ExecuteScalar());
        }

        private SqliteCommand Build()
        {
            SqliteCommand cmd = new SqliteCommand(CommandText, Connection.Inner);
            foreach (SQLiteParameter p in Parameters)
            {
                cmd.Parameters.AddWithValue(p.ParameterName, p.Value ?? DBNull.Value);
            }
            return cmd;
        }

        internal static T Run<T>(Func<T> work)
        {
            try
            {
                return work();
            }
            catch (SqliteException ex)
            {
                if (ex.ErrorCode == SQLiteErrorCode.Busy || ex.ErrorCode == SQLiteErrorCode.Locked)
                {
                    throw new InvalidOperationException("database is locked", ex);
                }
                throw;
            }
        }

        public void Dispose()
        {
        }
    }
}
