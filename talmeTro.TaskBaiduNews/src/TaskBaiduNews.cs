/*
 * Downloads the page at the task's address, splits it into news items with regex rules, and stores
 * each item as a result until it reaches the title saved as the task's last title. The first item
 * processed is passed to UpdateTaskLast, so a later run stops at that item. The number of saved
 * results is then reported.
 */
namespace talmeTro
{
    using System;
    using System.Text.RegularExpressions;
    using talmeTro.Affairs;
    using talmeTro.DataModel;

    internal class TaskBaiduNews : ITask
    {
        protected override void Execute()
        {
            string url = task.Address;
            string source = RequestWeb.GetWebData(url, CatchRule.TaskBaiduNewsEncode);
            Regex regex = new Regex(CatchRule.TaskBaiduNewsTarget);
            MatchCollection matchs = regex.Matches(source);
            string last = task.Last;
            string first = "";
            int i = 0;
            foreach (Match match in matchs)
            {
                Regex detail = new Regex(CatchRule.TaskBaiduNewsDetail);
                Match m = detail.Match(match.Value);
                string link = Method.RemoveMoreChar(m.Groups["link"].Value.Replace(@"\", ""));
                string title = Method.RemoveHtmlTag(m.Groups["title"].Value);
                string from = Method.RemoveHtmlTag(m.Groups["source"].Value);
                string desc = Method.RemoveHtmlTag(m.Groups["summary"].Value);
                string dateTime = Method.RemoveHtmlTag(m.Groups["time"].Value);
                DateTime dt = new DateTime();
                // On parse failure dt is DateTime.MinValue, so NewsDate becomes "0001-01-01
                // 00:00:00".
                DateTime.TryParse(dateTime, out dt);
                // Items after the one matching the stored last title are never processed, even if
                // they differ.
                if (title.Trim() == last.Trim()) break;
                if (first.Length == 0)
                {
                    UpdateTaskLast(title);
                    first = title;
                }
                ResultInfo ri = new ResultInfo();
                ri.CreateDate = DateTime.Now.ToString();
                ri.Link = link;
                ri.NewsDate = dt.ToString("yyyy-MM-dd HH:mm:ss");
                ri.Subject = title;
                ri.Target = task.Target;
                ri.UserId = task.UserId;
                ri.Keyword = task.Keyword;
                ri.Type = task.Type;
                ri.Source = from;
                // The count i grows only when SaveResult returns true.
                if (SaveResult(ri)) i++;
            }
            // The notification is skipped when nothing was saved.
            if (i > 0)
            {
                NotifyNewCount(i);
            }
        }
    }
}
