/*
 * The stand-in server's pages (pages/*.php) and the news search pages, in their plainest HTML,
 * carrying the element names and attributes that the program's page handlers read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;

namespace talmeTro.StubServer
{
    public partial class Server
    {
        private string Self(User me, string page, string action, string extra)
        {
            return Base + "pages/" + page + "?action=" + action + "&userid=" + me.UserId + "&skey=" + me.Skey + extra;
        }

        private string NewsLinks(string keyword)
        {
            return string.Concat(Search(keyword).Select(n => "<div class=\"news\"><a name=\"newslink\" href=\"#\" link=\"" + H(n.Link) + "\" kw=\"" + H(keyword) + "\">" + H(n.Title) + "</a> <span>" + H(n.Source) + " " + H(n.Date) + "</span></div>"));
        }

        private Answer Page(Call c, User me)
        {
            switch (c.Path)
            {
                case "pages/bind.php":
                    string plat = c["type"] == "q" ? "qq" : "sina";
                    string bound = plat == "qq" ? me.QQ : me.Sina;
                    WUser w = Data.Accounts(plat).FirstOrDefault(x => x.Uid == bound)
                        ?? Data.Accounts(plat).FirstOrDefault(x => x.Token != "" && !Data.Users.Any(u => u.Sina == x.Uid || u.QQ == x.Uid));
                    if (w == null) return Html("绑定", "<p>没有可绑定的账号</p>");
                    if (plat == "qq") me.QQ = w.Uid; else me.Sina = w.Uid;
                    return Html("绑定成功", "<p>已绑定 " + H(w.Name) + "</p><div id=\"logininfo\" style=\"display:none\">" + H(Newtonsoft.Json.JsonConvert.SerializeObject(LoginInfo(me))) + "</div>");
                case "pages/msgbox.php":
                    List<Msg> msgs = Data.Messages.Where(m => m.To == me.UserId).OrderByDescending(m => m.Id).ToList();
                    msgs.ForEach(m => m.Read = true);
                    return Html("我的收件箱", msgs.Count == 0 ? "<p>没有私信</p>" : string.Concat(msgs.Select(m =>
                    {
                        User from = Data.FindUser(m.From);
                        return "<div class=\"msg\"><a name=\"userphoto\" uid=\"" + m.From + "\" href=\"#\">" + H(from == null ? "" : from.UserName) + "</a>：<span>" + m.Content + "</span> <span>" + m.Time + "</span></div>";
                    })));
                case "pages/viprank.php":
                    StringBuilder ranks = new StringBuilder("<p>当前等级：VIP" + me.Rank + "</p>");
                    for (int r = 1; r <= 3; r++)
                    {
                        ranks.Append("<div>VIP" + r + " <a name=\"trade_type\" value=\"" + r + "\" num=\"1\" href=\"#\">购买一个月</a> <a name=\"trade_type\" value=\"" + r + "\" num=\"12\" href=\"#\">购买一年</a></div>");
                    }
                    return Html("升级为VIP会员", ranks.ToString());
                case "pages/vippay.php":
                    return Html("支付", "<p>VIP" + H(c["rank"]) + " × " + H(c["num"]) + "</p><div id=\"paystatus\">unpaid</div><p>支付未完成</p>");
                case "pages/user.php":
                    int uid = c.Int("uid") == 0 ? me.UserId : c.Int("uid");
                    User who = Data.FindUser(uid);
                    if (who == null) return Html("用户", "<p>用户不存在</p>");
                    string back = "<a name=\"back\" href=\"" + H(Self(me, "user.php", "getByUserId", "&uid=" + uid)) + "\">返回</a>";
                    StringBuilder posts = new StringBuilder("<h3>" + H(who.UserName) + "</h3>");
                    foreach (Post p in Data.Posts.Where(p => p.UserId == uid).OrderByDescending(p => p.Id))
                    {
                        posts.Append("<div class=\"post\"><span>" + p.Content + "</span> ");
                        if (uid == me.UserId) posts.Append("<a name=\"delcontent\" href=\"#\" cid=\"" + p.Id + "\" cidqq=\"" + H(p.Cidqq == "0" ? "" : p.Cidqq) + "\" cidsina=\"" + H(p.Cidsina == "0" ? "" : p.Cidsina) + "\">删除</a><span style=\"display:none\">删除中...</span><span class=\"msg\"></span>" + back);
                        posts.Append("</div>");
                    }
                    if (uid == me.UserId)
                    {
                        foreach (SendTask t in Data.SendTasks.Where(t => t.UserId == uid))
                        {
                            posts.Append("<div class=\"sendtask\"><span>" + t.Content + " (" + H(t.SendTime) + ")</span> <a name=\"delsendtask\" href=\"#\" cid=\"" + t.Id + "\">删除</a><span style=\"display:none\">删除中...</span><span class=\"msg\"></span>" + back + "</div>");
                        }
                    }
                    return Html(who.UserName, posts.ToString());
                case "pages/keyword.php":
                    string kw = c["keyword"];
                    return Html("线索点 " + kw, "<h3>" + H(kw) + " <a name=\"addkeyword\" n=\"" + H(kw) + "\" href=\"#\">关注该线索点</a></h3>"
                        + UserLinks(Data.Users.Where(u => u.Keywords.Any(k => k.Name == kw && k.Hidden == 0))) + NewsLinks(kw));
                case "pages/friend.php":
                    return Html("我的同行", UserLinks(Data.Users.Where(u => u != me && u.Keywords.Any(k => me.Keywords.Any(m => m.Name == k.Name)))));
                case "pages/topwords.php":
                    return Html("热门线索点", string.Concat(Data.TopWords(20).Select(t => "<div><a name=\"topword\" n=\"" + H(t) + "\" href=\"#\">" + H(t) + "</a> <a name=\"keylist_kw\" n=\"" + H(t) + "\" href=\"#\">详情</a></div>")));
            }
            return new Answer { Status = 404, Body = "not found" };
        }

        /// <summary>新闻站的文章页：按链接的路径找种子新闻</summary>
        private Answer Article(string path)
        {
            News n = Data.News.FirstOrDefault(x => new Uri(x.Link).AbsolutePath.TrimStart('/') == path);
            if (n == null) return new Answer { Status = 404, Body = "not found" };
            // Only the seeded summary shows on the page, where a news site's article page carries
            // the whole text.
            return Html(H(n.Title), "<h1>" + H(n.Title) + "</h1><p>" + H(n.Source) + " " + H(n.Date) + "</p><p>" + H(n.Summary) + "</p>");
        }

        /// <summary>微博站首页：该平台最新的微博</summary>
        private Answer WeiboHome(string plat, string site)
        {
            return Html(site, "<h1>" + site + "</h1>" + string.Concat(Data.Statuses.Where(s => s.Plat == plat).Reverse().Take(20).Select(s => "<p>" + H(s.Text) + "</p>")));
        }

        private List<News> Search(string keyword)
        {
            return Data.News.Where(n => keyword != "" && (n.Title.Contains(keyword) || n.Summary.Contains(keyword))).OrderByDescending(n => DateTime.Parse(n.Date)).ToList();
        }

        private Answer BaiduNews(Call c)
        {
            string kw = c["word"];
            StringBuilder s = new StringBuilder("<html><head><meta charset=\"gbk\"><title>百度新闻搜索_" + H(kw) + "</title></head><body><ul>");
            foreach (News n in Search(kw))
            {
                s.Append("<li class=\"result\"><h3><a href=\"" + H(n.Link) + "\" target=\"_blank\">" + H(n.Title).Replace(H(kw), "<em>" + H(kw) + "</em>") + "</a></h3><p class=\"c-author\">" + H(n.Source) + "&nbsp;&nbsp;" + DateTime.Parse(n.Date).ToString("yyyy-MM-dd HH:mm") + "</p><p class=\"c-summary\">" + H(n.Summary) + "</p></li>\n");
            }
            return new Answer { Type = "text/html", Enc = Encoding.GetEncoding("gbk"), Body = s.Append("</ul></body></html>").ToString() };
        }

        private Answer GoogleNews(Call c)
        {
            string kw = c["q"];
            StringBuilder s = new StringBuilder("<html><head><meta charset=\"utf-8\"><title>" + H(kw) + " - Google 新闻</title></head><body>");
            foreach (News n in Search(kw))
            {
                TimeSpan ago = DateTime.Now - DateTime.Parse(n.Date);
                string when = ago.TotalMinutes < 1 ? (int)ago.TotalSeconds + " 秒" : ago.TotalHours < 1 ? (int)ago.TotalMinutes + " 分钟" : ago.TotalDays < 1 ? (int)ago.TotalHours + " 小时" : (int)ago.TotalDays + " 天";
                s.Append("<div class=\"g\"><h3><a href=\"" + H(n.Link) + "\">" + H(n.Title) + "</a></h3><div class=\"slp\"><span class=\"src\">" + H(n.Source) + "</span> - <span class=\"f\">" + when + "前</span></div><div class=\"st\">" + H(n.Summary) + "</div></div>\n");
            }
            return new Answer { Type = "text/html", Body = s.Append("</body></html>").ToString() };
        }
    }
}
