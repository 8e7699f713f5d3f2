/*
 * Builds an HTML string of page links whose title attribute carries the target page number.
 */
using System.Text;

namespace talmeTro.Affairs
{
    /// <summary>
    /// 分页链接：name="btnPage"，title为页码
    /// </summary>
    public class Pagination
    {
        /// <summary>
        /// mode 1：上一页、当前页前后各4页、下一页；其他：只有上一页、下一页
        /// </summary>
        public static string MakePages(int total, int pageSize, int pageIndex, int mode)
        {
            // This is ceiling division: total 95 with pageSize 10 gives 10 pages.
            int pages = pageSize <= 0 ? 0 : (total + pageSize - 1) / pageSize;
            if (pages <= 1) return "";
            string link = "<a name=\"btnPage\" title=\"{0}\" href=\"#\">{1}</a>";
            StringBuilder s = new StringBuilder();
            if (pageIndex > 1) s.AppendFormat(link, pageIndex - 1, "上一页");
            if (mode == 1)
            {
                // The window is clipped to the range 1..pages. For example, page 3 of 10 shows
                // pages 1 to 7.
                for (int i = System.Math.Max(1, pageIndex - 4); i <= System.Math.Min(pages, pageIndex + 4); i++)
                {
                    s.Append(i == pageIndex ? "<span class=\"current\">" + i + "</span>" : string.Format(link, i, i));
                }
            }
            if (pageIndex < pages) s.AppendFormat(link, pageIndex + 1, "下一页");
            return s.ToString();
        }
    }
}
