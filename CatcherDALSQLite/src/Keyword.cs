/*
 * Reads and changes the keyword table in the per-user Catcher database, whose file is picked by
 * formatting SQLiteHelper.CatcherConnstr with the user id. Each method opens its own connection
 * through SQLiteHelper. Readers close theirs when the using block disposes the reader, and
 * non-query calls close theirs before returning. Lookups that take free text splice it into the
 * SQL after EscapeSql doubles its single quotes. The insert, the delete and the status and hidden
 * updates bind their values to @names in the order the names appear. Every write method returns
 * true once ExecuteNonQuery returns, even if no row matched.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using DBUtility.SQLite;
using Finisar.SQLite;
using talmeTro.DataInterface;
using talmeTro.DataModel;

namespace talmeTro.CatcherDALSQLite
{
    /// <summary>
    /// 文件名：Keyword.cs
    /// 功能描述：关键词数据库SQLite操作类
    /// 创建日期：2010-02-06
    /// </summary>
    public class Keyword : IKeyword
    {
        /// <summary>
        ///  获取关注的关键词
        /// </summary>
        /// <returns></returns>
        public IList<KeywordInfo> GetKeywords(int status,int userId)
        {
            string sSql = "select name,status,newcount,hidden from keyword where userid=" + userId;
            // Only status 1 narrows the list; any other value, such as 0 or -1, returns every
            // keyword of the user.
            if (status == 1)
            {
                sSql = "select name,status,newcount,hidden from keyword where userid=" + userId + " and status=" + status;
            }

            SQLiteConnection myConn = new SQLiteConnection(string.Format(SQLiteHelper.CatcherConnstr, userId));
            SQLiteCommand cmd = new SQLiteCommand(sSql, myConn);
            // An empty array means Prepare binds no parameters, because the query carries its
            // values inline.
            SQLiteParameter[] cmdParms = new SQLiteParameter[0];

            IList<KeywordInfo> klist = new List<KeywordInfo>();

            // ExecuteReader opens the connection and ties it to the reader, so disposing the
            // reader at the end of this block also closes the connection.
            using (IDataReader rdr = SQLiteHelper.ExecuteReader(cmd, sSql, cmdParms))
            {
                while (rdr.Read())
                {
                    KeywordInfo kinfo = new KeywordInfo();
                    // Columns are read by position, so these indexes must follow the select list:
                    // name, status, newcount, hidden. A NULL in status, newcount or hidden makes
                    // the Convert call throw.
                    kinfo.Name = rdr[0].ToString();
                    kinfo.Status = Convert.ToByte(rdr[1]);
                    // UserId is not selected; it is copied from the argument, which also chose the
                    // database file.
                    kinfo.UserId = userId;
                    kinfo.NewCount = Convert.ToInt32(rdr[2]);
                    kinfo.Hidden = Convert.ToByte(rdr[3]);

                    klist.Add(kinfo);
                }

                return klist;
            }
        }

        /// <summary>
        /// 判断关键词是否已经存在数据库中（本地）
        /// </summary>
        /// <param name="keyWord"></param>
        /// <returns></returns>
        public bool CheckInLocal(string keyword, int userId)
        {
            // EscapeSql doubles quotes, so a name like O'Neil becomes 'O''Neil' inside the
            // literal. A null keyword concatenates as an empty string and compares against
            // name=''.
            string sSql = "select name from keyword where name ='" + EscapeSql(keyword) + "' and userid=" + userId;
            SQLiteConnection myConn = new SQLiteConnection(string.Format(SQLiteHelper.CatcherConnstr, userId));
            SQLiteCommand cmd = new SQLiteCommand(sSql, myConn);
            SQLiteParameter[] cmdParms = new SQLiteParameter[0];
            bool bresult = false;
            using (IDataReader rdr = SQLiteHelper.ExecuteReader(cmd, sSql, cmdParms))
            {
                // The first row is enough to prove the keyword exists, so the loop stops after one
                // read.
                while (rdr.Read())
                {
                    bresult = true;
                    break;
                }
            }
                return bresult;
        }


        /// <summary>
        /// 其取关注关键词的数量
        /// </summary>
        /// <returns></returns>
        public int GetKeywordCount(int status,int userId)
        {
            string sSql = "select count(*) from keyword where userid="+userId;
            // Same filter rule as GetKeywords: status 1 counts only rows with that status, and
            // anything else counts all of the user's keywords.
            if (status == 1)
            {
                sSql = "select count(*) from keyword where status=" + status +" and userid="+userId;
            }
            object[] parms = new object[0];

            // ExecuteScalar opens and disposes its own connection from the formatted connection
            // string. count(*) always yields one row, so the conversion always gets a number.
            return Convert.ToInt32(SQLiteHelper.ExecuteScalar(string.Format(SQLiteHelper.CatcherConnstr, userId),sSql, parms));
        }

        /// <summary>
        /// 更新关键词的新(count!=0)/查看(count==0)文章的数量
        /// </summary>
        /// <returns></returns>
        public bool UpdateKeywordNewCount(int userId, string name, int count) 
        {
            // A nonzero count is added to the stored value, so newcount 3 with count 2 becomes 5;
            // a negative count subtracts.
            string sSql = "update keyword set newcount=newcount+" + count + " where userid=" + userId + " and name='" + EscapeSql(name) + "'";

            // Zero is the reset case: newcount is set to 0 rather than left unchanged.
            if (count == 0) 
            {
                sSql = "update keyword set newcount=" + count + " where userid=" + userId + " and name='" + EscapeSql(name) + "'";
            }
            SQLiteConnection myConn = new SQLiteConnection(string.Format(SQLiteHelper.CatcherConnstr, userId));

            object[] cmdParms = new object[0];

            SQLiteHelper.ExecuteNonQuery(myConn,sSql,cmdParms);
            // True is returned even when no row has this name; failures surface only as exceptions
            // from ExecuteNonQuery.
            return true;
        }


        /// <summary>
        /// 添加新的关键词
        /// </summary>
        /// <param name="keyname"></param>
        /// <returns></returns>
        public bool AddKeyword(KeywordInfo keyword) 
        {
            string sSql = "insert into keyword(name,status,userid,newcount,hidden) values(@name,@status,@userid,@newcount,@hidden)";

            // The target database is picked from keyword.UserId, so UserId must be set before the
            // call.
            SQLiteConnection myConn = new SQLiteConnection(string.Format(SQLiteHelper.CatcherConnstr, keyword.UserId));

            // Values bind to @name, @status, @userid, @newcount and @hidden by position, so this
            // array must keep that order.
            object[] cmdParms = new object[]
            {keyword.Name, keyword.Status,keyword.UserId,keyword.NewCount,keyword.Hidden };

            SQLiteHelper.ExecuteNonQuery(myConn, sSql,cmdParms);

            return true;
        }

        /// <summary>
        /// 删除关键词
        /// </summary>
        /// <returns></returns>
        public bool DelKeyword(string keyname,int userId) 
        {
            string sSql = "delete from keyword where name=@name and userid=@userId";

            SQLiteConnection myConn = new SQLiteConnection(string.Format(SQLiteHelper.CatcherConnstr, userId));

            // keyname binds to @name and userId to @userId because Prepare matches values by where
            // the names appear in the SQL, not by the names themselves.
            object[] cmdParms = new object[]
            { keyname,userId};
            SQLiteHelper.ExecuteNonQuery(myConn, sSql, cmdParms);

            return true;
        }

        /// <summary>
        /// 修改设置状态
        /// </summary>
        /// <param name="keyname"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public bool ChangeKeywordStatus(string keyname,int status,int userId) 
        {
            string sSql = "update  keyword set status=@status where name=@name and userid=@userId";

            SQLiteConnection myConn = new SQLiteConnection(string.Format(SQLiteHelper.CatcherConnstr, userId));

            // status comes first because @status appears before @name and @userId in the
            // statement.
            object[] cmdParms = new object[]
            {status ,keyname,userId};
            SQLiteHelper.ExecuteNonQuery(myConn, sSql, cmdParms);

            return true;
        }

        /// <summary>
        /// 修改关键词是否隐藏
        /// </summary>
        /// <param name="keyname"></param>
        /// <param name="hidden"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public bool ChangeKeywordHidden(string keyname, int hidden, int userId)
        {
            string sSql = "update  keyword set hidden=@hidden where name=@name and userid=@userId";

            SQLiteConnection myConn = new SQLiteConnection(string.Format(SQLiteHelper.CatcherConnstr, userId));

            object[] cmdParms = new object[]
            { hidden, keyname,userId };
            SQLiteHelper.ExecuteNonQuery(myConn, sSql, cmdParms);

            return true;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Only single quotes are doubled, which is all a SQLite string literal needs; null
            // passes through unchanged.
            return value == null ? null : value.Replace("'", "''");
        }


    }
}
