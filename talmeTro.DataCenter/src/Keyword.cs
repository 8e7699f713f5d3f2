/*
 * Wraps the keyword store in static methods that run on one shared lock. Any call whose exception
 * message is exactly "database is locked" is retried at once, with no pause. Adding a keyword
 * creates one crawl task per configured target. Deleting one removes its tasks and then its
 * results, and a status change is copied onto the keyword's tasks. Those follow-on steps go
 * through Target, Task and Result, and each of those takes its own lock while this class still
 * holds its lock. Other failures are logged and turned into false, zero or an empty list, except
 * in the status and hidden changes, which drop them silently.
 */
using System;
using System.Collections.Generic;
using talmeTro.Affairs;
using talmeTro.DataFactory;
using talmeTro.DataModel;
using talmeTro.DataModel.Constants;

namespace talmeTro.DataCenter
{
    public class Keyword
    {
        /// <summary>
        /// Shared by every method here, so only one thread at a time talks to the keyword store
        /// through this class.
        /// </summary>
        static readonly object lokhelper = new object();

        /// <summary>
        /// Created once, when the class is first used, and reused for every call.
        /// </summary>
        static DataInterface.IKeyword IKeyword = DataAccess.CreateKeyword();

        /// <summary>
        /// Casts the status enum to its integer value for the store. Any error other than a locked
        /// database is logged and ends the loop with an empty list.
        /// </summary>
        public static IList<KeywordInfo> GetKeywords(KeywordStatus status, int userId)
        {
            while (true)
            {
                try
                {
                    lock (lokhelper)
                    {
                        return IKeyword.GetKeywords((int)status, userId);
                    }
                }
                catch (Exception ex)
                {
                    if (ex.Message == "database is locked")
                    {
                        continue;
                    }
                    else
                    {
                        string runmsg = @"异常出现在[GetKeywords@{0}@{1}]，异常信息：{2}";
                        Log.Write(string.Format(runmsg, ex.Source, ex.TargetSite, ex.Message));
                        break;
                    }
                }
            }
            return new List<KeywordInfo>();
        }

