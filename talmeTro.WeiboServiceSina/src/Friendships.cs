/*
 * Implements IFriendships against the Sina Weibo REST API. Each method fills a fixed-size
 * parameter array with the access token first, then a user selector and paging values. It builds
 * the URL with RequestUrlBuilderForOut, which drops null slots, sends it by GET for reads or POST
 * for follow and unfollow, and parses the JSON reply with fastJSON. A "net error" from Request
 * always yields Success false with an empty list. The id calls page by the service's next_cursor,
 * while the bilateral, follower and friend lists compute the next index themselves and stop at a
 * fixed cap.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using talmeTro.WeiboInterface;
using fastJSON;
using talmeTro.DataModel;
using talmeTro.WebService;
using talmeTro.WeiboModel;
using Result = talmeTro.WeiboModel.Result;
using talmeTro.Affairs;

namespace talmeTro.WeiboServiceSina
{
    public class Friendships : talmeTro.WeiboInterface.IFriendships
    {
        #region IFriendships 成员

        /// <summary>
        /// 获取用户粉丝列表
        /// </summary>
        /// <param name="screen_name"></param>
        /// <param name="uid"></param>
        /// <param name="requestCount"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        public TResult<string> GetFollowerIds(string screen_name, string uid, int requestCount, int startIndex)
        {
            // This method is not part of IFriendships. It pages follower ids by the service
            // cursor, exactly as GetFriendIds does for friends.
            string SNS_API = "https://api.weibo.com/2/friendships/followers/ids.json";
            string[] paramFollowerIds = new string[4];
            paramFollowerIds[0] = "access_token=" + CurrentUser.TokenSina;
            // Slot 1 names the user: a uid, when given, overwrites the screen name. If both are
            // empty, the slot stays null and is left out of the URL.
            if (screen_name != "")
            {
                paramFollowerIds[1] = "screen_name=" + Method.EnCodeUTF8(screen_name);
            }
            if (uid != "")
            {
                paramFollowerIds[1] = "uid=" + uid;
            }
            paramFollowerIds[2] = "count=" + requestCount;
            paramFollowerIds[3] = "cursor=" + startIndex;

            string url = Request.RequestUrlBuilderForOut(SNS_API, paramFollowerIds);

            string strResult = Request.RequestByGet(url);

            TResult<string> result = new TResult<string>();
            result.EntityList = new List<string>();
            // A transport failure is the only path that sets Success here; service error replies
            // fall through to the "ids" check below.
            if (strResult == "net error")
            {
                result.Success = false;
                return result;
            }

            Dictionary<string, Object> node = (Dictionary<string, Object>)JSON.Instance.ToObject(strResult);

            // A reply without "ids", such as an error object, returns the empty list with the
            // other fields at their initial values.
            if (node.ContainsKey("ids"))
            {
                ArrayList node_lists = node["ids"] as ArrayList;
                result.RequestCount = requestCount;
                result.TotalCount = Convert.ToInt32(node["total_number"]);
                // next_cursor is passed back as the next startIndex, and a cursor of 0 ends
                // paging. Example: next_cursor 5000 sets HasNext true, and the next call sends
                // cursor=5000.
                result.NextStartIndex = Convert.ToInt32(node["next_cursor"]);

                if (result.NextStartIndex == 0)
                {
                    result.HasNext = false;
                }
                else
                {
                    result.HasNext = true;
                }

                List<string> list = new List<string>();
                // Each id element is cast to string as it is copied into the list.
                foreach (string node_list in node_lists)
                {
                    list.Add(node_list);
                }

                result.EntityList = list;
            }

            return result;
        }

        /// <summary>
        /// 获取用户关注列表
        /// </summary>
        /// <param name="screen_name"></param>
        /// <param name="uid"></param>
        /// <param name="requestCount"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        public TResult<string> GetFriendIds(string screen_name, string uid, int requestCount, int startIndex)
        {

            // Same flow as GetFollowerIds against the friends id endpoint, with next_cursor as the
            // only paging state.
            string SNS_API = "https://api.weibo.com/2/friendships/friends/ids.json";
            string[] paramFriendIds = new string[4];
            paramFriendIds[0] = "access_token=" + CurrentUser.TokenSina;
            if (screen_name != "")
            {
                paramFriendIds[1] = "screen_name=" + Method.EnCodeUTF8(screen_name);
            }
            if (uid != "")
            {
                paramFriendIds[1] = "uid=" + uid;
            }
            paramFriendIds[2] = "count=" + requestCount;
            paramFriendIds[3] = "cursor=" + startIndex;

            string url = Request.RequestUrlBuilderForOut(SNS_API, paramFriendIds);

            string strResult = Request.RequestByGet(url);

            TResult<string> result = new TResult<string>();
            result.EntityList = new List<string>();
            if (strResult == "net error")
            {
                result.Success = false;
                return result;
            }

            Dictionary<string, Object> node = (Dictionary<string, Object>)JSON.Instance.ToObject(strResult);
            if (node.ContainsKey("ids"))
            {
                ArrayList node_lists = node["ids"] as ArrayList;
                result.RequestCount = requestCount;
                result.TotalCount = Convert.ToInt32(node["total_number"]);
                result.NextStartIndex = Convert.ToInt32(node["next_cursor"]);

                if (result.NextStartIndex == 0)
                {
                    result.HasNext = false;
                }
                else
                {
                    result.HasNext = true;
                }

                List<string> list = new List<string>();
                foreach (string node_list in node_lists)
                {
                    list.Add(node_list);
                }

                result.EntityList = list;
            }

            return result;
        }

        /// <summary>
        /// 获取双向关注列表
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="requestCount"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        public TResult<string> GetFollowerAndFriendIds(string uid, int requestCount, int startIndex)
        {
            // This endpoint pages by page number, so the index is converted: startIndex 100 with
            // requestCount 50 asks for page 3. requestCount must be non-zero or the division
            // throws. A startIndex that is not a multiple of requestCount is rounded down to its
            // page.
            int page = startIndex / requestCount + 1;
            string SNS_API = "https://api.weibo.com/2/friendships/friends/bilateral/ids.json";
            string[] paramBFriendIds = new string[4];
            paramBFriendIds[0] = "access_token=" + CurrentUser.TokenSina;
            // Only uid identifies the user here; an empty uid still sends "uid=" with no value.
            paramBFriendIds[1] = "uid=" + uid;
            paramBFriendIds[2] = "count=" + requestCount;
            paramBFriendIds[3] = "page=" + page;

            string url = Request.RequestUrlBuilderForOut(SNS_API, paramBFriendIds);

            string strResult = Request.RequestByGet(url);

            TResult<string> result = new TResult<string>();
            result.EntityList = new List<string>();
            if (strResult == "net error")
            {
                result.Success = false;
                return result;
            }

            Dictionary<string, Object> node = (Dictionary<string, Object>)JSON.Instance.ToObject(strResult);
            if (node.ContainsKey("ids"))
            {
                ArrayList node_lists = node["ids"] as ArrayList;
                result.RequestCount = requestCount;
                result.TotalCount = Convert.ToInt32(node["total_number"]);
                List<string> list = new List<string>();
                foreach (string node_list in node_lists)
                {
                    list.Add(node_list);
                }
                result.EntityList = list;

                // The next index is always startIndex + requestCount, however many ids actually
                // came back.
                result.NextStartIndex = startIndex + requestCount;

                // Paging stops once the next index passes 2000. Below that, a total over 2000
                // keeps HasNext true; otherwise HasNext stays true while the next index does not
                // exceed the total. Example with total 120 and count 50: start 0 gives next 50
                // (more), and start 100 gives 150 (stop). When the next index equals the total
                // exactly, one more page is still requested.
                int max = 2000;//新浪网限制

                if (result.NextStartIndex > max)
                {
                    result.HasNext = false;
                }
                else
                {
                    if (result.TotalCount > max)
                    {
                        result.HasNext = true;
                    }
                    else
                    {
                        if (result.NextStartIndex > result.TotalCount)
                        {
                            result.HasNext = false;
                        }
                        else
                        {
                            result.HasNext = true;
                        }
                    }
                }
            }

            // Ending with NextStartIndex 0 gives the same end marker as the cursor methods. It
            // also applies when "ids" was missing, since HasNext was then never set true.
            if (!result.HasNext)
            {
                result.NextStartIndex = 0;
            }
            return result;
        }

        /// <summary>
        /// 增加关注
        /// </summary>
        /// <param name="screen_name"></param>
        /// <param name="uid"></param>
        /// <returns></returns>
        public Result AddFriend(string screen_name, string uid)
        {
            // Follows the user named in slot 1, where a uid overrides the screen name.
            // RequestByPost moves the whole query, including the token, into the form body.
            string SNS_API = "https://api.weibo.com/2/friendships/create.json";
            string[] paramAddFriend = new string[2];
            paramAddFriend[0] = "access_token=" + CurrentUser.TokenSina;
            if (screen_name != "")
            {
                paramAddFriend[1] = "screen_name=" + Method.EnCodeUTF8(screen_name);
            }
            if (uid != "")
            {
                paramAddFriend[1] = "uid=" + uid;
            }

            string url = Request.RequestUrlBuilderForOut(SNS_API, paramAddFriend);

            string strResult = Request.RequestByPost(url);

            Result result = new Result();
            result.Success = false;
            if (strResult == "net error")
            {
                result.Success = false;
                return result;
            }

            Dictionary<string, Object> node = (Dictionary<string, Object>)JSON.Instance.ToObject(strResult);
            // Success stays false only for a network failure or an empty JSON object. An error
            // object still sets Success true and carries error_code and error in Code and Message,
            // so callers must test Code == "0" to know the follow took effect.
            if (node.Count > 0)
            {
                if (node.ContainsKey("error_code"))//失败
                {
                    result.Success = true;
                    result.Code = node["error_code"].ToString();
                    result.Message = node["error"].ToString();
                }
                else
                {
                    result.Success = true;
                    result.Code = "0";

                    // NewId is set to 1 only when follow_me is present and true; otherwise it
                    // keeps its initial value.
                    if (node.ContainsKey("follow_me"))
                    {
                        bool IsMyFans = Convert.ToBoolean(node["follow_me"]);
                        if (IsMyFans)
                        {
                            result.NewId = 1;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 删除关注
        /// </summary>
        /// <param name="screen_name"></param>
        /// <param name="uid"></param>
        /// <returns></returns>
        public Result DelFriend(string screen_name, string uid)
        {
            // Mirrors AddFriend against the destroy endpoint, with the same Success, Code and
            // NewId rules.
            string SNS_API = "https://api.weibo.com/2/friendships/destroy.json";
            string[] paramDelFriend = new string[2];
            paramDelFriend[0] = "access_token=" + CurrentUser.TokenSina;
            if (screen_name != "")
            {
                paramDelFriend[1] = "screen_name=" + Method.EnCodeUTF8(screen_name);
            }
            if (uid != "")
            {
                paramDelFriend[1] = "uid=" + uid;
            }

            string url = Request.RequestUrlBuilderForOut(SNS_API, paramDelFriend);

            string strResult = Request.RequestByPost(url);

            Result result = new Result();
            result.Success = false;
            if (strResult == "net error")
            {
                result.Success = false;
                return result;
            }

            Dictionary<string, Object> node = (Dictionary<string, Object>)JSON.Instance.ToObject(strResult);
            if (node.Count > 0)
            {
                if (node.ContainsKey("error_code"))//失败
                {
                    result.Success = true;
                    result.Code = node["error_code"].ToString();
                    result.Message = node["error"].ToString();
                }
                else
                {
                    result.Success = true;
                    result.Code = "0";

                    if (node.ContainsKey("follow_me"))
                    {
                        bool IsMyFans = Convert.ToBoolean(node["follow_me"]);
                        if (IsMyFans)
                        {
                            result.NewId = 1;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 获取两用户关系
        /// </summary>
        /// <param name="source_screen_name"></param>
        /// <param name="source_uid"></param>
        /// <param name="target_screen_name"></param>
        /// <param name="target_uid"></param>
        /// <returns></returns>
        public Result GetRelation(string source_screen_name, string source_uid, string target_screen_name, string target_uid)
        {
            string SNS_API = "https://api.weibo.com/2/friendships/show.json";
            // Slot 1 holds the source and slot 2 the target, each as an id when given, else as a
            // screen name. An unset slot is dropped from the URL.
            string[] paramShow = new string[3];
            paramShow[0] = "access_token=" + CurrentUser.TokenSina;
            if (source_screen_name != "")
            {
                paramShow[1] = "source_screen_name=" + Method.EnCodeUTF8(source_screen_name);
            }
            if (source_uid != "")
            {
                paramShow[1] = "source_id=" + source_uid;
            }
            if (target_screen_name != "")
            {
                paramShow[2] = "target_screen_name=" + Method.EnCodeUTF8(target_screen_name);
            }
            if (target_uid != "")
            {
                paramShow[2] = "target_id=" + target_uid;
            }

            string url = Request.RequestUrlBuilderForOut(SNS_API, paramShow);

            string strResult = Request.RequestByGet(url);

            Result result = new Result();
            if (strResult == "net error")
            {
                result.Success = false;
                return result;
            }

            Dictionary<string, Object> node = (Dictionary<string, Object>)JSON.Instance.ToObject(strResult);
            // Any non-empty reply counts as Success, including an error object. NewId is only
            // assigned when a "source" object is present.
            if (node.Count > 0)
            {
                result.Success = true;
                if (node.ContainsKey("source"))
                {
                    Dictionary<string, Object> nodeSource = (Dictionary<string, Object>)node["source"];

                    bool followed_by = Convert.ToBoolean(nodeSource["followed_by"]);
                    bool following = Convert.ToBoolean(nodeSource["following"]);

                    // These branches reduce to a simple table: both flags true gives 2,
                    // followed_by alone gives 3, following alone gives 1, and neither gives 0.
                    // These are the same codes the Tencent GetRelation produces.
                    if (followed_by && (following != false))
                    {
                        result.NewId = 2;
                    }
                    else
                    {
                        if (followed_by && following == false)
                        {
                            result.NewId = 3;
                        }
                        if (!followed_by)
                        {
                            if (following)
                            {
                                result.NewId = 1;
                            }
                        }
                        if (!followed_by && !following)
                        {
                            result.NewId = 0;
                        }
                    }
                }
            }
            else
            {
                result.Success = false;
            }
            return result;
        }

        /// <summary>
        /// 获取用户粉丝
        /// </summary>
        /// <param name="screen_name"></param>
        /// <param name="uid"></param>
        /// <param name="requestCount"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        public TResult<WeiboUserInfo> GetFollowers(string screen_name, string uid, int requestCount, int startIndex, int totalCount)
        {
            // cursor carries startIndex, but the next index is computed locally below rather than
            // read from the reply.
            string SNS_API = "https://api.weibo.com/2/friendships/followers.json";
            string[] paramLFollowers = new string[5];
            paramLFollowers[0] = "access_token=" + CurrentUser.TokenSina;
            if (screen_name != "")
            {
                paramLFollowers[1] = "screen_name=" + Method.EnCodeUTF8(screen_name);
            }
            if (uid != "")
            {
                paramLFollowers[1] = "uid=" + uid;
            }
            paramLFollowers[2] = "count=" + requestCount;
            paramLFollowers[3] = "cursor=" + startIndex;
            paramLFollowers[4] = "trim_status=0";
            string url = Request.RequestUrlBuilderForOut(SNS_API, paramLFollowers);

            string strResult = Request.RequestByGet(url);

            TResult<WeiboUserInfo> result = new TResult<WeiboUserInfo>();
            result.EntityList = new List<WeiboUserInfo>();
            if (strResult == "net error")
            {
                result.Success = false;
                return result;
            }

            Dictionary<string, Object> node = (Dictionary<string, Object>)JSON.Instance.ToObject(strResult);
            if (node.Count > 0)
            {
                // Any non-empty reply must contain a "users" array. Each entry is cast to a
                // dictionary and mapped field by field.
                ArrayList node_lists = node["users"] as ArrayList;
                foreach (Dictionary<string, Object> node_list in node_lists)
                {
                    WeiboUserInfo info = new WeiboUserInfo();
                    info.uid = node_list["id"].ToString();
                    info.followers_count = Convert.ToInt32(node_list["followers_count"].ToString());
                    info.friends_count = Convert.ToInt32(node_list["friends_count"].ToString());
                    info.gender = node_list["gender"].ToString();
                    info.location = node_list["location"].ToString();
                    info.profile_image_url = node_list["profile_image_url"].ToString();
                    // hasPhoto is false only when the image address exactly equals the fixed
                    // address built from the uid. Any other value, including a different size or
                    // host, counts as a photo.
                    if (node_list["profile_image_url"].ToString() == "http://tp2.sinaimg.cn/" + info.uid + "/50/0/1")
                    {
                        info.hasPhoto = false;
                    }
                    else
                    {
                        info.hasPhoto = true;
                    }
                    info.screen_name = node_list["screen_name"].ToString();
                    // nick_name receives screen_name too, so the two fields are equal for Sina
                    // users.
                    info.nick_name = node_list["screen_name"].ToString();
                    info.statuses_count = Convert.ToInt32(node_list["statuses_count"]);
                    // verified and follow_me go through Convert.ToBoolean, so a missing key throws
                    // KeyNotFoundException while a null value becomes false.
                    info.verified = Convert.ToBoolean(node_list["verified"]);
                    info.isMyFans = Convert.ToBoolean(node_list["follow_me"]);
                    info.statusInfo = new StatusInfo();
                    // Without a status object, created_at is DateTime.MinValue, matching the
                    // Tencent ToUser for users with no tweet.
                    if (node_list.ContainsKey("status"))
                    {
                        Dictionary<string, Object> nodeStatus = (Dictionary<string, Object>)node_list["status"];
                        info.statusInfo.created_at = Method.FormatSinaTime(nodeStatus["created_at"].ToString());
                    }
                    else
                    {
                        info.statusInfo.created_at = DateTime.MinValue;
                    }

                    result.EntityList.Add(info);
                }
                result.RequestCount = requestCount;
                // TotalCount reports total_number from this reply, but the HasNext decision below
                // uses the totalCount argument the caller passed.
                result.TotalCount = Convert.ToInt32(node["total_number"]);

                // Example with the 5000 cap: start 4980 and count 50 give next 5030, so paging
                // stops. With totalCount 120, start 100 gives 150 and also stops. A caller passing
                // totalCount 0 on the first call gets HasNext false after one page.
                result.NextStartIndex = startIndex + requestCount;

                int max = 5000;//新浪网限制
                if (result.NextStartIndex > max)
                {
                    result.HasNext = false;
                }
                else
                {
                    if (totalCount > max)
                    {
                        result.HasNext = true;
                    }
                    else
                    {
                        if (result.NextStartIndex > totalCount)
                        {
                            result.HasNext = false;
                        }
                        else
                        {
                            result.HasNext = true;
                        }
                    }
                }
            }

            // NextStartIndex is reset to 0 whenever paging ends or the reply was an empty object.
            if (!result.HasNext)
            {
                result.NextStartIndex = 0;
            }

            return result;
        }

        /// <summary>
        /// 获取用户关注
        /// </summary>
        /// <param name="screen_name"></param>
        /// <param name="uid"></param>
        /// <param name="requestCount"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        public TResult<WeiboUserInfo> GetFriends(string screen_name, string uid, int requestCount, int startIndex, int totalCount)
        {
            // Same request, mapping and paging rules as GetFollowers, against the friends
            // endpoint, with the caller's totalCount driving HasNext.
            string SNS_API = "https://api.weibo.com/2/friendships/friends.json";
            string[] paramLFriends = new string[5];
            paramLFriends[0] = "access_token=" + CurrentUser.TokenSina;
            if (screen_name != "")
            {
                paramLFriends[1] = "screen_name=" + Method.EnCodeUTF8(screen_name);
            }
            if (uid != "")
            {
                paramLFriends[1] = "uid=" + uid;
            }
            paramLFriends[2] = "count=" + requestCount;
            paramLFriends[3] = "cursor=" + startIndex;
            paramLFriends[4] = "trim_status=0";

            string url = Request.RequestUrlBuilderForOut(SNS_API, paramLFriends);

            string strResult = Request.RequestByGet(url);

            TResult<WeiboUserInfo> result = new TResult<WeiboUserInfo>();
            result.EntityList = new List<WeiboUserInfo>();
            if (strResult == "net error")
            {
                result.Success = false;
                return result;
            }

            Dictionary<string, Object> node = (Dictionary<string, Object>)JSON.Instance.ToObject(strResult);
            if (node.Count > 0)
            {
                // Each user is mapped exactly as in GetFollowers, including the hasPhoto address
                // check and the MinValue fallback for a missing status.
                ArrayList node_lists = node["users"] as ArrayList;
                foreach (Dictionary<string, Object> node_list in node_lists)
                {
                    WeiboUserInfo info = new WeiboUserInfo();
                    info.uid = node_list["id"].ToString();
                    info.followers_count = Convert.ToInt32(node_list["followers_count"].ToString());
                    info.friends_count = Convert.ToInt32(node_list["friends_count"].ToString());
                    info.gender = node_list["gender"].ToString();
                    info.location = node_list["location"].ToString();
                    info.profile_image_url = node_list["profile_image_url"].ToString();
                    if (node_list["profile_image_url"].ToString() == "http://tp2.sinaimg.cn/" + info.uid + "/50/0/1")
                    {
                        info.hasPhoto = false;
                    }
                    else
                    {
                        info.hasPhoto = true;
                    }
                    info.screen_name = node_list["screen_name"].ToString();
                    info.nick_name = node_list["screen_name"].ToString();
                    info.statuses_count = Convert.ToInt32(node_list["statuses_count"]);
                    info.verified = Convert.ToBoolean(node_list["verified"]);
                    info.isMyFans = Convert.ToBoolean(node_list["follow_me"]);
                    info.statusInfo = new StatusInfo();
                    if (node_list.ContainsKey("status"))
                    {
                        Dictionary<string, Object> nodeStatus = (Dictionary<string, Object>)node_list["status"];
                        info.statusInfo.created_at = Method.FormatSinaTime(nodeStatus["created_at"].ToString());
                    }
                    else
                    {
                        info.statusInfo.created_at = DateTime.MinValue;
                    }

                    result.EntityList.Add(info);
                }
                result.RequestCount = requestCount;
                result.TotalCount = Convert.ToInt32(node["total_number"]);

                result.NextStartIndex = startIndex + requestCount;

                // The 5000 cap and the comparison against the caller's totalCount work as traced
                // in GetFollowers.
                int max = 5000;//新浪网限制
                if (result.NextStartIndex > max)
                {
                    result.HasNext = false;
                }
                else
                {
                    if (totalCount > max)
                    {
                        result.HasNext = true;
                    }
                    else
                    {
                        if (result.NextStartIndex > totalCount)
                        {
                            result.HasNext = false;
                        }
                        else
                        {
                            result.HasNext = true;
                        }
                    }
                }
            }

            if (!result.HasNext)
            {
                result.NextStartIndex = 0;
            }

            return result;
        }
        #endregion
    }
}
