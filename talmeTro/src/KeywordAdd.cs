/*
 * Adds a keyword for the signed-in user and can first run a quick probe of it. The constructor
 * builds the controls, and when autoStart is set the Shown handler calls Probe. Probe loads one
 * plugin per target, points each one at a shared in-memory TempResultList, runs each on a
 * background thread, and a watcher thread calls Finish after joining them all. Results and the
 * finish notice come back through BeginInvoke to ShowResult and ShowFinish. btnAdd_Click validates
 * the name, registers it with the web service and then the local store, refreshes the main
 * window's list and closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using talmeTro.Affairs;
using talmeTro.DataModel;
using Constants = talmeTro.DataModel.Constants;
using Message = talmeTro.Affairs.Message;

namespace talmeTro
{
    /// <summary>
    /// 添加线索点；autoStart时先用各搜索插件立即探测（结果只在内存中）
    /// </summary>
    public class KeywordAdd : Skin.SubForm
    {
        public System.Windows.Forms.TextBox txtKeyword;
        public Label lblDesc;
        /// <summary>
        /// Read only by the Shown handler, so it must be set before the form is shown.
        /// </summary>
        public bool autoStart;
        /// <summary>
        /// Becomes true only after a successful add, so a caller can read it once the dialog
        /// closes.
        /// </summary>
        public bool hasAddNew;
        public ListView lvResult;
        private readonly Skin.Button btnAdd = new Skin.Button();
        /// <summary>
        /// Each Probe call replaces this list, and ShowFinish reads its count.
        /// </summary>
        private TempResultList tempResultList;

        private delegate void FlushClient(ResultInfo result);
        private delegate void FlushClient1();

        public KeywordAdd()
        {
            txtKeyword = new System.Windows.Forms.TextBox { Name = "txtKeyword", Location = new Point(70, 12), Width = 260 };
            lblDesc = new Label { Name = "lblDesc", Location = new Point(12, 44), Size = new Size(560, 20), BackColor = Color.Transparent, Text = "输入您要关注的线索点，如公司名、产品名、人名等" };
            btnAdd.Caption = "添加关注";
            btnAdd.Name = "btnAdd";
            btnAdd.BackColor = Color.SteelBlue;
            btnAdd.ForeColor = Color.White;
            btnAdd.Size = new Size(90, 24);
            btnAdd.Location = new Point(344, 10);
            btnAdd.Click += new EventHandler(this.btnAdd_Click);
            lvResult = new ListView { Name = "lvResult", View = View.Details, FullRowSelect = true, Location = new Point(12, 70), Size = new Size(560, 250) };
            lvResult.Columns.Add("标题", 330);
            lvResult.Columns.Add("来源", 100);
            lvResult.Columns.Add("时间", 120);
            panelm.Controls.Add(new Label { Text = "线索点", Location = new Point(12, 15), AutoSize = true, BackColor = Color.Transparent });
            panelm.Controls.Add(txtKeyword);
            panelm.Controls.Add(btnAdd);
            panelm.Controls.Add(lblDesc);
            panelm.Controls.Add(lvResult);
            NeedMax = false;
            BorderWidth = 600;
            BorderHeight = 400;
            FormTitle = "添加线索点";
            Text = "添加线索点";
            // Probe runs after Shown, so the handle already exists and the probe callbacks'
            // BeginInvoke calls can post to the form.
            Shown += delegate { if (autoStart) Probe(); };
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Trims the name and removes every space, e.g. " ab c " becomes "abc", while Probe
            // only trims.
            string name = txtKeyword.Text.Trim().Replace(" ", "");
            if (name == "")
            {
                Message.ShowMessage("请输入线索点 ");
                return;
            }
            if (Method.CheckKeyHasMark(name))
            {
                Message.ShowMessage("线索点含有不允许的符号 ");
                return;
            }
            // Only this user's local keywords are checked here.
            if (DataCenter.Keyword.CheckInLocal(name, CurrentUser.UserId))
            {
                Message.ShowMessage("该线索点您已经关注过了 ");
                return;
            }
            KeywordInfo info = new KeywordInfo { Name = name, Status = (byte)Constants.KeywordStatus.Open, Hidden = 0, NewCount = 0, UserId = CurrentUser.UserId };
            // The server is asked first; the local store changes only after it accepts the name.
            if (!WebService.Keyword.AddMyKeyword(info))
            {
                Message.ShowMessage("添加失败，您的线索点可能已达上限，或网络暂时不通 ");
                return;
            }
            DataCenter.Keyword.AddKeyword(info);
            hasAddNew = true;
            Handles.MainForm.ListMyKeywords();
            MainForm.taskListChange = true;
            Message.ShowMessage("添加成功 ");
            Close();
        }

        /// <summary>
        /// 线索点探测器：每个搜索插件搜一次，结果放在同一个TempResultList里，所有任务结束后Finish
        /// </summary>
        public void Probe()
        {
            string name = txtKeyword.Text.Trim();
            lvResult.Items.Clear();
            tempResultList = new TempResultList();
            // These callbacks run on plugin threads, and results are dropped if the form has no
            // handle.
            tempResultList.AddDelegate += delegate(ResultInfo r) { if (IsHandleCreated) BeginInvoke(new FlushClient(ShowResult), r); };
            tempResultList.FinishDelegate += delegate { if (IsHandleCreated) BeginInvoke(new FlushClient1(ShowFinish)); };
            IList<TargetInfo> targets = DataCenter.Target.GetTargets();
            string dir = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Tasks");
            List<Thread> threads = new List<Thread>();
            foreach (TargetInfo t in targets)
            {
                ITask task;
                try
                {
                    // A type that does not implement ITask gives null through the as cast; load
                    // errors are logged, and in both cases the target is skipped.
                    task = Assembly.LoadFile(Path.Combine(dir, t.FilePath.Trim())).CreateInstance(t.ClassName.Trim()) as ITask;
                }
                catch (Exception ex)
                {
                    Log.Write("探测插件加载失败：" + t.FilePath + " " + ex.Message);
                    task = null;
                }
                if (task == null) continue;
                TaskInfo ts = new TaskInfo();
                ts.Keyword = name;
                ts.Target = t.Name;
                ts.Type = t.Type;
                ts.Last = "";
                ts.UserId = CurrentUser.UserId;
                ts.Name = name + "@" + t.Name;
                // The {$keyword} placeholder in the target address is replaced with the name
                // encoded by Method.EnCode using the target's code.
                ts.Address = t.Address.Replace("{$keyword}", Method.EnCode(name, t.Code.Trim()));
                task.task = ts;
                task.accessType = Constants.AccessType.Memory;
                task.TempResultList = tempResultList;
                // Background threads do not keep the process alive after the window closes.
                threads.Add(new Thread(task.TaskExec) { IsBackground = true });
                threads[threads.Count - 1].Start();
            }
            // The watcher joins the threads one by one and then calls Finish; with no plugin
            // loaded, Finish runs at once.
            new Thread(delegate() { threads.ForEach(th => th.Join()); tempResultList.Finish(); }) { IsBackground = true }.Start();
        }

        private void ShowResult(ResultInfo r)
        {
            lvResult.Items.Add(new ListViewItem(new[] { r.Subject, r.Source, r.NewsDate }));
        }

        private void ShowFinish()
        {
            // Shows the total count held in the shared list once all plugin threads have ended.
            lblDesc.Text = "探测完成，共找到 " + tempResultList.GetCount() + " 条相关信息";
        }
    }
}
