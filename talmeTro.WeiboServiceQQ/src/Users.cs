/*
 * Holds the Tencent request helpers shared with Friendships, plus the single-user lookup. Params
 * prepends the common authentication parameters and Who picks an openid or an account name. ToUser
 * converts a Tencent user object into the WeiboUserInfo shape that the Sina code also fills.
 */
using System;
using System.Collections.Generic;
using talmeTro.WebService;
using talmeTro.WeiboModel;
using talmeTro.Affairs;
using talmeTro.DataModel;
using fastJSON;

namespace talmeTro.WeiboServiceQQ
{
    public class Users : talmeTro.WeiboInterface.IUsers
    {
        /// <summary>
        /// 腾讯微博开放接口的公共参数
        /// </summary>
        internal static string[] Params(params string[] more)
        {
            // Values are inserted as they are and RequestUrlBuilderForOut does no encoding, so
            // TokenQQ, Appidqq and Uidqq must already be URL-safe.
            List<string> p = new List<string> { "access_token=" + CurrentUser.TokenQQ, "oauth_consumer_key=" + talmeTro.WebService.Config.Appidqq, "openid=" + CurrentUser.Uidqq, "format=json" };
            p.AddRange(more);
            return p.ToArray();
        }

        /// <summary>
        /// 按openid或帐户名指定用户
        /// </summary>
        internal static string Who(string key, string screen_name, string uid)
        {
            // Any non-empty uid wins over screen_name. Only the name branch goes through
            // Method.EnCodeUTF8, and that branch always uses the key "name", whatever key was
            // passed.
            return uid != "" ? key + "=" + uid : "name=" + Method.EnCodeUTF8(screen_name);
        }

        /// <summary>
        /// 腾讯的用户资料转为WeiboUserInfo，uid为openid
        /// </summary>
        internal static WeiboUserInfo ToUser(Dictionary<string, Object> node)
        {
            WeiboUserInfo info = new WeiboUserInfo();
            info.uid = node["openid"].ToString();
            info.screen_name = node["name"].ToString();
            info.nick_name = node["nick"].ToString();
            info.location = node["location"].ToString();
            // A null or empty head gives hasPhoto false and an empty image URL. Otherwise "/50" is
            // appended to the head value.
            string head = node["head"] == null ? "" : node["head"].ToString();
            info.hasPhoto = head != "";
            info.profile_image_url = head == "" ? "" : head + "/50";
            // Sex "1" maps to "m" and "2" to "f"; anything else, including "0", maps to "n".
            switch (node["sex"].ToString())
            {
                case "1":
                    info.gender = "m";
                    break;
                case "2":
                    info.gender = "f";
                    break;
                default:
                    info.gender = "n";
                    break;
            }
            info.followers_count = Convert.ToInt32(node["fansnum"]);
            info.friends_count = Convert.ToInt32(node["idolnum"]);
            info.statuses_count = Convert.ToInt32(node["tweetnum"]);
            info.verified = node["isvip"].ToString() == "1";
            info.isMyFans = Convert.ToBoolean(node["isfans"]);
            info.statusInfo = new StatusInfo();
            // Only the first tweetinfo entry is read, and its timestamp is in Unix seconds.
            // Example: 86400 gives 2 January 1970 00:00 UTC. That value is then shifted to local
            // time, because ToLocalTime treats the unspecified-kind epoch as UTC.
            System.Collections.ArrayList tweets = node.ContainsKey("tweetinfo") ? node["tweetinfo"] as System.Collections.ArrayList : null;
            if (tweets != null && tweets.Count > 0)
            {
                long ts = Convert.ToInt64(((Dictionary<string, Object>)tweets[0])["timestamp"]);
                info.statusInfo.created_at = new DateTime(1970, 1, 1).AddSeconds(ts).ToLocalTime();
            }
            else
            {
                // MinValue marks a user with no tweetinfo, which is the same fallback the Sina
                // list mapping uses.
                info.statusInfo.created_at = DateTime.MinValue;
            }
            return info;
        }

        /// <summary>
        /// 获取用户信息
        /// </summary>
        public WeiboUserInfo GetUserInfo(string screen_name, string uid)
        {
            string url = Request.RequestUrlBuilderForOut("https://graph.qq.com/user/other_info", Params(Who("fopenid", screen_name, uid)));
            string strResult = Request.RequestByGet(url);
            // Any failure, including a non-zero ret, returns a blank WeiboUserInfo rather than
            // null, so callers must inspect its fields.
            if (strResult == "" || strResult == "net error")
            {
                return new WeiboUserInfo();
            }
            Dictionary<string, Object> node = (Dictionary<string, Object>)JSON.Instance.ToObject(strResult);
            if (node["ret"].ToString() == "0")
            {
                return ToUser((Dictionary<string, Object>)node["data"]);
            }
            return new WeiboUserInfo();
        }
    }
}
