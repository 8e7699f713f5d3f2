/*
 * Checks the sign-in path into the main window, together with the settings and login-data helpers.
 * The first test shows that signing in leaves only the server's keywords in the local store,
 * dropping a word stored only locally, and that it fills the page's HTML. The second shows that a
 * stopped server leaves Login on a local error page that does not reload. The last two write
 * settings through the Setting dialog or SetMemberLoginData and read them back from the local
 * store.
 */
using System.Linq;
using System.Windows.Forms;
using talmeTro.DataModel;
using talmeTro.DataModel.Constants;
using Xunit;
using DC = talmeTro.DataCenter;

namespace talmeTro.Tests
{
    [Collection("stub")]
    public class MainWindowTests
    {
        [Fact]
        public void Sign_in_syncs_keywords_and_fills_the_main_page()
        {
            using (Stub stub = new Stub())
            {
                // This creates a local user whose keyword list has a word the server lacks. After
                // sign-in only 手机 and 新能源 remain.
                DC.User.AddUser(new UserInfo { UserId = 1, UserName = "demo", Photo = "" });
                CurrentUser.UserId = 1;
                DC.Keyword.AddKeyword(new KeywordInfo { Name = "本地独有", Status = 1, UserId = 1 });
                MainForm main = App.Start("demo", "demo");
                try
                {
                    Assert.Equal("爱可罗-talmeTro(demo)", main.Text);
                    // OrderBy makes the check independent of the order in which the store returns
                    // keywords.
                    Assert.Equal(new[] { "手机", "新能源" }, DC.Keyword.GetKeywords(KeywordStatus.All, 1).Select(k => k.Name).OrderBy(n => n));
                    WebBrowser wb = Handles.MainForm.webBrowser;
                    Assert.Equal("demo", wb.Document.GetElementById("myName").InnerText);
                    Assert.Contains("n=\"手机\"", wb.Document.GetElementById("myKeyList").InnerHtml + wb.Document.GetElementById("keywordList").InnerHtml);
                    Assert.Contains("topword", wb.Document.GetElementById("topwordList").InnerHtml);
                    Assert.Contains("userphoto", wb.Document.GetElementById("manlist").InnerHtml);
                    Assert.Equal("1", SettingInfo.CloseWin);
                }
                finally
                {
                    App.Close(main);
                }
            }
        }

        [Fact]
        public void Sign_in_with_the_server_down_stays_on_the_local_net_error_page()
        {
            using (Stub stub = new Stub())
            using (Login login = new Login())
            {
                // The server is stopped before the form is shown, so login cannot reach any page
                // from it.
                stub.Server.Stop();
                WebBrowser wb = App.Find<WebBrowser>(login);
                login.Show();
                Assert.True(EngineTests.Wait(() => wb.Document != null && wb.DocumentTitle == "网络错误"));
                // This counts navigations for two seconds after the error page shows. A count of
                // zero means the page neither reloads nor retries on its own.
                int loads = 0;
                wb.Navigated += delegate { loads++; };
                EngineTests.Wait(() => false, 2000);
                Assert.Equal(0, loads);
                // The error page is loaded from a local file, not from a server URL.
                Assert.True(wb.Url.IsFile);
            }
        }

        [Fact]
        public void Setting_dialog_saves_the_close_behaviour()
        {
            int uid = TestEnv.NewUser();
            // SetMemberLoginData reads the login JSON into CurrentUser and the local store. It
            // returns true here because UserId is present.
            Assert.True(Login.SetMemberLoginData("{\"UserId\":" + uid + ",\"UserName\":\"设置\"}"));
            using (Boxes boxes = new Boxes())
            using (Setting f = new Setting())
            {
                f.Show();
                ((RadioButton)App.Control(f, "rdoExit")).Checked = true;
                ((CheckBox)App.Control(f, "ckbNews")).Checked = false;
                Boxes.Click(App.Control(f, "btnSave"));
            }
            // CloseWin is cleared first, so the value asserted below must come from the store
            // through GetMySetting and not from what the dialog left in memory.
            SettingInfo.CloseWin = null;
            DC.Setting.GetMySetting(uid);
            // Choosing rdoExit saves CloseWin as 2 and clearing ckbNews saves AlertNews as 2.
            // AlertMsg keeps 1.
            Assert.Equal("2", SettingInfo.CloseWin);
            Assert.Equal("1", SettingInfo.AlertMsg);
            Assert.Equal("2", SettingInfo.AlertNews);
        }

        [Fact]
        public void Login_data_fills_the_user_and_creates_settings()
        {
            int uid = TestEnv.NewUser();
            // The JSON has a sina token and uid but no qq fields, so Uidqq ends up empty and only
            // the sina account counts as usable.
            Assert.True(Login.SetMemberLoginData("{\"UserId\":" + uid + ",\"UserName\":\"张三\",\"Tokensina\":\"t\",\"TokensinaDate\":\"2099-01-01\",\"Uidsina\":\"9\",\"Rank\":2}"));
            Assert.Equal("张三", CurrentUser.UserName);
            Assert.Equal("", CurrentUser.Uidqq);
            Assert.True(CurrentUser.UidsinaCanuse);
            Assert.False(CurrentUser.UidqqCanuse);
            Assert.Equal("张三", DC.User.GetUser(uid).UserName);
            // This value is saved between two logins of the same user.
            SettingInfo.CloseWin = "2";
            DC.Setting.SetMySetting(uid);
            Assert.True(Login.SetMemberLoginData("{\"UserId\":" + uid + ",\"UserName\":\"张三\"}"));
            // The second login keeps the CloseWin that SetMySetting saved instead of overwriting
            // it.
            Assert.Equal("2", SettingInfo.CloseWin);
            // SetMemberLoginData returns false for JSON without a UserId and for text that is not
            // JSON.
            Assert.False(Login.SetMemberLoginData("{\"UserName\":\"无号\"}"));
            Assert.False(Login.SetMemberLoginData("not json"));
        }
    }
}
