/*
 * Manages crawl tasks, which Keyword.AddKeyword and Target.AddTarget create per keyword, target
 * and user. Every write runs under one lock and is retried immediately while the exception message
 * is exactly "database is locked". Other errors are logged with the method name and reported as
 * false. Deleting tasks by keyword or by target id, and bulk status changes, keep tasks in line
 * with changes made through Keyword and Target.
 */
using System;
using System.Collections.Generic;
using talmeTro.Affairs;
using talmeTro.DataFactory;
using talmeTro.DataModel;

namespace talmeTro.DataCenter
{
    public class Task
    {
        static readonly object lokhelper = new object();

        static DataInterface.ITask ITask = DataAccess.CreateTask();

        /// <summary>
        /// Unlike the writes, this read takes no lock. A non-lock error is logged and yields an
        /// empty list.
        /// </summary>
        public static IList<TaskInfo> GetTasks(int userId)
        {
            while (true)
            {
                try
                {
                    return ITask.GetTasks(userId);
                }
                catch (Exception ex)
                {
                    if (ex.Message == "database is locked")
                    {
                        continue;
                    }
                    string runmsg = @"异常出现在[GetTasks@{0}@{1}]，异常信息：{2}";
                    Log.Write(string.Format(runmsg, ex.Source, ex.TargetSite, ex.Message));
                    break;
                }
            }
            return new List<TaskInfo>();
        }

        /// <summary>
        /// The store's return value is discarded, so true means only that no non-lock exception
        /// occurred.
        /// </summary>
        public static bool AddTask(TaskInfo task)
        {
            while (true)
            {
                try
                {
                    lock (lokhelper)
                    {
                        ITask.AddTask(task);
                    }
                }
                catch (Exception ex)
                {
                    if (ex.Message == "database is locked")
                    {
                        continue;
                    }
                    string runmsg = @"异常出现在[AddTask@{0}@{1}]，异常信息：{2}";
                    Log.Write(string.Format(runmsg, ex.Source, ex.TargetSite, ex.Message));
                    return false;
                }
                // Ends the loop after a completed call; the locked case skips it through continue.
                break;
            }
            return true;
        }

        public static bool UpdateTask(TaskInfo task)
        {
            while (true)
            {
                try
                {
                    lock (lokhelper)
                    {
                        return ITask.UpdateTask(task);
                    }
                }
                catch (Exception ex)
                {
                    if (ex.Message == "database is locked")
                    {
                        continue;
                    }
                    string runmsg = @"异常出现在[UpdateTask@{0}@{1}]，异常信息：{2}";
                    Log.Write(string.Format(runmsg, ex.Source, ex.TargetSite, ex.Message));
                    return false;
                }
            }
        }

        /// <summary>
        /// Its result controls result cleanup in Keyword.DelKeyword and Keyword.DelKeywords:
        /// results are removed only when this returns true.
        /// </summary>
        public static bool DeleteTaskByKeyword(string keyword, int userId)
        {
            while (true)
            {
                try
                {
                    lock (lokhelper)
                    {
                        return ITask.DeleteTaskByKeyword(keyword, userId);
                    }
                }
                catch (Exception ex)
                {
                    if (ex.Message == "database is locked")
                    {
                        continue;
                    }
                    string runmsg = @"异常出现在[DeleteTaskByKeyword@{0}@{1}]，异常信息：{2}";
                    Log.Write(string.Format(runmsg, ex.Source, ex.TargetSite, ex.Message));
                    return false;
                }
            }
        }

        /// <summary>
        /// Removes the user's tasks whose Tid matches this target id. Target.DelTarget calls it
        /// once for each user.
        /// </summary>
        public static bool DeleteTaskByTarget(int tid, int userId)
        {
            while (true)
            {
                try
                {
                    lock (lokhelper)
                    {
                        return ITask.DeleteTaskByTarget(tid, userId);
                    }
                }
                catch (Exception ex)
                {
                    if (ex.Message == "database is locked")
                    {
                        continue;
                    }
                    string runmsg = @"异常出现在[DeleteTaskByTarget@{0}@{1}]，异常信息：{2}";
                    Log.Write(string.Format(runmsg, ex.Source, ex.TargetSite, ex.Message));
                    return false;
                }
            }
        }

        /// <summary>
        /// Sets the status on all of the user's tasks for the keyword. Keyword calls it after the
        /// keyword's own status has changed.
        /// </summary>
        public static bool ChangeTaskStatus(string keyword, int status, int userId)
        {
            while (true)
            {
                try
                {
                    lock (lokhelper)
                    {
                        return ITask.ChangeTaskStatus(keyword, status, userId);
                    }
                }
                catch (Exception ex)
                {
                    if (ex.Message == "database is locked")
                    {
                        continue;
                    }
                    string runmsg = @"异常出现在[ChangeTaskStatus@{0}@{1}]，异常信息：{2}";
                    Log.Write(string.Format(runmsg, ex.Source, ex.TargetSite, ex.Message));
                    return false;
                }
            }
        }
    }
}
