/*
 * Wraps the api.weibo.com endpoints for posting with or without a picture, deleting a post and
 * reading the current user's profile, with the same method set as the QQ wrapper. Each call sends
 * the access token from CurrentUser through the Request helpers and parses the JSON reply with
 * fastJSON into a dictionary. Success is not read from a ret code. Posts succeed when the reply
 * carries an idstr other than "0", deletes succeed when it carries no error key, and a profile is
 * filled when location is present. The reply "net error" ends each call with an empty or false
 * result.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using talmeTro.DataModel;
using talmeTro.Affairs;

namespace talmeTro.WebService
{
    public class Sina
    {
        #region 发布

        /// <summary>发布一条微博消息
        /// 
        /// PS:发表、转播等操作重复提交的时候才会返回报错信息，重复提交是指用户帐户，最近3秒钟已经有过相同操作。
        /// </summary>
        /// <param name="t">微博内容，最长140个字符。直播的URL串长度固定为23个字符，图片URL不计算在140字之内。微博内容不能全部为空白字符。</param>
        internal WeiboInfo Add_t(string t)
        {
            string url = "https://api.weibo.com/2/statuses/update.json";
            // The text is encoded with Method.EnCodeUTF8 and sent as status in the query string
            // built by RequestUrlBuilderForOut.
            string[] pparams = { "access_token=" + CurrentUser.TokenSina, "status=" + Method.EnCodeUTF8(t) };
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
                // idstr must be present and not "0" before the post counts as made; otherwise the
                // WeiboInfo comes back with default fields.
                if (m1.ContainsKey("idstr") && m1["idstr"].ToString() != "0")
                {
                    info.Id = m1["idstr"].ToString();
                    // If the reply carries bmiddle_pic, that URL is stored in PicUrl.
                    if (m1.ContainsKey("bmiddle_pic"))
                    {
                        info.PicUrl = m1["bmiddle_pic"].ToString();
                    }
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
            string url = "https://api.weibo.com/2/statuses/upload.json";
            string[] pparams = { "access_token=" + CurrentUser.TokenSina, "status=" + t };
            // The image travels in the field named "pic" with the token and the unencoded status.
            string responseStr = Request.RequestFileByPostForOut(url, "pic", filePath, pparams);
            WeiboInfo info = new WeiboInfo();
            if (responseStr == "net error")
            {
                return info;
            }
            Dictionary<string, object> m1 = (Dictionary<string, object>)fastJSON.JSON.Instance.ToObject(responseStr);
            if (m1.Count > 0)
            {
                if (m1.ContainsKey("idstr") && m1["idstr"].ToString() != "0")
                {
                    info.Id = m1["idstr"].ToString();
                    // Each picture size is optional: thumbnail_pic fills PicUrl, bmiddle_pic fills
                    // PicUrlm and original_pic fills PicUrlb. A missing key leaves its field
                    // unset.
                    if (m1.ContainsKey("thumbnail_pic"))
                    {
                        info.PicUrl = m1["thumbnail_pic"].ToString();
                    }
                    if (m1.ContainsKey("bmiddle_pic"))
                    {
                        info.PicUrlm = m1["bmiddle_pic"].ToString();
                    }
                    if (m1.ContainsKey("original_pic"))
                    {
                        info.PicUrlb = m1["original_pic"].ToString();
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
            // A path of "" posts text only; any other value, null included, is treated as a file
            // to upload.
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

        #region 获取用户信息

        /// <summary>
        /// 获取用户信息
        /// </summary>
        public UserInfo GetInfo()
        {
            UserInfo info = new UserInfo();
            string url = "https://api.weibo.com/2/users/show.json";
            string[] pparams = { "access_token=" + CurrentUser.TokenSina, "uid=" + CurrentUser.Uidsina };
            string requestUrl = Request.RequestUrlBuilderForOut(url, pparams);
            string responseStr = Request.RequestByGet(requestUrl);
            // An empty reply or "net error" returns the UserInfo with nothing set.
            if (responseStr != "")
            {
                if (responseStr == "net error")
                {
                    return info;
                }
                Dictionary<string, object> m1 = (Dictionary<string, object>)fastJSON.JSON.Instance.ToObject(responseStr);
                if (m1.Count > 0)
                {
                    // location is taken as the mark of a filled profile. gender is stored as the
                    // reply gives it, without the letter mapping that the QQ version applies.
                    if (m1.ContainsKey("location"))
                    {
                        info.City = m1["location"].ToString();
                        info.Photo = m1["profile_image_url"].ToString();
                        info.Sex = m1["gender"].ToString();
                        info.UserName = m1["name"].ToString();
                    }
                }
            }
            return info;
        }
        #endregion

        #region 删除

        /// <summary>
        /// 删除一条微博消息
        /// </summary>
        /// <param name="id">微博ID</param>
        internal bool Del_t(string id)
        {
            string url = "https://api.weibo.com/2/statuses/destroy.json";
            string[] pparams = { "access_token=" + CurrentUser.TokenSina, "id=" + id };
            string requestUrl = Request.RequestUrlBuilderForOut(url, pparams);
            string responseStr = Request.RequestByPost(requestUrl);
            WeiboInfo info = new WeiboInfo();
            if (responseStr == "net error")
            {
                return false;
            }
            Dictionary<string, object> m1 = (Dictionary<string, object>)fastJSON.JSON.Instance.ToObject(responseStr);
            if (m1.Count > 0)
            {
                // A reply object with an error key is a failure; any other non-empty object counts
                // as deleted, and an empty object returns false.
                if (m1.ContainsKey("error"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
    }
}
