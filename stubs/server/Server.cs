/*
 * Stand-in for every server talmeTro talks to, none of which can be had here: the program's own
 * web service (datas/*.php and pages/*.php), the Sina and QQ Weibo APIs, the news search pages and
 * the outside pages the program's windows open (news articles, help, the Weibo sites' home pages).
 * An HttpListener on 127.0.0.1; outside addresses arrive as /out/<host>/<path> through the
 * program's OutsideUrl setting. Sign-in and Weibo OAuth are plain stand-ins; billing always
 * answers unpaid.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using Newtonsoft.Json;

namespace talmeTro.StubServer
{
    public partial class Server
    {
        public readonly Store Data;
        public readonly int Port;
        private readonly HttpListener listener = new HttpListener();

        public Server(Store data, int port)
        {
            Data = data;
            Port = port;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public static Server Start(int port, string seedFile)
        {
            Server s = new Server(Store.Load(seedFile), port);
            s.listener.Start();
            new Thread(s.Loop) { IsBackground = true }.Start();
            return s;
        }

        public void Stop()
        {
            listener.Close();
        }

        private string Base
        {
            get { return "http://127.0.0.1:" + Port + "/"; }
        }

        private void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = listener.GetContext();
                }
                catch
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
            }
        }

        /// <summary>一次请求：参数（查询串、表单、multipart）、按路径分派</summary>
        private class Call
        {
            public string Path;
            public NameValueCollection P = new NameValueCollection();
            public Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
            public string this[string key] { get { return P[key] ?? ""; } }
            public int Int(string key) { int i; int.TryParse(this[key], out i); return i; }
        }

        private class Answer
        {
            public int Status = 200;
            public string Body = "";
            public string Type = "text/plain";
            public Encoding Enc = Encoding.UTF8;
            public byte[] Bytes;
        }

        private void Handle(HttpListenerContext ctx)
        {
            Answer a;
            try
            {
                Call c = Parse(ctx.Request);
                lock (Data)
                {
                    a = Route(c);
                }
            }
            catch (Exception ex)
            {
                a = new Answer { Status = 500, Body = ex.Message };
            }
            try
            {
                byte[] b = a.Bytes ?? a.Enc.GetBytes(a.Body);
                ctx.Response.StatusCode = a.Status;
                ctx.Response.ContentType = a.Bytes != null ? a.Type : a.Type + "; charset=" + a.Enc.WebName;
                ctx.Response.ContentLength64 = b.Length;
                ctx.Response.OutputStream.Write(b, 0, b.Length);
                ctx.Response.Close();
            }
            catch
            {
            }
        }

        private static Call Parse(HttpListenerRequest r)
        {
            Call c = new Call();
            string raw = r.RawUrl;
            int q = raw.IndexOf('?');
            c.Path = HttpUtility.UrlDecode(q < 0 ? raw : raw.Substring(0, q)).TrimStart('/');
            string query = q < 0 ? "" : raw.Substring(q + 1);
            // 百度新闻搜索页的关键词按GBK编码
            Encoding enc = c.Path.StartsWith("out/news.baidu.com") ? Encoding.GetEncoding("gbk") : Encoding.UTF8;
            c.P.Add(HttpUtility.ParseQueryString(query, enc));
            if (!r.HasEntityBody) return c;
            byte[] body;
            using (MemoryStream m = new MemoryStream())
            {
                r.InputStream.CopyTo(m);
                body = m.ToArray();
            }
            string type = r.ContentType ?? "";
            if (type.StartsWith("multipart/form-data"))
            {
                string boundary = "--" + type.Substring(type.IndexOf("boundary=") + 9);
                string latin = Encoding.GetEncoding(28591).GetString(body);
                foreach (string part in latin.Split(new[] { boundary }, StringSplitOptions.None))
                {
                    int head = part.IndexOf("\r\n\r\n");
                    if (head < 0) continue;
                    Match name = Regex.Match(part.Substring(0, head), "name=\"([^\"]*)\"(; filename=\"([^\"]*)\")?");
                    byte[] value = Encoding.GetEncoding(28591).GetBytes(part.Substring(head + 4, part.Length - head - 6));
                    if (name.Groups[3].Success) c.Files[name.Groups[1].Value] = value;
                    else c.P.Add(name.Groups[1].Value, Encoding.UTF8.GetString(value));
                }
            }
            else
            {
                c.P.Add(HttpUtility.ParseQueryString(Encoding.UTF8.GetString(body), Encoding.UTF8));
            }
            return c;
        }

        private Answer Route(Call c)
        {
            if (c.Path.StartsWith("out/"))
            {
                string[] parts = c.Path.Split(new[] { '/' }, 3);
                string host = parts[1], path = parts.Length > 2 ? parts[2] : "";
                switch (host)
                {
                    case "api.weibo.com": return Sina(c, path);
                    case "graph.qq.com": return QQ(c, path);
                    case "news.baidu.com": return BaiduNews(c);
                    case "news.google.com.hk": return GoogleNews(c);
                    case "news.example.com": return Article(path);
                    case "helpcenter.example": return Html("使用帮助", "<h1>使用帮助</h1><p>添加线索点后点击开始监控，程序按线索点搜索新闻并列出结果。</p>");
                    case "weibo.com": return WeiboHome("sina", "新浪微博");
                    case "t.qq.com": return WeiboHome("qq", "腾讯微博");
                }
                return new Answer { Status = 404, Body = "no such site" };
            }
            if (c.Path.StartsWith("images/") || c.Path.StartsWith("pics/")) return Picture(c.Path);
            if (c.Path == "pages/login.php") return LoginPage(c);
            if (c.Path == "datas/version.php") return Text(VersionCheck(c));
            if (c.Path == "datas/catchrule.php") return Text(string.Concat(Data.Rules.Select(r => r.Key + "=" + r.Value + "\r\n")));
            User me = Data.FindUser(c.Int("userid"));
            if (me == null || me.Skey == null || me.Skey != c["skey"])
            {
                return c.Path.StartsWith("pages/") ? Html("请先登录", "<p>请先登录</p>") : Text("false");
            }
            switch (c.Path)
            {
                case "datas/keyword.php": return Text(KeywordApi(c, me));
                case "datas/topword.php": return Text(TopWordLinks(c.Int("rows")));
                case "datas/apicalls.php": return Text(ApiCallsApi(c, me));
                case "datas/message.php": return Text(MessageApi(c, me));
                case "datas/content.php": return Text(ContentApi(c, me));
                case "datas/sendtask.php": return Text(SendTaskApi(c, me));
                case "datas/member.php": return Text(MemberApi(c, me));
            }
            return Page(c, me);
        }

        private static Answer Text(string body)
        {
            return new Answer { Body = body };
        }

        private static Answer Json(object o)
        {
            return new Answer { Body = JsonConvert.SerializeObject(o), Type = "application/json" };
        }

        private static Answer Html(string title, string body)
        {
            return new Answer { Type = "text/html", Body = "<html><head><meta charset=\"utf-8\"><title>" + title + "</title></head><body>" + body + "</body></html>" };
        }

        private static string H(string s)
        {
            return HttpUtility.HtmlEncode(s ?? "");
        }

        private static string Now()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        private string VersionCheck(Call c)
        {
            if (Data.Version.Target == "" || string.CompareOrdinal(Data.Version.Target, c["current"]) <= 0) return "false";
            return JsonConvert.SerializeObject(new { target = Data.Version.Target, path = Data.Version.Path, must = Data.Version.Must.ToString() });
        }

        private string KeywordApi(Call c, User me)
        {
            List<string> names = c["keywords"].Split(',').ToList();
            switch (c["action"])
            {
                case "getMyKeywords":
                    return me.Keywords.Count == 0 ? "null" : string.Join(",", me.Keywords.Select(k => k.Name + ";" + k.Hidden + ";" + k.Status));
                case "addMyKeyword":
                    if (c["keyword"] == "" || me.Keywords.Any(k => k.Name == c["keyword"])) return "exists";
                    if (me.Keywords.Count >= me.LimitCount) return "limit";
                    me.Keywords.Add(new Kw { Name = c["keyword"], Hidden = c.Int("hidden"), Status = c.Int("status") });
                    return "success";
                case "deleteMyKeywords":
                    me.Keywords.RemoveAll(k => names.Contains(k.Name));
                    return "success";
                case "changeMyKeywordsHidden":
                    me.Keywords.Where(k => names.Contains(k.Name)).ToList().ForEach(k => k.Hidden = c.Int("hidden"));
                    return "success";
                case "changeMyKeywordsStatus":
                    me.Keywords.Where(k => names.Contains(k.Name)).ToList().ForEach(k => k.Status = c.Int("status"));
                    return "success";
                case "getHotKeywords":
                case "topwords":
                    return TopWordLinks(c.Int("rows"));
            }
            return "false";
        }

        private string TopWordLinks(int rows)
        {
            return string.Concat(Data.TopWords(rows == 0 ? 10 : rows).Select(w => "<a name=\"topword\" n=\"" + H(w) + "\" href=\"#\">" + H(w) + "</a> "));
        }

        private string ApiCallsApi(Call c, User me)
        {
            Quota q = me.Api;
            if (c["action"] == "update")
            {
                q.TotalQQ = c.Int("totalqq"); q.TotalSina = c.Int("totalsina");
                q.AddFriendQQ = c.Int("addfriendqq"); q.AddFriendSina = c.Int("addfriendsina");
                q.CreateDate = Now();
                return "true";
            }
            return JsonConvert.SerializeObject(new { q.AddFriendQQLimit, q.AddFriendSinaLimit, CreateDate = q.CreateDate == "" ? Now() : q.CreateDate, q.AddFriendQQ, q.AddFriendSina, q.TotalQQ, q.TotalSina });
        }

        private string MessageApi(Call c, User me)
        {
            User to = Data.FindUser(c.Int("sendto"));
            if (to == null || c["content"] == "") return "false";
            if (to.Blacklist.Contains(me.UserId)) return "black";
            Data.Messages.Add(new Msg { Id = Data.NewId(), From = me.UserId, To = to.UserId, Content = c["content"], Time = Now() });
            return "success";
        }

        private string ContentApi(Call c, User me)
        {
            if (c["action"] == "publish")
            {
                Data.Posts.Add(new Post { Id = Data.NewId(), UserId = me.UserId, Content = c["content"], Subject = c["subject"], Link = c["link"], Keyword = c["keyword"], Cidqq = c["cidqq"], Cidsina = c["cidsina"], PicUrl = c["picurl"], Time = Now() });
                return "success";
            }
            return Data.Posts.RemoveAll(p => p.Id == c.Int("id") && p.UserId == me.UserId) > 0 ? "success" : "false";
        }

        private string SendTaskApi(Call c, User me)
        {
            if (c["action"] == "publish")
            {
                SendTask t = new SendTask { Id = Data.NewId(), UserId = me.UserId, Content = c["content"], Subject = c["subject"], Link = c["link"], Keyword = c["keyword"], SendTime = c["sendtime"], Platform = c["platform"] };
                if (c.Files.ContainsKey("Filedata")) t.Pic = SavePic(c.Files["Filedata"]);
                Data.SendTasks.Add(t);
                return "success";
            }
            return Data.SendTasks.RemoveAll(p => p.Id == c.Int("id") && p.UserId == me.UserId) > 0 ? "success" : "false";
        }

        private string MemberApi(Call c, User me)
        {
            switch (c["action"])
            {
                case "getMyInfo":
                    return JsonConvert.SerializeObject(LoginInfo(me));
                case "updateMyInfo":
                    me.UserName = c["username"]; me.Sex = c["sex"]; me.City = c["city"]; me.Photo = c["photo"];
                    return "success";
                case "clearBind":
                    if (c["type"] == "s") me.Sina = ""; else me.QQ = "";
                    return "success";
                case "getUsersByRand":
                    return UserLinks(Data.Users.Where(u => u != me).OrderBy(u => Guid.NewGuid()).Take(Math.Max(1, c.Int("rows"))));
                case "getUsersByKeyword":
                    return UserLinks(Data.Users.Where(u => u != me && u.Keywords.Any(k => k.Name == c["keyword"] && k.Hidden == 0)).Take(Math.Max(1, c.Int("rows"))));
            }
            return "false";
        }

        private string UserLinks(IEnumerable<User> users)
        {
            return string.Concat(users.Select(u => "<div class=\"man\"><a name=\"userphoto\" uid=\"" + u.UserId + "\" href=\"#\"><img src=\"" + H(Url(u.Photo)) + "\"/></a><a name=\"userdetail\" uid=\"" + u.UserId + "\" username=\"" + H(u.UserName) + "\" href=\"#\">" + H(u.UserName) + "</a></div>"));
        }

        /// <summary>登录信息：程序读取的全部字段</summary>
        private Dictionary<string, object> LoginInfo(User u)
        {
            WUser s = Data.Accounts("sina").FirstOrDefault(w => w.Uid == u.Sina);
            WUser q = Data.Accounts("qq").FirstOrDefault(w => w.Uid == u.QQ);
            string tokenDate = DateTime.Now.AddDays(30).ToString("yyyy-MM-dd HH:mm:ss");
            return new Dictionary<string, object>
            {
                { "UserId", u.UserId }, { "UserName", u.UserName }, { "Photo", Url(u.Photo) }, { "City", u.City }, { "Sex", u.Sex },
                { "KwCount", u.Keywords.Count }, { "LimitCount", u.LimitCount }, { "NewMsg", Data.Messages.Count(m => m.To == u.UserId && !m.Read) },
                { "InviteCode", u.InviteCode }, { "Skey", u.Skey }, { "PostKey", "" }, { "Rank", u.Rank }, { "Expiration", u.Expiration },
                { "PayQQ", u.PayQQ }, { "MainPush", 0 }, { "Role", u.Role }, { "PushLink", "" }, { "AdText", "爱可罗" }, { "AdLink", Base },
                { "HotRows", 10 }, { "UserRows", 8 },
                { "Uidsina", s == null ? "" : s.Uid }, { "UidsinaName", s == null ? "" : s.Name }, { "UidsinaPhoto", s == null ? "" : Url(s.Photo) },
                { "Tokensina", s == null ? "" : s.Token }, { "TokensinaDate", s == null ? "" : tokenDate },
                { "Uidqq", q == null ? "" : q.Uid }, { "UidqqName", q == null ? "" : q.Name }, { "UidqqPhoto", q == null ? "" : Url(q.Photo) },
                { "Tokenqq", q == null ? "" : q.Token }, { "TokenqqDate", q == null ? "" : tokenDate }
            };
        }

        private Answer LoginPage(Call c)
        {
            string form = "<form action=\"login.php\" method=\"post\">用户名 <input type=\"text\" name=\"username\"/> 密码 <input type=\"password\" name=\"password\"/> <input type=\"submit\" name=\"btnLogin\" value=\"登录\"/></form>";
            if (c["username"] == "") return Html("登录", form);
            User u = Data.Users.FirstOrDefault(x => x.UserName == c["username"] && x.Password == c["password"]);
            if (u == null) return Html("登录", "<p class=\"error\">用户名或密码错误</p>" + form);
            u.Skey = Guid.NewGuid().ToString("N");
            return Html("登录成功", "<p>登录成功</p><div id=\"logininfo\" style=\"display:none\">" + H(JsonConvert.SerializeObject(LoginInfo(u))) + "</div>");
        }

        private readonly Dictionary<string, byte[]> pics = new Dictionary<string, byte[]>();

        /// <summary>上传的图片按路径保存；头像等images/下的图片是一张小的GIF</summary>
        private string SavePic(byte[] data)
        {
            string path = "pics/" + Data.NewId() + ".png";
            pics[path] = data;
            return Base + path;
        }

        private Answer Picture(string path)
        {
            byte[] data;
            if (!pics.TryGetValue(path, out data))
            {
                if (path.StartsWith("pics/")) return new Answer { Status = 404, Body = "not found" };
                data = Convert.FromBase64String("R0lGODlhAQABAIAAAC1sov///yH5BAAAAAAALAAAAAABAAEAAAICRAEAOw==");
            }
            return new Answer { Bytes = data, Type = path.EndsWith(".gif") ? "image/gif" : "image/png" };
        }

        /// <summary>种子数据中的相对图片地址放在本服务器上</summary>
        private string Url(string photo)
        {
            return photo == "" || photo.StartsWith("http") ? photo : Base + photo;
        }
    }
}
