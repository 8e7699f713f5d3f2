/*
 * Runs the background polling loop that starts the user's monitoring tasks. Each pass fetches the
 * task list, skips tasks that the shared TaskManage already holds, and loads each remaining task's
 * plugin assembly from the Tasks folder beside the executable. It creates the named class as an
 * ITask, wires it to the shared state, waits while the running count is at the MaxThreadCount cap,
 * then registers the task and starts it on its own thread. The static MainForm.taskListChange flag
 * forces a refetch, and status updates reach the form only through BeginInvoke. Start blocks until
 * TM.IsStop is set, so it must run off the UI thread.
 */
using System;
using System.Collections.Generic;
using talmeTro.DataModel;
using talmeTro.DataCenter;
using System.Threading;
using System.Configuration;
using talmeTro.Affairs;
using System.IO;
using System.Reflection;
using Constants = talmeTro.DataModel.Constants;

namespace talmeTro
{
    public class Task
    {
        /// <summary>
        /// Static, so every Task instance and every plugin it starts share this one manager; its
        /// Tasks count gates concurrency and its IsStop flag ends the loop.
        /// </summary>
        public static TaskManage TM = new TaskManage();

        private MainForm main;

        public Task(MainForm m)
        {
            this.main = m;
        }

        public void Start()
        {
            // This first fetch sits outside the try, so a failure here leaves Start instead of
            // being logged.
            IList<TaskInfo> tasks = DataCenter.Task.GetTasks(CurrentUser.UserId);
            while (true)
            {
                try
                {
                    if (TM.IsStop)
                        break;
                    // Another part of the program raises this flag; the list is refetched and the
                    // flag is cleared before the pass.
                    if (MainForm.taskListChange)
                    {
                        tasks = DataCenter.Task.GetTasks(CurrentUser.UserId);
                        MainForm.taskListChange = false;
                    }
                    foreach (var item in tasks)
                    {
                        // Abandons the current pass, so the new list is read after the period
                        // sleep.
                        if (MainForm.taskListChange)
                            break;
                        FlushClient client = main.SetStatusCount;
                        // BeginInvoke needs a window handle, so status updates are skipped until
                        // the form's handle exists.
                        if (main.IsHandleCreated) main.BeginInvoke(client);
                        // 该任务还未存在于正在执行的线程中，才开启执行
                        if (TM.CheckTaskExist(item))
                            continue;
                        // Example: with FilePath " Foo.dll ", the path becomes the executable's
                        // folder followed by \Tasks\Foo.dll.
                        string TaskPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Tasks", item.FilePath.Trim());
                        if (!File.Exists(TaskPath))
                        {
                            Log.Write("找不到文件：" + item.FilePath);
                        }
                        else
                        {
                            Assembly ad;
                            try
                            {
                                // On failure the item is skipped without being added to TM, so it
                                // is tried again on the next pass.
                                ad = Assembly.LoadFile(TaskPath);
                            }
                            catch
                            {
                                Log.Write(DateTime.Now.ToString() + "-" + TaskPath + "类型错误！");
                                continue;
                            }

                            ITask task;
                            try
                            {
                                // CreateInstance returns null for an unknown type, and the as cast
                                // gives null for a class that is not an ITask; the null check
                                // below covers both cases.
                                task = ad.CreateInstance(item.ClassName.Trim()) as ITask;
                            }
                            catch
                            {
                                Log.Write(DateTime.Now.ToString() + "-" + item.ClassName.Trim() + "类名错误！");
                                continue;
                            }
                            if (task == null)
                            {
                                Log.Write(DateTime.Now.ToString() + "-" + item.ClassName.Trim() + "类名错误！");
                                continue;
                            }
                            task.task = item;
                            task.MyTaskManage = TM;
                            task.NewResultCount = MainForm.NewResultCount;
                            task.accessType = Constants.AccessType.Database;
                            string max = "";
                            try
                            {
                                // A missing key gives null, which TryParse rejects. So missing or
                                // "abc" gives a cap of 2, and "4" gives 4.
                                max = ConfigurationManager.AppSettings["MaxThreadCount"];
                            }
                            catch
                            {
                                max = "2";
                            }
                            int maxint = 2;
                            if (!int.TryParse(max, out maxint))
                                maxint = 2;
                            // Polls once a second until the count falls below the cap or a stop is
                            // asked for; only code outside this method can lower the count. After a
                            // stop no further task is started.
                            if (TM.Tasks.Count >= maxint)
                            {
                                while (TM.Tasks.Count >= maxint && !TM.IsStop)
                                {
                                    Sleep(1000);
                                }
                            }
                            if (TM.IsStop)
                                break;
                            // Registered before the thread starts, so the count and CheckTaskExist
                            // already include it on later passes.
                            TM.AddTask(item);
                            FlushClient1 client1 = main.SetStatusMes;
                            if (main.IsHandleCreated) main.BeginInvoke(client1, item.Keyword + "@" + item.Type);
                            Thread t = new Thread(task.TaskExec);
                            // ManagedThreadId is assigned when the Thread object is built, so it
                            // is available before Start.
                            task.ThreadId = t.ManagedThreadId;
                            task.CurrThread = t;
                            t.Start();
                        }
                    }
                    if (TM.IsStop)
                        break;
                    // Period is given in seconds and defaults to 10; for example, "30" gives a
                    // 30000 ms sleep.
                    int waitS = 10;
                    if (!int.TryParse(ConfigurationManager.AppSettings["Period"], out waitS))
                        waitS = 10;
                    Sleep(waitS * 1000);
                }
                catch (Exception ex)
                {
                    string str = "异常出现在[TaskStart@{0}@{1}]，异常信息：{2}";
                    Log.Write(String.Format(str, ex.Source, ex.TargetSite, ex.Message));
                }
            }
        }

        /// <summary>
        /// Logs and swallows any exception from Thread.Sleep, so the loop keeps running.
        /// </summary>
        private void Sleep(int time)
        {
            try
            {
                Thread.Sleep(time);
            }
            catch (Exception ex)
            {
                string str = "异常出现在[TaskSleep(" + time + ")@{0}@{1}]，异常信息：{2}";
                Log.Write(String.Format(str, ex.Source, ex.TargetSite, ex.Message));
            }
        }

        /// <summary>
        /// Signatures match SetStatusCount and SetStatusMes so those methods can be passed to
        /// BeginInvoke.
        /// </summary>
        private delegate void FlushClient();
        private delegate void FlushClient1(string str);
    }
}
