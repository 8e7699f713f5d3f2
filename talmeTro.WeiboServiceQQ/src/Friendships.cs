/*
 * Implements IFriendships against the Tencent open API. Every call builds its URL from
 * Users.Params plus a target chosen by Users.Who, and reads the JSON "ret" field to tell success.
 * The list calls share GetList, and the id-only variants run the same full-user request and then
 * reduce each user to its openid through Ids. Error codes from follow and unfollow are translated
 * into the Sina codes so callers can treat both services alike.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using fastJSON;
using talmeTro.WebService;
using talmeTro.WeiboModel;
using Result = talmeTro.WeiboModel.Result;

namespace talmeTro.WeiboServiceQQ
{
    public class Friendships : talmeTro.WeiboInterface.IFriendships
    {
        /// <summary>
        /// 分页读取用户列表（听众、收听、互听），翻页字段同新浪版
        /// </summary>
        private TResult<WeiboUserInfo> GetList(string api, string screen_name, string uid, int requestCount, int startIndex)
        {
            // startIndex is sent as startindex and requestCount as reqnum. The returned
            // nextstartpos becomes the next call's startIndex.
            string url = Request.RequestUrlBuilderForOut("https://graph.qq.com/friends/" + api, Users.Params(Users.Who("fopenid", screen_name, uid), "reqnum=" + requestCount, "startindex=" + startIndex));
            string strResult = Request.RequestByGet(url);
            TResult<WeiboUserInfo> result = new TResult<WeiboUserInfo>();
            result.EntityList = new List<WeiboUserInfo>();
            // On "net error" the empty list is returned with Success false. If ret is not "0", the
            // list is also empty and Success keeps its initial value.
            if (strResult == "net error")
            {
                result.Success = false;
                return result;
            }
            Dictionary<string, Object> node = (Dictionary<string, Object>)JSON.Instance.ToObject(strResult);
            if (node["ret"].ToString() == "0")
            {
                Dictionary<string, Object> data = (Dictionary<string, Object>)node["data"];
                foreach (Dictionary<string, Object> item in (ArrayList)data["info"])
                {
                    result.EntityList.Add(Users.ToUser(item));
                }
                result.Success = true;
                result.RequestCount = requestCount;
                result.TotalCount = Convert.ToInt32(data["totalnum"]);
                //hasnext：0 还有下一页，1 没有了
                result.HasNext = data["hasnext"].ToString() == "0";
                // NextStartIndex is forced to 0 when there is no next page, the same end marker
                // the Sina methods use.
                result.NextStartIndex = result.HasNext ? Convert.ToInt32(data["nextstartpos"]) : 0;
            }
            return result;
        }

        /// <summary>
        /// Copies the paging fields unchanged and keeps only each user's uid, which is the openid,
        /// in list order.
        /// </summary>
        private static TResult<string> Ids(TResult<WeiboUserInfo> users)
        {
            TResult<string> result = new TResult<string>();
            result.Success = users.Success;
            result.RequestCount = users.RequestCount;
            result.TotalCount = users.TotalCount;
            result.HasNext = users.HasNext;
            result.NextStartIndex = users.NextStartIndex;
            result.EntityList = new List<string>();
            foreach (WeiboUserInfo u in users.EntityList)
            {
                result.EntityList.Add(u.uid);
            }
            return result;
        }

        /// <summary>
        /// 获取用户收听的人的openid
        /// </summary>
        public TResult<string> GetFriendIds(string screen_name, string uid, int requestCount, int startIndex)
        {
            return Ids(GetList("idollist", screen_name, uid, requestCount, startIndex));
        }

        /// <summary>
        /// 获取互听的人的openid
        /// </summary>
        public TResult<string> GetFollowerAndFriendIds(string uid, int requestCount, int startIndex)
        {
            // An empty screen name makes Who choose the uid. If uid is empty too, Who falls back
            // to the name parameter.
            return Ids(GetList("mutual_list", "", uid, requestCount, startIndex));
        }

        public TResult<WeiboUserInfo> GetFollowers(string screen_name, string uid, int requestCount, int startIndex, int totalCount)
        {
            // totalCount is not used here; paging follows the hasnext flag in the response.
            return GetList("fanslist", screen_name, uid, requestCount, startIndex);
        }

        public TResult<WeiboUserInfo> GetFriends(string screen_name, string uid, int requestCount, int startIndex, int totalCount)
        {
            return GetList("idollist", screen_name, uid, requestCount, startIndex);
        }

        /// <summary>
        /// 收听/取消收听；错误码转为新浪版的结果代码：
        /// 2 不能收听自己(20504)，3 已收听(20506)，4 未收听(20522)，36 今日收听已达上限(20521)
        /// </summary>
        private Result Change(string api, string screen_name, string uid)
        {
            // Adding uses the plural key fopenids and deleting the singular fopenid. Both go as a
            // POST with the query moved into the form body.
            string url = Request.RequestUrlBuilderForOut("https://graph.qq.com/friends/" + api, Users.Params(Users.Who(api == "add" ? "fopenids" : "fopenid", screen_name, uid)));
            string strResult = Request.RequestByPost(url);
            Result result = new Result();
            result.Success = false;
            if (strResult == "net error")
            {
                return result;
            }
            Dictionary<string, Object> node = (Dictionary<string, Object>)JSON.Instance.ToObject(strResult);
            // From here on, Success means a reply was parsed, not that the change happened.
            // Callers must check Code, which is "0" only when ret is "0".
            result.Success = true;
            if (node["ret"].ToString() == "0")
            {
                result.Code = "0";
                Dictionary<string, Object> data = node.ContainsKey("data") ? node["data"] as Dictionary<string, Object> : null;
                // NewId becomes 1 when the reply's isfans flag is true, mirroring how the Sina
                // version sets it from follow_me.
                if (data != null && Convert.ToBoolean(data["isfans"]))
                {
                    result.NewId = 1;
                }
                return result;
            }
            // A reply without errcode yields an empty Code, and unmapped codes pass through
            // unchanged. For example, errcode "5" stays "5" while "36" becomes "20521".
            string errcode = node.ContainsKey("errcode") ? node["errcode"].ToString() : "";
            switch (errcode)
            {
                case "2": result.Code = "20504"; break;
                case "3": result.Code = "20506"; break;
                case "4": result.Code = "20522"; break;
                case "36": result.Code = "20521"; break;
                default: result.Code = errcode; break;
            }
            result.Message = node["msg"].ToString();
            return result;
        }

        public Result AddFriend(string screen_name, string uid)
        {
            return Change("add", screen_name, uid);
        }

        public Result DelFriend(string screen_name, string uid)
        {
            return Change("del", screen_name, uid);
        }

        /// <summary>
        /// 两用户关系：NewId 0 互不收听，1 source收听target，2 互听，3 target收听source
        /// </summary>
        public Result GetRelation(string source_screen_name, string source_uid, string target_screen_name, string target_uid)
        {
            // The source is always given by source_uid as source_openid; source_screen_name is not
            // used.
            string url = Request.RequestUrlBuilderForOut("https://graph.qq.com/friends/check", Users.Params("source_openid=" + source_uid, Users.Who("fopenids", target_screen_name, target_uid), "flag=2"));
            string strResult = Request.RequestByGet(url);
            Result result = new Result();
            if (strResult == "net error")
            {
                result.Success = false;
                return result;
            }
            Dictionary<string, Object> node = (Dictionary<string, Object>)JSON.Instance.ToObject(strResult);
            if (node["ret"].ToString() != "0")
            {
                result.Success = false;
                return result;
            }
            result.Success = true;
            // data holds one entry per target, and the loop keeps the relation of the last one.
            // Example: isfans true with isidol false gives NewId 3, and isidol true alone gives 1.
            foreach (Dictionary<string, Object> rel in ((Dictionary<string, Object>)node["data"]).Values)
            {
                bool followed_by = Convert.ToBoolean(rel["isfans"]);
                bool following = Convert.ToBoolean(rel["isidol"]);
                result.NewId = followed_by ? (following ? 2 : 3) : (following ? 1 : 0);
            }
            return result;
        }
    }
}
