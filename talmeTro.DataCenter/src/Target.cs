/*
 * Manages source targets and keeps tasks in step with them. Adding a target creates a task for
 * every keyword of every user, and deleting one removes the tasks with its id for every user. Each
 * call holds one lock, and unlike the other classes there is no retry on a locked database. The
 * task updates call into User, Keyword and Task, each of which takes its own lock while this one
 * is held.
 */
using System;
using System.Collections.Generic;
using talmeTro.Affairs;
using talmeTro.DataFactory;
using talmeTro.DataModel;
using talmeTro.DataModel.Constants;

namespace talmeTro.DataCenter
{
    public class Target
    {
        static readonly object lokhelper = new object();

        static DataInterface.ITarget ITarget = DataAccess.CreateTarget();

        /// <summary>
        /// Returns all targets. Keyword.AddKeyword uses this list to create one task per target.
        /// </summary>
        public static IList<TargetInfo> GetTargets()
        {
            lock (lokhelper)
            {
                return ITarget.GetTargets();
            }
        }

        public static IList<TargetInfo> GetTargets(string type)
        {
            lock (lokhelper)
            {
                return ITarget.GetTargets(type);
            }
        }

        public static IList<TargetInfo> GetNewTargets()
        {
            lock (lokhelper)
            {
                return ITarget.GetNewTargets();
            }
        }

        /// <summary>
        /// Returns true on every path that returns, and exceptions are not caught. Task removal is
        /// attempted only when the store reports the target as deleted.
        /// </summary>
        public static bool DelTarget(int id)
        {
            lock (lokhelper)
            {
                if (ITarget.DelTarget(id))
                {
                    IList<UserInfo> ul = User.GetUsers();
                    foreach (UserInfo u in ul)
                    {
                        Task.DeleteTaskByTarget(id, u.UserId);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Inserts the target and then creates its tasks. For example, with two users holding 3 and
        /// 4 keywords, a successful insert produces 7 tasks, each owned by its keyword's user. It
        /// returns true whenever no exception occurs, including when the insert reports false. An
        /// exception is logged and returns false, and tasks already added stay in place.
        /// </summary>
        public static bool AddTarget(TargetInfo tar)
        {
            try
            {
                lock (lokhelper)
                {
                    if (ITarget.AddTarget(tar))
                    {
                        IList<UserInfo> ul = User.GetUsers();
                        foreach (UserInfo u in ul)
                        {
                            // KeywordStatus.All fetches keywords of every status, and each
                            // new task copies its keyword's status.
                            IList<KeywordInfo> kl = Keyword.GetKeywords(KeywordStatus.All, u.UserId);
                            foreach (KeywordInfo k in kl)
                            {
                                TaskInfo ts = new TaskInfo();
                                ts.CatchDetail = tar.CatchDetail;
                                ts.ClassName = tar.ClassName;
                                ts.Code = tar.Code.Trim();
                                ts.FilePath = tar.FilePath;
                                ts.Keyword = k.Name;
                                ts.Last = "";
                                ts.Status = k.Status;
                                ts.Target = tar.Name;
                                ts.UpdateTime = DateTime.Now.ToString();
                                ts.Name = k.Name + "@" + tar.Name;
                                string key = Method.EnCode(ts.Keyword, ts.Code);
                                // Applies the same "{$keyword}" template substitution as
                                // Keyword.AddKeyword, with the encoding keyed by the trimmed
                                // target code.
                                ts.Address = tar.Address.Replace("{$keyword}", key);
                                ts.Type = tar.Type;
                                ts.Tid = tar.Id;
                                ts.UserId = u.UserId;
                                Task.AddTask(ts);
                            }
                        }
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                string runmsg = @"异常出现在[AddTarget@{0}@{1}]，异常信息：{2}";
                Log.Write(string.Format(runmsg, ex.Source, ex.TargetSite, ex.Message));
                return false;
            }
        }

        public static int GetTargetsCount()
        {
            lock (lokhelper)
            {
                return ITarget.GetTargetsCount();
            }
        }
    }
}
