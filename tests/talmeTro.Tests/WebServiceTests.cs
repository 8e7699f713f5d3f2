/*
 * Runs the WebService wrappers against the stub server that Stub starts. Most tests sign in as
 * demo first, so that requests carry a user id and session key. Results are checked either through
 * the wrappers' return values or in the CurrentUser fields they fill.
 */
using System.Collections.Generic;
using System.Linq;
using talmeTro.DataModel;
using talmeTro.WebService;
using Xunit;

namespace talmeTro.Tests
{
    /// <summary>
    /// WeiboTests uses the same collection name, so xUnit runs the two classes one at a time. Each
    /// Stub rewrites the static Affairs.Config URLs and CurrentUser.
    /// </summary>
    [Collection("stub")]
    public class WebServiceTests
    {
        [Fact]
        public void Keywords_add_list_change_delete_on_the_server()
        {
            using (Stub stub = new Stub())
            {
                stub.SignIn("demo", "demo");
                // The & and + in the name check that encoding survives the round trip to the
                // server and back.
                Assert.True(Keyword.AddMyKeyword(new KeywordInfo { Name = "A&B 1+1", Hidden = 1, Status = 1 }));
                // Each listed entry is the name joined by semicolons to two flags, here both 1.
                Assert.Contains("A&B 1+1;1;1", Keyword.GetMyKeywords());
                Assert.True(Keyword.ChangeMyKeywordsStatus(new List<string> { "A&B 1+1", "手机" }, 0));
                Assert.Contains("手机;0;0", Keyword.GetMyKeywords());
                // These three names cover every keyword demo has, so the list ends empty.
                Assert.True(Keyword.DeleteMyKeywords(new List<string> { "A&B 1+1", "手机", "新能源" }));
                Assert.Empty(Keyword.GetMyKeywords());
                Assert.Contains("name=\"topword\" n=\"高铁\"", Keyword.GetHotKeywords(5));
            }
        }

        [Fact]
        public void Requests_carry_the_session_and_fail_as_net_error()
        {
            using (Stub stub = new Stub())
            {
                // A session key the server does not know makes the call return false instead of
                // throwing.
                CurrentUser.UserId = 1;
                CurrentUser.Skey = "wrong";
                Assert.False(Keyword.AddMyKeyword(new KeywordInfo { Name = "x" }));
                // Parameters are joined with ? and then &, and the null entry is skipped.
                Assert.Equal("http://x/a?p=1&q=2", Request.RequestUrlBuilderForOut("http://x/a", new[] { "p=1", null, "q=2" }));
                // Nothing listens on port 1 of loopback, so the request fails and comes back as
                // the literal "net error". CheckResponseData turns that into an empty string.
                Affairs.Config.WebSiteUrl = "http://127.0.0.1:1/";
                Assert.Equal("net error", Request.RequestByGet(Request.RequestUrlBuilder("datas/keyword.php", "getMyKeywords", "")));
                Assert.Equal("", Request.CheckResponseData("net error"));
            }
        }

        [Fact]
        public void Message_to_a_blacklisting_user_is_refused()
        {
            using (Stub stub = new Stub())
            {
                stub.SignIn("demo", "demo");
                // User 3 is set up in the stub data as blacklisting demo, so the refusal text is
                // the server's own.
                Result black = Message.SendMsg(3, "你好");
                Assert.False(black.Success);
                Assert.Equal("发送失败，您在对方黑名单里", black.Message);
                Assert.True(Message.SendMsg(2, "<b>你好</b>").Success);
                // The server keeps the HTML-escaped form of the message.
                Assert.Equal("&lt;b&gt;你好&lt;/b&gt;", stub.Server.Data.Messages.Last().Content);
            }
        }

        [Fact]
        public void Api_calls_round_trip_and_fill_the_quotas()
        {
            using (Stub stub = new Stub())
            {
                stub.SignIn("demo", "demo");
                CurrentUser.ApiCalls_AddfriendSina = 7;
                CurrentUser.ApiCalls_TotalQQ = 3;
                Assert.True(ApiCalls.Update());
                // The local counters are zeroed so that the values read back at 236 and 237 must
                // come from the server. The limit of 50 is set only by the server.
                CurrentUser.ApiCalls_AddfriendSina = 0;
                CurrentUser.ApiCalls_TotalQQ = 0;
                Assert.True(ApiCalls.GetApiCalls());
                Assert.Equal(7, CurrentUser.ApiCalls_AddfriendSina);
                Assert.Equal(3, CurrentUser.ApiCalls_TotalQQ);
                Assert.Equal(50, CurrentUser.ApiCalls_AddfriendSina_Limit);
            }
        }

        [Fact]
        public void Version_rules_and_members()
        {
            using (Stub stub = new Stub())
            {
                stub.SignIn("demo", "demo");
                VersionInfo v = Version.CheckNewVersion("1.0");
                Assert.Equal("1.1", v.Target);
                Assert.False(v.Must);
                // Asking from the offered version itself yields an empty Target, meaning no
                // update.
                Assert.Equal("", Version.CheckNewVersion("1.1").Target);
                Assert.True(new WebService.CatchRule().SetCatchRule());
                // SetCatchRule stores the server's rules in the static DataModel.CatchRule fields.
                Assert.Equal("gbk", DataModel.CatchRule.TaskBaiduNewsEncode);
                string peers = Member.GetUsersByKeyword(5, "新能源");
                Assert.Contains("name=\"userphoto\" uid=\"3\"", peers);
                // User 2 shares the keyword but must not be listed.
                Assert.DoesNotContain("uid=\"2\"", peers);
                Assert.True(Member.UpdateMyInfo(new UserInfo { UserName = "新名字", Sex = "f", City = "北京", Photo = "" }));
                Assert.True(Member.GetMyInfo());
                Assert.Equal("新名字", CurrentUser.UserName);
                Assert.Equal(1, CurrentUser.NewMsg);
            }
        }
    }
}
