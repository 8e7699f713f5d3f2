/*
 * Exercises the DataCenter stores directly: keywords and the tasks derived from them, targets,
 * results, settings, users, version and fan records. Each test takes a fresh user id from
 * TestEnv.NewUser, so its per-user rows don't meet those of other tests. Targets a test adds
 * itself get ids offset by that user id and are deleted at the end. Tasks are never inserted here;
 * the assertions show them appearing and vanishing as keywords and targets change.
 */
using System.Collections.Generic;
using System.Linq;
using talmeTro.DataModel;
using talmeTro.DataModel.Constants;
using Xunit;
using DC = talmeTro.DataCenter;

namespace talmeTro.Tests
{
    public class DataTests
    {
        [Fact]
        public void Keyword_add_list_count_change_delete()
        {
            int uid = TestEnv.NewUser();
            // Targets are not per user, so the count read next includes this one and every other
            // target already present.
            DC.Target.AddTarget(new TargetInfo { Id = 900 + uid, Name = "t" + uid, Status = 1, Address = "http://x/?q={$keyword}", FilePath = "a.dll", ClassName = "A", Code = "utf8 ", Type = TargetType.NEWS });
            int targets = DC.Target.GetTargetsCount();
            Assert.True(DC.Keyword.AddKeyword(new KeywordInfo { Name = "苹果", Status = 1, UserId = uid }));
            // The quote character in the name checks that the value survives the SQL round trip.
            // Status 0 keeps the keyword closed, so it adds no tasks yet.
            Assert.True(DC.Keyword.AddKeyword(new KeywordInfo { Name = "b'c", Status = 0, UserId = uid }));
            Assert.Equal(2, DC.Keyword.GetKeywords(KeywordStatus.All, uid).Count);
            Assert.Equal("苹果", DC.Keyword.GetKeywords(KeywordStatus.Open, uid).Single().Name);
            Assert.Equal(1, DC.Keyword.GetKeywordCount(KeywordStatus.Open, uid));
            Assert.True(DC.Keyword.CheckInLocal("b'c", uid));

            // Tasks are derived as one per open keyword per target. Only the open keyword
            // contributes here, so the task count equals the target count.
            IList<TaskInfo> tasks = DC.Task.GetTasks(uid);
            Assert.Equal(targets, tasks.Count);
            // A task is named keyword@target.
            Assert.Equal("苹果@t" + uid, tasks.First(t => t.Target == "t" + uid).Name);
            // The keyword appears in the address in percent-encoded form, in place of {$keyword}.
            Assert.Contains("q=%e8%8b%b9%e6%9e%9c", tasks.First(t => t.Target == "t" + uid).Address);

            // Opening the second keyword reports 1 changed row and doubles the tasks to 2 ×
            // targets.
            Assert.Equal(1, DC.Keyword.ChangeKeywordsStatus(new List<string> { "b'c" }, 1, uid));
            Assert.Equal(2 * targets, DC.Task.GetTasks(uid).Count);
            Assert.True(DC.Keyword.ChangeKeywordHidden("b'c", 1, uid));
            Assert.Equal(1, DC.Keyword.GetKeywords(KeywordStatus.All, uid).Single(k => k.Name == "b'c").Hidden);
            DC.Keyword.UpdateKeywordNewCount(uid, "苹果", 3);
            DC.Keyword.UpdateKeywordNewCount(uid, "苹果", 2);
            // Positive counts accumulate: 3 + 2 gives 5.
            Assert.Equal(5, DC.Keyword.GetKeywords(KeywordStatus.All, uid).Single(k => k.Name == "苹果").NewCount);
            // Zero resets the count to 0 rather than adding to it.
            DC.Keyword.UpdateKeywordNewCount(uid, "苹果", 0);
            Assert.Equal(0, DC.Keyword.GetKeywords(KeywordStatus.All, uid).Single(k => k.Name == "苹果").NewCount);

            // Stores a result under the first keyword, so the delete below can be shown to remove
            // that keyword's results too.
            DC.Result.AddResult(new ResultInfo { Subject = "s", Keyword = "苹果", UserId = uid, Type = TargetType.NEWS, NewsDate = "2026-01-01 00:00:00" });
            // Deleting both keywords returns 2 and clears their tasks and their stored results.
            Assert.Equal(2, DC.Keyword.DelKeywords(new List<string> { "苹果", "b'c" }, uid));
            Assert.Empty(DC.Keyword.GetKeywords(KeywordStatus.All, uid));
            Assert.Empty(DC.Task.GetTasks(uid));
            Assert.False(DC.Result.IsExistInResult(uid, "s"));
            DC.Target.DelTarget(900 + uid);
        }

