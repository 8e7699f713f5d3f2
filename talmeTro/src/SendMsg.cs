/*
 * Builds a small fixed-size window with a text box and a send button. On click it sends the
 * trimmed text as a private message to userId through the web service and reports the result in a
 * message box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using talmeTro.DataModel;
using Message = talmeTro.Affairs.Message;

namespace talmeTro
{
    /// <summary>
    /// 给同行发私信
    /// </summary>
    public class SendMsg : Skin.SubForm
    {
        /// <summary>
        /// Read only when sending, so it must be set before the user clicks send.
        /// </summary>
        public int userId;
        public System.Windows.Forms.TextBox txtContent;
        private readonly Skin.Button btnSend = new Skin.Button();

        public SendMsg()
        {
            txtContent = new System.Windows.Forms.TextBox { Multiline = true, Location = new Point(10, 10), Size = new Size(360, 120), Name = "txtContent" };
            btnSend.Caption = "发送";
            btnSend.Name = "btnSend";
            btnSend.BackColor = Color.SteelBlue;
            btnSend.ForeColor = Color.White;
            btnSend.Size = new Size(80, 26);
            btnSend.Location = new Point(290, 138);
            btnSend.Click += new EventHandler(this.btnSend_Click);
            panelm.Controls.Add(txtContent);
            panelm.Controls.Add(btnSend);
            NeedMax = false;
            BorderWidth = 384;
            BorderHeight = 240;
            FormTitle = "发私信";
            Text = "发私信";
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            string content = txtContent.Text.Trim();
            // Whitespace-only input also lands here, since the text is trimmed first, and no
            // request is made.
            if (content == "")
            {
                Message.ShowMessage("私信内容不能为空 ");
                return;
            }
            Result r = WebService.Message.SendMsg(userId, content);
            if (r.Success)
            {
                Message.ShowMessage("发送成功 ");
                Close();
                return;
            }
            // When a failure comes with an empty server message, a generic network hint is shown
            // instead; the window stays open so the user can retry.
            Message.ShowMessage(r.Message == "" ? "发送失败，请检查网络，稍候再试 " : r.Message);
        }
    }
}
