/*
 * Declares the storage contracts behind the DataCenter classes, which each get one implementation
 * from DataAccess, keep it in a static field and call it under a lock. Operations report success
 * as bool. Many take a userId, so keywords, tasks, results, settings and fans are kept per user,
 * while targets and versions carry no user id.
 */
using System.Collections.Generic;
using talmeTro.DataModel;

namespace talmeTro.DataInterface
{
    public interface IKeyword
    {
        IList<KeywordInfo> GetKeywords(int status, int userId);
        bool CheckInLocal(string keyword, int userId);
        int GetKeywordCount(int status, int userId);
        bool UpdateKeywordNewCount(int userId, string name, int count);
        bool AddKeyword(KeywordInfo keyword);
        bool DelKeyword(string keyname, int userId);
        bool ChangeKeywordStatus(string keyname, int status, int userId);
        bool ChangeKeywordHidden(string keyname, int hidden, int userId);
    }

    /// <summary>
    /// DataCenter.Task wraps each member and retries at once while the thrown message is exactly
    /// "database is locked"; it discards the bool that AddTask returns.
    /// </summary>
    public interface ITask
    {
        IList<TaskInfo> GetTasks(int userId);
        bool AddTask(TaskInfo task);
        bool UpdateTask(TaskInfo task);
        bool DeleteTaskByKeyword(string keyword, int userId);
        bool DeleteTaskByTarget(int tid, int userId);
        bool ChangeTaskStatus(string keyword, int status, int userId);
    }

    /// <summary>
    /// DataCenter.Target changes tasks for every user only when AddTarget or DelTarget here returns
    /// true.
    /// </summary>
    public interface ITarget
    {
        IList<TargetInfo> GetTargets();
        IList<TargetInfo> GetTargets(string type);
        IList<TargetInfo> GetNewTargets();
        bool DelTarget(int id);
        bool AddTarget(TargetInfo result);
        int GetTargetsCount();
    }

    public interface IResult
    {
        bool AddResult(ResultInfo result);
        /// <summary>
        /// count is passed by ref, so an implementation can hand back a total alongside the page of
        /// rows.
        /// </summary>
        IList<ResultInfo> GetResults(int rows, string keyword, string target, string time, int userId, int pageIndex, int pageSize, string type, ref int count);
        bool IsExistInResult(int userId, string subject);
        bool DeleteResultByKeyword(string keyword, int userId);
        bool DeleteResultByUserId(int userId);
    }

    public interface IVersion
    {
        string[] GetCurrent();
    }

    public interface IUser
    {
        IList<UserInfo> GetUsers();
        UserInfo GetUser(int userId);
        bool AddUser(UserInfo user);
    }

    /// <summary>
    /// DataCenter.Setting calls these under a lock, and only its AddMySetting catches exceptions,
    /// turning them into false.
    /// </summary>
    public interface ISetting
    {
        bool GetMySetting(int userId);
        bool SetMySetting(int userId);
        bool AddMySetting(int userId);
    }

    public interface IFans
    {
        IList<TargetUserInfo> GetTargetUsers(string plat, int rows, int userId);
        TargetUserInfo GetTargetUser(string plat, string uid, int userId);
        bool AddTargetUser(string uid, string uname, string uscreen, int startIndex, string plat, int userId);
        IList<AddUserInfo> GetAddUsers(string plat, int status, int days, int userId);
        AddUserInfo GetAddUser(string plat, string uid, int userId);
        bool InsertAddUser(string plat, string uid, int status, int userId);
        bool DelAddUser(string plat, string uid, int userId);
        bool UpdateAddUser(string plat, string uid, int status, int userId);
    }
}
