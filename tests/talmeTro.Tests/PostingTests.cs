/*
 * Covers binding weibo accounts and posting through ContentQuick, MyInfo and Content against the
 * stub server. SignedIn creates the Stub, sets which of sina and qq demo has bound on the server
 * and loads the login data, so CurrentUser matches those bindings. The caller disposes the
 * returned Stub. Each test then checks what reached the stub: Posts holds one record per post and
 * Statuses holds one entry per platform it went to.
 */
using System.Linq;
using System.Windows.Forms;
using talmeTro.DataModel;
using talmeTro.StubServer;
using Xunit;

namespace talmeTro.Tests
{
    [Collection("stub")]
    public class PostingTests
    {
        /// <summary>Signs in as demo through Login's data, with the given accounts bound on the server.</summary>
        static Stub SignedIn(bool sina, bool qq)
        {
            Stub stub = new Stub();
            User demo = stub.Server.Data.FindUser(1);
            demo.Sina = sina ? "1000000001" : "";
            demo.QQ = qq ? "qq0001" : "";
            Assert.True(Login.SetMemberLoginData(stub.SignIn("demo", "demo")));
            return stub;
        }

        [Fact]
        public void Bind_gate_and_binding_through_MyInfo()
        {
            using (Stub stub = SignedIn(false, false))
            using (Boxes boxes = new Boxes())
            {
                // A sina uid set by hand without a usable sina login makes CheckBindInfo report
                // the binding as expired and return false.
                CurrentUser.Uidsina = "1000000001";
                // Any MyInfo window opened from here on is closed at once.
                App.OnOpen<MyInfo>(f => { f.Close(); return true; });
                Assert.False(BindWeibo.CheckBindInfo());
                Assert.Equal("您绑定的 新浪微博账号 授权已过期，请重新授权", boxes.Texts.Last());
                // The uid is cleared again so the binding below starts with no sina account.
                CurrentUser.Uidsina = "";

                // a bind page that never answers fails the test instead of holding it
                System.Diagnostics.Stopwatch open = System.Diagnostics.Stopwatch.StartNew();
                App.OnOpen<BindWeibo>(b => { if (open.ElapsedMilliseconds > 40000) b.Close(); return false; });
                using (MyInfo info = new MyInfo())
                {
                    info.Show();
                    Boxes.Click(App.Control(info, "btnBindSina"));
                    Assert.True(EngineTests.Wait(() => boxes.Texts.Last().StartsWith("绑定成功")));
                    Boxes.Click(App.Control(info, "btnBindQQ"));
                    // The qq binding can end with either of two success texts, so both are
                    // accepted.
                    Assert.True(EngineTests.Wait(() => boxes.Texts.Last().StartsWith("授权成功") || boxes.Texts.Last().StartsWith("绑定成功，您以后可以直接用 腾讯")));
                }
                // After both bindings CurrentUser marks both accounts usable, the server holds the
                // qq id, and CheckBindInfo passes.
                Assert.True(CurrentUser.UidsinaCanuse && CurrentUser.UidqqCanuse);
                Assert.Equal("qq0001", stub.Server.Data.FindUser(1).QQ);
                Assert.True(BindWeibo.CheckBindInfo());
            }
        }

        /// <summary>
        /// Each row gives bound sina, bound qq, then the expected status counts on sina and on qq.
        /// One Post is expected in every case.
        /// </summary>
        [Theory]
        [InlineData(true, false, 1, 0)]
        [InlineData(false, true, 0, 1)]
        [InlineData(true, true, 1, 1)]
        public void Quick_post_goes_to_the_checked_platforms(bool sina, bool qq, int toSina, int toQQ)
        {
            using (Stub stub = SignedIn(sina, qq))
            using (ContentQuick f = new ContentQuick())
            {
                f.Show();
                App.Control(f, "txtContent").Text = "快速发布 #手机# 测试";
                Boxes.Click(App.Control(f, "btnPublish"));
                Store d = stub.Server.Data;
                // The wait needs both the stored post and btnPublish enabled again, which shows
                // the form has finished publishing.
                Assert.True(EngineTests.Wait(() => d.Posts.Count == 1 && App.Control(f, "btnPublish").Enabled, 30000));
                Assert.Equal(toSina, d.Statuses.Count(s => s.Plat == "sina" && s.Text == "快速发布 #手机# 测试"));
                Assert.Equal(toQQ, d.Statuses.Count(s => s.Plat == "qq" && s.Text == "快速发布 #手机# 测试"));
                // The post's keyword is taken from the #手机# in the text.
                Assert.Equal("手机", d.Posts.Single().Keyword);
            }
        }