        [Fact]
        public void Task_ids_past_a_byte_load_and_a_failed_keyword_insert_is_false()
        {
            int uid = TestEnv.NewUser();
            // Seeding guarantees at least one target, so the open keyword yields tasks.
            TestEnv.SeedTargets();
            Assert.True(DC.Keyword.AddKeyword(new KeywordInfo { Name = "k", Status = 1, UserId = uid }));
            // Opens the user's own catcher database, with {0} in the connection string replaced by
            // the user id.
            using (Mono.Data.Sqlite.SqliteConnection c = new Mono.Data.Sqlite.SqliteConnection(DBUtility.SQLite.SQLiteHelper.CatcherConnstr.Replace("{0}", uid.ToString())))
            {
                c.Open();
                // Raising every id by 300 takes the ids past the 0..255 range of a byte, and
                // GetTasks must still load them.
                new Mono.Data.Sqlite.SqliteCommand("update task set id = id + 300", c).ExecuteNonQuery();
                // Without the keyword table, the next AddKeyword must report false rather than
                // throw, and the task count must stay the same.
                new Mono.Data.Sqlite.SqliteCommand("drop table keyword", c).ExecuteNonQuery();
            }
            IList<TaskInfo> tasks = DC.Task.GetTasks(uid);
            Assert.NotEmpty(tasks);
            Assert.All(tasks, t => Assert.True(t.Id > 300));
            Assert.False(DC.Keyword.AddKeyword(new KeywordInfo { Name = "k2", Status = 1, UserId = uid }));
            Assert.Equal(tasks.Count, DC.Task.GetTasks(uid).Count);
        }

        [Fact]
        public void Targets_copy_from_seed_and_keep_tasks_in_step()
        {
            // GetNewTargets reads the seed list. The asserts pin the class, file and encoding
            // recorded for its entries.
            IList<TargetInfo> seed = DC.Target.GetNewTargets();
            Assert.Contains(seed, t => t.ClassName == "talmeTro.TaskBaiduNews" && t.FilePath == "talmeTro.TaskBaiduNews.dll" && t.Code == "gbk");
            Assert.Contains(seed, t => t.ClassName == "talmeTro.TaskGoogleNews" && t.Address.Contains("{$keyword}"));
            int uid = TestEnv.NewUser();
            DC.User.AddUser(new UserInfo { UserId = uid, UserName = "u", Photo = "" });
            DC.Keyword.AddKeyword(new KeywordInfo { Name = "k", Status = 1, UserId = uid });
            // Counted before the extra target is added, so adding it must add exactly one task,
            // for the single open keyword k.
            int before = DC.Task.GetTasks(uid).Count;
            TargetInfo extra = new TargetInfo { Id = 500 + uid, Name = "x", Status = 1, Address = "http://x/{$keyword}", FilePath = "x.dll", ClassName = "X", Code = "gbk", Type = TargetType.NEWS };
            Assert.True(DC.Target.AddTarget(extra));
            Assert.Contains(DC.Task.GetTasks(uid), t => t.Name == "k@x");
            Assert.Equal(before + 1, DC.Task.GetTasks(uid).Count);
            DC.Target.DelTarget(500 + uid);
            // Deleting the target removes its derived task again.
            Assert.Equal(before, DC.Task.GetTasks(uid).Count);
        }

