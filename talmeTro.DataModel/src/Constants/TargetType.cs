/*
 * String constants for content categories, where each value is a Chinese label rather than a code.
 */
namespace talmeTro.DataModel.Constants
{
    public class TargetType
    {
        public const string NEWS = "新闻";
        public const string BBS = "论坛";
        public const string BLOG = "博客";
        public const string VIDEO = "视频";
        public const string BUY = "购物";
    }
}
