namespace talmeTro
{
    partial class BindWeibo
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.Timer timer1;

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
            // BindWeibo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderHeight = 540;
            this.BorderWidth = 680;
            this.ClientSize = new System.Drawing.Size(680, 540);
            this.FormTitle = "登录-telvabex";
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "BindWeibo";
            this.Text = "绑定-telvabex";
            this.TopMost = true;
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
