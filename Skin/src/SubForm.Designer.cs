using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Skin
{
    public partial class SubForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubForm));
            this.ptbtl = new System.Windows.Forms.PictureBox();
            this.panelt = new System.Windows.Forms.Panel();
            this.picICON = new System.Windows.Forms.PictureBox();
            this.btres = new Skin.Button();
            this.lbtitle = new System.Windows.Forms.Label();
            this.btclose = new Skin.Button();
            this.btmax = new Skin.Button();
            this.btmin = new Skin.Button();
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
            // 左上角的角落的那个图片如果反色显示(例如白色黑色相反)会出现一个非常奇怪的矩形，所以设置此处的背景颜色
            // 设置透明色是不可取的。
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
            this.picICON.Image = ((System.Drawing.Image)(resources.GetObject("picICON.Image")));
            this.picICON.Location = new System.Drawing.Point(1, 2);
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
            // 设置标题文本背景透明，不使用默认色了。
            this.lbtitle.AutoSize = true;
            this.lbtitle.BackColor = System.Drawing.Color.Transparent;
            this.lbtitle.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbtitle.Location = new System.Drawing.Point(28, 6);
            this.lbtitle.Name = "lbtitle";
            this.lbtitle.Size = new System.Drawing.Size(51, 19);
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
            this.ptbtr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ptbtr.Location = new System.Drawing.Point(339, 0);
            this.ptbtr.Name = "ptbtr";
            this.ptbtr.Size = new System.Drawing.Size(10, 31);
            this.ptbtr.TabIndex = 2;
            this.ptbtr.TabStop = false;
            this.ptbtr.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelt_MouseDown);
            // 
            // ptbml
            // 
            this.ptbml.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ptbml.Location = new System.Drawing.Point(0, 31);
            this.ptbml.Name = "ptbml";
            this.ptbml.Size = new System.Drawing.Size(2, 160);
            this.ptbml.TabIndex = 3;
            this.ptbml.TabStop = false;
            // 
            // ptbmr
            // 
            this.ptbmr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ptbmr.Location = new System.Drawing.Point(347, 31);
            this.ptbmr.Name = "ptbmr";
            this.ptbmr.Size = new System.Drawing.Size(2, 160);
            this.ptbmr.TabIndex = 4;
            this.ptbmr.TabStop = false;
            // 
            // ptbbl
            // 
            this.ptbbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ptbbl.Location = new System.Drawing.Point(0, 191);
            this.ptbbl.Name = "ptbbl";
            this.ptbbl.Size = new System.Drawing.Size(10, 28);
            this.ptbbl.TabIndex = 5;
            this.ptbbl.TabStop = false;
            // 
            // ptbbr
            // 
            this.ptbbr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ptbbr.Location = new System.Drawing.Point(339, 191);
            this.ptbbr.Name = "ptbbr";
            this.ptbbr.Size = new System.Drawing.Size(10, 28);
            this.ptbbr.TabIndex = 6;
            this.ptbbr.TabStop = false;
            // 
            // panelb
            // 
            this.panelb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelb.BackColor = System.Drawing.SystemColors.Info;
            this.panelb.Location = new System.Drawing.Point(10, 191);
            this.panelb.Name = "panelb";
            this.panelb.Size = new System.Drawing.Size(329, 28);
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
            this.panelm.Size = new System.Drawing.Size(345, 160);
            this.panelm.TabIndex = 3;
            // 
            // jiao1
            // 
            this.jiao1.Image = ((System.Drawing.Image)(resources.GetObject("jiao1.Image")));
            this.jiao1.Location = new System.Drawing.Point(339, 208);
            this.jiao1.Name = "jiao1";
            this.jiao1.Size = new System.Drawing.Size(8, 8);
            this.jiao1.TabIndex = 8;
            this.jiao1.TabStop = false;
            this.jiao1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.jiao1_MouseMove);
            // 
            // SubForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ClientSize = new System.Drawing.Size(366, 233);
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
            this.Name = "SubForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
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
        
        PictureBox ptbtl;
        PictureBox ptbtr;
        PictureBox ptbml;
        PictureBox ptbmr;
        PictureBox ptbbl;
        PictureBox ptbbr;
        Button btmin;
        Button btclose;
        Button btmax;
        protected Panel panelt;
        protected Panel panelb;
        protected Panel panelm;
        Button btres;
        PictureBox jiao1;
        protected PictureBox picICON;
        public Label lbtitle;
    }
}
