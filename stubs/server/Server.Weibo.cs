/*
 * The Sina (api.weibo.com/2) and QQ (graph.qq.com) Weibo APIs of the stand-in server, over the
 * seeded accounts and follow graph. Tokens are checked; errors carry the platforms' error codes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;

namespace talmeTro.StubServer
{
    public partial class Server
    {
        private static string SinaTime(string time)
        {
            DateTime dt;
            if (!DateTime.TryParse(time, out dt)) return null;
            return dt.ToString("ddd MMM dd HH:mm:ss", CultureInfo.InvariantCulture) + " +0800 " + dt.Year;
        }

        private static Answer SinaError(int code, string error)
        {
            // Error bodies carry only error and error_code, without the request field that Sina's
            // API also returns.
            return new Answer { Status = 400, Type = "application/json", Body = JsonConvert.SerializeObject(new { error, error_code = code }) };
        }

        private Dictionary<string, object> SinaUser(WUser w, WUser me)
        {
            Dictionary<string, object> d = new Dictionary<string, object>
            {
                { "id", long.Parse(w.Uid) }, { "idstr", w.Uid }, { "screen_name", w.Name }, { "name", w.Name }, { "location", w.Location },
                { "profile_image_url", w.Photo == "" ? "http://tp2.sinaimg.cn/" + w.Uid + "/50/0/1" : Url(w.Photo) },
                { "gender", w.Gender }, { "followers_count", Data.Followers("sina", w).Count() + w.ExtraFollowers }, { "friends_count", w.Follows.Count },
                { "statuses_count", w.Statuses }, { "verified", w.Verified },
                { "follow_me", me != null && w.Follows.Contains(me.Uid) }, { "following", me != null && me.Follows.Contains(w.Uid) }
            };
            if (SinaTime(w.LastPost) != null) d["status"] = new Dictionary<string, object> { { "created_at", SinaTime(w.LastPost) } };
            return d;
        }

        private WUser FindAccount(string plat, string uid, string name)
        {
            return Data.Accounts(plat).FirstOrDefault(w => uid != "" ? w.Uid == uid : w.Name == name || w.Uid == name);
        }

        private static List<T> Slice<T>(List<T> all, int start, int count, out int next)
        {
            if (count <= 0) count = 50;
            next = start + count < all.Count ? start + count : 0;
            return all.Skip(start).Take(count).ToList();
        }

        private Answer Sina(Call c, string path)
        {
            WUser me = Data.Accounts("sina").FirstOrDefault(w => w.Token != "" && w.Token == c["access_token"]);
            if (me == null) return SinaError(21332, "invalid_access_token");
            WUser who = FindAccount("sina", c["uid"], c["screen_name"]);
            int next;
            switch (path)
            {
                case "2/users/show.json":
                    return who == null ? SinaError(20003, "User does not exists!") : Json(SinaUser(who, me));
                case "2/users/counts.json":
                    return Json(c["uids"].Split(',').Select(u => FindAccount("sina", u, "")).Where(w => w != null)
                        .Select(w => new { id = long.Parse(w.Uid), followers_count = Data.Followers("sina", w).Count() + w.ExtraFollowers, friends_count = w.Follows.Count, statuses_count = w.Statuses }));
                case "2/friendships/friends/ids.json":
                case "2/friendships/followers/ids.json":
                case "2/friendships/friends.json":
                case "2/friendships/followers.json":
                    if (who == null) return SinaError(20003, "User does not exists!");
                    List<WUser> list = path.Contains("followers") ? Data.Followers("sina", who).ToList() : who.Follows.Select(u => FindAccount("sina", u, "")).Where(w => w != null).ToList();
                    List<WUser> page = Slice(list, c.Int("cursor"), c.Int("count"), out next);
                    if (path.EndsWith("ids.json")) return Json(new { ids = page.Select(w => long.Parse(w.Uid)), next_cursor = next, previous_cursor = 0, total_number = list.Count });
                    return Json(new { users = page.Select(w => SinaUser(w, me)), next_cursor = next, previous_cursor = 0, total_number = list.Count });
                case "2/friendships/friends/bilateral/ids.json":
                    if (who == null) return SinaError(20003, "User does not exists!");
                    List<WUser> both = Data.Followers("sina", who).Where(w => who.Follows.Contains(w.Uid)).ToList();
                    // With no count parameter the count falls back to 1, so each page holds a
                    // single id, whereas Sina's API takes 50 by default.
                    int count = Math.Max(1, c.Int("count"));
                    return Json(new { ids = both.Skip((Math.Max(1, c.Int("page")) - 1) * count).Take(count).Select(w => long.Parse(w.Uid)), total_number = both.Count });
                case "2/friendships/create.json":
                    if (who == null) return SinaError(20003, "User does not exists!");
                    if (who == me) return SinaError(20504, "Can not follow yourself!");
                    if (me.Follows.Contains(who.Uid)) return SinaError(20506, "Already followed!");
                    if (me.FollowsToday >= Data.FollowLimit) return SinaError(20521, "Follow limit reached today!");
                    me.Follows.Add(who.Uid);
                    me.FollowsToday++;
                    return Json(SinaUser(who, me));
                case "2/friendships/destroy.json":
                    if (who == null) return SinaError(20003, "User does not exists!");
                    if (!me.Follows.Remove(who.Uid)) return SinaError(20522, "Not followed!");
                    return Json(SinaUser(who, me));
                case "2/friendships/show.json":
                    WUser src = FindAccount("sina", c["source_id"], c["source_screen_name"]);
                    WUser dst = FindAccount("sina", c["target_id"], c["target_screen_name"]);
                    if (src == null || dst == null) return SinaError(20003, "User does not exists!");
                    return Json(new
                    {
                        source = new { id = long.Parse(src.Uid), screen_name = src.Name, followed_by = dst.Follows.Contains(src.Uid), following = src.Follows.Contains(dst.Uid) },
                        target = new { id = long.Parse(dst.Uid), screen_name = dst.Name, followed_by = src.Follows.Contains(dst.Uid), following = dst.Follows.Contains(src.Uid) }
                    });
                case "2/statuses/update.json":
                // Both paths are handled alike, so upload.json succeeds without a picture, where
                // Sina's API requires pic for it.
                case "2/statuses/upload.json":
                    if (c["status"] == "") return SinaError(10008, "Param error, see doc for more info.");
                    WStatus s = NewStatus("sina", me, c["status"], c.Files.ContainsKey("pic") ? c.Files["pic"] : null);
                    Dictionary<string, object> r = new Dictionary<string, object> { { "id", long.Parse(s.Id) }, { "idstr", s.Id }, { "text", s.Text }, { "created_at", SinaTime(s.Time) } };
                    if (s.Pic != "")
                    {
                        // All three sizes name the same saved picture, told apart only by a query
                        // string, not the resized images that Sina serves.
                        r["thumbnail_pic"] = s.Pic + "?thumbnail";
                        r["bmiddle_pic"] = s.Pic + "?bmiddle";
                        r["original_pic"] = s.Pic;
                    }
                    return Json(r);
                case "2/statuses/destroy.json":
                    WStatus old = Data.Statuses.FirstOrDefault(x => x.Plat == "sina" && x.Id == c["id"] && x.Uid == me.Uid);
                    if (old == null) return SinaError(20101, "Target weibo does not exist!");
                    Data.Statuses.Remove(old);
                    return Json(new { id = long.Parse(old.Id), idstr = old.Id, text = old.Text });
            }
            return SinaError(10014, "Request api not found!");
        }

        private WStatus NewStatus(string plat, WUser me, string text, byte[] pic)
        {
            WStatus s = new WStatus { Id = (3000000000L + Data.NewId()).ToString(), Plat = plat, Uid = me.Uid, Text = text, Time = Now(), Pic = pic == null ? "" : SavePic(pic) };
            Data.Statuses.Add(s);
            me.Statuses++;
            me.LastPost = s.Time;
            return s;
        }

        private static Answer QQError(int ret, int errcode, string msg)
        {
            return Json(new { ret, errcode, msg });
        }

        private Dictionary<string, object> QQUser(WUser w, WUser me)
        {
            DateTime last;
            List<object> tweets = new List<object>();
            if (DateTime.TryParse(w.LastPost, out last)) tweets.Add(new { timestamp = (long)(last.ToUniversalTime() - new DateTime(1970, 1, 1)).TotalSeconds });
            return new Dictionary<string, object>
            {
                { "openid", w.Uid }, { "name", w.Uid }, { "nick", w.Name }, { "head", Url(w.Photo) }, { "location", w.Location },
                { "sex", w.Gender == "m" ? 1 : w.Gender == "f" ? 2 : 0 }, { "fansnum", Data.Followers("qq", w).Count() + w.ExtraFollowers }, { "idolnum", w.Follows.Count },
                { "tweetnum", w.Statuses }, { "isvip", w.Verified ? 1 : 0 }, { "isfans", me != null && w.Follows.Contains(me.Uid) }, { "isidol", me != null && me.Follows.Contains(w.Uid) },
                { "tweetinfo", tweets }
            };
        }

        private Answer QQ(Call c, string path)
        {
            WUser me = Data.Accounts("qq").FirstOrDefault(w => w.Token != "" && w.Token == c["access_token"] && w.Uid == c["openid"]);
            if (me == null) return QQError(3, 0, "check sign error");
            WUser who = FindAccount("qq", c["fopenid"] + c["fopenids"], c["name"]);
            int next;
            switch (path)
            {
                case "t/add_t":
                case "t/add_pic_t":
                    if (c["content"] == "") return QQError(1, 0, "content is empty");
                    WStatus s = NewStatus("qq", me, c["content"], c.Files.ContainsKey("pic") ? c.Files["pic"] : null);
                    // Success replies carry ret and data but no errcode or msg, and time is always
                    // 0, whereas the QQ API returns the post's Unix time.
                    return s.Pic == "" ? Json(new { ret = 0, data = new { id = s.Id, time = 0 } }) : Json(new { ret = 0, imgurl = s.Pic, data = new { id = s.Id, time = 0 } });
                case "t/del_t":
                    return Data.Statuses.RemoveAll(x => x.Plat == "qq" && x.Id == c["id"] && x.Uid == me.Uid) > 0 ? Json(new { ret = 0, data = new { id = c["id"] } }) : QQError(4, 4, "tweet not exists");
                case "user/get_info":
                    return Json(new { ret = 0, data = QQUser(me, me) });
                case "user/other_info":
                    return who == null ? QQError(4, 1, "user not exists") : Json(new { ret = 0, data = QQUser(who, me) });
                case "friends/fanslist":
                case "friends/idollist":
                case "friends/mutual_list":
                    if (who == null) return QQError(4, 1, "user not exists");
                    List<WUser> fans = Data.Followers("qq", who).ToList();
                    List<WUser> list = path == "friends/fanslist" ? fans : who.Follows.Select(u => FindAccount("qq", u, "")).Where(w => w != null).ToList();
                    if (path == "friends/mutual_list") list = fans.Where(w => who.Follows.Contains(w.Uid)).ToList();
                    List<WUser> page = Slice(list, c.Int("startindex"), c.Int("reqnum"), out next);
                    return Json(new { ret = 0, data = new { info = page.Select(w => QQUser(w, me)), hasnext = next == 0 ? 1 : 0, nextstartpos = next, totalnum = list.Count } });
                case "friends/add":
                    if (who == null) return QQError(4, 1, "user not exists");
                    if (who == me) return QQError(4, 2, "can not follow yourself");
                    if (me.Follows.Contains(who.Uid)) return QQError(4, 3, "already followed");
                    if (me.FollowsToday >= Data.FollowLimit) return QQError(4, 36, "follow limit reached today");
                    me.Follows.Add(who.Uid);
                    me.FollowsToday++;
                    return Json(new { ret = 0, data = QQUser(who, me) });
                case "friends/del":
                    if (who == null) return QQError(4, 1, "user not exists");
                    return me.Follows.Remove(who.Uid) ? Json(new { ret = 0 }) : QQError(4, 4, "not followed");
                case "friends/check":
                    WUser src = FindAccount("qq", c["source_openid"], "") ?? me;
                    if (who == null) return QQError(4, 1, "user not exists");
                    return Json(new { ret = 0, data = new Dictionary<string, object> { { who.Uid, new { isfans = who.Follows.Contains(src.Uid), isidol = src.Follows.Contains(who.Uid) } } } });
            }
            return QQError(1, 0, "api not found");
        }
    }
}
