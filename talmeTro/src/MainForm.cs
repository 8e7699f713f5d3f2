/*
 * Hosts the main window: a modal sign-in runs first, and only after it succeeds does the form copy
 * the server's keywords into the local store, seed monitoring targets when none exist, and load a
 * local HTML template into the embedded browser. The form stays hidden until that page finishes
 * loading. A background Task runs on a thread created by Start, and both Stop and closing the form
 * go through CheckStop, which polls until that thread ends. New results are signalled through the
 * static NewResultCount delegate, marshalled to the UI thread, used to refresh the page, and make
 * the tray icon blink until it is clicked. Page-side work goes through Handles.MainForm, which is
 * handed this form and its browser during load.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Threading;

using talmeTro.DataModel;
using talmeTro.Handles;
using talmeTro.WebService;
using talmeTro.DataCenter;
using Constants = talmeTro.DataModel.Constants;
using Config = talmeTro.Affairs.Config;

namespace talmeTro
{
    /// <summary>
    /// Inherits the panels panelt, panelb and panelm from Skin.MainForm; the designer code places
    /// its controls on those.
    /// </summary>
    public class MainForm : Skin.MainForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblScanCount;
        private System.Windows.Forms.Label lblRunStatus;
        private System.Windows.Forms.LinkLabel linkAd;
        private System.Windows.Forms.Timer timeCheckNew;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 打开主面板ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 退出ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 微博快发ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 设置ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 关于ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.LinkLabel linkHelp;
        private System.Windows.Forms.Timer timerShowIcon;
        private System.Windows.Forms.ToolStripMenuItem 热点风云榜ToolStripMenuItem;
        private System.Windows.Forms.Label lblOpenSetting;

        public int rows;
        /// <summary>
        /// Assigned only by Start, so TaskThread stays null until monitoring is first started, and
        /// CheckStop then skips the wait loop.
        /// </summary>
        private Task task;
        private System.Threading.Thread TaskThread;

        static readonly object lokhelper = new object();

        /// <summary>
        /// Makes DocumentCompleted do page setup and the first Show once only, not on later
        /// navigations of the browser.
        /// </summary>
        bool isFirstLoad = true;

        public static bool taskListChange = false;
        /// <summary>
        /// HasNewCountNotify refreshes the result list only while this is empty or on first use.
        /// </summary>
        public string keyword = "";
        public int pageIndex = 1;
        public int pageSize = 10;
        public string type = "";

        /// <summary>
        /// Static so code outside this form can raise new-result notices; MainForm_Load subscribes
        /// to it.
        /// </summary>
        public static NewResultCount NewResultCount = new NewResultCount();

        /// <summary>
        /// Loaded once from Template\Image beside the executable. The blink compares against these
        /// exact instances, and the startup icon comes from resources instead, so the first blink
        /// tick always switches to iconNotify.
        /// </summary>
        private Icon iconNormal = new Icon(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Template", "Image", "normal.ico"));
        private Icon iconNotify = new Icon(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Template", "Image", "notify.ico"));

        public MainForm()
        {
            InitializeComponent();

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. timeCheckNew fires every 600000 ms (ten minutes) once enabled in
        /// MainForm_Load, and timerShowIcon toggles the tray icon every 500 ms while enabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.label1 = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblScanCount = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblRunStatus = new System.Windows.Forms.Label();
            this.linkAd = new System.Windows.Forms.LinkLabel();
            this.timeCheckNew = new System.Windows.Forms.Timer(this.components);
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.微博快发ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.热点风云榜ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.打开主面板ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.关于ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.退出ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.linkHelp = new System.Windows.Forms.LinkLabel();
            this.timerShowIcon = new System.Windows.Forms.Timer(this.components);
            this.lblOpenSetting = new System.Windows.Forms.Label();
            this.panelb.SuspendLayout();
            this.panelm.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelt
            // 
            this.panelt.Size = new System.Drawing.Size(960, 31);
            // 
            // panelb
            // 
            this.panelb.Controls.Add(this.lblOpenSetting);
            this.panelb.Controls.Add(this.linkHelp);
            this.panelb.Controls.Add(this.linkAd);
            this.panelb.Controls.Add(this.lblRunStatus);
            this.panelb.Controls.Add(this.label4);
            this.panelb.Controls.Add(this.lblScanCount);
            this.panelb.Controls.Add(this.lblVersion);
            this.panelb.Controls.Add(this.label1);
            this.panelb.Location = new System.Drawing.Point(10, 633);
            this.panelb.Size = new System.Drawing.Size(960, 37);
            // 
            // panelm
            // 
            this.panelm.Controls.Add(this.webBrowser1);
            this.panelm.Size = new System.Drawing.Size(976, 602);
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(976, 602);
            this.webBrowser1.TabIndex = 0;
            this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(3, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "主程序版本：";
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.Location = new System.Drawing.Point(75, 13);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(53, 12);
            this.lblVersion.TabIndex = 1;
            this.lblVersion.Text = "1.0.2.23";
            // 
            // lblScanCount
            // 
            this.lblScanCount.AutoSize = true;
            this.lblScanCount.BackColor = System.Drawing.Color.Transparent;
            this.lblScanCount.Location = new System.Drawing.Point(186, 13);
            this.lblScanCount.Name = "lblScanCount";
            this.lblScanCount.Size = new System.Drawing.Size(11, 12);
            this.lblScanCount.TabIndex = 3;
            this.lblScanCount.Text = "0";
            this.lblScanCount.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(196, 14);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 12);
            this.label4.TabIndex = 4;
            this.label4.Text = "实时监控状态：";
            // 
            // lblRunStatus
            // 
            this.lblRunStatus.AutoSize = true;
            this.lblRunStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblRunStatus.Location = new System.Drawing.Point(280, 14);
            this.lblRunStatus.Name = "lblRunStatus";
            this.lblRunStatus.Size = new System.Drawing.Size(77, 12);
            this.lblRunStatus.TabIndex = 5;
            this.lblRunStatus.Text = "任务尚未启动";
            // 
            // linkAd
            // 
            this.linkAd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.linkAd.BackColor = System.Drawing.Color.Transparent;
            this.linkAd.LinkColor = System.Drawing.Color.DimGray;
            this.linkAd.Location = new System.Drawing.Point(375, 13);
            this.linkAd.Name = "linkAd";
            this.linkAd.Size = new System.Drawing.Size(500, 12);
            this.linkAd.TabIndex = 7;
            this.linkAd.TabStop = true;
            this.linkAd.Text = "国内性价比最高的个性化软件、网站定制开发平台";
            this.linkAd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.linkAd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAd_LinkClicked);
            // 
            // timeCheckNew
            // 
            this.timeCheckNew.Interval = 600000;
            this.timeCheckNew.Tick += new System.EventHandler(this.timeCheckNew_Tick);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.notifyIcon1.BalloonTipText = "欢迎使用爱可罗";
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "爱可罗";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.Click += new System.EventHandler(this.notifyIcon1_Click);
            this.notifyIcon1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.微博快发ToolStripMenuItem,
            this.热点风云榜ToolStripMenuItem,
            this.toolStripSeparator1,
            this.打开主面板ToolStripMenuItem,
            this.设置ToolStripMenuItem,
            this.关于ToolStripMenuItem,
            this.toolStripSeparator2,
            this.退出ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(153, 170);
            // 
            // 微博快发ToolStripMenuItem
            // 
            this.微博快发ToolStripMenuItem.Name = "微博快发ToolStripMenuItem";
            this.微博快发ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.微博快发ToolStripMenuItem.Text = "微博快发";
            this.微博快发ToolStripMenuItem.Click += new System.EventHandler(this.微博快发ToolStripMenuItem_Click);
            // 
            // 热点风云榜ToolStripMenuItem
            // 
            this.热点风云榜ToolStripMenuItem.Name = "热点风云榜ToolStripMenuItem";
            this.热点风云榜ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.热点风云榜ToolStripMenuItem.Text = "热点风云榜";
            this.热点风云榜ToolStripMenuItem.Click += new System.EventHandler(this.热点风云榜ToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
            // 
            // 打开主面板ToolStripMenuItem
            // 
            this.打开主面板ToolStripMenuItem.Name = "打开主面板ToolStripMenuItem";
            this.打开主面板ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.打开主面板ToolStripMenuItem.Text = "打开主面板";
            this.打开主面板ToolStripMenuItem.Click += new System.EventHandler(this.打开主面板ToolStripMenuItem_Click);
            // 
            // 设置ToolStripMenuItem
            // 
            this.设置ToolStripMenuItem.Name = "设置ToolStripMenuItem";
            this.设置ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.设置ToolStripMenuItem.Text = "系统设置";
            this.设置ToolStripMenuItem.Click += new System.EventHandler(this.设置ToolStripMenuItem_Click);
            // 
            // 关于ToolStripMenuItem
            // 
            this.关于ToolStripMenuItem.Name = "关于ToolStripMenuItem";
            this.关于ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.关于ToolStripMenuItem.Text = "关于";
            this.关于ToolStripMenuItem.Click += new System.EventHandler(this.关于ToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(149, 6);
            // 
            // 退出ToolStripMenuItem
            // 
            this.退出ToolStripMenuItem.Name = "退出ToolStripMenuItem";
            this.退出ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.退出ToolStripMenuItem.Text = "退出";
            this.退出ToolStripMenuItem.Click += new System.EventHandler(this.退出ToolStripMenuItem_Click);
            // 
            // linkHelp
            // 
            this.linkHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkHelp.BackColor = System.Drawing.Color.Transparent;
            this.linkHelp.LinkColor = System.Drawing.SystemColors.ControlText;
            this.linkHelp.Location = new System.Drawing.Point(127, 9);
            this.linkHelp.Name = "linkHelp";
            this.linkHelp.Size = new System.Drawing.Size(53, 21);
            this.linkHelp.TabIndex = 8;
            this.linkHelp.TabStop = true;
            this.linkHelp.Text = "使用帮助";
            this.linkHelp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkHelp_LinkClicked);
            // 
            // timerShowIcon
            // 
            this.timerShowIcon.Interval = 500;
            this.timerShowIcon.Tick += new System.EventHandler(this.timerShowIcon_Tick);
            // 
            // lblOpenSetting
            // 
            this.lblOpenSetting.AutoSize = true;
            this.lblOpenSetting.BackColor = System.Drawing.Color.Transparent;
            this.lblOpenSetting.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblOpenSetting.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOpenSetting.ForeColor = System.Drawing.Color.Black;
            this.lblOpenSetting.Location = new System.Drawing.Point(905, 13);
            this.lblOpenSetting.Name = "lblOpenSetting";
            this.lblOpenSetting.Size = new System.Drawing.Size(53, 12);
            this.lblOpenSetting.TabIndex = 9;
            this.lblOpenSetting.Text = "系统设置";
            this.lblOpenSetting.Click += new System.EventHandler(this.lblOpenSetting_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderHeight = 670;
            this.BorderWidth = 980;
            this.ClientSize = new System.Drawing.Size(980, 670);
            this.FormTitle = "爱可罗-talmeTro";
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(80, 20);
            this.Name = "MainForm";
            this.Text = "爱可罗-talmeTro";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Controls.SetChildIndex(this.panelm, 0);
            this.Controls.SetChildIndex(this.panelt, 0);
            this.Controls.SetChildIndex(this.panelb, 0);
            this.panelb.ResumeLayout(false);
            this.panelb.PerformLayout();
            this.panelm.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// 在本地关键字中查找
        /// </summary>
        private KeywordInfo CheckInKws_loc(string k, IList<KeywordInfo> kws_loc)
        {
            // Linear scan on trimmed names, so " news" matches "news". Returns the first match, or
            // null when the list is empty or has no match.
            foreach (KeywordInfo ki in kws_loc)
            {
                if (ki.Name.Trim() == k.Trim()) return ki;
            }
            return null;
        }
        /// <summary>
        /// 检查关键字是否在远程关键字中
        /// </summary>
        private bool CheckInKws_remote(string k, List<string> kws_remote)
        {
            // Same trimmed comparison against the plain name list built during load; an empty list
            // always gives false.
            foreach (var r in kws_remote)
            {
                if (r.Trim() == k.Trim()) return true;
            }
            return false;
        }

        protected override void btclose_Click(object sender, EventArgs e)
        {
            // The CloseWin setting picks the behaviour: QUIT asks and then closes, and any other
            // value only hides the window to the tray.
            if (SettingInfo.CloseWin == ((int)Constants.CloseWin.Exit).ToString())
            {
                if (Affairs.Message.ShowAskYesNo("您是否要退出程序？ ") == DialogResult.Yes)
                {
                    // Quitting is refused while either FansDig run is active; MainForm_FormClosing
                    // repeats this check for closes started elsewhere.
                    if (FansDig.isRunning_sina || FansDig.isRunning_qq)
                    {
                        Affairs.Message.ShowMessage("请先停止正在运行的挖粉机，才可退出。");
                        Handles.MainForm.CheckFansDigIsOpen("sina");
                        Handles.MainForm.CheckFansDigIsOpen("qq");
                        return;
                    }

                    this.Close();

                }
            }else {
                // Hiding leaves the background task and timers running, and the tray icon is the
                // only way back.
                this.Hide();
                notifyIcon1.ShowBalloonTip(1000, "我是爱可罗", "您把我隐藏在这里了", ToolTipIcon.Info);
            }
        }

        protected override void btmin_Click(object sender, EventArgs e)
        {
            // Minimize follows the same setting as close: a normal minimize under QUIT, otherwise
            // hide to the tray.
            if (SettingInfo.CloseWin == ((int)Constants.CloseWin.Exit).ToString())
            {
                WindowState = FormWindowState.Minimized;
            }
            else
            {
                this.Hide();
                notifyIcon1.ShowBalloonTip(1000, "我是爱可罗", "您把我隐藏在这里了", ToolTipIcon.Info);
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // The form is hidden and the tray icon suppressed while the modal Login dialog runs,
            // so nothing below executes until sign-in finishes.
            this.TopLevel = true;
            this.DoubleBuffered = true;
            this.Hide();
            notifyIcon1.Visible = false;
            var m = new Login();
            m.ShowDialog();


            // A failed or cancelled sign-in ends the application before any CurrentUser data is
            // read.
            if (!m.isLogin)
            {
                System.Windows.Forms.Application.Exit();
                return;
            }
            
            this.linkAd.Text = CurrentUser.AdText;
            notifyIcon1.Visible = true;

            string mainFormTitle = "爱可罗-talmeTro(" + CurrentUser.UserName + ")";
            base.FormTitle = mainFormTitle;
            this.Text = mainFormTitle;
            
            notifyIcon1.Text = "爱可罗-talmeTro(" + CurrentUser.UserName + ")";
            askClose = true;

            lblVersion.Text = Program.currentVersion;

            // Targets come from the server only when the local store has none; after that, local
            // targets are kept as they are.
            int targetCount = Target.GetTargetsCount();
            if (targetCount == 0)
            {
                var remote_ts = Target.GetNewTargets();
                foreach (var t in remote_ts)
                {
                    Target.AddTarget(t);
                }
            }

            // Null means the keyword request failed. The early return shows the error page and
            // skips the timer, the handler wiring and the subscription to new-result notices.
            var kws_remote = talmeTro.WebService.Keyword.GetMyKeywords();
            if (kws_remote == null) {
                webBrowser1.Url = new Uri(Config.NetErrorUrl);
                return;
            }

            List<string> remoteNames = new List<string>();
            IList<KeywordInfo> kws = DataCenter.Keyword.GetKeywords(Constants.KeywordStatus.All, CurrentUser.UserId);
            foreach (string oneKWstr in kws_remote)
            {

                // Each remote entry is "name;hidden;status", e.g. "news;0;1" gives Name "news",
                // Hidden 0 and Status 1.
                string[] oneKWs = oneKWstr.Split(';');
                string Name = oneKWs[0];
                byte Hidden = Convert.ToByte(oneKWs[1]);
                byte Status = Convert.ToByte(oneKWs[2]);

                remoteNames.Add(Name);

                // Missing keywords are added with a zero new-result count. Existing ones have only
                // Hidden and Status updated, and only when they differ, so the server's values
                // win.
                KeywordInfo ki = CheckInKws_loc(Name, kws);
                if (ki == null)
                {
                    ki = new KeywordInfo();
                    ki.Name = Name;
                    ki.Hidden = Hidden;
                    ki.NewCount = 0;
                    ki.Status = Status;
                    ki.UserId = CurrentUser.UserId;
                    DataCenter.Keyword.AddKeyword(ki);
                }else {
                    if (ki.Hidden != Hidden)
                    {
                        DataCenter.Keyword.ChangeKeywordHidden(ki.Name, Hidden, CurrentUser.UserId);
                    }
                    if (ki.Status != Status)
                    {
                        DataCenter.Keyword.ChangeKeywordStatus(ki.Name, Status, CurrentUser.UserId);
                    }
                }
                
            }
            // kws is the list read before the loop, so keywords added above are not rechecked. Any
            // local keyword the server did not return is deleted.
            foreach (KeywordInfo ki in kws)
            {
                if (!CheckInKws_remote(ki.Name, remoteNames))
                {
                    DataCenter.Keyword.DelKeyword(ki.Name, CurrentUser.UserId);
                }
            }

            // The periodic refresh starts only after a successful sync.
            timeCheckNew.Enabled = true;
            timeCheckNew.Start();

            string url = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Template", "MainForm.htm");
            webBrowser1.Url = new Uri(url);
            // Hands the form and its browser to Handles.MainForm before the page's
            // DocumentCompleted calls on it.
            Handles.MainForm.mf = this;
            Handles.MainForm.webBrowser = this.webBrowser1;

            // Subscribing last means notices raised during sign-in or sync are not handled here.
            NewResultCount.HasNewCountDelegate += new HasNewCountDelegate(NewResultCount_HasNewCountDelegate);
        }

        private delegate void FlushClient();

        private void HasNewCountNotify()
        {
            // A zero count is ignored. The count is reset after relisting keywords, so notices
            // that arrive meanwhile start a new count.
            if (this.IsHandleCreated && NewResultCount.Count > 0)
            {
                Handles.MainForm.ListMyKeywords();
                NewResultCount.Reset(0);
                if (keyword == "" || Program.isFirstUse)
                {
                    ReflashResult();
                }
                timerShowIcon.Enabled = true;
                timerShowIcon.Start();
            }
        }

        private void NewResultCount_HasNewCountDelegate()
        {
            if (this.IsHandleCreated)
            {
                // BeginInvoke queues HasNewCountNotify on the UI thread and returns at once, so
                // the caller never touches controls directly.
                FlushClient f = new FlushClient(this.HasNewCountNotify);
                this.BeginInvoke(f, null);
            }
        }

        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // DocumentCompleted can fire again on later navigations; the flag keeps this setup to
            // the first load.
            if (isFirstLoad)
            {
                Handles.MainForm.ListMyKeywords();
                Handles.MainForm.ListTopWords();
                Handles.MainForm.ListUsersByRand();
                Handles.MainForm.SetMyInfo();
                Handles.MainForm.ListResult();
                isFirstLoad = false;
                Handles.MainForm.BindEvent_BtnStart();
                // The main window becomes visible only here, after the template has loaded and
                // been filled.
                this.Show();
            }
        }
        public void Start()
        {
            // Each call builds a new Task and a new thread and clears IsStop, so monitoring can be
            // started again after a stop.
            task = new Task(this);
            Task.TM.Stop = new TaskManage.StopFunction(this.Start);
            Task.TM.IsStop = false;
            TaskThread = new Thread(new ThreadStart(this.task.Start));
            TaskThread.Start();
        }

        public void Stop()
        {

            // The wait runs on its own thread because CheckStop sleeps in 500 ms steps, which
            // would freeze the UI if run here.
            Thread t = new Thread(new ThreadStart(this.CheckStop));
            t.Start();
        }

        private void CheckStop()
        {
            FlushClient1 f1 = new FlushClient1(this.SetStatusMes);
            FlushClient f2;
            if (this.IsHandleCreated)
            {
                // Status text is posted with BeginInvoke because CheckStop runs off the UI thread.
                this.BeginInvoke(f1,
                    "正在等待现有任务完成……");
            }
            if (TaskThread != null)
            {
                Task.TM.IsStop = true;
                // Polls every 500 ms. It leaves the loop when the thread is in a wait state
                // (aborted; an interrupt just before the abort trips Mono's runtime), when the
                // thread has ended and no tasks remain, or when the form's handle is gone.
                while (true)
                {
                    if (TaskThread.ThreadState == System.Threading.ThreadState.WaitSleepJoin)
                    {
                        TaskThread.Abort();
                        break;
                    }
                    else if (!TaskThread.IsAlive && Task.TM.Tasks.Count <= 0)
                    {
                        break;
                    }
                    if (!this.IsHandleCreated)
                    {
                        break;
                    }
                    Thread.Sleep(500);
                }
            }
            // Reports completion and resets the scan counter on the UI thread, but only if the
            // form still has a handle.
            if (this.IsHandleCreated)
            {
                f2 = new FlushClient(this.ClearScanCount);
                this.BeginInvoke(f1,
                    "停止任务成功！");
                this.BeginInvoke(f2);
            }
        }

        private void ClearScanCount()
        {
            this.lblScanCount.Text = "0";
        }

        public void SetStatusMes(string str)
        {
            if (this.IsHandleCreated)
            {
                this.lblRunStatus.Text = str;
            }
        }
        public void SetStatusCount()
        {
            if (this.IsHandleCreated)
            {
                // Counts by parsing the label's own text, e.g. "3" becomes "4"; the label itself
                // is hidden by the designer.
                this.lblScanCount.Text = (Convert.ToInt32(this.lblScanCount.Text) + 1).ToString();
            }
        }

        private delegate void FlushClient1(string str);

        private void linkAd_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ProcessStartInfo s = new ProcessStartInfo(CurrentUser.AdLink);
            Process.Start(s);
        }

        private void FlushResult()
        {
            // Marshals ReflashResult onto the UI thread for callers on other threads; nothing is
            // queued once the handle is gone.
            FlushClient f = new FlushClient(this.ReflashResult);
            if (this.IsHandleCreated)
            {
                this.BeginInvoke(f);
            }
        }
        private void ReflashResult()
        {
            if (this.IsHandleCreated)
            {
                Handles.MainForm.ListResult();
            }
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // With the task still running, exit is deferred: a worker thread waits in CheckStop
            // and then calls Quit.
            if (this.TaskThread != null && this.TaskThread.IsAlive)
            {
                FlushClient f = new FlushClient(this.CheckStop);
                // Multicast delegate, so CheckStop runs to the end before Quit is called.
                f += new FlushClient(this.Quit);
                Thread t = new Thread(new ThreadStart(f));
                t.Start();
            }
            else
            {
                System.Windows.Forms.Application.Exit();
            }
        }

        private void Quit()
        {
            if (this.IsHandleCreated)
            {
                // Close is posted back to the UI thread from the worker that ran CheckStop.
                FlushClient f = new FlushClient(this.Close);
                this.BeginInvoke(f, null);
            }
        }

        private void timeCheckNew_Tick(object sender, EventArgs e)
        {
            // Refreshes the user info on the page only when the server call reports success; top
            // words are relisted on every tick.
            bool myinfo_result = talmeTro.WebService.Member.GetMyInfo();
            if (myinfo_result) Handles.MainForm.SetMyInfo();
            Handles.MainForm.ListTopWords();
        }

        private void 打开主面板ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Show();


        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling here blocks every close path, including the tray menu's exit item, while
            // either FansDig run is active.
            if (FansDig.isRunning_sina || FansDig.isRunning_qq)
            {
                Affairs.Message.ShowMessage("请先停止正在运行的挖粉机，才可退出。");
                Handles.MainForm.CheckFansDigIsOpen("sina");
                Handles.MainForm.CheckFansDigIsOpen("qq");
                e.Cancel = true;
            }
        }

        private void 退出ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();

        }

        private void notifyIcon1_Click(object sender, EventArgs e)
        {
            
        }

        private void 关于ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var m = new About();
            m.ShowDialog();
        }

        private void 设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var m = new Setting();
            m.ShowDialog();
        }

        private void notifyIcon1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Stops the blinking and resets the icon before the window is restored.
                StopNotify();
                this.Show();
                this.Activate();
            }
        }

        private void 微博快发ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Quick posting opens only when CheckBindInfo returns true.
            if (!BindWeibo.CheckBindInfo())
            {
                return;
            }

            ContentQuick m = new ContentQuick();
            m.Show();
            m.Activate();
        }

        private void timerShowIcon_Tick(object sender, EventArgs e)
        {
            // Toggles by reference, alternating between the two cached icons on each 500 ms tick.
            if (notifyIcon1.Icon == iconNormal)
            {
                notifyIcon1.Icon = iconNotify;
            }
            else
            {
                notifyIcon1.Icon = iconNormal;
            }
        }

        public void StopNotify()
        {
            // The timer is stopped before the icon is reset, so a pending tick cannot switch it
            // back to the notify icon.
            this.timerShowIcon.Enabled = false;
            this.timerShowIcon.Stop();
            notifyIcon1.Icon = iconNormal;
        }

        private void linkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens help in a non-modal Browser window sized 1000×700.
            Browser m = new Browser();
            string url = "http://helpcenter.example/help.html";
            m.webBrowser1.Url = new Uri(url);
            m.FormTitle = "使用帮助";
            m.Text = "使用帮助";
            m.initX = 1000;
            m.initY = 700;
            m.Show();
        }

        private void 热点风云榜ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Browser m = new Browser();
            // The hot-topics page address is built by Request.RequestUrlBuilder and shown in an
            // 880×700 Browser window.
            string url = Request.RequestUrlBuilder("pages/topwords.php", "listTopWords");
            m.webBrowser1.Url = new Uri(url);
            m.Text = "热点风云榜-爱可罗(" + CurrentUser.UserName + ")";
            m.FormTitle = "热点风云榜-爱可罗(" + CurrentUser.UserName + ")";
            m.initX = 880;
            m.initY = 700;
            m.Show();
        }

        private void lblOpenSetting_Click(object sender, EventArgs e)
        {
            // Opens the same settings dialog as the tray menu's settings item.
            var m = new Setting();
            m.ShowDialog();
        }

     
    }
}
