namespace Skin
{
    partial class MainForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 初始化窗体的所需方法
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.ptbtl = new System.Windows.Forms.PictureBox();
            this.panelt = new System.Windows.Forms.Panel();
            this.picICON = new System.Windows.Forms.PictureBox();
            this.btres = new Button();
            this.lbtitle = new System.Windows.Forms.Label();
            this.btclose = new Button();
            this.btmax = new Button();
            this.btmin = new Button();
            this.ptbtr = new System.Windows.Forms.PictureBox();
            this.ptbml = new System.Windows.Forms.PictureBox();
            this.ptbmr = new System.Windows.Forms.PictureBox();
            this.ptbbl = new System.Windows.Forms.PictureBox();
            this.ptbbr = new System.Windows.Forms.PictureBox();
            this.panelb = new System.Windows.Forms.Panel();
            this.panelm = new System.Windows.Forms.Panel();
            this.jiao1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.ptbtl)).BeginInit();
            this.panelt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picICON)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptbtr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptbml)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptbmr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptbbl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptbbr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.jiao1)).BeginInit();
            this.SuspendLayout();
            // 
            // ptbtl
            // 
            this.ptbtl.BackColor = System.Drawing.SystemColors.Info;
            this.ptbtl.Location = new System.Drawing.Point(0, 0);
            this.ptbtl.Name = "ptbtl";
            this.ptbtl.Size = new System.Drawing.Size(10, 31);
            this.ptbtl.TabIndex = 0;
            this.ptbtl.TabStop = false;
            this.ptbtl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelt_MouseDown);
            // 
            // panelt
            // 
            this.panelt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelt.BackColor = System.Drawing.SystemColors.Info;
            this.panelt.Controls.Add(this.picICON);
            this.panelt.Controls.Add(this.btres);
            this.panelt.Controls.Add(this.lbtitle);
            this.panelt.Controls.Add(this.btclose);
            this.panelt.Controls.Add(this.btmax);
            this.panelt.Controls.Add(this.btmin);
            this.panelt.Location = new System.Drawing.Point(10, 0);
            this.panelt.Name = "panelt";
            this.panelt.Size = new System.Drawing.Size(329, 31);
            this.panelt.TabIndex = 1;
            this.panelt.DoubleClick += new System.EventHandler(this.panelt_DoubleClick);
            this.panelt.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelt_MouseDown);
            // 
            // picICON
            // 
            this.picICON.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picICON.Image = ((System.Drawing.Image)(resources.GetObject("picICON.Image")));
            this.picICON.Location = new System.Drawing.Point(1, 3);
            this.picICON.Name = "picICON";
            this.picICON.Size = new System.Drawing.Size(26, 26);
            this.picICON.TabIndex = 0;
            this.picICON.TabStop = false;
            // 
            // btres
            // 
            this.btres.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btres.BackgroundImage")));
            this.btres.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btres.Caption = "";
            this.btres.DownImage = ((System.Drawing.Image)(resources.GetObject("btres.DownImage")));
            this.btres.Location = new System.Drawing.Point(211, -30);
            this.btres.MoveImage = ((System.Drawing.Image)(resources.GetObject("btres.MoveImage")));
            this.btres.Name = "btres";
            this.btres.NormalImage = ((System.Drawing.Image)(resources.GetObject("btres.NormalImage")));
            this.btres.Size = new System.Drawing.Size(31, 22);
            this.btres.TabIndex = 4;
            this.btres.Click += new System.EventHandler(this.btres_Click);
            // 
            // lbtitle
            // 
            this.lbtitle.AutoSize = true;
            this.lbtitle.BackColor = System.Drawing.Color.Transparent;
            this.lbtitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbtitle.Location = new System.Drawing.Point(29, 6);
            this.lbtitle.Name = "lbtitle";
            this.lbtitle.Size = new System.Drawing.Size(59, 22);
            this.lbtitle.TabIndex = 3;
            this.lbtitle.Text = "label1";
            this.lbtitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelt_MouseDown);
            // 
            // btclose
            // 
            this.btclose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btclose.BackColor = System.Drawing.Color.Transparent;
            this.btclose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btclose.BackgroundImage")));
            this.btclose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btclose.Caption = "";
            this.btclose.DownImage = ((System.Drawing.Image)(resources.GetObject("btclose.DownImage")));
            this.btclose.Location = new System.Drawing.Point(292, 0);
            this.btclose.MoveImage = ((System.Drawing.Image)(resources.GetObject("btclose.MoveImage")));
            this.btclose.Name = "btclose";
            this.btclose.NormalImage = ((System.Drawing.Image)(resources.GetObject("btclose.NormalImage")));
            this.btclose.Size = new System.Drawing.Size(37, 22);
            this.btclose.TabIndex = 2;
            this.btclose.Click += new System.EventHandler(this.btclose_Click);
            // 
            // btmax
            // 
            this.btmax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btmax.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btmax.BackgroundImage")));
            this.btmax.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btmax.Caption = "";
            this.btmax.DownImage = ((System.Drawing.Image)(resources.GetObject("btmax.DownImage")));
            this.btmax.Location = new System.Drawing.Point(260, 0);
            this.btmax.MoveImage = ((System.Drawing.Image)(resources.GetObject("btmax.MoveImage")));
            this.btmax.Name = "btmax";
            this.btmax.NormalImage = ((System.Drawing.Image)(resources.GetObject("btmax.NormalImage")));
            this.btmax.Size = new System.Drawing.Size(31, 22);
            this.btmax.TabIndex = 1;
            this.btmax.Click += new System.EventHandler(this.btmax_Click);
            // 
            // btmin
            // 
            this.btmin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btmin.BackColor = System.Drawing.Color.Transparent;
            this.btmin.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btmin.BackgroundImage")));
            this.btmin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btmin.Caption = "";
            this.btmin.DownImage = ((System.Drawing.Image)(resources.GetObject("btmin.DownImage")));
            this.btmin.Location = new System.Drawing.Point(229, 0);
            this.btmin.MoveImage = ((System.Drawing.Image)(resources.GetObject("btmin.MoveImage")));
            this.btmin.Name = "btmin";
            this.btmin.NormalImage = ((System.Drawing.Image)(resources.GetObject("btmin.NormalImage")));
            this.btmin.Size = new System.Drawing.Size(31, 22);
            this.btmin.TabIndex = 0;
            this.btmin.Click += new System.EventHandler(this.btmin_Click);
            // 
            // ptbtr
            // 
            this.ptbtr.Location = new System.Drawing.Point(339, 0);
            this.ptbtr.Name = "ptbtr";
            this.ptbtr.Size = new System.Drawing.Size(10, 31);
            this.ptbtr.TabIndex = 2;
            this.ptbtr.TabStop = false;
            this.ptbtr.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelt_MouseDown);
            // 
            // ptbml
            // 
            this.ptbml.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.ptbml.Location = new System.Drawing.Point(0, 31);
            this.ptbml.Name = "ptbml";
            this.ptbml.Size = new System.Drawing.Size(2, 148);
            this.ptbml.TabIndex = 3;
            this.ptbml.TabStop = false;
            // 
            // ptbmr
            // 
            this.ptbmr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ptbmr.Location = new System.Drawing.Point(347, 31);
            this.ptbmr.Name = "ptbmr";
            this.ptbmr.Size = new System.Drawing.Size(2, 148);
            this.ptbmr.TabIndex = 4;
            this.ptbmr.TabStop = false;
            // 
            // ptbbl
            // 
            this.ptbbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ptbbl.Location = new System.Drawing.Point(0, 179);
            this.ptbbl.Name = "ptbbl";
            this.ptbbl.Size = new System.Drawing.Size(10, 37);
            this.ptbbl.TabIndex = 5;
            this.ptbbl.TabStop = false;
            // 
            // ptbbr
            // 
            this.ptbbr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ptbbr.Location = new System.Drawing.Point(339, 179);
            this.ptbbr.Name = "ptbbr";
            this.ptbbr.Size = new System.Drawing.Size(10, 37);
            this.ptbbr.TabIndex = 6;
            this.ptbbr.TabStop = false;
            // 
            // panelb
            // 
            this.panelb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelb.BackColor = System.Drawing.SystemColors.Info;
            this.panelb.Location = new System.Drawing.Point(10, 179);
            this.panelb.Name = "panelb";
            this.panelb.Size = new System.Drawing.Size(329, 37);
            this.panelb.TabIndex = 2;
            // 
            // panelm
            // 
            this.panelm.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelm.BackColor = System.Drawing.SystemColors.Info;
            this.panelm.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelm.Location = new System.Drawing.Point(2, 31);
            this.panelm.Name = "panelm";
            this.panelm.Size = new System.Drawing.Size(345, 148);
            this.panelm.TabIndex = 3;
            // 
            // jiao1
            // 
            this.jiao1.Image = ((System.Drawing.Image)(resources.GetObject("jiao1.Image")));
            this.jiao1.Location = new System.Drawing.Point(339, 205);
            this.jiao1.Name = "jiao1";
            this.jiao1.Size = new System.Drawing.Size(8, 8);
            this.jiao1.TabIndex = 7;
            this.jiao1.TabStop = false;
            this.jiao1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.jiao1_MouseMove);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ClientSize = new System.Drawing.Size(366, 221);
            this.Controls.Add(this.jiao1);
            this.Controls.Add(this.panelb);
            this.Controls.Add(this.ptbbr);
            this.Controls.Add(this.ptbbl);
            this.Controls.Add(this.ptbmr);
            this.Controls.Add(this.ptbml);
            this.Controls.Add(this.ptbtr);
            this.Controls.Add(this.panelt);
            this.Controls.Add(this.ptbtl);
            this.Controls.Add(this.panelm);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(100, 100);
            this.Name = "MainForm";
            this.Text = "MainForm";
            this.TransparencyKey = System.Drawing.SystemColors.Info;
            this.Load += new System.EventHandler(this.MainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ptbtl)).EndInit();
            this.panelt.ResumeLayout(false);
            this.panelt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picICON)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptbtr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptbml)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptbmr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptbbl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptbbr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.jiao1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.PictureBox ptbtl;
        private System.Windows.Forms.PictureBox ptbtr;
        private System.Windows.Forms.PictureBox ptbml;
        private System.Windows.Forms.PictureBox ptbmr;
        private System.Windows.Forms.PictureBox ptbbl;
        private System.Windows.Forms.PictureBox ptbbr;
        private Button btmin;
        private Button btclose;
        private Button btmax;
        private System.Windows.Forms.Label lbtitle;
        protected System.Windows.Forms.Panel panelt;
        protected System.Windows.Forms.Panel panelb;
        protected System.Windows.Forms.Panel panelm;
        private Button btres;
        private System.Windows.Forms.PictureBox picICON;
        private System.Windows.Forms.PictureBox jiao1;
    }
}
