/*
 * Stores and reads captured search results in the per-user Catcher database. AddResult stamps each
 * row with the current local time as its createdate. GetResults builds one where clause from
 * optional filters, can narrow it to the newest rows, pages the result by news date and reports a
 * total through its ref count argument. IsExistInResult checks whether a subject is already saved
 * for the user. The two delete methods clear results either by keyword or for a whole user.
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
    /// 文件名：Result.cs
    /// 功能描述：搜索结果数据库SQLite操作类
    /// 创建日期：2010-02-06
    /// </summary>
    public class Result : IResult
    {

        /// <summary>
        /// 添加新的搜索结果
        /// </summary>
        /// <returns></returns>
        public bool AddResult(ResultInfo result)
        {
            string sSql = "insert into result(subject,link,newsdate,createdate,target,userid,keyword,type,source) values(@subject,@link,@newsdate,@createdate,@target,@userid,@keyword,@type,@source)";

            SQLiteConnection myConn = new SQLiteConnection(string.Format(SQLiteHelper.CatcherConnstr, result.UserId));

            // createdate comes from the clock, not from result.CreateDate. It is written as
            // yyyy-MM-dd HH:mm:ss so that SQLite's date() can read it in the today filter of
            // GetResults.
            object[] cmdParms = new object[]
            { result.Subject,result.Link,result.NewsDate,DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),result.Target,result.UserId,result.Keyword,result.Type,result.Source};
            SQLiteHelper.ExecuteNonQuery(myConn, sSql, cmdParms);

            return true;
        }
        /// <summary>
        /// 取搜索结果
        /// </summary>
        /// <param name="keyword"></param>
        /// <param name="target"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        public IList<ResultInfo> GetResults(int rows, string keyword, string target, string time, int userId, int pageIndex, int pageSize, string type, ref int count)
        {
            string sSql = "select subject,link,newsdate,createdate,target,id,keyword ,type,source from result";
            string sSql2 = "select count(id) from result";
            // Every query starts scoped to the user; the optional filters below are appended as
            // further "and" conditions.
            string sWhere = " where userid=" + userId;
            
            // An empty string skips a filter, but a null is not treated as empty and adds a
            // comparison against ''.
            if (keyword != "") 
            {
                sWhere += " and keyword = '" + EscapeSql(keyword) + "'";
            }

            if (target != "")
            {
                sWhere += " and target = '" + EscapeSql(target) + "'";
            }

            // Only the exact value "today" adds a date filter; any other time string is ignored.
            if (time == "today")
            {
                sWhere += " and date(createdate)=Date('now')";
            }

            if (type != "") 
            {
                sWhere += " and type='" + EscapeSql(type) + "'";
            }

            // With rows above zero, the page is taken only from the newest matching rows by id, so
            // rows 50 keeps at most the 50 highest ids. count is then set to rows itself rather
            // than counted.
            if (rows > 0)
            {
                sSql += " where id in(select id from result " + sWhere+ " order by id desc limit "+rows +")" ;

                count = rows;
            }
            else 
            {
                // Without a row cap, the filter goes on both the page query and the count query.
                sSql += sWhere ;
                sSql2 += sWhere;
            }

            // Offset for "limit offset,count": pageIndex 3 with pageSize 20 gives 40, so rows 41
            // to 60 are returned.
            int page = (pageIndex - 1) * pageSize;

            // Pages are ordered by datetime(newsdate), newest first, not by id.
            sSql = sSql + " order by datetime(newsdate) desc limit " + page +","+pageSize;

            SQLiteParameter[] cmdParmsTemp = new SQLiteParameter[0];

            // The count query runs only when rows is 0; a negative rows value leaves count as the
            // caller passed it.
            if (rows == 0)
            {
                count = Convert.ToInt32(SQLiteHelper.ExecuteScalar(string.Format(SQLiteHelper.CatcherConnstr, userId),sSql2, cmdParmsTemp));
            }

            SQLiteConnection myConn = new SQLiteConnection(string.Format(SQLiteHelper.CatcherConnstr, userId));
            SQLiteCommand cmd = new SQLiteCommand(sSql,myConn);
            SQLiteParameter[] cmdParms = new SQLiteParameter[0];

            IList<ResultInfo> rlist = new List<ResultInfo>();

            // Disposing the reader closes its connection, because ExecuteReader opens it with
            // CloseConnection.
            using (IDataReader rdr = SQLiteHelper.ExecuteReader(cmd,sSql,cmdParms))
            {
                while (rdr.Read())
                {
                    ResultInfo rinfo = new ResultInfo();
                    rinfo.Subject = rdr[0].ToString();
                    rinfo.Link = rdr[1].ToString();
                    rinfo.NewsDate = rdr[2].ToString();
                    rinfo.CreateDate = rdr[3].ToString();
                    rinfo.Target = rdr[4].ToString();
                    rinfo.Id = Convert.ToInt32(rdr[5]);
                    rinfo.Keyword = rdr[6].ToString();
                    rinfo.Type = rdr[7].ToString();
                    rinfo.Source = rdr[8].ToString();

                    rlist.Add(rinfo);
                }

                return rlist;
            }
        }

        /// <summary>
        /// 检测标题为subject的新闻是否已经保存在数据中
        /// </summary>
        /// <param name="subject"></param>
        /// <returns></returns>
        public bool IsExistInResult(int userId, string subject)
        {
            // Matches the exact subject within the user; any quotes in the subject are doubled by
            // EscapeSql.
            string sSql = "select count(*) from result where userid=" + userId + " and subject='" + EscapeSql(subject) + "'";
            SQLiteParameter[] cmdparms = new SQLiteParameter[0];

            int result = Convert.ToInt32(SQLiteHelper.ExecuteScalar(string.Format(SQLiteHelper.CatcherConnstr, userId), sSql, cmdparms));

            if (result <= 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 根据keyword和user删除关键词的结果
        /// </summary>
        /// <param name="keyword"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public bool DeleteResultByKeyword(string keyword,int userId) 
        {
            // userId in the SQL matches the userid column because SQLite column names are
            // case-insensitive.
            string sSql = "delete from result where keyword=@keyword and userId=@userId";
            object[] cmdParms = new object[]
            { keyword,userId};

            SQLiteConnection myConn = new SQLiteConnection(string.Format(SQLiteHelper.CatcherConnstr, userId));
            SQLiteHelper.ExecuteNonQuery(myConn, sSql, cmdParms);

            return true;
        }

        /// <summary>
        /// 根据userId删除改用户下所有关键词的结果
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public bool DeleteResultByUserId(int userId) 
        {
            string sSql = "delete from result where userId=@userId";
            // Removes every result of the user, whatever its keyword.
            object[] cmdParms = new object[]
            { userId};

            SQLiteConnection myConn = new SQLiteConnection(string.Format(SQLiteHelper.CatcherConnstr, userId));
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
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
