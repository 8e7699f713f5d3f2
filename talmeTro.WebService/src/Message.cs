/*
 * Sends a private message through datas/message.php and turns the server's one-word reply into a
 * Result.
 */
using talmeTro.Affairs;
using talmeTro.DataModel;


namespace talmeTro.WebService
{
    public class Message
    {
        /// <summary>
        /// 发送消息
        /// </summary>
        public static Result SendMsg(int sendto,string content)
        {
            Result r = new Result();
            string url = "datas/message.php";
            string action = "sendMsg";
            // The content goes through Method.FormatInputHtml before it is placed in the request.
            string[] pparams = { "sendto=" + sendto, "content=" + Method.FormatInputHtml(content) };
            string requestUrl = Request.RequestUrlBuilder(url, action, pparams);
            string resultStr = Request.CheckResponseData(Request.RequestByPost(requestUrl));
            // An empty checked reply leaves the Result as constructed, with no message set.
            // "success" succeeds, "black" reports that the sender is on the recipient's blacklist,
            // and any other text gives a generic retry message.
            if (resultStr != "")
            {
                switch (resultStr)
                {
                    case "success":
                        r.Success = true;
                        break;
                    case "black":
                        r.Success = false;
                        r.Message = "发送失败，您在对方黑名单里";
                        break;
                    default:
                        r.Success = false;
                        r.Message = "发送失败，请稍后重试";
                        break;
                }
            }
            return r;
        }

    }
}
