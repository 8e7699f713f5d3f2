/*
 * Builds request URLs and performs HTTP exchanges for both the site's own API and the external
 * weibo APIs. Site URLs carry action, userid and skey from CurrentUser, while external URLs are
 * assembled from name=value pairs the caller has already encoded. GET, form POST and multipart
 * POST all go through Send. Send returns the response text even for HTTP error statuses, and
 * returns the literal "net error" only when no response arrived, which is the marker callers check
 * for.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using talmeTro.Affairs;
using talmeTro.DataModel;

namespace talmeTro.WebService
{
    public class Request
    {
        /// <summary>
        /// 本站接口地址：服务器地址 + 路径 + action、userid、skey 及参数；
        /// 参数值可已编码，这里只转义会拆开参数的字符（&amp; + # = 及不成编码的 %）
        /// </summary>
        public static string RequestUrlBuilder(string path, string action, params string[] pairs)
        {
            // Skey is URL-encoded and a null Skey becomes empty. Because this base already
            // contains "?", every pair appended later is joined with "&".
            string url = Affairs.Config.WebSiteUrl + path + "?action=" + action + "&userid=" + CurrentUser.UserId + "&skey=" + HttpUtility.UrlEncode(CurrentUser.Skey ?? "");
            string[] encoded = new string[pairs.Length];
            for (int i = 0; i < pairs.Length; i++)
            {
                if (string.IsNullOrEmpty(pairs[i])) continue;
                int eq = pairs[i].IndexOf('=');
                // Only the part after the first '=' is escaped. Example: "keyword=a&b=c" becomes
                // "keyword=a%26b%3Dc"; "x=%41" keeps its valid escape, while "x=50%" becomes
                // "x=50%25". Null or empty entries stay null in encoded and are dropped by
                // RequestUrlBuilderForOut.
                encoded[i] = eq < 0 ? pairs[i] : pairs[i].Substring(0, eq + 1) + Regex.Replace(pairs[i].Substring(eq + 1), "%(?![0-9A-Fa-f]{2})|[&+#=]", m => "%" + ((int)m.Value[0]).ToString("X2"));
            }
            return RequestUrlBuilderForOut(url, encoded);
        }

        /// <summary>
        /// 外站接口地址：参数已由调用者编码，空参数跳过
        /// </summary>
        public static string RequestUrlBuilderForOut(string url, string[] pairs)
        {
            StringBuilder s = new StringBuilder(url);
            foreach (string p in pairs)
            {
                if (string.IsNullOrEmpty(p)) continue;
                // Searching the built text each time lets url arrive with or without a query
                // already, so the first added pair gets "?" and the rest "&". Null slots, such as
                // an unset optional parameter, are skipped.
                s.Append(s.ToString().Contains("?") ? "&" : "?").Append(p);
            }
            return s.ToString();
        }

        public static string RequestByGet(string url)
        {
            return Send(RequestWeb.Create(url), null, null);
        }

        /// <summary>
        /// POST：地址中的查询串作为表单内容发送
        /// </summary>
        public static string RequestByPost(string url)
        {
            // Splits at the first '?': the query becomes a UTF-8 form body and the URL is sent
            // without it. With no '?', an empty body is still sent, and the request stays a POST
            // because Send only checks that the body is non-null.
            int q = url.IndexOf('?');
            HttpWebRequest request = RequestWeb.Create(q < 0 ? url : url.Substring(0, q));
            return Send(request, "application/x-www-form-urlencoded", Encoding.UTF8.GetBytes(q < 0 ? "" : url.Substring(q + 1)));
        }

        public static string RequestFileByPost(string path, string field, string file, string[] fields)
        {
            string url = Affairs.Config.WebSiteUrl + path + "?userid=" + CurrentUser.UserId + "&skey=" + HttpUtility.UrlEncode(CurrentUser.Skey ?? "");
            return RequestFileByPostForOut(url, field, file, fields);
        }

        /// <summary>
        /// multipart表单：fields为“名=值”，file可为空
        /// </summary>
        public static string RequestFileByPostForOut(string url, string field, string file, string[] fields)
        {
            string boundary = "----talmeTro" + DateTime.Now.Ticks.ToString("x");
            MemoryStream body = new MemoryStream();
            // Field parts are written before the optional file part. A field without '=' is sent
            // with an empty value, and the final boundary with a trailing "--" closes the body.
            foreach (string p in fields)
            {
                if (string.IsNullOrEmpty(p)) continue;
                int eq = p.IndexOf('=');
                string name = eq < 0 ? p : p.Substring(0, eq);
                string value = eq < 0 ? "" : p.Substring(eq + 1);
                Write(body, "--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + name + "\"\r\n\r\n" + value + "\r\n");
            }
            // A missing or nonexistent file is left out without notice, so the request still goes
            // out carrying only the text fields.
            if (!string.IsNullOrEmpty(file) && File.Exists(file))
            {
                Write(body, "--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + field + "\"; filename=\"" + Path.GetFileName(file) + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
                byte[] data = File.ReadAllBytes(file);
                body.Write(data, 0, data.Length);
                Write(body, "\r\n");
            }
            Write(body, "--" + boundary + "--\r\n");
            return Send(RequestWeb.Create(url), "multipart/form-data; boundary=" + boundary, body.ToArray());
        }

        public static string CheckResponseData(string data)
        {
            return Method.CheckResponseData(data);
        }

        private static void Write(Stream s, string text)
        {
            byte[] b = Encoding.UTF8.GetBytes(text);
            s.Write(b, 0, b.Length);
        }

        /// <summary>
        /// 发送请求并返回内容（错误状态也返回其内容），无应答时返回“net error”
        /// </summary>
        private static string Send(HttpWebRequest request, string contentType, byte[] body)
        {
            try
            {
                // A null body leaves the request as a GET. Any non-null body, even an empty one,
                // switches to POST with the given content type and length.
                if (body != null)
                {
                    request.Method = "POST";
                    request.ContentType = contentType;
                    request.ContentLength = body.Length;
                    using (Stream s = request.GetRequestStream())
                    {
                        s.Write(body, 0, body.Length);
                    }
                }
                using (WebResponse response = request.GetResponse())
                {
                    return Read(response);
                }
            }
            catch (WebException ex)
            {
                // HTTP error statuses carry a response, and its body is returned like a normal
                // reply so callers can parse error JSON. Only WebExceptions without a response are
                // logged and turned into "net error". Exceptions that are not WebException
                // propagate to the caller.
                if (ex.Response != null)
                {
                    using (WebResponse response = ex.Response)
                    {
                        return Read(response);
                    }
                }
                Log.Write("请求失败：" + request.RequestUri + " " + ex.Message);
                return "net error";
            }
        }

        private static string Read(WebResponse response)
        {
            // Bodies are always decoded as UTF-8, whatever charset the response declares.
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
