/*
 * Holds the addresses the program builds its requests and pages from. The server base comes from
 * the ServerUrl app setting, with a local default, and the VIP, bind and no-photo addresses are
 * that base plus fixed paths.
 */
using System;
using System.Configuration;
using System.IO;

namespace talmeTro.Affairs
{
    /// <summary>
    /// 站点地址：服务器地址取自程序配置ServerUrl
    /// </summary>
    public class Config
    {
        public static string WebSiteUrl = ConfigurationManager.AppSettings["ServerUrl"] ?? "http://127.0.0.1:8077/";
        /// <summary>断网时显示的页面：程序旁Template下的本地页面，不需联网</summary>
        public static string NetErrorUrl { get { return new Uri(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Template", "neterror.htm")).AbsoluteUri; } }
        public static string VipUrl { get { return WebSiteUrl + "pages/viprank.php"; } }
        public static string BindUrl { get { return WebSiteUrl + "pages/bind.php"; } }
        public static string NoPhoto { get { return WebSiteUrl + "images/nophoto.gif"; } }
        /// <summary>外站地址（微博接口、新闻搜索）改发到的地址，空则直连</summary>
        public static string OutsideUrl = ConfigurationManager.AppSettings["OutsideUrl"];
    }
}
