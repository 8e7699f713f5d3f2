using System.Text;
using System.Web;
using talmeTro.DataModel.Constants;

namespace talmeTro.Affairs
{
    public class Method
    {
        /// <summary>
        /// 按编码(gbk/utf8)对文字进行URL编码
        /// </summary>
        public static string EnCode(string text, string code)
        {
            return HttpUtility.UrlEncode(text, GetEncoding(code));
        }

        public static Encoding GetEncoding(string code)
        {
            return code == EncodeMode.GBK ? Encoding.GetEncoding("gbk") : Encoding.UTF8;
        }
    }
}
