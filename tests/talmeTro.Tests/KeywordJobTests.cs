/*
 * Drives the keyword windows against the stub server: KeywordAdd probing a word without storing it
 * and adding a word to the server, the local store, the tasks and the main page, KeywordManage
 * pausing and deleting that word, and SendMsg sending a private message. Both tests are in the
 * "stub" collection, so xUnit does not run them in parallel with other tests that share the stub
 * server and the local store. Each test builds its state in order: the Stub first, then a sign-in
 * or App.Start, then the window under test.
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
    public class KeywordJobTests
    {
        [Fact]
        public void Probe_lists_the_news_of_a_word_in_memory()
        {
            // Disposing the Stub ends the test, so target 99 is deleted inside the block before
            // that happens.
            using (Stub stub = new Stub())
            {
                stub.SignIn("demo", "demo");
                TestEnv.NewUser();
                TestEnv.SeedTargets();
                // a last target whose plug-in is missing
                DC.Target.AddTarget(new TargetInfo { Id = 99, Name = "无插件", Status = 1, Address = "", FilePath = "talmeTro.TaskNone.dll", ClassName = "talmeTro.TaskNone", Code = "utf8", Type = "新闻" });
                new WebService.CatchRule().SetCatchRule();
                // This is the stored count for 高铁 before the probe. The last assertion compares
                // against it to show that probing writes nothing to the local store.
                int before = DC.Result.GetResults(100, "高铁", "", "", 1, "").Count;
                using (KeywordAdd f = new KeywordAdd())
                {
                    f.txtKeyword.Text = "高铁";
                    // With autoStart set, showing the form is enough for the probe to run, and the
                    // test clicks nothing.
                    f.autoStart = true;
                    f.Show();
                    // the end comes after both plug-ins have listed their row
                    Assert.True(EngineTests.Wait(() => f.lblDesc.Text.StartsWith("探测完成")));
                    // The count in the label matches the rows in the list view. The target with
                    // the missing dll does not keep the probe from finishing.
                    Assert.Equal("探测完成，共找到 2 条相关信息", f.lblDesc.Text);
                    Assert.Equal(2, f.lvResult.Items.Count);
                    Assert.Equal("高铁新线开通运营", f.lvResult.Items[0].Text);
                    // hasAddNew stays false because a probe does not add the keyword.
                    Assert.False(f.hasAddNew);
                }
                Assert.Equal(before, DC.Result.GetResults(100, "高铁", "", "", 1, "").Count);
                // Target 99 is removed again so later tests in the collection do not see it.
                DC.Target.DelTarget(99);
            }
        }

        [Fact]
        public void Add_manage_and_message_from_the_main_window()
        {
            // boxes.Texts collects the text of each message box shown, newest last, and
            // Boxes.Click presses a control while those boxes are captured.
            using (Stub stub = new Stub())
            using (Boxes boxes = new Boxes())
            {
                // App.Start signs in and returns the main window, and the finally block closes
                // that window even when an assertion fails.
                MainForm main = App.Start("demo", "demo");
                try
                {
                    // add through KeywordAdd: server, local store with tasks, the page's list
                    KeywordAdd add = new KeywordAdd();
                    add.Show();
                    // A comma inside the word is refused with a message box.
                    add.txtKeyword.Text = "高,铁";
                    Boxes.Click(add.Controls.Find("btnAdd", true).Single());
                    Assert.Equal("线索点含有不允许的符号 ", boxes.Texts.Last());
                    add.txtKeyword.Text = "高铁";
                    Boxes.Click(add.Controls.Find("btnAdd", true).Single());
                    // One click on btnAdd reaches the add flag, the static taskListChange flag on
                    // MainForm, the server's keyword list for user 1, the local keyword table, the
                    // task table and the HTML on the main page.
                    Assert.True(add.hasAddNew);
                    Assert.True(MainForm.taskListChange);
                    Assert.Contains(stub.Server.Data.FindUser(1).Keywords, k => k.Name == "高铁");
                    Assert.True(DC.Keyword.CheckInLocal("高铁", 1));
                    Assert.Contains(DC.Task.GetTasks(1), t => t.Keyword == "高铁");
                    // The word may land in either of the two lists on the page, so their HTML is
                    // joined before the search.
                    Assert.Contains("高铁", Handles.MainForm.webBrowser.Document.GetElementById("myKeyList").InnerHtml + Handles.MainForm.webBrowser.Document.GetElementById("keywordList").InnerHtml);

                    // pause, then delete, in KeywordManage: server first, then the store
                    KeywordManage manage = new KeywordManage();
                    manage.Show();
                    ListView list = App.Find<ListView>(manage);
                    // Checking the row is what selects it for btnStop and btnDel. It is checked
                    // again before the delete.
                    list.Items.Cast<ListViewItem>().Single(i => i.Text == "高铁").Checked = true;
                    Boxes.Click(manage.Controls.Find("btnStop", true).Single());
                    // Status 0 marks the word as paused, both on the server and in the local
                    // store.
                    Assert.Equal(0, stub.Server.Data.FindUser(1).Keywords.Single(k => k.Name == "高铁").Status);
                    Assert.Equal(0, DC.Keyword.GetKeywords(KeywordStatus.All, 1).Single(k => k.Name == "高铁").Status);
                    list.Items.Cast<ListViewItem>().Single(i => i.Text == "高铁").Checked = true;
                    Boxes.Click(manage.Controls.Find("btnDel", true).Single());
                    Assert.DoesNotContain(stub.Server.Data.FindUser(1).Keywords, k => k.Name == "高铁");
                    Assert.False(DC.Keyword.CheckInLocal("高铁", 1));
                    // hasChange is set on the form once it has changed the keyword list.
                    Assert.True(manage.hasChange);
                    manage.Close();

                    // messages to peers
                    SendMsg msg = new SendMsg();
                    // userId picks the receiving peer. With the stub data, user 3 answers that
                    // demo is on its blacklist and user 2 accepts the message.
                    msg.userId = 3;
                    msg.Show();
                    Boxes.Click(msg.Controls.Find("btnSend", true).Single());
                    Assert.Equal("私信内容不能为空 ", boxes.Texts.Last());
                    msg.txtContent.Text = "你好";
                    Boxes.Click(msg.Controls.Find("btnSend", true).Single());
                    Assert.Equal("发送失败，您在对方黑名单里", boxes.Texts.Last());
                    msg.userId = 2;
                    Boxes.Click(msg.Controls.Find("btnSend", true).Single());
                    Assert.Equal("发送成功 ", boxes.Texts.Last());
                    // The last message stored on the stub server carries the text that was typed.
                    Assert.Equal("你好", stub.Server.Data.Messages.Last().Content);
                }
                finally
                {
                    App.Close(main);
                }
            }
        }
    }
}
