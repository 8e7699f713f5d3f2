/*
 * Every outgoing request is created through Create, which can reroute URLs outside the site and
 * sets a timeout. GetWebData reads the whole response as text.
 */
using System;
using System.IO;
using System.Net;

namespace talmeTro.Affairs
{
    public class RequestWeb
    {
        /// <summary>
        /// 发出请求的唯一入口：配置了Config.OutsideUrl时，外站请求改发到 OutsideUrl + 主机名 + 路径
        /// </summary>
        public static HttpWebRequest Create(string url)
        {
            Uri uri = new Uri(url);
            if (!string.IsNullOrEmpty(Config.OutsideUrl) && !url.StartsWith(Config.WebSiteUrl))
            {
                // Only the host, path and query are kept. The original scheme and port are
                // dropped.
                uri = new Uri(Config.OutsideUrl + uri.Host + uri.PathAndQuery);
            }
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
            // The timeout is 30 seconds, in milliseconds.
            request.Timeout = 30000;
            return request;
        }

        /// <summary>
        /// 取网页内容，按编码(gbk/utf8)解码
        /// </summary>
        public static string GetWebData(string url, string encode)
        {
            using (WebResponse response = Create(url).GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Method.GetEncoding(encode)))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
