/*
 * Scrapes the page at the task's address, cuts it into items with the CatchRule patterns and saves
 * each item as a result, stopping at the title recorded as the task's Last on an earlier run. The
 * first item that passes the filters is stored as the new Last through UpdateTaskLast, so the next
 * run stops there. The number of saved results is passed to NotifyNewCount at the end.
 */
using System;
using talmeTro.DataModel;
using System.Text.RegularExpressions;
using talmeTro.Affairs;

namespace talmeTro
{
    class TaskGoogleNews : ITask
    {
        #region Implementation of ITask

        protected override void Execute()
        {
            //请求数据      
            string address = this.task.Address;
            string data = RequestWeb.GetWebData(address, CatchRule.TaskGoogleNewsEncode);

            Regex reg = new Regex(CatchRule.TaskGoogleNewsTarget);
            // Each match is one item; the detail pattern below reads named groups (link, title,
            // source, summary, time_sl, time_dw) from its text.
            MatchCollection matches = reg.Matches(data);         

            string last = this.task.Last;
            string newest = "";
            int newCount = 0;
            foreach (Match m in matches)
            {
                Regex reg2 = new Regex(CatchRule.TaskGoogleNewsDetail);

                Match match = reg2.Match(m.Value);
                // Backslashes are stripped before cleanup; an item with an empty link is skipped
                // and never becomes the new Last.
                string link = Method.RemoveMoreChar(match.Groups["link"].Value.Replace("\\", ""));
                if (link == null || link == "") continue;
                if (link.ToLower().Contains("www.excluded-site.example")) continue;

                // Trims any run of trailing periods, so an ellipsis cut from a long title is
                // dropped.
                string title = Method.RemoveHtmlTag(match.Groups["title"].Value).TrimEnd(new char[] { '.', '.', '.' });
                string source = Method.RemoveHtmlTag(match.Groups["source"].Value);
                string summary = Method.RemoveHtmlTag(match.Groups["summary"].Value);
                string str = ConvertDate(match.Groups["time_sl"].Value.Trim(), match.Groups["time_dw"].Value.Trim());
                DateTime time;
                // If parsing fails, time keeps its default value and NewsDate becomes "0001-01-01
                // 00:00:00".
                DateTime.TryParse(str, out time);

                //遇到原来已经抓取过的记录退出
                if (title.Trim() == last.Trim())
                {
                    // If Last never matches, every item on the page is processed.
                    break;
                }

                //将最新的标识记录到数据库中
                if (newest.Length == 0)
                {
                    // Last is updated before the save, so it moves forward even if SaveResult
                    // fails.
                    UpdateTaskLast(title);
                    newest = title;
                }


                ResultInfo result = new ResultInfo();
                result.CreateDate = DateTime.Now.ToString();
                result.Link = link;
                result.NewsDate = time.ToString("yyyy-MM-dd HH:mm:ss");
                result.Subject = title;
                result.Target = task.Target;
                result.UserId = task.UserId;
                result.Keyword = task.Keyword;
                result.Type = task.Type;
                result.Source = source;
                if(base.SaveResult(result))
                    newCount++;
            }

            if (newCount>0)
            {
                base.NotifyNewCount(newCount);
            }
        }

        #endregion

         /// <summary>
        /// 转换时间格式（将时间N分钟前、N小时前等中N转换为时间格式）
        /// </summary>
        private static string ConvertDate(string time_sl,string time_dw)
        {
            //数值
            DateTime date = DateTime.Now;
            // An empty or non-numeric count (an item that shows an absolute date) gives 0, so the
            // date stays now. The value is negated so that, for example, "5" with "分钟" gives the
            // time five minutes before now.
            int dateSL;
            int.TryParse(time_sl, out dateSL);
            dateSL *= -1;
            string dateDW = time_dw;

            // Any other unit leaves the date at now; for example "3" with "天" gives three days
            // before now.
            switch (dateDW)
            {
                case "秒钟":
                case "秒":
                    date = date.AddSeconds(dateSL);
                    break;
                case "分钟":
                    date =  date.AddMinutes(dateSL); break;
                case "小时":
                    date=date.AddHours(dateSL); break;
                case "天":
                    date = date.AddDays(dateSL); break;
            }

            // Formatted with the current culture, which is the same culture the DateTime.TryParse
            // call in Execute uses to read it back.
            return date.ToString();
        }
    }
}
