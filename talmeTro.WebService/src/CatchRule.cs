/*
 * Fetches page-capture rules from datas/catchrule.php and stores nine of them in the static fields
 * of DataModel.CatchRule. The raw POST reply is read as lines of key=value, and each value is
 * picked out by a regular expression.
 */
namespace talmeTro.WebService
{
    public class CatchRule
    {
        public  bool SetCatchRule()
        {
            bool result;
            try
            {
                string url = "datas/catchrule.php";
                string action = "getRule";
                string pparams = "secretkey=YOUR_SECRET_KEY";
                string requestUrl = Request.RequestUrlBuilder(url, action, pparams);
                // The raw reply is used here without Request.CheckResponseData. Only an empty
                // string stops the method early, and any exception while reading the rules yields
                // false.
                string rulesStr = Request.RequestByPost(requestUrl);
                if (rulesStr == "")
                {
                    return false;
                }
                DataModel.CatchRule.TaskBaiduRtEncode = GetRuleValue("TaskBaiduRtEncode", rulesStr);
                DataModel.CatchRule.TaskBaiduRtTarget = GetRuleValue("TaskBaiduRtTarget", rulesStr);
                DataModel.CatchRule.TaskBaiduRtDetail = GetRuleValue("TaskBaiduRtDetail", rulesStr);
                DataModel.CatchRule.TaskBaiduNewsEncode = GetRuleValue("TaskBaiduNewsEncode", rulesStr);
                DataModel.CatchRule.TaskBaiduNewsTarget = GetRuleValue("TaskBaiduNewsTarget", rulesStr);
                DataModel.CatchRule.TaskBaiduNewsDetail = GetRuleValue("TaskBaiduNewsDetail", rulesStr);
                DataModel.CatchRule.TaskGoogleNewsEncode = GetRuleValue("TaskGoogleNewsEncode", rulesStr);
                DataModel.CatchRule.TaskGoogleNewsTarget = GetRuleValue("TaskGoogleNewsTarget", rulesStr);
                DataModel.CatchRule.TaskGoogleNewsDetail = GetRuleValue("TaskGoogleNewsDetail", rulesStr);
                result = true;
            }
            catch
            {
                result = false;
            }
            return result;
        }

        private string GetRuleValue(string key, string rules)
        {
            string ruleValue = "";
            // The pattern takes everything after "key=" up to the CRLF that ends that line, and
            // only the first occurrence is used. A key that is absent, or that sits on a last line
            // with no trailing CRLF, gives an unsuccessful match, and its group value is the empty
            // string.
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(key + "=(?<ruleValue>.*)\r\n");
            System.Text.RegularExpressions.Match m = r.Match(rules);
            ruleValue = m.Groups["ruleValue"].Value;
            return ruleValue;
        }
    }
}
