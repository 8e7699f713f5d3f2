/*
 * Drives the fan digger window end to end against the stub server: sign in, look up a target
 * account, dig through its followers with filters, and release old follows. Open prepares a
 * signed-in user with both accounts bound and the quotas read. Dig starts a run, tries to close
 * the window while the run is blocked, and waits for the stopped status, returning the log lines.
 * Results are checked both in the stub's user data and in the local fans database, while Boxes
 * answers the message boxes and keeps their text.
 */
using System.Linq;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using talmeTro.DataModel;
using talmeTro.StubServer;
using Xunit;
using DC = talmeTro.DataCenter;

namespace talmeTro.Tests
{
    [Collection("stub")]
    public class FansDigTests
    {
        /// <summary>Demo signed in with both accounts bound, quotas read, and a Sina digger open on 科技日报.</summary>
        static FansDig Open(Stub stub)
        {
            // User 1 is demo in the stub's data. Binding both account ids here lets the digger
            // work on either platform.
            User demo = stub.Server.Data.FindUser(1);
            demo.Sina = "1000000001";
            demo.QQ = "qq0001";
            Assert.True(Login.SetMemberLoginData(stub.SignIn("demo", "demo")));
            Assert.True(WebService.ApiCalls.GetApiCalls());
            FansDig f = new FansDig();
            f.plat = "sina";
            f.Show();
            // The day limit label taking its value shows that the quotas have reached the window.
            Assert.True(EngineTests.Wait(() => App.Control(f, "lblLimitDay").Text == "50"));
            Assert.Equal("telvabex-挖粉机(demo)-新浪版", f.Text);
            Assert.True(Handles.MainForm.CheckFansDigIsOpen("sina"));
            App.Control(f, "txtName").Text = "科技日报";
            Boxes.Click(App.Control(f, "btnGetUserInfo"));
            // The lookup fills currentTargetUid during the click itself.
            Assert.Equal("1000000002", f.currentTargetUid);
            ((CheckBox)App.Control(f, "cbkSex0")).Checked = true;
            return f;
        }

