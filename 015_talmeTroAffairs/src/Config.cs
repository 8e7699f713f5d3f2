using System.Configuration;

namespace talmeTro.Affairs
{
    /// <summary>
    /// 站点地址：服务器地址取自程序配置ServerUrl
    /// </summary>
    public class Config
    {
        public static string WebSiteUrl = ConfigurationManager.AppSettings["ServerUrl"] ?? "http://127.0.0.1:8077/";
        public static string NetErrorUrl { get { return WebSiteUrl + "pages/neterror.php"; } }
        public static string VipUrl { get { return WebSiteUrl + "pages/viprank.php"; } }
        public static string BindUrl { get { return WebSiteUrl + "pages/bind.php"; } }
        public static string NoPhoto { get { return WebSiteUrl + "images/nophoto.gif"; } }
        /// <summary>外站地址（微博接口、新闻搜索）改发到的地址，空则直连</summary>
        public static string OutsideUrl = ConfigurationManager.AppSettings["OutsideUrl"];
    }
}
