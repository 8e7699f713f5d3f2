/*
 * Wraps the site's member endpoints. Each method builds an authenticated URL with
 * Request.RequestUrlBuilder, sends it by GET or POST, and filters the reply through
 * Request.CheckResponseData. GetMyInfo parses the returned JSON into the static CurrentUser
 * fields. The update and unbind calls reduce the reply to a check against "success", and the two
 * user searches hand the reply string back unparsed.
 */
using System;
using System.Collections.Generic;
using talmeTro.DataModel;

namespace talmeTro.WebService
{
    public class Member
    {
        /// <summary>
        /// 从服务器刷新当前用户的资料
        /// </summary>
        public static bool GetMyInfo()
        {
            string requestUrl = Request.RequestUrlBuilder("datas/member.php", "getMyInfo", "");
            string resultStr = Request.CheckResponseData(Request.RequestByGet(requestUrl));
            // An empty or "false" reply reports failure and leaves every CurrentUser field as it
            // was.
            if (resultStr == "" || resultStr == "false")
            {
                return false;
            }
            Dictionary<string, object> m1 = (Dictionary<string, object>)fastJSON.JSON.Instance.ToObject(resultStr);
            // Text fields go through Text, so a missing or null key yields "" instead of throwing.
            // The four counts below index the dictionary directly, so a missing key there throws
            // KeyNotFoundException, while a null value becomes 0 through Convert.ToInt32.
            CurrentUser.UserName = Text(m1, "UserName");
            CurrentUser.Photo = Text(m1, "Photo");
            CurrentUser.City = Text(m1, "City");
            CurrentUser.Sex = Text(m1, "Sex");
            CurrentUser.KwCount = Convert.ToInt32(m1["KwCount"]);
            CurrentUser.LimitCount = Convert.ToInt32(m1["LimitCount"]);
            CurrentUser.NewMsg = Convert.ToInt32(m1["NewMsg"]);
            CurrentUser.Rank = Convert.ToInt32(m1["Rank"]);
            // If the text does not parse as a date, TryParse writes DateTime.MinValue into
            // Expiration rather than keeping the old value.
            DateTime.TryParse(Text(m1, "Expiration"), out CurrentUser.Expiration);
            return true;
        }

        public static bool UpdateMyInfo(UserInfo info)
        {
            // Values go in unescaped, because RequestUrlBuilder percent-escapes &, +, # and =
            // inside each value. A user name like "a&b" therefore arrives as one field after
            // RequestByPost moves the query into the form body.
            string[] pparams = { "username=" + info.UserName, "sex=" + info.Sex, "city=" + info.City, "photo=" + info.Photo };
            string requestUrl = Request.RequestUrlBuilder("datas/member.php", "updateMyInfo", pparams);
            return Request.CheckResponseData(Request.RequestByPost(requestUrl)) == "success";
        }

        /// <summary>
        /// 解除绑定：type为s(新浪)或q(腾讯)
        /// </summary>
        public static bool ClearBind(string type)
        {
            string requestUrl = Request.RequestUrlBuilder("datas/member.php", "clearBind", "type=" + type);
            return Request.CheckResponseData(Request.RequestByPost(requestUrl)) == "success";
        }

        /// <summary>
        /// Returns the checked reply text as it is, possibly empty; parsing is left to the caller.
        /// </summary>
        public static string GetUsersByRand(int rows)
        {
            string requestUrl = Request.RequestUrlBuilder("datas/member.php", "getUsersByRand", "rows=" + rows);
            return Request.CheckResponseData(Request.RequestByGet(requestUrl));
        }

        public static string GetUsersByKeyword(int rows, string keyword)
        {
            string requestUrl = Request.RequestUrlBuilder("datas/member.php", "getUsersByKeyword", "rows=" + rows, "keyword=" + keyword);
            return Request.CheckResponseData(Request.RequestByGet(requestUrl));
        }

        private static string Text(Dictionary<string, object> m, string key)
        {
            return m.ContainsKey(key) && m[key] != null ? m[key].ToString() : "";
        }
    }
}