        static string Dig(Stub stub, FansDig f)
        {
            // the dig waits on its first call to the stand-in until a close has been refused
            lock (stub.Server.Data)
            {
                Boxes.Click(App.Control(f, "btnDigFans"));
                // This close arrives while the run is blocked on the stub, so the window must
                // refuse it and stay open.
                f.Close();
                Assert.True(!f.IsDisposed && f.Visible);
            }
            // Allows up to two minutes for the run to report that it has stopped.
            bool done = EngineTests.Wait(() => App.Control(f, "lblStatus").Text == "挖粉工作已经停止", 120000);
            string log = string.Join("\n", ((ListView)App.Control(f, "lstLog")).Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
            Assert.True(done);
            return log;
        }

        [Fact]
        public void Dig_follows_only_matching_followers_then_release_unfollows_old_adds()
        {
            using (Stub stub = new Stub())
            using (Boxes boxes = new Boxes())
            {
                FansDig f = Open(stub);
                WUser me = stub.Server.Data.Accounts("sina")[0];
                int before = me.Follows.Count;
                string log = Dig(stub, f);
                // female, photo, not verified, 20..300 followers, >20 posts, posted within 3 days: 粉丝19 only;
                // 粉丝10 passes too but already follows me
                Assert.Equal(before + 1, me.Follows.Count);
                // The one new follow is the uid of the matching follower.
                Assert.Equal("1000000028", me.Follows.Last());
                Assert.Contains("[粉丝19]符合条件,加关注", log);
                Assert.Contains("[粉丝10]已经是我的粉丝了", log);
                Assert.Contains("[粉丝01]不符合粉丝条件", log);
                // The follow is recorded in the local fans database with status 0.
                Assert.Equal(0, DC.Fans.GetAddUser("sina", "1000000028", 1).Status);
                // The stub counted one follow call against the API quota.
                Assert.Equal(1, stub.Server.Data.FindUser(1).Api.AddFriendSina);

                // the add is ten days old and was not followed back: release unfollows it
                using (SqliteConnection c = new SqliteConnection(DBUtility.SQLite.SQLiteHelper.FansConnstr.Replace("{0}", "1")))
                {
                    c.Open();
                    // Backdates every add on this platform by ten days, so the release sees them
                    // as old.
                    SqliteCommand cmd = new SqliteCommand("update adds_sina set adddate=@d", c);
                    cmd.Parameters.AddWithValue("@d", System.DateTime.Now.AddDays(-10).ToString("yyyy-MM-dd HH:mm:ss"));
                    cmd.ExecuteNonQuery();
                }
                ((CheckBox)App.Control(f, "cbkAddDay")).Checked = true;
                Boxes.Click(App.Control(f, "btnRemoveFans"));
                // The release runs in the background, so the test waits up to 150 s for the
                // unfollow to reach the stub.
                Assert.True(EngineTests.Wait(() => !me.Follows.Contains("1000000028"), 150000));
                // The local add record is then removed, and the lookup returns an empty Uid.
                Assert.True(EngineTests.Wait(() => DC.Fans.GetAddUser("sina", "1000000028", 1).Uid == "", 30000));
                // The target account followed earlier keeps its follow through the release.
                Assert.Contains("1000000002", me.Follows);
                // stop the release, as a user would, so that no pass runs on into the next test
                Skin.Button release = (Skin.Button)App.Control(f, "btnRemoveFans");
                // Clicks only if the release is still running, since a click toggles it. The
                // caption reverts once it stops.
                if (release.Caption != "一键释放关注名额") Boxes.Click(release);
                Assert.True(EngineTests.Wait(() => release.Caption == "一键释放关注名额", 30000));
                // Clears the static running flag for this platform, so the next test does not
                // start with a run in progress.
                FansDig.isRunning_sina = false;
                f.Dispose();
            }
        }

        [Fact]
        public void Dig_filters_by_the_city_in_the_box_and_ends_for_an_account_that_follows_nobody()
        {
            using (Stub stub = new Stub())
            using (Boxes boxes = new Boxes())
            {
                FansDig f = Open(stub);
                WUser me = stub.Server.Data.Accounts("sina")[0];
                int before = me.Follows.Count;
                // set as a paste would, with no key press: 粉丝19 (北京 海淀区) is left out
                App.Control(f, "txtCity").Text = "杭州";
                // The follower from another city now fails the criteria, so the run adds no
                // follow.
                Assert.Contains("[粉丝19]不符合粉丝条件", Dig(stub, f));
                Assert.Equal(before, me.Follows.Count);
                // The close refused inside Dig is what raises this box.
                Assert.Contains("请先停止正在运行的任务，才可关闭。", boxes.Texts);

                // Empties the stub's follow list and the window's cached ids together, so the run
                // has no ids to read and ends early with the interruption message.
                me.Follows.Clear();
                f.myFriendIds.Clear();
                Assert.Contains("无法获取我的粉丝ID集合，任务中断！", Dig(stub, f));
                // After the early end, both buttons are enabled again and the running flag is
                // cleared.
                Assert.True(App.Control(f, "btnDigFans").Enabled && App.Control(f, "btnRemoveFans").Enabled);
                Assert.False(FansDig.isRunning_sina);
                f.Dispose();
            }
        }

        [Fact]
        public void Daily_follow_limit_stops_the_dig()
        {
            using (Stub stub = new Stub())
            using (Boxes boxes = new Boxes())
            {
                FansDig f = Open(stub);
                // a name typed after the lookup leaves release usable, and a missing name digs nobody
                Control name = App.Control(f, "txtName");
                name.Text = "没有这个人";
                // OnKeyDown is protected, so it is invoked through reflection, as Boxes.Click does
                // for OnClick.
                typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(name, new object[] { new KeyEventArgs(Keys.A) });
                Assert.True(App.Control(f, "btnRemoveFans").Enabled);
                Boxes.Click(App.Control(f, "btnDigFans"));
                // Digging with an unknown name clears currentTargetUid and never reaches the start
                // confirmation box.
                Assert.Equal("", f.currentTargetUid);
                Assert.DoesNotContain("确定要按右边条件开始挖粉？ ", boxes.Texts);
                name.Text = "科技日报";
                Boxes.Click(App.Control(f, "btnGetUserInfo"));
                WUser me = stub.Server.Data.Accounts("sina")[0];
                // Setting today's follow count to the stub's limit makes the first follow attempt
                // refused.
                me.FollowsToday = stub.Server.Data.FollowLimit;
                int before = me.Follows.Count;
                Dig(stub, f);
                Assert.Equal(before, me.Follows.Count);
                Assert.Contains("hi 超人，你今天已经关注很多喽，请明天再来！", boxes.Texts);
                // No local add record is written for the matching follower.
                Assert.Equal("", DC.Fans.GetAddUser("sina", "1000000028", 1).Uid);
                f.Dispose();
            }
        }
    }
}
