/*
 * Checks the Windows Forms WebBrowser running on the webkit engine chosen through
 * MONO_BROWSER_ENGINE. One test loads a local file and edits its DOM; the other submits the login
 * form against the stub server. Wait pumps the message loop on the test thread so browser events
 * can fire. The App and FansDig tests rely on it as well.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace talmeTro.Tests
{
    /// <summary>The real SWF WebBrowser on the engine stand-in (MONO_BROWSER_ENGINE=webkit).</summary>
    [Collection("stub")]
    public class EngineTests
    {
        static EngineTests()
        {
            // Set in the static constructor so the variable is in place before any member of this
            // class runs, and so before any browser is created here.
            Environment.SetEnvironmentVariable("MONO_BROWSER_ENGINE", "webkit");
        }

        /// <summary>Pumps messages until the condition holds or ten seconds pass.</summary>
        public static bool Wait(Func<bool> done, int ms = 10000)
        {
            Stopwatch w = Stopwatch.StartNew();
            // Polls every 10 ms, pumping messages so DocumentCompleted and other events run on
            // this thread.
            while (!done() && w.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            // Evaluates the condition one last time, so a condition met right at the deadline
            // still counts as success.
            return done();
        }

        static WebBrowser Open(Form f, Uri url)
        {
            WebBrowser wb = new WebBrowser { Dock = DockStyle.Fill };
            f.Controls.Add(wb);
            f.Show();
            bool completed = false;
            // The handler is attached before Url is set, so the completion event cannot fire
            // unseen.
            wb.DocumentCompleted += delegate { completed = true; };
            wb.Url = url;
            Assert.True(Wait(() => completed));
            return wb;
        }

        [Fact]
        public void Local_page_loads_and_its_dom_works()
        {
            string file = Path.GetTempFileName() + ".htm";
            File.WriteAllText(file, "<html><body><div id=\"list\" style=\"display:none\">old</div><a id=\"go\" name=\"newslink\" href=\"#\">x</a></body></html>");
            using (Form f = new Form())
            {
                WebBrowser wb = Open(f, new Uri(file));
                Assert.Equal(new Uri(file), wb.Url);
                HtmlElement list = wb.Document.GetElementById("list");
                // The style reads back normalised, with a space after the colon.
                Assert.Equal("display: none", list.Style);
                list.Style = "display:block";
                Assert.Equal("display: block", list.Style);
                list.InnerHtml = "<a name=\"topword\" n=\"手机\">手机</a>";
                Assert.Equal("<a name=\"topword\" n=\"手机\">手机</a>", list.InnerHtml);
                HtmlElement word = wb.Document.All.Cast<HtmlElement>().Single(h => h.Name == "topword");
                Assert.Equal("手机", word.GetAttribute("n"));
                Assert.Equal("list", word.Parent.Id);

                int clicks = 0;
                word.Click += delegate(object s, HtmlElementEventArgs e) { clicks++; };
                word.RaiseEvent("click");
                word.InvokeMember("click");
                // RaiseEvent and InvokeMember each fire the Click handler once, giving 2.
                Assert.Equal(2, clicks);
            }
        }

        [Fact]
        public void Form_submit_navigates_to_the_answer_page()
        {
            using (Stub stub = new Stub())
            using (Form f = new Form())
            {
                // The stub serves the login page under Config.WebSiteUrl.
                WebBrowser wb = Open(f, new Uri(Affairs.Config.WebSiteUrl + "pages/login.php"));
                wb.Document.All.Cast<HtmlElement>().Single(h => h.Name == "username").SetAttribute("value", "demo");
                wb.Document.All.Cast<HtmlElement>().Single(h => h.Name == "password").SetAttribute("value", "demo");
                bool completed = false;
                // A fresh flag for the navigation that the submit starts. The first handler stays
                // attached, but its flag is no longer read.
                wb.DocumentCompleted += delegate { completed = true; };
                wb.Document.All.Cast<HtmlElement>().Single(h => h.Name == "btnLogin").RaiseEvent("click");
                Assert.True(Wait(() => completed));
                Assert.Contains("\"UserName\":\"demo\"", wb.Document.GetElementById("logininfo").InnerText);
                wb.DocumentText = "<html><body><p id=\"x\">文本</p></body></html>";
                // Setting DocumentText loads the page asynchronously, hence the wait for the
                // element.
                Assert.True(Wait(() => wb.Document.GetElementById("x") != null));
                Assert.Contains("文本", wb.DocumentText);
            }
        }
    }
}
