/*
 * The stand-in server's state: users of the program's own service, their keywords, messages,
 * posts, send tasks and quotas; the Weibo accounts of Sina and QQ with their follow graph and
 * statuses; the news items that the search pages list; the catch rules and the version. It is
 * loaded from seed.json and kept in memory; every answer is computed from it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace talmeTro.StubServer
{
    public class Store
    {
        public VersionRow Version = new VersionRow();
        public List<User> Users = new List<User>();
        public List<Msg> Messages = new List<Msg>();
        public List<Post> Posts = new List<Post>();
        public List<SendTask> SendTasks = new List<SendTask>();
        public List<News> News = new List<News>();
        public Dictionary<string, string> Rules = new Dictionary<string, string>();
        public Dictionary<string, List<WUser>> Weibo = new Dictionary<string, List<WUser>>();
        public List<WStatus> Statuses = new List<WStatus>();
        public int FollowLimit = 30;
        public int NextId = 1000;

        public static Store Load(string file)
        {
            Store s = JsonConvert.DeserializeObject<Store>(File.ReadAllText(file));
            foreach (WUser w in s.Weibo.Values.SelectMany(l => l))
            {
                w.LastPost = w.LastPostDays < 0 ? "" : DateTime.Now.AddDays(-w.LastPostDays).ToString("yyyy-MM-dd HH:mm:ss");
            }
            return s;
        }

        public int NewId()
        {
            return ++NextId;
        }

        public User FindUser(int id)
        {
            return Users.FirstOrDefault(u => u.UserId == id);
        }

        public List<WUser> Accounts(string plat)
        {
            return Weibo[plat];
        }

        public IEnumerable<WUser> Followers(string plat, WUser w)
        {
            return Weibo[plat].Where(x => x.Follows.Contains(w.Uid));
        }

        /// <summary>热门词：按持有该词的用户数排序</summary>
        public List<string> TopWords(int rows)
        {
            return Users.SelectMany(u => u.Keywords.Select(k => k.Name)).GroupBy(n => n)
                .OrderByDescending(g => g.Count()).ThenBy(g => g.Key).Take(rows).Select(g => g.Key).ToList();
        }
    }

    public class VersionRow
    {
        public string Target = "";
        public string Path = "";
        public int Must;
    }

    public class User
    {
        public int UserId;
        public string UserName = "";
        public string Password = "";
        public string Photo = "";
        public string City = "";
        public string Sex = "n";
        public string InviteCode = "";
        public string Role = "user";
        public string PayQQ = "";
        public string Expiration = "2099-12-31";
        public int Rank;
        public int LimitCount = 20;
        public string Skey;
        public string Sina = "";
        public string QQ = "";
        public List<Kw> Keywords = new List<Kw>();
        public List<int> Blacklist = new List<int>();
        public Quota Api = new Quota();
    }

    public class Kw
    {
        public string Name;
        public int Hidden;
        public int Status = 1;
    }

    public class Quota
    {
        public int TotalQQ, TotalSina, AddFriendQQ, AddFriendSina;
        public int AddFriendQQLimit = 50, AddFriendSinaLimit = 50;
        public string CreateDate = "";
    }

    public class Msg
    {
        public int Id, From, To;
        public string Content = "", Time = "";
        public bool Read;
    }

    public class Post
    {
        public int Id, UserId;
        public string Content = "", Subject = "", Link = "", Keyword = "", Cidqq = "0", Cidsina = "0", PicUrl = "", Time = "";
    }

    public class SendTask
    {
        public int Id, UserId;
        public string Content = "", Subject = "", Link = "", Keyword = "", SendTime = "", Platform = "", Pic = "";
    }

    public class News
    {
        public string Title = "", Source = "", Summary = "", Date = "", Link = "";
    }

    public class WUser
    {
        public string Uid = "", Name = "", Gender = "n", Location = "", Photo = "";
        public bool Verified;
        public int Statuses;
        /// <summary>粉丝中不在种子图里的人数；最后一条微博是几天前（-1 没有）</summary>
        public int ExtraFollowers;
        public int LastPostDays = -1;
        public string LastPost = "";
        public string Token = "";
        public List<string> Follows = new List<string>();
        public int FollowsToday;
    }

    public class WStatus
    {
        public string Id = "", Plat = "", Uid = "", Text = "", Pic = "", Time = "";
    }
}