        [Fact]
        public void Results_add_exist_page_and_delete()
        {
            int uid = TestEnv.NewUser();
            // Five results: n1..n3 under keyword a and n4..n5 under b, with n5 of type BBS and the
            // dates one day apart in order.
            for (int i = 1; i <= 5; i++)
                DC.Result.AddResult(new ResultInfo { Subject = "n" + i, Link = "l", Keyword = i < 4 ? "a" : "b", Type = i == 5 ? TargetType.BBS : TargetType.NEWS, UserId = uid, NewsDate = "2026-01-0" + i + " 00:00:00", Target = "t" });
            Assert.True(DC.Result.IsExistInResult(uid, "n1"));
            Assert.False(DC.Result.IsExistInResult(uid, "n9"));
            int count = 0;
            // Keyword a with type NEWS matches 3 rows. Page 2 of size 2 holds only one row, and
            // that row being n1 shows the order is latest date first.
            IList<ResultInfo> page = DC.Result.GetResultsByPage(0, "a", uid, 2, 2, TargetType.NEWS, ref count);
            Assert.Equal(3, count);
            Assert.Equal("n1", page.Single().Subject);
            // An empty keyword and an empty type match all 5 rows, with n5, the latest date,
            // first.
            page = DC.Result.GetResultsByPage(0, "", uid, 1, 10, "", ref count);
            Assert.Equal(5, count);
            Assert.Equal("n5", page[0].Subject);
            // Removes the three results under a, leaving 2.
            DC.Result.DeleteResultByKeyword("a", uid);
            page = DC.Result.GetResultsByPage(0, "", uid, 1, 10, "", ref count);
            Assert.Equal(2, count);
            DC.Result.DeleteResultByUserId(uid);
            Assert.Empty(DC.Result.GetResults(10, "", "", "", uid, ""));
        }

        [Fact]
        public void Settings_add_get_set()
        {
            int uid = TestEnv.NewUser();
            // Settings are staged in static SettingInfo fields before AddMySetting is called with
            // the user id.
            SettingInfo.UserId = uid; SettingInfo.CloseWin = "1"; SettingInfo.AlertMsg = "1"; SettingInfo.AlertNews = "2";
            Assert.True(DC.Setting.AddMySetting(uid));
            SettingInfo.CloseWin = "2";
            DC.Setting.SetMySetting(uid);
            // Clearing the field first shows that the "2" read back below comes from storage, not
            // from a leftover value.
            SettingInfo.CloseWin = null;
            DC.Setting.GetMySetting(uid);
            Assert.Equal("2", SettingInfo.CloseWin);
            // AlertNews keeps its added value across SetMySetting.
            Assert.Equal("2", SettingInfo.AlertNews);
        }

        [Fact]
        public void Users_and_version()
        {
            int uid = TestEnv.NewUser();
            DC.User.AddUser(new UserInfo { UserId = uid, UserName = "张三", Photo = "p.png" });
            Assert.Equal("张三", DC.User.GetUser(uid).UserName);
            Assert.Contains(DC.User.GetUsers(), u => u.UserId == uid);
            // An unknown user id yields null rather than an exception.
            Assert.Null(DC.User.GetUser(-5));
            Assert.False(string.IsNullOrEmpty(DC.Version.GetCurrent()[0]));
        }

        [Fact]
        public void Fans_history_and_adds()
        {
            int uid = TestEnv.NewUser();
            DC.Fans.AddTargetUser("u1", "名", "scr", 10, "sina", uid);
            // Adding the same uid twice leaves one entry, holding the later start index 20.
            DC.Fans.AddTargetUser("u1", "名", "scr", 20, "sina", uid);
            Assert.Equal(20, DC.Fans.GetTargetUsers("sina", 5, uid).Single().StartIndex);
            // A lookup that misses returns an object with an empty Uid, not null.
            Assert.Equal("", DC.Fans.GetTargetUser("qq", "u1", uid).Uid);
            DC.Fans.InsertAddUser("qq", "f1", 0, uid);
            DC.Fans.InsertAddUser("qq", "f1", 1, uid);
            // A second insert for the same uid updates the stored status to 1.
            Assert.Equal(1, DC.Fans.GetAddUser("qq", "f1", uid).Status);
            Assert.Empty(DC.Fans.GetAddUsers("qq", 1, 1, uid));
            Assert.Single(DC.Fans.GetAddUsers("qq", 1, -1, uid));
            DC.Fans.DelAddUser("qq", "f1", uid);
            // Once the record is deleted, the lookup returns the empty-Uid object again.
            Assert.Equal("", DC.Fans.GetAddUser("qq", "f1", uid).Uid);
        }
    }
}
