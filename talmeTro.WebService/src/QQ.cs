/*
 * Wraps the graph.qq.com endpoints for posting, deleting and reading the current user's profile.
 * Each request attaches the access token and openid stored in CurrentUser plus the app id from
 * Config. It sends the request through the Request helpers and parses the JSON reply with fastJSON
 * into a dictionary. A reply of the string "net error" ends a call with an empty result, and each
 * request method treats a top-level "ret" of "0" as success.
 */
using System.Collections.Generic;
using talmeTro.DataModel;
using talmeTro.Affairs;

namespace talmeTro.WebService
{
    /// <summary>
    /// Holds the app id sent as oauth_consumer_key on each QQ request in this class.
    /// </summary>
    class Config
    {
        internal static string Appidqq = "YOUR_QQ_APP_ID";
    }
    public class qq_t
    {
        #region 发布

        /// <summary>发布一条微博消息
        /// 
        /// PS:发表、转播等操作重复提交的时候才会返回报错信息，重复提交是指用户帐户，最近3秒钟已经有过相同操作。
        /// </summary>
        /// <param name="t">微博内容，最长140个字符。直播的URL串长度固定为23个字符，图片URL不计算在140字之内。微博内容不能全部为空白字符。</param>
        internal WeiboInfo Add_t(string t)
        {
            string url = "https://graph.qq.com/t/add_t";
            // Only the text is run through Method.EnCodeUTF8 before it joins the query string
            // built by RequestUrlBuilderForOut.
            string[] pparams = { "access_token=" + CurrentUser.TokenQQ, "oauth_consumer_key=" + Config.Appidqq, "openid=" + CurrentUser.Uidqq, "format=json", "content=" + Method.EnCodeUTF8(t) };
            string requestUrl = Request.RequestUrlBuilderForOut(url, pparams);
            string responseStr = Request.RequestByPost(requestUrl);
            WeiboInfo info = new WeiboInfo();
            if (responseStr == "net error")
            {
                return info;
            }
            Dictionary<string, object> m1 = (Dictionary<string, object>)fastJSON.JSON.Instance.ToObject(responseStr);
            if (m1.Count > 0)
            {
                // A ret of "0" means the post was accepted, and its id is read from the nested
                // data object. An empty object or any other ret returns the WeiboInfo with its
                // default Id.
                if (m1["ret"].ToString() == "0")
                {
                    Dictionary<string, object> dt = m1["data"] as Dictionary<string, object>;
                    info.Id = dt["id"].ToString();
                }
            }
            return info;
        }

        /// <summary>
        /// 发布一条带图片微博消息
        /// </summary>
        /// <param name="t">微博内容，最长140个字符。直播的URL串长度固定为23个字符，图片URL不计算在140字之内。微博内容不能全部为空白字符。</param>
        /// <param name="filePath">空串，或是文件域名称，支持jpg、gif、png格式，2M以内的图片文件。（可选）</param>
        internal WeiboInfo Add_pic_t(string t, string filePath)
        {
            string url = "https://graph.qq.com/t/add_pic_t";
            string[] pparams = { "access_token=" + CurrentUser.TokenQQ, "oauth_consumer_key=" + Config.Appidqq, "openid=" + CurrentUser.Uidqq, "format=json", "content=" + t };
            // The image is sent in the field named "pic" alongside the parameter list; the text is
            // not passed through EnCodeUTF8 here.
            string responseStr = Request.RequestFileByPostForOut(url, "pic", filePath, pparams);
            WeiboInfo info = new WeiboInfo();
            if (responseStr == "net error")
            {
                return info;
            }
            Dictionary<string, object> m1 = (Dictionary<string, object>)fastJSON.JSON.Instance.ToObject(responseStr);
            if (m1.Count > 0)
            {
                if (m1["ret"].ToString() == "0")
                {
                    Dictionary<string, object> dt = m1["data"] as Dictionary<string, object>;
                    info.Id = dt["id"].ToString();
                    // imgurl is read from the top level of the reply, not from data. The same base
                    // URL with the suffixes /160, /460 and /2000 fills PicUrl, PicUrlm and
                    // PicUrlb.
                    if (m1.ContainsKey("imgurl"))
                    {
                        info.PicUrl = m1["imgurl"].ToString() + "/160";
                        info.PicUrlm = m1["imgurl"].ToString() + "/460";
                        info.PicUrlb = m1["imgurl"].ToString() + "/2000";
                    }
                }
            }
            return info;
        }