        /// <summary>
        /// Uses the same retry pattern as GetKeywords. A non-lock error is logged and returns 0.
        /// </summary>
        public static int GetKeywordCount(KeywordStatus status, int userId)
        {
            while (true)
            {
                try
                {
                    lock (lokhelper)
                    {
                        return IKeyword.GetKeywordCount((int)status, userId);
                    }
                }
                catch (Exception ex)
                {
                    if (ex.Message == "database is locked")
                    {
                        continue;
                    }
                    else
                    {
                        string runmsg = @"异常出现在[GetKeywordCount@{0}@{1}]，异常信息：{2}";
                        Log.Write(string.Format(runmsg, ex.Source, ex.TargetSite, ex.Message));
                        break;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Inserts the keyword, then builds one task per target. An exception while building tasks
        /// is logged and returns false, but tasks already added for earlier targets stay in place.
        /// </summary>
        public static bool AddKeyword(KeywordInfo keyword)
        {
            while (true)
            {
                try
                {
                    lock (lokhelper)
                    {
                        bool iskadd = false;
                        // This inner catch covers only the insert. On a locked database, continue
                        // leaves the lock and restarts the outer loop, so the insert is tried
                        // again. Any other insert error goes on to the outer catch, which logs it
                        // and returns false, so no tasks are created.
                        try
                        {
                            iskadd = IKeyword.AddKeyword(keyword);
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message == "database is locked")
                            {
                                continue;
                            }
                            throw;
                        }
                        if (iskadd)
                        {
                            // Target.GetTargets takes the Target lock while this class's lock is
                            // still held.
                            IList<TargetInfo> targetLit = Target.GetTargets();
                            foreach (TargetInfo t in targetLit)
                            {
                                TaskInfo ts = new TaskInfo();
                                ts.CatchDetail = t.CatchDetail;
                                ts.ClassName = t.ClassName;
                                // The target's code is trimmed before it is stored and before it
                                // keys the keyword encoding below. A null Code throws here and
                                // lands in the outer catch.
                                ts.Code = t.Code.Trim();
                                ts.FilePath = t.FilePath;
                                ts.Keyword = keyword.Name;
                                ts.Last = "";
                                ts.Status = keyword.Status;
                                ts.Target = t.Name;
                                // The timestamp is written in the current culture's default date
                                // and time format.
                                ts.UpdateTime = DateTime.Now.ToString();
                                ts.Name = keyword.Name + "@" + t.Name;
                                // The owner comes from CurrentUser, not from the keyword, so the
                                // tasks are filed under whoever is current when this runs.
                                ts.UserId = CurrentUser.UserId;
                                string key = Method.EnCode(ts.Keyword, ts.Code);
                                // The target's Address is a template: every "{$keyword}" in it is
                                // replaced with the keyword as encoded by Method.EnCode with the
                                // target's code. For example, "q={$keyword}&page=1" becomes "q=",
                                // then the encoded keyword, then "&page=1".
                                ts.Address = t.Address.Replace("{$keyword}", key);
                                ts.Type = t.Type;
                                ts.Tid = t.Id;
                                // Task.AddTask retries under its own lock, and its result is not
                                // checked here.
                                Task.AddTask(ts);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The log entry records the method name, the exception's source, the method
                    // that threw, and the message.
                    string runmsg = @"异常出现在[AddKeyword@{0}@{1}]，异常信息：{2}";
                    Log.Write(string.Format(runmsg, ex.Source, ex.TargetSite, ex.Message));
                    return false;
                }
                // Reached once the insert has run without a lock conflict; it ends the retry loop.
                break;
            }
            return true;
        }

        /// <summary>
        /// Asks whether this user already has the keyword stored. Unlike the other methods it makes
        /// a single attempt: any error, including a locked database, is logged and reported as
        /// false.
        /// </summary>
        public static bool CheckInLocal(string keyword, int userId)
        {
            lock (lokhelper)
            {
                try
                {
                    return IKeyword.CheckInLocal(keyword, userId);
                }
                catch (Exception ex)
                {
                    string runmsg = @"异常出现在[CheckInLocal@{0}@{1}]，异常信息：{2}";
                    Log.Write(string.Format(runmsg, ex.Source, ex.TargetSite, ex.Message));
                    return false;
                }
            }
        }

        /// <summary>
        /// Stores count against the named keyword of this user. A locked database is retried; any
        /// other error is logged and gives false.
        /// </summary>
        public static bool UpdateKeywordNewCount(int userId, string name, int count)
        {
            while (true)
            {
                try
                {
                    lock (lokhelper)
                    {
                        return IKeyword.UpdateKeywordNewCount(userId, name, count);
                    }
                }
                catch (Exception ex)
                {
                    if (ex.Message == "database is locked")
                    {
                        continue;
                    }
                    string runmsg = @"异常出现在[UpdateKeywordNewCount@{0}@{1}]，异常信息：{2}";
                    Log.Write(string.Format(runmsg, ex.Source, ex.TargetSite, ex.Message));
                    break;
                }
            }
            return false;
        }

        /// <summary>
        /// Deletes each named keyword together with its dependents and returns how many keyword
        /// rows were deleted; for example, ["a","b","c"] with "b" absent returns 2. Each keyword
        /// gets its own lock and its own try, so a failure on one is logged and the loop moves on
        /// to the next.
        /// </summary>
        public static int DelKeywords(List<string> klist, int userId)
        {
            int count = 0;
            foreach (string k in klist)
            {
                try
                {
                    lock (lokhelper)
                    {
                        bool isdel = false;
                        // This retry loop runs inside the lock, so while the store reports a
                        // locked database every other caller of this class waits.
                        while (true)
                        {
                            try
                            {
                                isdel = IKeyword.DelKeyword(k, userId);
                                break;
                            }
                            catch (Exception ex)
                            {
                                if (ex.Message == "database is locked")
                                {
                                    continue;
                                }
                                // Any other error is logged and gives up on this keyword with isdel
                                // false.
                                string runmsg = @"异常出现在[DelKeywords@{0}@{1}]，异常信息：{2}";
                                Log.Write(string.Format(runmsg, ex.Source, ex.TargetSite, ex.Message));
                                break;
                            }
                        }
                        if (isdel)
                        {
                            // Results are removed only when the task deletion reports true. The
                            // keyword is counted as deleted either way.
                            if (Task.DeleteTaskByKeyword(k, userId))
                            {
                                Result.DeleteResultByKeyword(k, userId);
                            }
                            count += 1;
                        }
                    }
                }
                catch (Exception ex)
                {
                    string runmsg = @"异常出现在[DelKeywords@{0}@{1}]，异常信息：{2}";
                    Log.Write(string.Format(runmsg, ex.Source, ex.TargetSite, ex.Message));
                }
            }
            return count;
        }

        /// <summary>
        /// Returns true only when both the keyword and its tasks were deleted. If the keyword is
        /// removed but the task deletion does not report true, the result is false even though the
        /// keyword is gone. The outcome of the result deletion is ignored.
        /// </summary>
        public static bool DelKeyword(string k, int userId)
        {
            try
            {
                lock (lokhelper)
                {
                    bool isdel = false;
                    while (true)
                    {
                        try
                        {
                            isdel = IKeyword.DelKeyword(k, userId);
                            break;
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message == "database is locked")
                            {
                                continue;
                            }
                            string runmsg = @"异常出现在[DelKeyword@{0}@{1}]，异常信息：{2}";
                            Log.Write(string.Format(runmsg, ex.Source, ex.TargetSite, ex.Message));
                            break;
                        }
                    }
                    if (isdel && Task.DeleteTaskByKeyword(k, userId))
                    {
                        Result.DeleteResultByKeyword(k, userId);
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                string runmsg = @"异常出现在[DelKeyword@{0}@{1}]，异常信息：{2}";
                Log.Write(string.Format(runmsg, ex.Source, ex.TargetSite, ex.Message));
            }
            return false;
        }

        /// <summary>
        /// Sets the status on each keyword and copies it onto that keyword's tasks. The count
        /// reflects keyword updates only, because the task update's result is ignored.
        /// </summary>
        public static int ChangeKeywordsStatus(List<string> klist, int status, int userId)
        {
            int count = 0;
            foreach (string k in klist)
            {
                try
                {
                    lock (lokhelper)
                    {
                        bool isc = false;
                        while (true)
                        {
                            try
                            {
                                isc = IKeyword.ChangeKeywordStatus(k, status, userId);
                                break;
                            }
                            catch (Exception ex)
                            {
                                if (ex.Message == "database is locked")
                                {
                                    continue;
                                }
                                break;
                            }
                        }
                        if (isc)
                        {
                            Task.ChangeTaskStatus(k, status, userId);
                            count += 1;
                        }
                    }
                }
                catch (Exception ex)
                {
                    string runmsg = @"异常出现在[ChangeKeywordsStatus@{0}@{1}]，异常信息：{2}";
                    Log.Write(string.Format(runmsg, ex.Source, ex.TargetSite, ex.Message));
                }
            }
            return count;
        }

        /// <summary>
        /// Runs the same loop as ChangeKeywordsStatus, but the hidden flag lives only on the
        /// keyword, so tasks are left untouched.
        /// </summary>
        public static int ChangeKeywordsHidden(List<string> klist, int hidden, int userId)
        {
            int count = 0;
            foreach (string k in klist)
            {
                try
                {
                    lock (lokhelper)
                    {
                        bool isc = false;
                        while (true)
                        {
                            try
                            {
                                isc = IKeyword.ChangeKeywordHidden(k, hidden, userId);
                                break;
                            }
                            catch (Exception ex)
                            {
                                if (ex.Message == "database is locked")
                                {
                                    continue;
                                }
                                break;
                            }
                        }
                        if (isc)
                        {
                            count += 1;
                        }
                    }
                }
                catch (Exception ex)
                {
                    string runmsg = @"异常出现在[ChangeKeywordsHidden@{0}@{1}]，异常信息：{2}";
                    Log.Write(string.Format(runmsg, ex.Source, ex.TargetSite, ex.Message));
                }
            }
            return count;
        }

        /// <summary>
        /// Single-keyword form of ChangeKeywordsStatus. It returns true once the keyword row
        /// changed, whatever the task update reports, and logs any other exception before returning
        /// false.
        /// </summary>
        public static bool ChangeKeywordStatus(string k, int status, int userId)
        {
            try
            {
                lock (lokhelper)
                {
                    bool isc = false;
                    while (true)
                    {
                        try
                        {
                            isc = IKeyword.ChangeKeywordStatus(k, status, userId);
                            break;
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message == "database is locked")
                            {
                                continue;
                            }
                            break;
                        }
                    }
                    if (isc)
                    {
                        Task.ChangeTaskStatus(k, status, userId);
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                string runmsg = @"异常出现在[ChangeKeywordStatus@{0}@{1}]，异常信息：{2}";
                Log.Write(string.Format(runmsg, ex.Source, ex.TargetSite, ex.Message));
            }
            return false;
        }

        /// <summary>
        /// Single-keyword form of ChangeKeywordsHidden; only the keyword itself is updated.
        /// </summary>
        public static bool ChangeKeywordHidden(string k, int hidden, int userId)
        {
            try
            {
                lock (lokhelper)
                {
                    bool isc = false;
                    while (true)
                    {
                        try
                        {
                            isc = IKeyword.ChangeKeywordHidden(k, hidden, userId);
                            break;
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message == "database is locked")
                            {
                                continue;
                            }
                            break;
                        }
                    }
                    if (isc)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                string runmsg = @"异常出现在[ChangeKeywordHidden@{0}@{1}]，异常信息：{2}";
                Log.Write(string.Format(runmsg, ex.Source, ex.TargetSite, ex.Message));
            }
            return false;
        }
    }
}
