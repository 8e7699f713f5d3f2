/*
 * Reads the current and target values from the version table in the shared database, whose
 * connection string takes no per-user value.
 */
using System;
using System.Data;

using Finisar.SQLite;
using DBUtility.SQLite;

using talmeTro.DataInterface;

namespace talmeTro.CatcherDALSQLite
{
    public class Version : IVersion
    {
        public string[] GetCurrent()
        {
            string SQLString = "select current,target from version";
            SQLiteConnection Conn = new SQLiteConnection(SQLiteHelper.talmeTroConnstr);
            SQLiteCommand Cmd = new SQLiteCommand(SQLString, Conn);
            SQLiteParameter[] Params = { 
	    };
            // Both slots stay null when the table is empty; with several rows, the last row read
            // wins.
            string[] result = new string[2];
            using (IDataReader rdr = SQLiteHelper.ExecuteReader(Cmd, SQLString, Params))
            {
                while (rdr.Read())
                {
                    result[0] = rdr[0].ToString();
                    result[1] = rdr[1].ToString();
                }
            }
            return result;
        }
    }
}
