/*
 * These contracts are shared by the Sina and Tencent back ends, so callers can query users and
 * follow relations without knowing which service answers.
 */
using talmeTro.WeiboModel;

namespace talmeTro.WeiboInterface
{
    /// <summary>
    /// 微博用户接口（新浪、腾讯）
    /// </summary>
    public interface IUsers
    {
        WeiboUserInfo GetUserInfo(string screen_name, string uid);
    }

    /// <summary>
    /// 微博关注关系接口（新浪、腾讯）
    /// </summary>
    public interface IFriendships
    {
        TResult<string> GetFriendIds(string screen_name, string uid, int requestCount, int startIndex);
        TResult<string> GetFollowerAndFriendIds(string uid, int requestCount, int startIndex);
        Result AddFriend(string screen_name, string uid);
        Result DelFriend(string screen_name, string uid);
        Result GetRelation(string source_screen_name, string source_uid, string target_screen_name, string target_uid);
        /// <summary>
        /// totalCount is the caller's known total. The Sina implementation uses it to decide
        /// HasNext, and the Tencent one ignores it.
        /// </summary>
        TResult<WeiboUserInfo> GetFollowers(string screen_name, string uid, int requestCount, int startIndex, int totalCount);
        TResult<WeiboUserInfo> GetFriends(string screen_name, string uid, int requestCount, int startIndex, int totalCount);
    }
}
