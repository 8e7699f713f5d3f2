/*
 * Window that pairs a WebBrowser showing a result's page with a top bar of link, title and keyword
 * boxes and a publish button. The opener fills the boxes and sets the browser URL. When a page
 * finishes loading, an empty title box takes the page title. Publishing checks the weibo binding,
 * builds a hashtag post from the boxes, sends it through WebService.Content.Publish and shows the
 * returned text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using talmeTro.DataModel;
using Message = talmeTro.Affairs.Message;

namespace talmeTro
{
    /// <summary>
    /// 查看一条结果的原文，并把它发布到绑定的微博
    /// </summary>
    public class Content : Skin.SubForm
    {
        /// <summary>
        /// Filled by the opener and read-only here, so the published link is the one the window was
        /// opened with.
        /// </summary>
        public System.Windows.Forms.TextBox txtLink1;
        public System.Windows.Forms.TextBox txtTitle;
        public System.Windows.Forms.TextBox txtKeyword;
        public System.Windows.Forms.WebBrowser webBrowser1;
        private readonly Skin.Button btnPublish = new Skin.Button();
        private readonly Panel bar = new Panel();

        public Content()
        {
            txtLink1 = new System.Windows.Forms.TextBox { ReadOnly = true, Width = 320, Location = new Point(40, 6) };
            txtTitle = new System.Windows.Forms.TextBox { Width = 300, Location = new Point(410, 6) };
            txtKeyword = new System.Windows.Forms.TextBox { Width = 100, Location = new Point(770, 6) };
            bar.Dock = DockStyle.Top;
            bar.Height = 34;
            bar.BackColor = Color.Transparent;
            bar.Controls.Add(new Label { Text = "链接", Location = new Point(4, 9), AutoSize = true, BackColor = Color.Transparent });
            bar.Controls.Add(txtLink1);
            bar.Controls.Add(new Label { Text = "标题", Location = new Point(374, 9), AutoSize = true, BackColor = Color.Transparent });
            bar.Controls.Add(txtTitle);
            bar.Controls.Add(new Label { Text = "线索点", Location = new Point(720, 9), AutoSize = true, BackColor = Color.Transparent });
            bar.Controls.Add(txtKeyword);
            btnPublish.Caption = "发布到微博";
            btnPublish.Name = "btnPublish";
            btnPublish.BackColor = Color.SteelBlue;
            btnPublish.ForeColor = Color.White;
            btnPublish.Size = new Size(90, 24);
            btnPublish.Location = new Point(880, 4);
            btnPublish.Click += new EventHandler(this.btnPublish_Click);
            bar.Controls.Add(btnPublish);
            webBrowser1 = new System.Windows.Forms.WebBrowser { Dock = DockStyle.Fill, Name = "webBrowser1" };
            // The title is filled only while the box is empty, so a subject passed by the opener
            // or typed by the user is kept.
            webBrowser1.DocumentCompleted += delegate { if (txtTitle.Text == "") txtTitle.Text = webBrowser1.DocumentTitle; };
            // The Fill browser is added before the Top bar. WinForms docks later-added controls
            // first, so the bar takes its 34-pixel strip and the browser fills the rest.
            panelm.Controls.Add(webBrowser1);
            panelm.Controls.Add(bar);
            BorderWidth = 1000;
            BorderHeight = 700;
            FormTitle = "查看原文-爱可罗";
            Text = "查看原文-爱可罗";
        }

        private void btnPublish_Click(object sender, EventArgs e)
        {
            // Nothing is published when CheckBindInfo returns false.
            if (!BindWeibo.CheckBindInfo())
            {
                return;
            }
            // Platform code built from the usable bindings: "s" for Sina only, "q" for QQ only,
            // "sq" for both.
            string type = (CurrentUser.UidsinaCanuse ? "s" : "") + (CurrentUser.UidqqCanuse ? "q" : "");
            ContentInfo info = new ContentInfo();
            info.Subject = txtTitle.Text.Trim();
            info.Link = txtLink1.Text.Trim();
            info.Keyword = txtKeyword.Text.Trim();
            // Keyword A, title B and link C give the post text "#A# B C".
            info.Content = "#" + info.Keyword + "# " + info.Subject + " " + info.Link;
            info.PicUrl = "";
            // Publish runs on the UI thread, so the wait cursor covers a blocking call.
            Cursor = Cursors.WaitCursor;
            string result = WebService.Content.Publish(info, type);
            Cursor = Cursors.Default;
            Message.ShowMessage(result);
        }
    }
}
