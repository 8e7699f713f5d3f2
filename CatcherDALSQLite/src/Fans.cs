/*
 * Reads and writes two per-platform tables in a per-user SQLite database: a history table of
 * target users and an adds table of users with a status and an add time. Each method substitutes
 * userId into the helper's fans connection-string template to pick the database, and builds the
 * table name from a fixed prefix plus the platform via TableName. Reads go through
 * SQLiteHelper.ExecuteReader and map rows into data-model objects. Writes go through
 * SQLiteHelper.ExecuteNonQuery, passing values in an object array ordered like the placeholders in
 * the SQL text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using Finisar.SQLite;
using DBUtility.SQLite;

using talmeTro.DataInterface;
using talmeTro.DataModel;

namespace talmeTro.CatcherDALSQLite
{
    public class Fans : IFans
    {
        /// <summary>
        /// Quotes the concatenated name as an SQL identifier by doubling each embedded double quote
        /// and wrapping the result in double quotes, e.g. prefix "adds_" and plat x"y give
        /// "adds_x""y".
        /// </summary>
        private static string TableName(string prefix, string plat)
        {
            return "\"" + (prefix + plat).Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Returns at most rows entries, newest first by id. Convert.ToInt32 throws on a NULL
        /// startIndex.
        /// </summary>
        public IList<TargetUserInfo> GetTargetUsers(string plat, int rows, int userId)
        {
            string SQLString = "select uid,uname,startIndex,uscreen from " + TableName("history_", plat) + " order by id desc limit " + rows;
            SQLiteConnection Conn = new SQLiteConnection(string.Format(SQLiteHelper.FansConnstr,userId));
            SQLiteCommand Cmd = new SQLiteCommand(SQLString, Conn);
            SQLiteParameter[] Params = { 
	     };
            IList<TargetUserInfo> result = new List<TargetUserInfo>();
            using (IDataReader rdr = SQLiteHelper.ExecuteReader(Cmd, SQLString, Params))
            {
                while (rdr.Read())
                {
                    TargetUserInfo user = new TargetUserInfo
                    {
                        Uid = rdr[0].ToString(),
                        Uname = rdr[1].ToString()
                    };
                    user.StartIndex = Convert.ToInt32(rdr[2]);
                    user.Uscreen = rdr[3].ToString();
                    result.Add(user);
                }
            }
            return result;
        }

        /// <summary>
        /// When no row matches, the result is an empty TargetUserInfo rather than null. When
        /// several rows match, the last one read overwrites the earlier ones.
        /// </summary>
        public TargetUserInfo GetTargetUser(string plat, string uid, int userId)
        {
            string SQLString = "select uid,uname,startIndex,uscreen from " + TableName("history_", plat) + " where uid=@uid";
            SQLiteConnection Conn = new SQLiteConnection(string.Format(SQLiteHelper.FansConnstr, userId));
            SQLiteCommand Cmd = new SQLiteCommand(SQLString, Conn);
            // A null uid is sent as an empty string, so the placeholder always gets a non-null
            // value.
            object[] Params = { 
	     uid ?? string.Empty
	     };
            TargetUserInfo result = new TargetUserInfo();
            using (IDataReader rdr = SQLiteHelper.ExecuteReader(Cmd, SQLString, Params))
            {
                while (rdr.Read())
                {
                    result.Uid = rdr[0].ToString();
                    result.Uname = rdr[1].ToString();
                    result.StartIndex = Convert.ToInt32(rdr[2]);
                    result.Uscreen = rdr[3].ToString();
                }
            }
            return result;
        }

        /// <summary>
        /// The delete runs before the insert, so after this call the table holds exactly one row
        /// for this uid, carrying the new values. The same connection object serves both
        /// statements. The method returns true whatever the row counts are.
        /// </summary>
        public bool AddTargetUser(string uid, string uname, string uscreen, int startIndex,string plat, int userId)
        {
            string SQLString = "delete from " + TableName("history_", plat) + " where uid=@uid";
            SQLiteConnection Conn = new SQLiteConnection(string.Format(SQLiteHelper.FansConnstr, userId));
            object[] newParams = { 
	     uid
	    };
            SQLiteHelper.ExecuteNonQuery(Conn, SQLString, newParams);
            SQLString = "insert into " + TableName("history_", plat) + "(uid,uname,startindex,uscreen) values(@uid,@uname,@startindex,@uscreen)";
            // The array order matches the column order of the insert: uid, uname, startindex,
            // uscreen.
            object[] newParams2 = { 
	     uid,uname,startIndex,uscreen
	    };
            SQLiteHelper.ExecuteNonQuery(Conn, SQLString, newParams2);
            return true;
        }

        /// <summary>
        /// Selects rows with the given status whose adddate is earlier than now minus days. With
        /// days=3, the cutoff is the current local time minus 72 hours.
        /// </summary>
        public IList<AddUserInfo> GetAddUsers(string plat, int status, int days, int userId)
        {
            // status and the cutoff are written into the SQL text. The test is a text comparison
            // of datetime(adddate) against a "yyyy-MM-dd HH:mm:ss" string, which orders the same
            // way as time because both sides use that fixed-width layout.
            string SQLString = "select uid,status,adddate from " + TableName("adds_", plat) + " where status=" + status+" and datetime(adddate)<'"+DateTime.Now.AddDays(-1*days).ToString("yyyy-MM-dd HH:mm:ss")+"' order by id desc";
            SQLiteConnection Conn = new SQLiteConnection(string.Format(SQLiteHelper.FansConnstr, userId));
            SQLiteCommand Cmd = new SQLiteCommand(SQLString, Conn);
            SQLiteParameter[] Params = { 
	     };
            IList<AddUserInfo> result = new List<AddUserInfo>();
            using (IDataReader rdr = SQLiteHelper.ExecuteReader(Cmd, SQLString, Params))
            {
                while (rdr.Read())
                {
                    // Only Uid and Status are filled here; AddDate stays unset even though it is
                    // selected.
                    AddUserInfo user = new AddUserInfo
                    {
                        Uid = rdr[0].ToString()
                    };
                    user.Status = Convert.ToInt32(rdr[1]);
                    result.Add(user);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns an empty AddUserInfo when nothing matches. If duplicates exist, the last row
        /// read wins.
        /// </summary>
        public AddUserInfo GetAddUser(string plat, string uid, int userId)
        {
            string SQLString = "select uid,status,adddate from " + TableName("adds_", plat) + " where uid=@uid";
            SQLiteConnection Conn = new SQLiteConnection(string.Format(SQLiteHelper.FansConnstr, userId));
            SQLiteCommand Cmd = new SQLiteCommand(SQLString, Conn);
            object[] Params = { 
	     uid ?? string.Empty
	     };
            AddUserInfo result = new AddUserInfo();
            using (IDataReader rdr = SQLiteHelper.ExecuteReader(Cmd, SQLString, Params))
            {
                while (rdr.Read())
                {
                    result.Uid = rdr[0].ToString();
                    result.Status = Convert.ToInt32(rdr[1]);
                    result.AddDate = rdr[2].ToString();
                }
            }
            return result;
        }

        /// <summary>
        /// Stores the add time as local time in the same layout that GetAddUsers compares against.
        /// No prior delete runs, so repeated calls can leave several rows for one uid.
        /// </summary>
        public bool InsertAddUser(string plat, string uid, int status, int userId)
        {
            string SQLString = "insert into " + TableName("adds_", plat) + "(uid,status,adddate) values(@uid,@status,@adddate)";
            SQLiteConnection Conn = new SQLiteConnection(string.Format(SQLiteHelper.FansConnstr, userId));
            object[] newParams = { 
	     uid,status,DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
	    };
            SQLiteHelper.ExecuteNonQuery(Conn, SQLString, newParams);
            return true;
        }

        public bool DelAddUser(string plat, string uid, int userId)
        {
            string SQLString = "delete from " + TableName("adds_", plat) + " where uid=@uid";
            SQLiteConnection Conn = new SQLiteConnection(string.Format(SQLiteHelper.FansConnstr, userId));
            object[] newParams = { 
	     uid
	    };
            SQLiteHelper.ExecuteNonQuery(Conn, SQLString, newParams);
            return true;
        }

        public bool UpdateAddUser(string plat, string uid, int status, int userId)
        {
            string SQLString = "update " + TableName("adds_", plat) + " set status=@status where uid=@uid";
            SQLiteConnection Conn = new SQLiteConnection(string.Format(SQLiteHelper.FansConnstr, userId));
            object[] newParams = { 
	     status,uid
	    };
            SQLiteHelper.ExecuteNonQuery(Conn, SQLString, newParams);
            return true;
        }
    }
}
