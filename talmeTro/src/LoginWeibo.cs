/*
 * Sign-in dialog around an embedded browser: it loads loginUrl, or the error page when
 * Program.netError is set. After every completed document it rewires the get-code button and polls
 * every 500 ms for an element with id "logininfo", whose text is checked and then passed to
 * Login.SetMemberLoginData. On success it closes with isLogin set, unless a running process
 * already shows a window titled for this user. On failure it reloads the login page. Callers set
 * loginUrl before showing the form and read isLogin after it closes.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using talmeTro.Properties;
using talmeTro.WeiboInterface;
using talmeTro.WebService;
using talmeTro.DataModel;
using talmeTro.Affairs;
using System.ComponentModel;

namespace talmeTro
{
    public class LoginWeibo : Skin.SubForm
    {
        /// <summary>
        /// Stays false when the user closes the form, when the login is rejected, or when a
        /// duplicate window is found.
        /// </summary>
        public bool isLogin;
        public string loginUrl;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.Timer timer1;

        public LoginWeibo()
        {
            InitializeComponent();
        }

        private void Login_Load(object sender, EventArgs e)
        {
            DoubleBuffered = true;   
            if (!Program.netError)
            {
                // loginUrl must be an absolute URI by the time Load runs, or the Uri constructor
                // throws.
                webBrowser1.Url = new Uri(loginUrl);
            }
            else
            {
                webBrowser1.Url = new Uri(Config.NetErrorUrl);
            }
        }

        private string urlgetcode = "";
        /// <summary>
        /// Opens the stored address in the system's default handler only when it is an absolute
        /// http or https URI; any other value is ignored.
        /// </summary>
        public void OpenBrowser(object sender, HtmlElementEventArgs e)
        {
            HtmlElement h = (HtmlElement)sender;
            switch (h.Name.ToLower())
            {
                case "btngetcode":
                    Uri target;
                    if (Uri.TryCreate(urlgetcode, UriKind.Absolute, out target)
                        && (target.Scheme == Uri.UriSchemeHttp || target.Scheme == Uri.UriSchemeHttps))
                    {
                        Process.Start(target.AbsoluteUri);
                    }
                    break;
            }
        }
        public void BindEvent()
        {
            HtmlDocument doc = webBrowser1.Document;
            HtmlElementCollection all = doc.All;

            // These texts mark the browser's own navigation error pages, which are replaced by the
            // configured error page.
            if (webBrowser1.DocumentText.Contains("无法显示该网页")
                || webBrowser1.DocumentText.Contains("此程序无法显示网页")
                || webBrowser1.DocumentText.Contains("已取消到该网页的导航"))
            {
                webBrowser1.Url = new Uri(Config.NetErrorUrl);
            }

            foreach (HtmlElement h in all)
            {
                if (h == null)
                {
                    continue;
                }
                switch (h.Name.ToLower())
                {
                    case "btngetcode":
                        urlgetcode = h.GetAttribute("url");
                        // Removing the handler before adding it keeps repeated BindEvent calls,
                        // one per loaded document, from attaching it twice.
                        h.Click -= new HtmlElementEventHandler(OpenBrowser);
                        h.Click += new HtmlElementEventHandler(OpenBrowser);
                        break;
                }
            }
        }

        private void Login_FormClosed(object sender, FormClosedEventArgs e)
        {
            timer1.Stop();
            timer1.Enabled = false;
        }

        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (webBrowser1.DocumentText.Contains("无法显示该网页")
                || webBrowser1.DocumentText.Contains("此程序无法显示网页")
                || webBrowser1.DocumentText.Contains("已取消到该网页的导航"))
            {
                webBrowser1.Url = new Uri(Config.NetErrorUrl);
            }
            BindEvent();
            GetLoginData();
            // Polling restarts after every document load, including the error page and reloads.
            timer1.Enabled = true;
            timer1.Start();
        }

        private void GetLoginData()
        {
            // A disabled timer means login data was already taken, so later ticks do nothing.
            if (!this.timer1.Enabled)
            {
                return;
            }
            HtmlDocument doc = webBrowser1.Document;
            HtmlElementCollection all = doc.All;
            string userInfoJsonStr = "";
            foreach (HtmlElement h in all)
            {
                // If several elements match, the last one wins.
                if (h != null && h.Id == "logininfo" && h.InnerText != "")
                {
                    userInfoJsonStr = h.InnerText;
                }
            }
            if (userInfoJsonStr == "")
            {
                return;
            }
            // An empty result means the data is not usable yet, so polling continues.
            string json = Method.CheckResponseData(userInfoJsonStr);
            if (json == "")
            {
                return;
            }
            // Stopped first, so ticks that arrive during the handling below return early.
            timer1.Stop();
            timer1.Enabled = false;

            bool b = Login.SetMemberLoginData(json);
            if (b)
            {
                // The title is built from CurrentUser.UserName as it stands after
                // SetMemberLoginData; a match closes the form with isLogin still false.
                Process[] proArray = Process.GetProcessesByName("talmeTro");
                foreach (Process p in proArray)
                {
                    if (p.MainWindowTitle == "爱可罗-talmeTro(" + CurrentUser.UserName + ")")
                    {
                        Close();
                        return;
                    }
                }
                isLogin = true;
                Close();
            }
            else
            {
                // Reloading fires DocumentCompleted again, which restarts the timer.
                webBrowser1.Url = new Uri(loginUrl);
            }

        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            GetLoginData();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panelt.SuspendLayout();
            this.panelm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picICON)).BeginInit();
            this.SuspendLayout();
            // 
            // panelt
            // 
            this.panelt.Size = new System.Drawing.Size(660, 31);
            // 
            // panelb
            // 
            this.panelb.Location = new System.Drawing.Point(10, 512);
            this.panelb.Size = new System.Drawing.Size(660, 37);
            // 
            // panelm
            // 
            this.panelm.Controls.Add(this.webBrowser1);
            this.panelm.Size = new System.Drawing.Size(676, 481);
            // 
            // lbtitle
            // 
            this.lbtitle.Size = new System.Drawing.Size(85, 19);
            this.lbtitle.Text = "登录-telvabex";
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(676, 481);
            this.webBrowser1.TabIndex = 0;
            this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // LoginWeibo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderHeight = 540;
            this.BorderWidth = 680;
            this.ClientSize = new System.Drawing.Size(680, 540);
            this.FormTitle = "登录-telvabex";
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "LoginWeibo";
            this.Text = "登录-telvabex";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Login_FormClosed);
            this.Load += new System.EventHandler(this.Login_Load);
            this.panelt.ResumeLayout(false);
            this.panelt.PerformLayout();
            this.panelm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picICON)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
