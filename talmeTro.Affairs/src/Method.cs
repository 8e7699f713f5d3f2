/*
 * Static helpers for text the program sends and shows: URL encoding in GBK or UTF-8, cleaning
 * server replies and HTML, parsing and shortening dates, checking keywords and picking random
 * pauses. The only shared state is one Random, locked on each use because Random is not
 * thread-safe.
 */
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using talmeTro.DataModel.Constants;

namespace talmeTro.Affairs
{
    public partial class Method
    {
        private static readonly Random random = new Random();

        /// <summary>
        /// 按编码(gbk/utf8)对文字进行URL编码
        /// </summary>
        public static string EnCode(string text, string code)
        {
            return HttpUtility.UrlEncode(text, GetEncoding(code));
        }

        public static string EnCodeUTF8(string text)
        {
            return HttpUtility.UrlEncode(text, Encoding.UTF8);
        }

        public static Encoding GetEncoding(string code)
        {
            // Any code other than EncodeMode.GBK, null included, falls back to UTF-8.
            return code == EncodeMode.GBK ? Encoding.GetEncoding("gbk") : Encoding.UTF8;
        }

        /// <summary>
        /// 服务器返回的有效数据：空或“net error”时为空串
        /// </summary>
        public static string CheckResponseData(string data)
        {
            if (data == null) return "";
            // Trimming comes before the comparison, so a padded reply such as " net error\r\n"
            // also counts as failure.
            data = data.Trim();
            return data == "net error" ? "" : data;
        }

        /// <summary>
        /// 用户输入的文字转为安全的HTML文本
        /// </summary>
        public static string FormatInputHtml(string text)
        {
            return HttpUtility.HtmlEncode(text ?? "");
        }

        public static string RemoveHtmlTag(string html)
        {
            // Tags are stripped before decoding, so an escaped &lt;b&gt; survives as the literal
            // text <b>.
            return HttpUtility.HtmlDecode(Regex.Replace(html ?? "", "<[^>]*>", "")).Trim();
        }

        /// <summary>
        /// 去掉空白、换行和引号，并还原HTML转义（如链接中的&amp;amp;）
        /// </summary>
        public static string RemoveMoreChar(string text)
        {
            // Quotes are removed before decoding, so &quot; in the input still becomes a quote in
            // the result; spaces inside the text go too, so "a b" becomes "ab".
            return HttpUtility.HtmlDecode(Regex.Replace(text ?? "", "[\\s\"']", ""));
        }

        /// <summary>
        /// 新浪时间格式：Wed Jun 01 00:50:25 +0800 2011
        /// </summary>
        public static DateTime FormatSinaTime(string time)
        {
            DateTime dt;
            // If parsing fails, dt stays DateTime.MinValue, and the caller gets 0001-01-01 rather
            // than an exception.
            DateTime.TryParseExact(time, "ddd MMM dd HH:mm:ss zzz yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out dt);
            return dt;
        }

        /// <summary>
        /// 显示用的时间：今天的只显示时分，其余显示月日
        /// </summary>
        public static string TurnDate(string date)
        {
            DateTime dt;
            // Unparseable text is returned unchanged.
            if (!DateTime.TryParse(date, out dt)) return date;
            // For example, 2011-06-01 08:05 gives 08:05 if today is that day, and 06-01 otherwise.
            return dt.Date == DateTime.Today ? dt.ToString("HH:mm") : dt.ToString("MM-dd");
        }

        /// <summary>
        /// 线索点是否含有不允许的符号（逗号、分号为服务器列表的分隔符）
        /// </summary>
        public static bool CheckKeyHasMark(string keyword)
        {
            // Both ASCII and full-width commas and semicolons are rejected, as well as quotes,
            // angle brackets, ampersand, pipe and backslash.
            return Regex.IsMatch(keyword, "[,;，；'\"<>&|\\\\]");
        }

        public static string TurnSex(string sex)
        {
            switch (sex)
            {
                case "m": return "男";
                case "f": return "女";
                default: return "未知";
            }
        }

        /// <summary>
        /// 城市：去掉省份，如“北京 海淀区”为“海淀区”
        /// </summary>
        public static string TurnCity(string city)
        {
            // Null gives an empty string, and a city with no space comes back whole.
            string[] parts = (city ?? "").Trim().Split(' ');
            return parts[parts.Length - 1];
        }

        /// <summary>
        /// 两次接口调用间随机休息的秒数
        /// </summary>
        public static int GetRandomSecond()
        {
            return GetRandomSecond2(3, 10);
        }

        public static int GetRandomSecond2(int min, int max)
        {
            lock (random)
            {
                // Next excludes its upper bound, hence max + 1: GetRandomSecond yields 3 to 10
                // inclusive.
                return random.Next(min, max + 1);
            }
        }
    }
}
