/*
 * Queries the Weibo open API for one user's counts and profile, signing each request with the
 * current user's Sina token. Each method builds a two-part query, sends it through Request's URL
 * builder and GET helper, and maps the JSON reply onto a fresh model object. A "net error" reply,
 * an empty reply or a reply without the expected key returns that object with its default values.
 */
using System;
using System.Collections.Generic;
using talmeTro.WebService;
using talmeTro.WeiboModel;
using talmeTro.Affairs;
using talmeTro.DataModel;
using fastJSON;
using talmeTro.WeiboInterface;

namespace talmeTro.WeiboServiceSina
{
    /// <summary>
    /// Implements IUsers for Sina and holds no state; the token is read from CurrentUser on every
    /// call.
    /// </summary>
    public class Users : talmeTro.WeiboInterface.IUsers
    {
        #region IUsers 成员

        /// <summary>
        /// 获取用户的微博、粉丝、关注数
        /// </summary>
        /// <param name="uid"></param>
        /// <returns></returns>
        public UserCountInfo GetUserCounts(string uid)
        {

            // The counts endpoint takes a uids list and answers with a JSON array of objects; only
            // one id is sent here.
            string SNS_API = "https://api.weibo.com/2/users/counts.json";
            string[] paramUsersCounts = new string[2];
            paramUsersCounts[0] = "access_token=" + CurrentUser.TokenSina;
            paramUsersCounts[1] = "uids=" + uid;

            string url = Request.RequestUrlBuilderForOut(SNS_API, paramUsersCounts);

            string strResult = Request.RequestByGet(url);
            // Stripping the outer brackets turns a one-element array such as [{...}] into the
            // single object that the parser below casts to a dictionary.
            string strTemp = strResult.TrimEnd(']').TrimStart('[');

            UserCountInfo info = new UserCountInfo();
            // On failure this is returned untouched, so followers, friends and statuses all read
            // 0.
            if (strTemp == "net error" || strTemp == "")
            {
                return info;
            }

            Dictionary<string, Object> nodeCount = (Dictionary<string, Object>)JSON.Instance.ToObject(strTemp);
            // Only followers_count is tested, and the other two keys are read without a check of
            // their own. TryParse leaves a field at 0 when its value is not an integer.
            if (nodeCount.ContainsKey("followers_count"))
            {
                int.TryParse(nodeCount["followers_count"].ToString(), out info.followers);
                int.TryParse(nodeCount["friends_count"].ToString(), out info.friends);
                int.TryParse(nodeCount["statuses_count"].ToString(), out info.statuses);
            }
            return info;
        }

        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <param name="uid"></param>
        /// <returns></returns>
        public WeiboUserInfo GetUserInfo(string screen_name, string uid)
        {
            WeiboUserInfo info = new WeiboUserInfo();
            string SNS_API = "https://api.weibo.com/2/users/show.json";
            string[] paramUserInfo = new string[2];
            paramUserInfo[0] = "access_token=" + CurrentUser.TokenSina;
            // When both arguments are non-empty, the uid assignment below overwrites this slot, so
            // uid wins. The screen name goes through Method.EnCodeUTF8 before it enters the query.
            if (screen_name != "")
            {
                paramUserInfo[1] = "screen_name=" + Method.EnCodeUTF8(screen_name);
            }
            if (uid != "")
            {
                paramUserInfo[1] = "uid=" + uid;
            }

            string url = Request.RequestUrlBuilderForOut(SNS_API, paramUserInfo);

            string strResult = Request.RequestByGet(url);
            if (strResult != "")
            {
                if (strResult == "net error")
                {
                    return info;
                }

                Dictionary<string, Object> node = (Dictionary<string, Object>)JSON.Instance.ToObject(strResult);
                // A reply without an id, such as an API error object, leaves info at its defaults.
                if (node.Count > 0)//已注册
                {
                    if (node.ContainsKey("id"))
                    {
                        info.uid = node["id"].ToString();
                        info.location = node["location"].ToString();
                        info.profile_image_url = node["profile_image_url"].ToString();
                        info.gender = node["gender"].ToString();
                        info.screen_name = node["screen_name"].ToString();
                        info.nick_name = node["screen_name"].ToString();
                        info.followers_count = Convert.ToInt32(node["followers_count"]);
                        info.friends_count = Convert.ToInt32(node["friends_count"]);
                        info.statuses_count = Convert.ToInt32(node["statuses_count"]);
                        info.verified = Convert.ToBoolean(node["verified"]);
                    }
                }
            }
            return info;
        }

        #endregion
    }
}
