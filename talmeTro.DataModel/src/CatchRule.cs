/*
 * Global mutable string settings grouped by source. For each of the Baidu realtime, Baidu news and
 * Google news tasks it keeps an encoding, a target and a detail value, and all of them stay empty
 * until assigned.
 */
namespace talmeTro.DataModel
{
    public static class CatchRule
    {
        public static string TaskBaiduRtEncode = "";
        public static string TaskBaiduRtTarget = "";
        public static string TaskBaiduRtDetail = "";

        public static string TaskBaiduNewsEncode = "";
        public static string TaskBaiduNewsTarget = "";
        public static string TaskBaiduNewsDetail = "";

        public static string TaskGoogleNewsEncode = "";
        public static string TaskGoogleNewsTarget = "";
        public static string TaskGoogleNewsDetail = "";
    }
}
