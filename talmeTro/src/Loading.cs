/*
 * Splash window shown at startup. When it is first shown it reads the local version and first-use
 * state, loads the catch rules and, if that works, checks for a new version. It then hides itself
 * and opens MainForm, closing itself when MainForm closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using talmeTro.Affairs;
using talmeTro.DataModel;
using Message = talmeTro.Affairs.Message;

namespace talmeTro
{
    /// <summary>
    /// 启动窗体：检查网络、读取版本和抓取规则、检查新版本，然后打开主窗体；主窗体关闭时程序结束
    /// </summary>
    public class Loading : Form
    {
        private readonly Label lblStatus = new Label();

        public Loading(string[] args)
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Size = new Size(360, 120);
            this.BackColor = Color.FromArgb(45, 108, 162);
            this.ShowInTaskbar = false;
            this.Text = "爱可罗";
            lblStatus.Dock = DockStyle.Fill;
            lblStatus.ForeColor = Color.White;
            lblStatus.TextAlign = ContentAlignment.MiddleCenter;
            lblStatus.Text = "爱可罗正在启动，请稍候...";
            this.Controls.Add(lblStatus);
            this.Shown += new EventHandler(this.Loading_Shown);
        }

        private void Loading_Shown(object sender, EventArgs e)
        {
            // Lets the status label paint before the blocking calls below run on the UI thread.
            Application.DoEvents();
            Program.currentVersion = DataCenter.Version.GetCurrent()[0];
            Program.isFirstUse = DataCenter.User.GetUsers().Count == 0;
            // A failed rule load or an empty news target sets netError, and the version check is
            // skipped.
            Program.netError = !new WebService.CatchRule().SetCatchRule() || DataModel.CatchRule.TaskBaiduNewsTarget == "";
            if (!Program.netError)
            {
                VersionInfo v = WebService.Version.CheckNewVersion(Program.currentVersion);
                // A null or empty Target means no newer version.
                if (v.Target != "" && v.Target != null)
                {
                    // A required upgrade closes the splash and returns before MainForm is created.
                    if (v.Must)
                    {
                        Message.ShowMessage("发现新版本 " + v.Target + "，必须升级后才能使用，请下载：\n" + v.Path);
                        Close();
                        return;
                    }
                    Message.ShowMessage("发现新版本 " + v.Target + "，欢迎下载：\n" + v.Path);
                }
            }
            MainForm main = new MainForm();
            // Closing the main window also closes this hidden splash.
            main.FormClosed += delegate { Close(); };
            Hide();
            main.Show();
        }
    }
}