        [Fact]
        public void Quick_post_that_gets_no_readable_answer_fails_and_gives_the_window_back()
        {
            using (Stub stub = SignedIn(true, false))
            using (ContentQuick f = new ContentQuick())
            {
                f.Show();
                // the Weibo API answers with a page that is not JSON
                Affairs.Config.OutsideUrl = Affairs.Config.WebSiteUrl + "out/nowhere/";
                App.Control(f, "txtContent").Text = "发不出去的微博";
                Boxes.Click(App.Control(f, "btnPublish"));
                // The button comes back enabled and the text stays in the box, and no Post is
                // stored.
                Assert.True(EngineTests.Wait(() => App.Control(f, "btnPublish").Enabled, 30000));
                Assert.Equal("发不出去的微博", App.Control(f, "txtContent").Text);
                Assert.Empty(stub.Server.Data.Posts);
            }
        }

        [Fact]
        public void Seeded_users_are_unpaid_and_a_timed_post_asks_for_VIP()
        {
            using (Stub stub = new Stub())
            using (Boxes boxes = new Boxes(DialogResult.No))
            {
                // Every seeded user signs in in turn and must have Rank 0.
                foreach (User u in stub.Server.Data.Users)
                {
                    Assert.True(Login.SetMemberLoginData(stub.SignIn(u.UserName, u.Password)));
                    Assert.Equal(0, CurrentUser.Rank);
                    using (ContentQuick f = new ContentQuick())
                    {
                        f.Show();
                        CheckBox timed = (CheckBox)App.Control(f, "cbkIsTime");
                        timed.Checked = true;
                        Assert.Equal("定时功能只有升级到VIP会员才能使用，您是否现在了解下？", boxes.Texts.Last());
                        Assert.False(timed.Checked);
                    }
                }
            }
        }

        [Fact]
        public void Long_text_goes_out_as_a_picture()
        {
            using (Stub stub = SignedIn(true, false))
            using (ContentQuick f = new ContentQuick())
            {
                f.Show();
                // Twenty repeats of a 12-character sentence make 240 characters. The sina status
                // keeps the first 100 followed by a marker, and it carries a picture.
                string text = string.Concat(Enumerable.Repeat("新能源汽车销量再创新高。", 20));
                App.Control(f, "txtContent").Text = text;
                Boxes.Click(App.Control(f, "btnPublish"));
                Store d = stub.Server.Data;
                Assert.True(EngineTests.Wait(() => d.Statuses.Any(s => s.Plat == "sina"), 30000));
                WStatus status = d.Statuses.Single(s => s.Plat == "sina");
                Assert.Equal(text.Substring(0, 100) + "... 长微博内容见图：", status.Text);
                Assert.NotEqual("", status.Pic);
            }
        }

        [Fact]
        public void Profile_saves_and_a_result_posts_from_Content()
        {
            using (Stub stub = SignedIn(true, true))
            using (Boxes boxes = new Boxes())
            {
                using (MyInfo info = new MyInfo())
                {
                    info.Show();
                    // btnSina fills the form from the sina profile, which the stub gives the name
                    // 小明.
                    Boxes.Click(App.Control(info, "btnSina"));
                    Assert.Equal("小明", App.Control(info, "txtUserName").Text);
                    App.Control(info, "txtCity").Text = "上海";
                    ((ComboBox)App.Control(info, "cboSex")).Text = "女";
                    Boxes.Click(App.Control(info, "btnSave"));
                    Assert.Contains("修改成功 ", boxes.Texts);
                }
                // The name is cleared first, so GetMyInfo has to reload it from the server.
                CurrentUser.UserName = "";
                Assert.True(WebService.Member.GetMyInfo());
                Assert.Equal("小明", CurrentUser.UserName);
                // The 女 chosen in cboSex comes back from the server as "f".
                Assert.Equal("f", CurrentUser.Sex);
                Assert.Equal("上海", stub.Server.Data.FindUser(1).City);

                using (Content c = new Content())
                {
                    c.txtLink1.Text = "http://news.example.com/a/1003.html?x=1&y=2";
                    c.txtTitle.Text = "新能源汽车销量再创新高";
                    c.txtKeyword.Text = "新能源";
                    c.Show();
                    Boxes.Click(App.Control(c, "btnPublish"));
                    Assert.Contains("发布成功!", boxes.Texts);
                }
                Post post = stub.Server.Data.Posts.Single();
                // The link keeps its query string intact through the publish.
                Assert.Equal("http://news.example.com/a/1003.html?x=1&y=2", post.Link);
                // With both accounts bound, one status per platform carries the title.
                Assert.Equal(2, stub.Server.Data.Statuses.Count(s => s.Text.Contains("新能源汽车销量再创新高")));
            }
        }
    }
}
