/*
 * Gives static access to stored crawl results, with every call run on one lock. Any call is
 * retried immediately whenever the exception message is exactly "database is locked". Other errors
 * are logged with the method name and turned into a fallback: false for writes, an empty list for
 * reads, and true for the existence check. The Keyword class calls DeleteResultByKeyword after a
 * keyword's tasks have been removed.
 */
using System;
using System.Collections.Generic;
using talmeTro.Affairs;
using talmeTro.DataFactory;
using talmeTro.DataModel;

namespace talmeTro.DataCenter
{
    public class Result
    {
        static readonly object lokhelper = new object();

        /// <summary>
        /// Created once, on first use of the class.
        /// </summary>
        static DataInterface.IResult IResult = DataAccess.CreateResult();

        public static bool AddResult(ResultInfo result)
        {
            bool isok = false;
            while (true)
            {
                try
                {
                    lock (lokhelper)
                    {
                        isok = IResult.AddResult(result);
                    }
                }
                catch (Exception ex)
                {
                    if (ex.Message == "database is locked")
                    {
                        continue;
                    }
                    string runmsg = @"异常出现在[AddResult@{0}@{1}]，异常信息：{2}";
                    Log.Write(string.Format(runmsg, ex.Source, ex.TargetSite, ex.Message));
                    isok = false;
                }
                // Reached only after the store call returned or a non-lock error was logged. A
                // locked database skips it through continue and tries again.
                break;
            }
            return isok;
        }

        /// <summary>
        /// Reads the first page, with the page size equal to rows; for example, rows = 50 asks for
        /// page 1 of 50 items. The count written into rc is discarded.
        /// </summary>
        public static IList<ResultInfo> GetResults(int rows, string keyword, string target, string time, int userId, string type)
        {
            int rc = 0;
            while (true)
            {
                try
                {
                    lock (lokhelper)
                    {
                        return IResult.GetResults(rows, keyword, target, time, userId, 1, rows, type, ref rc);
                    }
                }
                catch (Exception ex)
                {
                    if (ex.Message == "database is locked")
                    {
                        continue;
                    }
                    string runmsg = @"异常出现在[GetResults@{0}@{1}]，异常信息：{2}";
                    Log.Write(string.Format(runmsg, ex.Source, ex.TargetSite, ex.Message));
                    return new List<ResultInfo>();
                }
            }
        }

        /// <summary>
        /// Paged read with no target or time filter. The count argument is passed by reference to
        /// the store and receives whatever it writes.
        /// </summary>
        public static IList<ResultInfo> GetResultsByPage(int rows, string keyword, int userId, int pageIndex, int pageSize, string type, ref int count)
        {
            while (true)
            {
                try
                {
                    lock (lokhelper)
                    {
                        return IResult.GetResults(rows, keyword, "", "", userId, pageIndex, pageSize, type, ref count);
                    }
                }
                catch (Exception ex)
                {
                    if (ex.Message == "database is locked")
                    {
                        continue;
                    }
                    string runmsg = @"异常出现在[GetResultsByPage@{0}@{1}]，异常信息：{2}";
                    Log.Write(string.Format(runmsg, ex.Source, ex.TargetSite, ex.Message));
                    return new List<ResultInfo>();
                }
            }
        }

        /// <summary>
        /// A non-lock error reports true, so a failed lookup is treated as if the subject were
        /// already stored.
        /// </summary>
        public static bool IsExistInResult(int userId, string subject)
        {
            while (true)
            {
                try
                {
                    lock (lokhelper)
                    {
                        return IResult.IsExistInResult(userId, subject);
                    }
                }
                catch (Exception ex)
                {
                    if (ex.Message == "database is locked")
                    {
                        continue;
                    }
                    string runmsg = @"异常出现在[IsExistInResult@{0}@{1}]，异常信息：{2}";
                    Log.Write(string.Format(runmsg, ex.Source, ex.TargetSite, ex.Message));
                    return true;
                }
            }
        }

        public static bool DeleteResultByKeyword(string keyword, int userId)
        {
            while (true)
            {
                try
                {
                    lock (lokhelper)
                    {
                        return IResult.DeleteResultByKeyword(keyword, userId);
                    }
                }
                catch (Exception ex)
                {
                    if (ex.Message == "database is locked")
                    {
                        continue;
                    }
                    string runmsg = @"异常出现在[DeleteResultByKeyword@{0}@{1}]，异常信息：{2}";
                    Log.Write(string.Format(runmsg, ex.Source, ex.TargetSite, ex.Message));
                    return false;
                }
            }
        }

        /// <summary>
        /// Removes every result belonging to the user. Locked databases are retried the same way;
        /// other errors are logged and give false.
        /// </summary>
        public static bool DeleteResultByUserId(int userId)
        {
            while (true)
            {
                try
                {
                    lock (lokhelper)
                    {
                        return IResult.DeleteResultByUserId(userId);
                    }
                }
                catch (Exception ex)
                {
                    if (ex.Message == "database is locked")
                    {
                        continue;
                    }
                    string runmsg = @"异常出现在[DeleteResultByUserId@{0}@{1}]，异常信息：{2}";
                    Log.Write(string.Format(runmsg, ex.Source, ex.TargetSite, ex.Message));
                    return false;
                }
            }
        }
    }
}
