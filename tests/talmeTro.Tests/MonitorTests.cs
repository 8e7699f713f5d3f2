/*
 * Runs Task's monitoring loop against the stub server and checks what the loop stores. Keywords
 * prepares each test with a sign-in, a fresh local user, the seed targets, the catch rules and the
 * keywords. The loop runs on its own thread and is ended through the static Task.TM.IsStop flag.
 * Tests clear that flag before a start and set it when done, and they read Task.TM.Tasks to see
 * which tasks are still running. The last test calls the Google news plug-in's private ConvertDate
 * through reflection.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using talmeTro.DataModel;
using talmeTro.DataModel.Constants;
using Xunit;
using DC = talmeTro.DataCenter;

namespace talmeTro.Tests
{
    [Collection("stub")]
    public class MonitorTests
    {
        /// <summary>demo signed in, a new local user with the seed targets, the catch rules read and these keywords added in order</summary>
        static int Keywords(Stub stub, params string[] names)
        {
            stub.SignIn("demo", "demo");
            int uid = TestEnv.NewUser();
            TestEnv.SeedTargets();
            Assert.True(new WebService.CatchRule().SetCatchRule());
            // Keywords are added in the order given. The slot test relies on this, because it
            // depends on which keyword is newest.
            foreach (string name in names) DC.Keyword.AddKeyword(new KeywordInfo { Name = name, Status = 1, UserId = uid });
            return uid;
        }

        [Fact]
        public void Loop_runs_both_plugins_saves_new_results_once_and_stops()
        {
            using (Stub stub = new Stub())
            {
                int uid = Keywords(stub, "手机");
                int notices = 0;
                // Interlocked is used because the notice fires on the loop's thread while the test
                // thread reads the counter.
                HasNewCountDelegate count = delegate { Interlocked.Increment(ref notices); };
                MainForm.NewResultCount.HasNewCountDelegate += count;
                // IsStop is static and an earlier test may have left it true, so it is cleared
                // before the loop starts.
                Task.TM.IsStop = false;
                MainForm main = new MainForm();
                // Reading Handle forces the form's window handle to be created without showing the
                // form.
                IntPtr handle = main.Handle;
                System.Windows.Forms.Label scans = (System.Windows.Forms.Label)main.Controls.Find("lblScanCount", true).Single();
                Thread loop = new Thread(new Task(main).Start);
                loop.Start();
                try
                {
                    int total = 0;
                    // the second pass has started, and no task of either pass is still running
                    Assert.True(EngineTests.Wait(() => int.Parse(scans.Text) >= 3 && Task.TM.Tasks.Count == 0, 20000));
                    DC.Result.GetResultsByPage(0, "手机", uid, 1, 50, TargetType.NEWS, ref total);
                    // The range 3 to 6 allows each of the three items to be saved either once or
                    // twice, once per plug-in.
                    Assert.InRange(total, 3, 6);
                    // and over the same pages it saves nothing new
                    int firstCount = total;
                    EngineTests.Wait(() => false, 2000);
                    var all = DC.Result.GetResultsByPage(0, "手机", uid, 1, 50, "", ref total);
                    Assert.Equal(firstCount, total);

                    // both plug-ins find the same three items; the exists check keeps most repeats out
                    Assert.Equal(3, all.Select(r => r.Subject).Distinct().Count());
                    ResultInfo first = all.First(r => r.Subject == "国产手机新品发布 续航大幅提升");
                    Assert.Equal("新华网", first.Source);
                    Assert.Equal(TargetType.NEWS, first.Type);
                    // The stored link keeps its query string exactly as found.
                    Assert.Equal("http://news.example.com/a/1001.html?from=search&id=1", first.Link);
                    Assert.StartsWith("2026-12-17", first.NewsDate);
                    // The keyword's NewCount equals the number of rows stored for it.
                    Assert.Equal(all.Count, DC.Keyword.GetKeywords(KeywordStatus.All, uid).Single().NewCount);
                    Assert.InRange(notices, 1, 2);
                    // Every task has its Last field filled after running.
                    Assert.All(DC.Task.GetTasks(uid), t => Assert.NotEqual("", t.Last));
                }
                finally
                {
                    Task.TM.IsStop = true;
                    // The event is static, so the handler is removed to keep later runs from
                    // bumping this counter.
                    MainForm.NewResultCount.HasNewCountDelegate -= count;
                }
                // the loop sees IsStop after its current period
                Assert.True(loop.Join(15000));

                // start and stop as the 情报机 button does, each stop while the loop sleeps between passes
                System.Windows.Forms.Label status = (System.Windows.Forms.Label)main.Controls.Find("lblRunStatus", true).Single();
                // Thirty start and stop rounds each stop while the thread sleeps with no task
                // running. They check that Stop ends the thread every time and reports success in
                // lblRunStatus.
                for (int round = 0; round < 30; round++)
                {
                    main.Start();
                    // TaskThread is private, so reflection reads the thread that Start created for
                    // this round.
                    Thread t = (Thread)typeof(MainForm).GetField("TaskThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
                    Assert.True(EngineTests.Wait(() => t.ThreadState == ThreadState.WaitSleepJoin && Task.TM.Tasks.Count == 0));
                    main.Stop();
                    Assert.True(EngineTests.Wait(() => status.Text == "停止任务成功！" && !t.IsAlive));
                    // The status text is cleared so that the next round's wait has to see a new
                    // success text.
                    status.Text = "";
                }
                // and after a restart new items are still stored
                stub.Server.Data.News.Insert(0, new StubServer.News { Title = "手机新品今日开售", Source = "新华网", Summary = "手机", Date = DateTime.Now.ToString("yyyy-MM-dd HH:mm"), Link = "http://news.example.com/a/1008.html" });
                main.Start();
                int stored = 0;
                Assert.True(EngineTests.Wait(() => DC.Result.GetResultsByPage(0, "手机", uid, 1, 50, "", ref stored).Any(r => r.Subject == "手机新品今日开售")));
                // Setting IsStop lets the restarted loop end. The Stub is disposed right after.
                Task.TM.IsStop = true;
            }
        }

        [Fact]
        public void Stop_while_waiting_for_a_free_slot_starts_no_further_task()
        {
            using (Stub stub = new Stub())
            {
                // newest keyword first: 新能源's two tasks take both slots, 手机's wait
                int uid = Keywords(stub, "手机", "新能源");
                // a loop that an earlier test stopped sees its stop first
                Assert.True(EngineTests.Wait(() => Task.TM.Tasks.Count == 0));
                EngineTests.Wait(() => false, 2000);
                Task.TM.IsStop = false;
                MainForm main = new MainForm();
                IntPtr handle = main.Handle;
                Thread loop = new Thread(new Task(main).Start);
                // The lock on stub.Server.Data is held through the start and the stop, which keeps
                // the two running tasks from finishing before IsStop is set.
                lock (stub.Server.Data)
                {
                    loop.Start();
                    Assert.True(EngineTests.Wait(() => Task.TM.Tasks.Count == 2));
                    EngineTests.Wait(() => false, 1500);
                    Task.TM.IsStop = true;
                }
                Assert.True(loop.Join(15000));
                Assert.True(EngineTests.Wait(() => Task.TM.Tasks.Count == 0));
                int total = 0;
                // 新能源's tasks complete once the lock is released and save results. 手机's tasks
                // never started, so nothing is stored for that keyword.
                Assert.NotEmpty(DC.Result.GetResultsByPage(0, "新能源", uid, 1, 50, "", ref total));
                Assert.Empty(DC.Result.GetResultsByPage(0, "手机", uid, 1, 50, "", ref total));
                main.Dispose();
            }
        }

        [Fact]
        public void Google_item_with_no_relative_time_is_dated_now()
        {
            // The plug-in dll is loaded from the Tasks folder under the test's base directory, and
            // its private static ConvertDate is found through reflection.
            Type google = Assembly.LoadFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tasks", "talmeTro.TaskGoogleNews.dll")).GetType("talmeTro.TaskGoogleNews");
            MethodInfo convert = google.GetMethod("ConvertDate", BindingFlags.NonPublic | BindingFlags.Static);
            // "5" with 分钟 yields a time about five minutes back. The range allows one minute on
            // either side.
            Assert.InRange(DateTime.Parse((string)convert.Invoke(null, new object[] { "5", "分钟" })), DateTime.Now.AddMinutes(-6), DateTime.Now.AddMinutes(-4));
            // An empty number and an empty unit yield the current time, within the last minute.
            Assert.InRange(DateTime.Parse((string)convert.Invoke(null, new object[] { "", "" })), DateTime.Now.AddMinutes(-1), DateTime.Now);
        }
    }
}
