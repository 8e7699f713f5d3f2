/*
 * Sends the current user's keyword reads and changes to the site's datas endpoints. Each method
 * builds a request with Request.RequestUrlBuilder, sends reads by GET and changes by POST, and
 * passes the reply through Request.CheckResponseData. Changes return true only for the exact reply
 * "success", and an empty reply counts as failure. Methods that take several keywords send them as
 * one comma-separated value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using talmeTro.DataModel;

namespace talmeTro.WebService
{
    public class Keyword
    {
        /// <summary>
        /// 获取该用户的关键词
        /// </summary>
        public static string[] GetMyKeywords()
        {
            string url = "datas/keyword.php";
            string action = "getMyKeywords";
            string pparams = "";
            // None of these methods add a user id themselves; the request holds only the endpoint,
            // action and parameters.
            string requestUrl = Request.RequestUrlBuilder(url,action,pparams);
            string result = Request.CheckResponseData(Request.RequestByGet(requestUrl));
            // There are three outcomes: null when the checked reply is empty, an empty array for
            // the literal "null", and otherwise the reply split on commas, so "a,b" gives two
            // keywords. Callers must tell null apart from empty.
            if (result != "" && result != "null")
            {
                return result.Split(',');
            }
            else if (result == "null")
            {
                return new string[0];
            }
            return null;
        }

        public static bool AddMyKeyword(KeywordInfo info)
        {
            string url = "datas/keyword.php";
            string action = "addMyKeyword";
            // Hidden and Status are bytes formatted as decimal text, so Hidden 1 gives "hidden=1";
            // UserId is not sent.
            string[] pparams = { "keyword=" + info.Name,"hidden="+info.Hidden,"status="+info.Status };
            string requestUrl = Request.RequestUrlBuilder(url, action, pparams);
            string result = Request.CheckResponseData(Request.RequestByPost(requestUrl));
            if (result != "")
            {
                if (result == "success")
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

        /// <summary>
        /// Returns false for any reply other than "success", including an empty one, so a false
        /// result does not show which keywords the site removed.
        /// </summary>
        public static bool DeleteMyKeywords(List<string> klist)
        {
            string url = "datas/keyword.php";
            string action = "deleteMyKeywords";
            string[] pparams = new string[1];
            StringBuilder s = new StringBuilder();
            string format = "{0},";
            // Each name gets a trailing comma and the end is trimmed, so the names a and b give
            // "a,b," and then "a,b". TrimEnd strips every trailing comma, so a followed by an
            // empty name gives "a", and an empty list sends "keywords=".
            foreach (string f in klist)
            {
                s.Append(String.Format(format, f));
            }
            string keywords = s.ToString().TrimEnd(',');
            pparams[0] = "keywords=" + keywords;
            string requestUrl = Request.RequestUrlBuilder(url, action, pparams);
            string result = Request.CheckResponseData(Request.RequestByPost(requestUrl));
            if (result != "")
            {
                if (result == "success")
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

        /// <summary>
        /// Sends the names in the same comma-joined form as DeleteMyKeywords, with hidden as an
        /// integer, and applies the same reply rule.
        /// </summary>
        public static bool ChangeMyKeywordsHidden(List<string> klist, int hidden)
        {
            string url = "datas/keyword.php";
            string action = "changeMyKeywordsHidden";
            string[] pparams = new string[2];
            StringBuilder s = new StringBuilder();
            string format = "{0},";
            foreach (string f in klist)
            {
                s.Append(String.Format(format, f));
            }
            string keywords = s.ToString().TrimEnd(',');
            pparams[0] = "keywords=" + keywords;
            pparams[1] = "hidden=" + hidden;

            string requestUrl = Request.RequestUrlBuilder(url, action, pparams);
            string result = Request.CheckResponseData(Request.RequestByPost(requestUrl));
            if (result != "")
            {
                if (result == "success")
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

        /// <summary>
        /// Uses the same joining and reply rule as ChangeMyKeywordsHidden, with status in place of
        /// hidden.
        /// </summary>
        public static bool ChangeMyKeywordsStatus(List<string> klist, int status)
        {
            string url = "datas/keyword.php";
            string action = "changeMyKeywordsStatus";
            string[] pparams = new string[2];
            StringBuilder s = new StringBuilder();
            string format = "{0},";
            foreach (string f in klist)
            {
                s.Append(String.Format(format, f));
            }
            string keywords = s.ToString().TrimEnd(',');
            pparams[0] = "keywords=" + keywords;
            pparams[1] = "status=" + status;

            string requestUrl = Request.RequestUrlBuilder(url, action, pparams);
            string result = Request.CheckResponseData(Request.RequestByPost(requestUrl));
            if (result != "")
            {
                if (result == "success")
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
        
        /// <summary>
        /// 获取热门关键词
        /// </summary>
        public static string GetHotKeywords(int rows)
        {
            string url = "datas/keyword.php";
            string action = "getHotKeywords";
            string pparams = "rows=" + rows;
            string requestUrl = Request.RequestUrlBuilder(url, action, pparams);
            string result = Request.CheckResponseData(Request.RequestByGet(requestUrl));
            if (result != "")
            {
                return result;
            }
            return "";
        }

        /// <summary>
        /// Differs from GetTopWords2 only in its endpoint and action.
        /// </summary>
        public static string GetTopWords()
        {
            string url = "datas/keyword.php";
            string action = "topwords";
            // The row count is a fixed literal here, unlike GetHotKeywords, which formats its
            // argument.
            string pparams = "rows=10";
            string requestUrl = Request.RequestUrlBuilder(url, action, pparams);
            string result = Request.CheckResponseData(Request.RequestByGet(requestUrl));
            if (result != "")
            {
                return result;
            }
            return "";
        }

        /// <summary>
        /// Works like GetTopWords but calls datas/topword.php with the action topwords2.
        /// </summary>
        public static string GetTopWords2()
        {
            string url = "datas/topword.php";
            string action = "topwords2";
            string pparams = "rows=10";
            string requestUrl = Request.RequestUrlBuilder(url, action, pparams);
            string result = Request.CheckResponseData(Request.RequestByGet(requestUrl));
            if (result != "")
            {
                return result;
            }
            return "";
        }
    }
}
