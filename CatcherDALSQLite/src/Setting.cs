/*
 * Loads and saves one user's preferences through the static SettingInfo fields, which act as
 * shared state between these methods and their callers. GetMySetting copies the stored row into
 * SettingInfo. SetMySetting and AddMySetting write SettingInfo back, so callers set those fields
 * before saving.
 */
using System.Data;

using Finisar.SQLite;
using DBUtility.SQLite;

using talmeTro.DataInterface;
using talmeTro.DataModel;

namespace talmeTro.CatcherDALSQLite
{
    public class Setting : ISetting
    {
        /// <summary>
        /// If no row exists, SettingInfo keeps its previous values and the method still returns
        /// true. userId both selects the database and filters the row.
        /// </summary>
        public bool GetMySetting(int userId)
        {
            string SQLString = "select closewin,alertmsg,alertnews from setting where userid="+userId;
            SQLiteConnection Conn = new SQLiteConnection(string.Format(SQLiteHelper.CatcherConnstr, userId));
            SQLiteCommand Cmd = new SQLiteCommand(SQLString, Conn);
            SQLiteParameter[] Params = { 
	     };
            using (IDataReader rdr = SQLiteHelper.ExecuteReader(Cmd, SQLString, Params))
            {
                while (rdr.Read())
                {
                    SettingInfo.CloseWin = rdr[0].ToString();
                    SettingInfo.AlertMsg = rdr[1].ToString();
                    SettingInfo.AlertNews = rdr[2].ToString();
                    // Setting UserId here makes a later SetMySetting target the same row that was
                    // loaded.
                    SettingInfo.UserId = userId;
                }
            }
            return true;
        }

        /// <summary>
        /// The where clause uses SettingInfo.UserId; the userId argument only picks the connection.
        /// </summary>
        public bool SetMySetting(int userId)
        {
            string SQLString = "update setting set closewin=@closewin,alertmsg=@alertmsg,alertnews=@alertnews where userid=@userid";
            object[] newParams = { 
	     SettingInfo.CloseWin, SettingInfo.AlertMsg, SettingInfo.AlertNews,SettingInfo.UserId
	    };
            SQLiteConnection Conn = new SQLiteConnection(string.Format(SQLiteHelper.CatcherConnstr, userId));
            SQLiteHelper.ExecuteNonQuery(Conn, SQLString, newParams);
            return true;
        }

        /// <summary>
        /// Inserts a new row without checking for an existing one, so it is meant for a user who
        /// has no setting row yet.
        /// </summary>
        public bool AddMySetting(int userId)
        {
            string SQLString = "insert into setting(closewin,alertmsg,alertnews,userid) values(@closewin,@alertmsg,@alertnews,@userid)";
            object[] newParams = { 
	     SettingInfo.CloseWin, SettingInfo.AlertMsg, SettingInfo.AlertNews,SettingInfo.UserId
	    };
            SQLiteConnection Conn = new SQLiteConnection(string.Format(SQLiteHelper.CatcherConnstr, userId));
            SQLiteHelper.ExecuteNonQuery(Conn, SQLString, newParams);
            return true;
        }
    }
}
