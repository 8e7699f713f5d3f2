/*
 * Reads and writes rows of the users table in a SQLite database through SQLiteHelper, mapping each
 * row's userid, username and photo columns onto UserInfo objects. GetUsers and GetUser each build
 * a connection from the shared connection string, run a select and copy every reader row into a
 * list, and GetUser then keeps only the first row or gives null. AddUser passes the three values
 * of one UserInfo for an insert and reports true whatever the helper returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using DBUtility;
using DBUtility.SQLite;
using Finisar.SQLite;
using talmeTro.DataInterface;
using talmeTro.DataModel;

namespace talmeTro.CatcherDALSQLite
{
    /// <summary>
    /// 文件名：User.cs
    /// 功能描述：用户数据库SQLite操作类
    /// 创建日期：2010-8-11
    /// </summary>
    public class User : IUser
    {
        /// <summary>
        /// 获取数据库中的所有用户
        /// </summary>
        /// <returns></returns>
        public IList<UserInfo> GetUsers()
        {
            string sSql = "select userid,username,photo from users";


            SQLiteConnection myConn = new SQLiteConnection(SQLiteHelper.talmeTroConnstr);
            SQLiteCommand cmd = new SQLiteCommand(sSql, myConn);
            // The query has no placeholders, so an empty parameter array is passed.
            SQLiteParameter[] cmdParms = new SQLiteParameter[0];

            IList<UserInfo> ulist = new List<UserInfo>();

            using (IDataReader rdr = SQLiteHelper.ExecuteReader(cmd, sSql, cmdParms))
            {
                while (rdr.Read())
                {
                    UserInfo user = new UserInfo();
                    // Convert.ToInt32 throws on a NULL userid, while ToString on a NULL name or
                    // photo yields an empty string.
                    user.UserId = Convert.ToInt32(rdr[0]);
                    user.UserName = rdr[1].ToString();
                    user.Photo = rdr[2].ToString();

                    ulist.Add(user);
                }

                // Returning inside the using block still disposes the reader before the list
                // reaches the caller.
                return ulist;
            }
        }


        /// <summary>
        /// 获取指定userID的信息
        /// </summary>
        /// <returns></returns>
        public UserInfo GetUser(int userId) 
        {
            // The id is appended as an integer, so userId 5 gives "select userid,username,photo
            // from users where userid=5".
            string sSql = "select userid,username,photo from users where userid="+userId;


            SQLiteConnection myConn = new SQLiteConnection(SQLiteHelper.talmeTroConnstr);
            SQLiteCommand cmd = new SQLiteCommand(sSql, myConn);
            SQLiteParameter[] cmdParms = new SQLiteParameter[0];

            IList<UserInfo> ulist = new List<UserInfo>();

            using (IDataReader rdr = SQLiteHelper.ExecuteReader(cmd, sSql, cmdParms))
            {
                while (rdr.Read())
                {
                    UserInfo user = new UserInfo();
                    user.UserId = Convert.ToInt32(rdr[0]);
                    user.UserName = rdr[1].ToString();
                    user.Photo = rdr[2].ToString();

                    ulist.Add(user);
                }
            }

            // With no matching row the result is null; if several rows share the id, only the
            // first one read is returned.
            if(ulist.Count>0)
            {
                return ulist[0];
            }
            return null;
        }


        /// <summary>
        /// 添加一个用户信息
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public bool AddUser(UserInfo user) 
        {
            string sSql = "insert into users(userid,username,photo) values(@userid,@username,@photo)";

            SQLiteConnection myConn = new SQLiteConnection(SQLiteHelper.talmeTroConnstr);
           

            // The values are listed in the same order as the @userid, @username and @photo
            // placeholders in sSql.
            object[] cmdParms = new object[]
            { user.UserId, user.UserName, user.Photo };
            SQLiteHelper.ExecuteNonQuery(myConn, sSql, cmdParms);

            // True is returned without looking at what ExecuteNonQuery returned; any exception
            // from the helper reaches the caller instead.
            return true;
        }

    }
}