        /// <summary>
        /// 复合函数
        /// </summary>
        public WeiboInfo Add(string t, string filePath)
        {
            // Only an exact empty string selects the text-only call; a null path goes to
            // Add_pic_t.
            if (filePath == "")
            {
                return this.Add_t(t);
            }
            else
            {
                return this.Add_pic_t(t, filePath);
            }
        }
        #endregion



        #region 删除

        /// <summary>
        /// 删除一条微博消息
        /// </summary>
        /// <param name="id">微博ID</param>
        internal bool Del_t(string id)
        {
            string url = "https://graph.qq.com/t/del_t";
            string[] pparams = { "access_token=" + CurrentUser.TokenQQ, "oauth_consumer_key=" + Config.Appidqq, "openid=" + CurrentUser.Uidqq, "format=", "id=" + id };
            string requestUrl = Request.RequestUrlBuilderForOut(url, pparams);
            string responseStr = Request.RequestByPost(requestUrl);
            if (responseStr == "net error")
            {
                return false;
            }
            Dictionary<string, object> m1 = (Dictionary<string, object>)fastJSON.JSON.Instance.ToObject(responseStr);
            if (m1.Count > 0)
            {
                // Success means ret is "0". An empty object, any other ret or the "net error"
                // reply returns false.
                if (m1["ret"].ToString() == "0")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }
        #endregion


        #region 获取用户信息

        /// <summary>
        /// 获取用户信息
        /// </summary>
        public UserInfo GetInfo()
        {
            UserInfo info = new UserInfo();
            string url = "https://graph.qq.com/user/get_info";
            string[] pparams = new string[4];
            pparams[0] = "access_token="+CurrentUser.TokenQQ;
            pparams[1] = "oauth_consumer_key=" + Config.Appidqq;
            pparams[2] = "openid=" + CurrentUser.Uidqq;
            pparams[3] = "format=json";
            string requestUrl = Request.RequestUrlBuilderForOut(url, pparams);
            string responseStr = Request.RequestByGet(requestUrl);
            // An empty reply and "net error" both return the UserInfo with no fields set.
            if (responseStr != "")
            {
                if (responseStr == "net error")
                {
                    return info;
                }
                Dictionary<string, object> m1 = (Dictionary<string, object>)fastJSON.JSON.Instance.ToObject(responseStr);
                if (m1.Count > 0)
                {
                    if (m1["ret"].ToString() == "0")
                    {
                        Dictionary<string, object> data = m1["data"] as Dictionary<string, object>;
                        // Fields are copied only when data carries an openid; location becomes
                        // City and nick becomes UserName.
                        if (data.ContainsKey("openid"))
                        {
                            info.City = data["location"].ToString();
                            string head = "";
                            // An empty head falls back to a fixed default image; otherwise "/50"
                            // is appended to the head URL for the Photo.
                            if (data["head"].ToString() == "")
                            {
                                head = "http://static.example/images/default/none.gif";
                            }
                            else
                            {
                                head = data["head"].ToString() + "/50";
                            }
                            info.Photo = head;
                            string sex = "n";
                            // The numeric sex codes map to letters: "1" gives "m", "2" gives "f",
                            // and anything else, such as "0", gives "n".
                            switch (data["sex"].ToString())
	                        {
                                case "1":
                                    sex = "m";
                                    break;
                                case "2":
                                    sex = "f";
                                    break;
                                default:
                                    sex = "n";
                                    break;
	                        }
                            info.Sex = sex;
                            info.UserName = data["nick"].ToString();
                        }
                    }
                }
            }
            return info;
        }
        #endregion
    }
}
