/*
 * Manages the task table in the per-user Catcher database. GetTasks lists only tasks with status
 * 1, newest id first, and fills in fields that are not stored directly. AddTask and UpdateTask
 * stamp updatetime with the current local time. The remaining methods delete tasks by keyword or
 * by tid, or change the status of every task with a keyword. The write methods bind their values
 * to @names in order of appearance.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Finisar.SQLite;
using DBUtility.SQLite;

using talmeTro.DataInterface;
using talmeTro.DataModel;

namespace talmeTro.CatcherDALSQLite
{
    public class Task : ITask
    {
        public IList<TaskInfo> GetTasks(int userId)
        {
            // status=1 leaves out tasks that ChangeTaskStatus has set to any other value.
            string SQLString = "select keyword,target,last,updatetime,address,filepath,classname,catchdetail,code,id,type from task where userid=" + userId + " and status=1 order by id desc";
            SQLiteConnection Conn = new SQLiteConnection(string.Format(SQLiteHelper.CatcherConnstr, userId));
            SQLiteCommand Cmd = new SQLiteCommand(SQLString, Conn);
            SQLiteParameter[] Params = { 
	    };
            IList<TaskInfo> result = new List<TaskInfo>();
            using (IDataReader rdr = SQLiteHelper.ExecuteReader(Cmd, SQLString, Params))
            {
                while (rdr.Read())
                {
                    TaskInfo task = new TaskInfo()
                    {
                        Keyword = rdr[0].ToString(),
                        Target = rdr[1].ToString(),
                        Last = rdr[2].ToString(),
                        UpdateTime = rdr[3].ToString(),
                        Address = rdr[4].ToString(),
                        FilePath = rdr[5].ToString(),
                        ClassName = rdr[6].ToString(),
                        CatchDetail = Convert.ToByte(rdr[7]),
                        Code = rdr[8].ToString(),
                        Id = Convert.ToInt32(rdr[9])
                    };
                    // Name is composed, not stored: keyword news and target site give news@site.
                    task.Name = task.Keyword + "@" + task.Target;
                    task.UserId = userId;
                    // Type is read after the initializer from column 10, the last one in the
                    // select list.
                    task.Type = rdr[10].ToString();
                    result.Add(task);
                }
            }
            return result;
        }

        public bool AddTask(TaskInfo task)
        {
            string SQLString = "insert into task(keyword,target,last,updatetime,address,filepath,classname,catchdetail,code,status,userid,type,tid) values(@keyword,@target,@last,@updatetime,@address,@filepath,@classname,@catchdetail,@code,@status,@userid,@type,@tid)";
            SQLiteConnection Conn = new SQLiteConnection(string.Format(SQLiteHelper.CatcherConnstr, task.UserId));
            // CatchDetail and Status go in as strings, and updatetime is the current time rather
            // than task.UpdateTime. tid is written here and later matched by DeleteTaskByTarget.
            object[] newParams = { 
	     task.Keyword, task.Target, task.Last,DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),task.Address, task.FilePath,task.ClassName,task.CatchDetail.ToString(),task.Code,task.Status.ToString(),task.UserId,task.Type,task.Tid
	    };
            SQLiteHelper.ExecuteNonQuery(Conn, SQLString, newParams);
            return true;
        }

        public bool UpdateTask(TaskInfo task)
        {
            // The row is found by id alone; task.UserId only picks the database file, but it must
            // still be set.
            string SQLString = "update task set last=@last,updatetime=@updatetime where id=@id";
            object[] newParams = { 
	     task.Last,DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), task.Id
	    };
            SQLiteConnection Conn = new SQLiteConnection(string.Format(SQLiteHelper.CatcherConnstr, task.UserId));
            SQLiteHelper.ExecuteNonQuery(Conn, SQLString, newParams);
            return true;
        }

        public bool DeleteTaskByKeyword(string keyword, int userId)
        {
            string SQLString = "delete from task where keyword=@keyword and userId=@userId";
            object[] newParams = { 
	     keyword, userId
	    };
            SQLiteConnection Conn = new SQLiteConnection(string.Format(SQLiteHelper.CatcherConnstr, userId));
            SQLiteHelper.ExecuteNonQuery(Conn, SQLString, newParams);
            return true;
        }

        public bool DeleteTaskByTarget(int tid, int userId)
        {
            // Removes every task of the user that carries this tid.
            string SQLString = "delete from task where tid=@tid and userId=@userId";
            object[] newParams = { 
	     tid, userId
	    };
            SQLiteConnection Conn = new SQLiteConnection(string.Format(SQLiteHelper.CatcherConnstr, userId));
            SQLiteHelper.ExecuteNonQuery(Conn, SQLString, newParams);
            return true;
        }

        public bool ChangeTaskStatus(string keyword, int status, int userId)
        {
            // Changes every task with this keyword for the user at once.
            string SQLString = "update task set status=@status where keyword=@keyword and userId=@userId";
            object[] newParams = { 
	     status,keyword, userId
	    };
            SQLiteConnection Conn = new SQLiteConnection(string.Format(SQLiteHelper.CatcherConnstr, userId));
            SQLiteHelper.ExecuteNonQuery(Conn, SQLString, newParams);
            return true;
        }
    }
}
