namespace talmeTro
{
    partial class KeywordManage
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KeywordManage));
            this.btnDel = new Skin.Button();
            this.btnNormal = new Skin.Button();
            this.pnlFirst = new System.Windows.Forms.Panel();
            this.btnShowAdd = new Skin.Button();
            this.lblDesc = new System.Windows.Forms.Label();
            this.lblRunStatus = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lstKeyword = new System.Windows.Forms.ListView();
            this.colName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colStatus = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colHidden = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.btnHidden = new Skin.Button();
            this.btnStop = new Skin.Button();
            this.btnRecover = new Skin.Button();
            this.btnDelData = new Skin.Button();
            this.btnAdd = new Skin.Button();
            this.panelt.SuspendLayout();
            this.panelb.SuspendLayout();
            this.panelm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picICON)).BeginInit();
            this.pnlFirst.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelt
            // 
            this.panelt.Size = new System.Drawing.Size(630, 31);
            // 
            // panelb
            // 
            this.panelb.Controls.Add(this.lblRunStatus);
            this.panelb.Controls.Add(this.label4);
            this.panelb.Location = new System.Drawing.Point(10, 492);
            this.panelb.Size = new System.Drawing.Size(630, 37);
            // 
            // panelm
            // 
            this.panelm.Controls.Add(this.btnAdd);
            this.panelm.Controls.Add(this.btnDelData);
            this.panelm.Controls.Add(this.btnRecover);
            this.panelm.Controls.Add(this.btnStop);
            this.panelm.Controls.Add(this.btnHidden);
            this.panelm.Controls.Add(this.lstKeyword);
            this.panelm.Controls.Add(this.pnlFirst);
            this.panelm.Controls.Add(this.btnNormal);
            this.panelm.Controls.Add(this.btnDel);
            this.panelm.Location = new System.Drawing.Point(2, 30);
            this.panelm.Size = new System.Drawing.Size(646, 461);
            // 
            // lbtitle
            // 
            this.lbtitle.Size = new System.Drawing.Size(79, 19);
            this.lbtitle.Text = "管理线索点";
            // 
            // btnDel
            // 
            this.btnDel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDel.BackgroundImage")));
            this.btnDel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDel.Caption = "删除所选";
            this.btnDel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDel.DownImage = ((System.Drawing.Image)(resources.GetObject("btnDel.DownImage")));
            this.btnDel.Location = new System.Drawing.Point(58, 26);
            this.btnDel.MoveImage = ((System.Drawing.Image)(resources.GetObject("btnDel.MoveImage")));
            this.btnDel.Name = "btnDel";
            this.btnDel.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnDel.NormalImage")));
            this.btnDel.Size = new System.Drawing.Size(78, 27);
            this.btnDel.TabIndex = 2;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnNormal
            // 
            this.btnNormal.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnNormal.BackgroundImage")));
            this.btnNormal.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnNormal.Caption = "普通关注";
            this.btnNormal.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNormal.DownImage = ((System.Drawing.Image)(resources.GetObject("btnNormal.DownImage")));
            this.btnNormal.Location = new System.Drawing.Point(326, 26);
            this.btnNormal.MoveImage = ((System.Drawing.Image)(resources.GetObject("btnNormal.MoveImage")));
            this.btnNormal.Name = "btnNormal";
            this.btnNormal.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnNormal.NormalImage")));
            this.btnNormal.Size = new System.Drawing.Size(78, 27);
            this.btnNormal.TabIndex = 3;
            this.btnNormal.Visible = false;
            this.btnNormal.Click += new System.EventHandler(this.btnNormal_Click);
            // 
            // pnlFirst
            // 
            this.pnlFirst.BackColor = System.Drawing.Color.Transparent;
            this.pnlFirst.Controls.Add(this.btnShowAdd);
            this.pnlFirst.Controls.Add(this.lblDesc);
            this.pnlFirst.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.pnlFirst.Location = new System.Drawing.Point(58, 79);
            this.pnlFirst.Name = "pnlFirst";
            this.pnlFirst.Size = new System.Drawing.Size(522, 141);
            this.pnlFirst.TabIndex = 6;
            // 
            // btnShowAdd
            // 
            this.btnShowAdd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnShowAdd.BackgroundImage")));
            this.btnShowAdd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnShowAdd.Caption = "添加一个";
            this.btnShowAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnShowAdd.DownImage = ((System.Drawing.Image)(resources.GetObject("btnShowAdd.DownImage")));
            this.btnShowAdd.Location = new System.Drawing.Point(324, 57);
            this.btnShowAdd.MoveImage = ((System.Drawing.Image)(resources.GetObject("btnShowAdd.MoveImage")));
            this.btnShowAdd.Name = "btnShowAdd";
            this.btnShowAdd.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnShowAdd.NormalImage")));
            this.btnShowAdd.Size = new System.Drawing.Size(78, 27);
            this.btnShowAdd.TabIndex = 3;
            this.btnShowAdd.Click += new System.EventHandler(this.btnShowAdd_Click);
            // 
            // lblDesc
            // 
            this.lblDesc.AutoSize = true;
            this.lblDesc.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDesc.Location = new System.Drawing.Point(54, 56);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(264, 28);
            this.lblDesc.TabIndex = 0;
            this.lblDesc.Text = "您目前没有可用的线索点，";
            // 
            // lblRunStatus
            // 
            this.lblRunStatus.AutoSize = true;
            this.lblRunStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblRunStatus.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblRunStatus.Location = new System.Drawing.Point(58, 8);
            this.lblRunStatus.Name = "lblRunStatus";
            this.lblRunStatus.Size = new System.Drawing.Size(341, 12);
            this.lblRunStatus.TabIndex = 7;
            this.lblRunStatus.Text = "删除线索点会清除相关数据，如果想保留数据，请使用暂停关注";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(3, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "小贴士：";
            // 
            // lstKeyword
            // 
            this.lstKeyword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstKeyword.CheckBoxes = true;
            this.lstKeyword.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colStatus,
            this.colHidden});
            this.lstKeyword.Font = new System.Drawing.Font("宋体", 12F);
            this.lstKeyword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.lstKeyword.FullRowSelect = true;
            this.lstKeyword.GridLines = true;
            this.lstKeyword.Location = new System.Drawing.Point(58, 235);
            this.lstKeyword.Name = "lstKeyword";
            this.lstKeyword.Size = new System.Drawing.Size(522, 171);
            this.lstKeyword.TabIndex = 8;
            this.lstKeyword.UseCompatibleStateImageBehavior = false;
            this.lstKeyword.View = System.Windows.Forms.View.Details;
            this.lstKeyword.Visible = false;
            // 
            // colName
            // 
            this.colName.Text = "线索点";
            this.colName.Width = 250;
            // 
            // colStatus
            // 
            this.colStatus.Text = "状态";
            this.colStatus.Width = 100;
            // 
            // colHidden
            // 
            this.colHidden.Text = "模式";
            this.colHidden.Width = 100;
            // 
            // btnHidden
            // 
            this.btnHidden.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnHidden.BackgroundImage")));
            this.btnHidden.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnHidden.Caption = "匿名关注";
            this.btnHidden.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHidden.DownImage = ((System.Drawing.Image)(resources.GetObject("btnHidden.DownImage")));
            this.btnHidden.Location = new System.Drawing.Point(408, 26);
            this.btnHidden.MoveImage = ((System.Drawing.Image)(resources.GetObject("btnHidden.MoveImage")));
            this.btnHidden.Name = "btnHidden";
            this.btnHidden.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnHidden.NormalImage")));
            this.btnHidden.Size = new System.Drawing.Size(78, 27);
            this.btnHidden.TabIndex = 9;
            this.btnHidden.Visible = false;
            this.btnHidden.Click += new System.EventHandler(this.btnHidden_Click);
            // 
            // btnStop
            // 
            this.btnStop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnStop.BackgroundImage")));
            this.btnStop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnStop.Caption = "暂停关注";
            this.btnStop.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnStop.DownImage = ((System.Drawing.Image)(resources.GetObject("btnStop.DownImage")));
            this.btnStop.Location = new System.Drawing.Point(149, 26);
            this.btnStop.MoveImage = ((System.Drawing.Image)(resources.GetObject("btnStop.MoveImage")));
            this.btnStop.Name = "btnStop";
            this.btnStop.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnStop.NormalImage")));
            this.btnStop.Size = new System.Drawing.Size(78, 27);
            this.btnStop.TabIndex = 10;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnRecover
            // 
            this.btnRecover.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRecover.BackgroundImage")));
            this.btnRecover.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnRecover.Caption = "恢复关注";
            this.btnRecover.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRecover.DownImage = ((System.Drawing.Image)(resources.GetObject("btnRecover.DownImage")));
            this.btnRecover.Location = new System.Drawing.Point(240, 26);
            this.btnRecover.MoveImage = ((System.Drawing.Image)(resources.GetObject("btnRecover.MoveImage")));
            this.btnRecover.Name = "btnRecover";
            this.btnRecover.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnRecover.NormalImage")));
            this.btnRecover.Size = new System.Drawing.Size(78, 27);
            this.btnRecover.TabIndex = 11;
            this.btnRecover.Click += new System.EventHandler(this.btnRecover_Click);
            // 
            // btnDelData
            // 
            this.btnDelData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelData.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDelData.BackgroundImage")));
            this.btnDelData.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDelData.Caption = "清空所选线索点的数据";
            this.btnDelData.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDelData.DownImage = ((System.Drawing.Image)(resources.GetObject("btnDelData.DownImage")));
            this.btnDelData.Location = new System.Drawing.Point(59, 418);
            this.btnDelData.MoveImage = ((System.Drawing.Image)(resources.GetObject("btnDelData.MoveImage")));
            this.btnDelData.Name = "btnDelData";
            this.btnDelData.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnDelData.NormalImage")));
            this.btnDelData.Size = new System.Drawing.Size(177, 27);
            this.btnDelData.TabIndex = 12;
            this.btnDelData.Click += new System.EventHandler(this.btnDelData_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAdd.BackgroundImage")));
            this.btnAdd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAdd.Caption = "添 加";
            this.btnAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAdd.DownImage = ((System.Drawing.Image)(resources.GetObject("btnAdd.DownImage")));
            this.btnAdd.Location = new System.Drawing.Point(502, 26);
            this.btnAdd.MoveImage = ((System.Drawing.Image)(resources.GetObject("btnAdd.MoveImage")));
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnAdd.NormalImage")));
            this.btnAdd.Size = new System.Drawing.Size(78, 27);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // KeywordManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderHeight = 520;
            this.BorderWidth = 650;
            this.ClientSize = new System.Drawing.Size(650, 520);
            this.FormTitle = "管理线索点";
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "KeywordManage";
            this.NeedMax = false;
            this.Text = "线索点管理";
            this.Load += new System.EventHandler(this.KeywordManage_Load);
            this.panelt.ResumeLayout(false);
            this.panelt.PerformLayout();
            this.panelb.ResumeLayout(false);
            this.panelb.PerformLayout();
            this.panelm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picICON)).EndInit();
            this.pnlFirst.ResumeLayout(false);
            this.pnlFirst.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Skin.Button btnNormal;
        private Skin.Button btnDel;
        private System.Windows.Forms.Panel pnlFirst;
        private System.Windows.Forms.Label lblDesc;
        private System.Windows.Forms.Label lblRunStatus;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ListView lstKeyword;
        private Skin.Button btnStop;
        private Skin.Button btnHidden;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colStatus;
        private System.Windows.Forms.ColumnHeader colHidden;
        private Skin.Button btnRecover;
        private Skin.Button btnDelData;
        private Skin.Button btnShowAdd;
        private Skin.Button btnAdd;
    }
}
