/*
 * Exercises the HTML pages shown in the app's browser windows against the stub server. It covers
 * deleting a post from the user page, the VIP pay page, the VIP window opened from the main page,
 * the keyword, news, help and weibo links, and result paging. OpenPage loads one server page into
 * a Browser form and waits for DocumentCompleted, and StartWithResults replaces demo's stored
 * results before signing in. Clicks are raised on HTML elements found by name or id, and the
 * windows they open are found among Application.OpenForms.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using talmeTro.DataModel;
using talmeTro.StubServer;
using Xunit;
using DC = talmeTro.DataCenter;

namespace talmeTro.Tests
{
    [Collection("stub")]
    public class PageTests
    {
        /// <summary>
        /// Builds the URL with RequestUrlBuilder from the page, the action and the name=value
        /// pairs, then shows a Browser form. It returns the form once the first document has
        /// completed, and the caller disposes it.
        /// </summary>
        static Browser OpenPage(string page, string action, params string[] pairs)
        {
            Browser b = new Browser();
            bool done = false;
            // The handler is attached before Url is set, so an early completion is not missed.
            b.webBrowser1.DocumentCompleted += delegate { done = true; };
            b.webBrowser1.Url = new Uri(WebService.Request.RequestUrlBuilder(page, action, pairs));
            b.Show();
            Assert.True(EngineTests.Wait(() => done));
            return b;
        }

        /// <summary>demo's local store holds just these results; then demo signs in</summary>
        static MainForm StartWithResults(params ResultInfo[] results)
        {
            DC.User.AddUser(new UserInfo { UserId = 1, UserName = "demo", Photo = "" });
            CurrentUser.UserId = 1;
            // Earlier tests may have left results for user 1, so these are deleted before the
            // given ones are added.
            DC.Result.DeleteResultByUserId(1);
            foreach (ResultInfo r in results) DC.Result.AddResult(r);
            return App.Start("demo", "demo");
        }

        [Fact]
        public void Delcontent_deletes_a_post_everywhere_and_goes_back()
        {
            using (Stub stub = new Stub())
            using (Boxes boxes = new Boxes())
            {
                User demo = stub.Server.Data.FindUser(1);
                // With both accounts bound, Publish with "sq" leaves two statuses on the stub, as
                // the assertion below shows.
                demo.Sina = "1000000001";
                demo.QQ = "qq0001";
                // SignIn returns the login data, and SetMemberLoginData loads that data into
                // CurrentUser.
                Login.SetMemberLoginData(stub.SignIn("demo", "demo"));
                Assert.Equal("发布成功!", WebService.Content.Publish(new ContentInfo { Content = "要删除的微博", Subject = "", Link = "", Keyword = "", PicUrl = "" }, "sq"));
                Assert.Equal(2, stub.Server.Data.Statuses.Count);
                using (Browser b = OpenPage("pages/user.php", "getByUserId", "uid=1"))
                {
                    // a message box over the page first (Mono's modal loop refreshes the page beneath)
                    MessageBox.Show("先看一眼");
                    EngineTests.Wait(() => false, 500);
                    HtmlElement del = App.Named(b.webBrowser1, "delcontent");
                    bool back = false;
                    // Navigated marks that the page has gone back after the delete.
                    b.webBrowser1.Navigated += delegate { back = true; };
                    del.RaiseEvent("click");
                    // The delete asks for confirmation in its own message box, which Boxes
                    // answers. That box is the second one, after the box shown above.
                    Assert.Equal(new[] { "先看一眼", "您确定要删除该条微博信息？" }, boxes.Texts);
                    Assert.True(EngineTests.Wait(() => back && App.Named(b.webBrowser1, "delcontent") == null));
                }
                // Both the server's post record and its platform statuses are gone.
                Assert.Empty(stub.Server.Data.Posts);
                Assert.Empty(stub.Server.Data.Statuses);
            }
        }

        [Fact]
        public void Vip_page_opens_PayInfo_which_answers_unpaid()
        {
            using (Stub stub = new Stub())
            {
                Login.SetMemberLoginData(stub.SignIn("demo", "demo"));
                PayInfo seen = null;
                // The callback returns false until the PayInfo page has its paystatus element. It
                // then keeps the window in seen and closes it.
                App.OnOpen<PayInfo>(p =>
                {
                    if (p.webBrowser1.Document == null || p.webBrowser1.Document.GetElementById("paystatus") == null) return false;
                    seen = p;
                    p.Close();
                    return true;
                });
                using (Browser b = OpenPage("pages/viprank.php", "pay"))
                {
                    HtmlElement trade = b.webBrowser1.Document.All.Cast<HtmlElement>().First(h => h.Name == "trade_type");
                    // Clicking the trade_type input is what opens PayInfo for the chosen rank.
                    trade.RaiseEvent("click");
                }
                Assert.NotNull(seen);
                // paySuccess stays false and demo's rank on the server stays 0, so opening the pay
                // page does not upgrade the account.
                Assert.False(seen.paySuccess);
                Assert.Contains("pages/vippay.php?action=pay", seen.payUrl);
                Assert.Contains("rank=1", seen.payUrl);
                Assert.Equal(0, stub.Server.Data.FindUser(1).Rank);
            }
        }

        [Fact]
        public void Vip_rank_opens_one_window_after_refresh_ticks()
        {
            using (Stub stub = new Stub())
            {
                MainForm main = App.Start("demo", "demo");
                try
                {
                    // timeCheckNew_Tick is private. It is called three times directly so that
                    // three refreshes have run before the VIP click.
                    System.Reflection.MethodInfo tick = typeof(MainForm).GetMethod("timeCheckNew_Tick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                    for (int i = 0; i < 3; i++) tick.Invoke(main, new object[] { null, EventArgs.Empty });
                    System.Collections.Generic.HashSet<Browser> opened = new System.Collections.Generic.HashSet<Browser>();
                    // A Forms timer ticks only while a message loop pumps, here during the click.
                    // Each tick adds every visible Browser to the set and closes it, which lets
                    // the click return.
                    using (Timer t = new Timer { Interval = 50 })
                    {
                        t.Tick += delegate { foreach (Browser b in Application.OpenForms.OfType<Browser>().Where(b => b.Visible).ToList()) { opened.Add(b); b.Close(); } };
                        t.Start();
                        Handles.MainForm.webBrowser.Document.GetElementById("vipRank").RaiseEvent("click");
                    }
                    // Single shows that exactly one window opened, despite the earlier ticks.
                    Assert.Equal("升级为VIP会员，享受特权(demo)", opened.Single().Text);
                }
                finally
                {
                    App.Close(main);
                }
            }
        }

        [Fact]
        public void Keyword_detail_opens_the_page_of_the_listed_keyword()
        {
            using (Stub stub = new Stub())
            {
                MainForm main = App.Start("demo", "demo");
                try
                {
                    WebBrowser wb = Handles.MainForm.webBrowser;
                    // Clicking the 手机 entry in the main page's list first, and keylist_kw next,
                    // opens the detail page for that word.
                    wb.Document.All.Cast<HtmlElement>().First(h => h.Name == "mykeylist_kw" && h.GetAttribute("n") == "手机").RaiseEvent("click");
                    App.Named(wb, "keylist_kw").RaiseEvent("click");
                    Browser page = Application.OpenForms.OfType<Browser>().Single();
                    Assert.Equal("线索点 手机 -爱可罗", page.Text);
                    // The window title is set at once, but the document title only after the page
                    // loads, hence the wait.
                    Assert.True(EngineTests.Wait(() => page.webBrowser1.Document != null && page.webBrowser1.DocumentTitle == "线索点 手机"));
                    Assert.Contains("国产手机新品发布", page.webBrowser1.Document.Body.InnerText);
                    page.Dispose();
                }
                finally
                {
                    App.Close(main);
                }
            }
        }

        [Fact]
        public void Outside_pages_open_from_the_main_window()
        {
            using (Stub stub = new Stub())
            {
                MainForm main = StartWithResults(new ResultInfo { Subject = "新能源汽车销量再创新高", Link = "http://news.example.com/a/1003.html", Keyword = "新能源", Type = "新闻", UserId = 1, NewsDate = "2026-12-17 11:00:00", Target = "百度新闻", Source = "中新网" });
                try
                {
                    WebBrowser wb = Handles.MainForm.webBrowser;
                    App.Named(wb, "newslink").RaiseEvent("click");
                    Content content = Application.OpenForms.OfType<Content>().Single();
                    // The newslink of the only stored result opens a Content window that loads
                    // that news page.
                    Assert.True(EngineTests.Wait(() => content.webBrowser1.Document != null && content.webBrowser1.DocumentTitle == "新能源汽车销量再创新高"));
                    Assert.Contains("新能源汽车月销量同比增长三成。", content.webBrowser1.Document.Body.InnerText);
                    content.Dispose();

                    // linkHelp_LinkClicked is private and is invoked directly with null sender and
                    // args.
                    typeof(MainForm).GetMethod("linkHelp_LinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(main, new object[] { null, null });
                    wb.Document.GetElementById("weibo").RaiseEvent("click");
                    wb.Document.GetElementById("qq").RaiseEvent("click");
                    Browser[] pages = Application.OpenForms.OfType<Browser>().ToArray();
                    // The wait covers all three pages having body text. Their titles are then
                    // compared in the order the windows opened.
                    Assert.True(EngineTests.Wait(() => pages.All(p => p.webBrowser1.Document != null && p.webBrowser1.Document.Body.InnerText != "")));
                    Assert.Equal(new[] { "使用帮助", "新浪微博", "腾讯微博" }, pages.Select(p => p.webBrowser1.DocumentTitle));
                    foreach (Browser p in pages) p.Dispose();
                }
                finally
                {
                    App.Close(main);
                }
            }
        }

        [Fact]
        public void Result_list_pages_and_shows_nothing_for_an_empty_keyword()
        {
            using (Stub stub = new Stub())
            {
                // Twelve results fall on days i + 10 of the same month, so item 12 is the newest.
                MainForm main = StartWithResults(Enumerable.Range(1, 12).Select(i => new ResultInfo { Subject = "手机新闻" + i, Link = "http://n/" + i, Keyword = "手机", Type = "新闻", UserId = 1, NewsDate = "2026-12-" + (i + 10) + " 08:00:00", Target = "百度新闻", Source = "来源" }).ToArray());
                try
                {
                    main.keyword = "手机";
                    // ListResult redraws the result list and pagination for main.keyword.
                    Handles.MainForm.ListResult();
                    WebBrowser wb = Handles.MainForm.webBrowser;
                    HtmlElement[] links = wb.Document.GetElementById("result").Children.Cast<HtmlElement>().Where(h => h.Name == "newslink").ToArray();
                    // Ten of the twelve links appear on the first page, newest first, and the
                    // pagination offers a page 2.
                    Assert.Equal(10, links.Length);
                    Assert.Equal("http://n/12", links[0].GetAttribute("link"));
                    Assert.Contains("title=\"2\"", wb.Document.GetElementById("pagination").InnerHtml);
                    // For a keyword with no results, both the list and the pagination come out
                    // empty.
                    main.keyword = "没有的词";
                    Handles.MainForm.ListResult();
                    Assert.DoesNotContain("newslink", wb.Document.GetElementById("result").InnerHtml);
                    Assert.Equal("", wb.Document.GetElementById("pagination").InnerHtml);
                }
                finally
                {
                    App.Close(main);
                }
            }
        }
    }
}
