namespace talmeTro
{
    partial class FansDig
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

        #region Component Designer generated code

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FansDig));
            this.picBoxTargetImage = new System.Windows.Forms.PictureBox();
            this.lblAlert = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblFindUser = new System.Windows.Forms.Label();
            this.btnGetUserInfo = new Skin.Button();
            this.lblUserInfoResult = new System.Windows.Forms.Label();
            this.button2 = new Skin.Button();
            this.cboUsers = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtName = new Skin.TextBox();
            this.picboxPlat = new System.Windows.Forms.PictureBox();
            this.lblMyName = new System.Windows.Forms.Label();
            this.lblFansCount = new System.Windows.Forms.Label();
            this.btnReflash = new Skin.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cboTCountLow = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cboFollowersHigh = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cboFollowersLow = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cboFriendsHigh = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cboHasTday = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbkSex1 = new System.Windows.Forms.CheckBox();
            this.cbkSex0 = new System.Windows.Forms.CheckBox();
            this.cbkHasNoPhoto = new System.Windows.Forms.CheckBox();
            this.cbkHasPhoto = new System.Windows.Forms.CheckBox();
            this.cbkHasNoV = new System.Windows.Forms.CheckBox();
            this.cbkHasV = new System.Windows.Forms.CheckBox();
            this.btnDigFans = new Skin.Button();
            this.btnRemoveFans = new Skin.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.picBoxVip = new System.Windows.Forms.PictureBox();
            this.lblResetTime = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.lblCallCount = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lblLimitDay = new System.Windows.Forms.Label();
            this.lblLimitHour = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.lblCanDay = new System.Windows.Forms.Label();
            this.lblCanHour = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.picboxVipLink = new System.Windows.Forms.PictureBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.picBoxMyPhoto = new System.Windows.Forms.PictureBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cbkHasNoTday = new System.Windows.Forms.CheckBox();
            this.cbkAddDay = new System.Windows.Forms.CheckBox();
            this.label17 = new System.Windows.Forms.Label();
            this.cboAddDay = new System.Windows.Forms.ComboBox();
            this.label25 = new System.Windows.Forms.Label();
            this.cboHasNoTday = new System.Windows.Forms.ComboBox();
            this.lstLog = new System.Windows.Forms.ListView();
            this.time = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.detail = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timerReCount = new System.Windows.Forms.Timer(this.components);
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.打开挖粉机ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.退出挖粉机ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.timerShowIcon = new System.Windows.Forms.Timer(this.components);
            this.notifyIcon2 = new System.Windows.Forms.NotifyIcon(this.components);
            this.panelt.SuspendLayout();
            this.panelm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picICON)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxTargetImage)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picboxPlat)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxVip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxVipLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxMyPhoto)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelt
            // 
            this.panelt.Size = new System.Drawing.Size(910, 31);
            // 
            // panelm
            // 
            this.panelm.Controls.Add(this.webBrowser1);
            this.panelm.Controls.Add(this.lstLog);
            this.panelm.Controls.Add(this.groupBox4);
            this.panelm.Controls.Add(this.picBoxMyPhoto);
            this.panelm.Controls.Add(this.lblStatus);
            this.panelm.Controls.Add(this.picboxVipLink);
            this.panelm.Controls.Add(this.groupBox3);
            this.panelm.Controls.Add(this.label10);
            this.panelm.Controls.Add(this.label11);
            this.panelm.Controls.Add(this.label9);
            this.panelm.Controls.Add(this.btnRemoveFans);
            this.panelm.Controls.Add(this.btnDigFans);
            this.panelm.Controls.Add(this.groupBox1);
            this.panelm.Controls.Add(this.btnReflash);
            this.panelm.Controls.Add(this.lblFansCount);
            this.panelm.Controls.Add(this.lblMyName);
            this.panelm.Controls.Add(this.groupBox2);
            this.panelm.Controls.Add(this.lblAlert);
            this.panelm.Size = new System.Drawing.Size(926, 641);
            // 
            // panelb
            // 
            this.panelb.Location = new System.Drawing.Point(10, 672);
            this.panelb.Size = new System.Drawing.Size(910, 37);
            // 
            // lbtitle
            // 
            this.lbtitle.Size = new System.Drawing.Size(107, 19);
            this.lbtitle.Text = "微博粉丝挖掘机";
            // 
            // picBoxTargetImage
            // 
            this.picBoxTargetImage.BackColor = System.Drawing.Color.Transparent;
            this.picBoxTargetImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picBoxTargetImage.Location = new System.Drawing.Point(152, 66);
            this.picBoxTargetImage.Name = "picBoxTargetImage";
            this.picBoxTargetImage.Size = new System.Drawing.Size(30, 31);
            this.picBoxTargetImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBoxTargetImage.TabIndex = 7;
            this.picBoxTargetImage.TabStop = false;
            this.picBoxTargetImage.Visible = false;
            // 
            // lblAlert
            // 
            this.lblAlert.AutoSize = true;
            this.lblAlert.BackColor = System.Drawing.Color.Transparent;
            this.lblAlert.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAlert.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblAlert.Location = new System.Drawing.Point(64, 214);
            this.lblAlert.Name = "lblAlert";
            this.lblAlert.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblAlert.Size = new System.Drawing.Size(0, 14);
            this.lblAlert.TabIndex = 12;
            this.lblAlert.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.lblFindUser);
            this.groupBox2.Controls.Add(this.btnGetUserInfo);
            this.groupBox2.Controls.Add(this.lblUserInfoResult);
            this.groupBox2.Controls.Add(this.button2);
            this.groupBox2.Controls.Add(this.cboUsers);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.txtName);
            this.groupBox2.Controls.Add(this.picBoxTargetImage);
            this.groupBox2.Controls.Add(this.picboxPlat);
            this.groupBox2.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold);
            this.groupBox2.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.groupBox2.Location = new System.Drawing.Point(41, 58);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(575, 103);
            this.groupBox2.TabIndex = 25;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "挖粉的目标账号";
            // 
            // lblFindUser
            // 
            this.lblFindUser.AutoSize = true;
            this.lblFindUser.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblFindUser.Font = new System.Drawing.Font("宋体", 9F);
            this.lblFindUser.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblFindUser.Location = new System.Drawing.Point(150, 19);
            this.lblFindUser.Name = "lblFindUser";
            this.lblFindUser.Size = new System.Drawing.Size(209, 12);
            this.lblFindUser.TabIndex = 44;
            this.lblFindUser.Text = "不知道挖谁的粉丝，点击这里寻找目标";
            this.lblFindUser.Click += new System.EventHandler(this.lblFindUser_Click);
            // 
            // btnGetUserInfo
            // 
            this.btnGetUserInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnGetUserInfo.BackgroundImage")));
            this.btnGetUserInfo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnGetUserInfo.Caption = "获取信息";
            this.btnGetUserInfo.DownImage = ((System.Drawing.Image)(resources.GetObject("btnGetUserInfo.DownImage")));
            this.btnGetUserInfo.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.btnGetUserInfo.Location = new System.Drawing.Point(476, 35);
            this.btnGetUserInfo.Margin = new System.Windows.Forms.Padding(5);
            this.btnGetUserInfo.MoveImage = ((System.Drawing.Image)(resources.GetObject("btnGetUserInfo.MoveImage")));
            this.btnGetUserInfo.Name = "btnGetUserInfo";
            this.btnGetUserInfo.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnGetUserInfo.NormalImage")));
            this.btnGetUserInfo.Size = new System.Drawing.Size(75, 27);
            this.btnGetUserInfo.TabIndex = 43;
            this.btnGetUserInfo.Click += new System.EventHandler(this.btnGetUserInfo_Click);
            // 
            // lblUserInfoResult
            // 
            this.lblUserInfoResult.AutoSize = true;
            this.lblUserInfoResult.Font = new System.Drawing.Font("宋体", 11F);
            this.lblUserInfoResult.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblUserInfoResult.Location = new System.Drawing.Point(188, 74);
            this.lblUserInfoResult.Name = "lblUserInfoResult";
            this.lblUserInfoResult.Size = new System.Drawing.Size(142, 15);
            this.lblUserInfoResult.TabIndex = 34;
            this.lblUserInfoResult.Text = "未获取任何账号信息";
            this.lblUserInfoResult.Visible = false;
            // 
            // button2
            // 
            this.button2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button2.BackgroundImage")));
            this.button2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button2.Caption = "获取信息";
            this.button2.DownImage = ((System.Drawing.Image)(resources.GetObject("button2.DownImage")));
            this.button2.Location = new System.Drawing.Point(788, 60);
            this.button2.Margin = new System.Windows.Forms.Padding(8);
            this.button2.MoveImage = ((System.Drawing.Image)(resources.GetObject("button2.MoveImage")));
            this.button2.Name = "button2";
            this.button2.NormalImage = ((System.Drawing.Image)(resources.GetObject("button2.NormalImage")));
            this.button2.Size = new System.Drawing.Size(122, 43);
            this.button2.TabIndex = 33;
            // 
            // cboUsers
            // 
            this.cboUsers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUsers.Font = new System.Drawing.Font("宋体", 11F);
            this.cboUsers.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cboUsers.FormattingEnabled = true;
            this.cboUsers.Location = new System.Drawing.Point(319, 38);
            this.cboUsers.Name = "cboUsers";
            this.cboUsers.Size = new System.Drawing.Size(141, 23);
            this.cboUsers.TabIndex = 2;
            this.cboUsers.SelectedIndexChanged += new System.EventHandler(this.cboUsers_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 12F);
            this.label1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label1.Location = new System.Drawing.Point(32, 43);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "请输入账号名：";
            // 
            // txtName
            // 
            this.txtName.Font = new System.Drawing.Font("宋体", 11F);
            this.txtName.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.txtName.Location = new System.Drawing.Point(153, 38);
            this.txtName.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(153, 24);
            this.txtName.TabIndex = 0;
            this.txtName.Text = "如：李开复";
            this.txtName.Enter += new System.EventHandler(this.txtName_Enter);
            this.txtName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtName_KeyDown);
            // 
            // picboxPlat
            // 
            this.picboxPlat.BackColor = System.Drawing.Color.Transparent;
            this.picboxPlat.Location = new System.Drawing.Point(17, 69);
            this.picboxPlat.Name = "picboxPlat";
            this.picboxPlat.Size = new System.Drawing.Size(127, 23);
            this.picboxPlat.TabIndex = 28;
            this.picboxPlat.TabStop = false;
            this.toolTip1.SetToolTip(this.picboxPlat, "微博平台标识");
            // 
            // lblMyName
            // 
            this.lblMyName.BackColor = System.Drawing.Color.Transparent;
            this.lblMyName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblMyName.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lblMyName.ForeColor = System.Drawing.Color.DarkRed;
            this.lblMyName.Location = new System.Drawing.Point(73, 18);
            this.lblMyName.Name = "lblMyName";
            this.lblMyName.Size = new System.Drawing.Size(183, 37);
            this.lblMyName.TabIndex = 26;
            this.lblMyName.Text = "获取信息,请稍候...";
            this.lblMyName.Click += new System.EventHandler(this.lblMyName_Click);
            // 
            // lblFansCount
            // 
            this.lblFansCount.BackColor = System.Drawing.Color.Transparent;
            this.lblFansCount.Font = new System.Drawing.Font("宋体", 11F);
            this.lblFansCount.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.lblFansCount.Location = new System.Drawing.Point(294, 25);
            this.lblFansCount.Name = "lblFansCount";
            this.lblFansCount.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblFansCount.Size = new System.Drawing.Size(325, 32);
            this.lblFansCount.TabIndex = 27;
            this.lblFansCount.Text = "我的关注(0) 我的粉丝(0)";
            this.lblFansCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnReflash
            // 
            this.btnReflash.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnReflash.BackgroundImage")));
            this.btnReflash.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnReflash.Caption = "刷新";
            this.btnReflash.DownImage = ((System.Drawing.Image)(resources.GetObject("btnReflash.DownImage")));
            this.btnReflash.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.btnReflash.Location = new System.Drawing.Point(368, 217);
            this.btnReflash.MoveImage = ((System.Drawing.Image)(resources.GetObject("btnReflash.MoveImage")));
            this.btnReflash.Name = "btnReflash";
            this.btnReflash.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnReflash.NormalImage")));
            this.btnReflash.Size = new System.Drawing.Size(45, 20);
            this.btnReflash.TabIndex = 29;
            this.btnReflash.Visible = false;
            this.btnReflash.Click += new System.EventHandler(this.btnReflash_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.cboTCountLow);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.cboFollowersHigh);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.txtCity);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.cboFollowersLow);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.cboFriendsHigh);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cboHasTday);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cbkSex1);
            this.groupBox1.Controls.Add(this.cbkSex0);
            this.groupBox1.Controls.Add(this.cbkHasNoPhoto);
            this.groupBox1.Controls.Add(this.cbkHasPhoto);
            this.groupBox1.Controls.Add(this.cbkHasNoV);
            this.groupBox1.Controls.Add(this.cbkHasV);
            this.groupBox1.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold);
            this.groupBox1.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.groupBox1.Location = new System.Drawing.Point(636, 58);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(254, 294);
            this.groupBox1.TabIndex = 30;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "加关注条件";
            // 
            // cboTCountLow
            // 
            this.cboTCountLow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTCountLow.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cboTCountLow.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.cboTCountLow.FormattingEnabled = true;
            this.cboTCountLow.Items.AddRange(new object[] {
            "不限制",
            "大于20",
            "大于50",
            "大于100",
            "大于200",
            "大于500"});
            this.cboTCountLow.Location = new System.Drawing.Point(95, 109);
            this.cboTCountLow.Name = "cboTCountLow";
            this.cboTCountLow.Size = new System.Drawing.Size(80, 24);
            this.cboTCountLow.TabIndex = 38;
            this.cboTCountLow.SelectedIndexChanged += new System.EventHandler(this.cboTCount_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("宋体", 11F);
            this.label5.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label5.Location = new System.Drawing.Point(38, 113);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(52, 15);
            this.label5.TabIndex = 39;
            this.label5.Text = "微博数";
            // 
            // cboFollowersHigh
            // 
            this.cboFollowersHigh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFollowersHigh.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cboFollowersHigh.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.cboFollowersHigh.FormattingEnabled = true;
            this.cboFollowersHigh.Items.AddRange(new object[] {
            "不限制",
            "小于100",
            "小于200",
            "小于300",
            "小于500",
            "小于1000",
            "小于2000",
            "小于3000"});
            this.cboFollowersHigh.Location = new System.Drawing.Point(96, 204);
            this.cboFollowersHigh.Name = "cboFollowersHigh";
            this.cboFollowersHigh.Size = new System.Drawing.Size(80, 24);
            this.cboFollowersHigh.TabIndex = 36;
            this.cboFollowersHigh.SelectedIndexChanged += new System.EventHandler(this.cboFollowersHigh_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 11F);
            this.label4.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label4.Location = new System.Drawing.Point(40, 208);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 15);
            this.label4.TabIndex = 37;
            this.label4.Text = "粉丝数";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label13.Location = new System.Drawing.Point(35, 268);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(149, 12);
            this.label13.TabIndex = 35;
            this.label13.Text = "例如：北京，不用加\'市\'字";
            // 
            // txtCity
            // 
            this.txtCity.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtCity.Location = new System.Drawing.Point(95, 235);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(100, 24);
            this.txtCity.TabIndex = 16;
            this.txtCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCity_KeyDown);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("宋体", 11F);
            this.label8.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label8.Location = new System.Drawing.Point(17, 240);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(67, 15);
            this.label8.TabIndex = 15;
            this.label8.Text = "所在城市";
            // 
            // cboFollowersLow
            // 
            this.cboFollowersLow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFollowersLow.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cboFollowersLow.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.cboFollowersLow.FormattingEnabled = true;
            this.cboFollowersLow.Items.AddRange(new object[] {
            "不限制",
            "大于20",
            "大于50",
            "大于100",
            "大于200",
            "大于500",
            "大于1000"});
            this.cboFollowersLow.Location = new System.Drawing.Point(95, 173);
            this.cboFollowersLow.Name = "cboFollowersLow";
            this.cboFollowersLow.Size = new System.Drawing.Size(80, 24);
            this.cboFollowersLow.TabIndex = 13;
            this.cboFollowersLow.SelectedIndexChanged += new System.EventHandler(this.cboFollowersLow_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 11F);
            this.label6.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label6.Location = new System.Drawing.Point(39, 178);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(52, 15);
            this.label6.TabIndex = 14;
            this.label6.Text = "粉丝数";
            // 
            // cboFriendsHigh
            // 
            this.cboFriendsHigh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFriendsHigh.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cboFriendsHigh.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.cboFriendsHigh.FormattingEnabled = true;
            this.cboFriendsHigh.Items.AddRange(new object[] {
            "不限制",
            "小于100",
            "小于500",
            "小于1000",
            "小于1500"});
            this.cboFriendsHigh.Location = new System.Drawing.Point(95, 141);
            this.cboFriendsHigh.Name = "cboFriendsHigh";
            this.cboFriendsHigh.Size = new System.Drawing.Size(80, 24);
            this.cboFriendsHigh.TabIndex = 11;
            this.cboFriendsHigh.SelectedIndexChanged += new System.EventHandler(this.cboFriendsHigh_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("宋体", 11F);
            this.label7.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label7.Location = new System.Drawing.Point(38, 145);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(52, 15);
            this.label7.TabIndex = 12;
            this.label7.Text = "关注数";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 11F);
            this.label3.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label3.Location = new System.Drawing.Point(176, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 15);
            this.label3.TabIndex = 7;
            this.label3.Text = "微博过";
            // 
            // cboHasTday
            // 
            this.cboHasTday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHasTday.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cboHasTday.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.cboHasTday.FormattingEnabled = true;
            this.cboHasTday.Items.AddRange(new object[] {
            "不限制",
            "1天内",
            "2天内",
            "3天内",
            "5天内",
            "10天内",
            "30天内"});
            this.cboHasTday.Location = new System.Drawing.Point(96, 76);
            this.cboHasTday.Name = "cboHasTday";
            this.cboHasTday.Size = new System.Drawing.Size(80, 24);
            this.cboHasTday.TabIndex = 4;
            this.cboHasTday.SelectedIndexChanged += new System.EventHandler(this.cboHasTday_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 11F);
            this.label2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label2.Location = new System.Drawing.Point(55, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 15);
            this.label2.TabIndex = 6;
            this.label2.Text = "有在";
            // 
            // cbkSex1
            // 
            this.cbkSex1.AutoSize = true;
            this.cbkSex1.Font = new System.Drawing.Font("宋体", 11F);
            this.cbkSex1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.cbkSex1.Location = new System.Drawing.Point(178, 47);
            this.cbkSex1.Name = "cbkSex1";
            this.cbkSex1.Size = new System.Drawing.Size(41, 19);
            this.cbkSex1.TabIndex = 5;
            this.cbkSex1.Text = "男";
            this.cbkSex1.UseVisualStyleBackColor = true;
            this.cbkSex1.CheckedChanged += new System.EventHandler(this.cbkSex1_CheckedChanged);
            // 
            // cbkSex0
            // 
            this.cbkSex0.AutoSize = true;
            this.cbkSex0.Font = new System.Drawing.Font("宋体", 11F);
            this.cbkSex0.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.cbkSex0.Location = new System.Drawing.Point(178, 24);
            this.cbkSex0.Name = "cbkSex0";
            this.cbkSex0.Size = new System.Drawing.Size(41, 19);
            this.cbkSex0.TabIndex = 4;
            this.cbkSex0.Text = "女";
            this.cbkSex0.UseVisualStyleBackColor = true;
            this.cbkSex0.CheckedChanged += new System.EventHandler(this.cbkSex0_CheckedChanged);
            // 
            // cbkHasNoPhoto
            // 
            this.cbkHasNoPhoto.AutoSize = true;
            this.cbkHasNoPhoto.Font = new System.Drawing.Font("宋体", 11F);
            this.cbkHasNoPhoto.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.cbkHasNoPhoto.Location = new System.Drawing.Point(97, 47);
            this.cbkHasNoPhoto.Name = "cbkHasNoPhoto";
            this.cbkHasNoPhoto.Size = new System.Drawing.Size(71, 19);
            this.cbkHasNoPhoto.TabIndex = 3;
            this.cbkHasNoPhoto.Text = "无头像";
            this.cbkHasNoPhoto.UseVisualStyleBackColor = true;
            this.cbkHasNoPhoto.CheckedChanged += new System.EventHandler(this.cbkHasNoPhoto_CheckedChanged);
            // 
            // cbkHasPhoto
            // 
            this.cbkHasPhoto.AutoSize = true;
            this.cbkHasPhoto.Font = new System.Drawing.Font("宋体", 11F);
            this.cbkHasPhoto.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.cbkHasPhoto.Location = new System.Drawing.Point(97, 24);
            this.cbkHasPhoto.Name = "cbkHasPhoto";
            this.cbkHasPhoto.Size = new System.Drawing.Size(71, 19);
            this.cbkHasPhoto.TabIndex = 2;
            this.cbkHasPhoto.Text = "有头像";
            this.cbkHasPhoto.UseVisualStyleBackColor = true;
            this.cbkHasPhoto.CheckedChanged += new System.EventHandler(this.cbkHasPhoto_CheckedChanged);
            // 
            // cbkHasNoV
            // 
            this.cbkHasNoV.AutoSize = true;
            this.cbkHasNoV.Font = new System.Drawing.Font("宋体", 11F);
            this.cbkHasNoV.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.cbkHasNoV.Location = new System.Drawing.Point(35, 47);
            this.cbkHasNoV.Name = "cbkHasNoV";
            this.cbkHasNoV.Size = new System.Drawing.Size(49, 19);
            this.cbkHasNoV.TabIndex = 1;
            this.cbkHasNoV.Text = "没V";
            this.cbkHasNoV.UseVisualStyleBackColor = true;
            this.cbkHasNoV.CheckedChanged += new System.EventHandler(this.cbkHasNoV_CheckedChanged);
            // 
            // cbkHasV
            // 
            this.cbkHasV.AutoSize = true;
            this.cbkHasV.Font = new System.Drawing.Font("宋体", 11F);
            this.cbkHasV.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.cbkHasV.Location = new System.Drawing.Point(35, 24);
            this.cbkHasV.Name = "cbkHasV";
            this.cbkHasV.Size = new System.Drawing.Size(49, 19);
            this.cbkHasV.TabIndex = 0;
            this.cbkHasV.Text = "有V";
            this.cbkHasV.UseVisualStyleBackColor = true;
            this.cbkHasV.CheckedChanged += new System.EventHandler(this.cbkHasV_CheckedChanged);
            // 
            // btnDigFans
            // 
            this.btnDigFans.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDigFans.BackgroundImage")));
            this.btnDigFans.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDigFans.Caption = "一键挖掘TA的粉丝";
            this.btnDigFans.DownImage = ((System.Drawing.Image)(resources.GetObject("btnDigFans.DownImage")));
            this.btnDigFans.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDigFans.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDigFans.Location = new System.Drawing.Point(46, 174);
            this.btnDigFans.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.btnDigFans.MoveImage = ((System.Drawing.Image)(resources.GetObject("btnDigFans.MoveImage")));
            this.btnDigFans.Name = "btnDigFans";
            this.btnDigFans.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnDigFans.NormalImage")));
            this.btnDigFans.Size = new System.Drawing.Size(139, 38);
            this.btnDigFans.TabIndex = 31;
            this.btnDigFans.Click += new System.EventHandler(this.btnDigFans_Click);
            // 
            // btnRemoveFans
            // 
            this.btnRemoveFans.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRemoveFans.BackgroundImage")));
            this.btnRemoveFans.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnRemoveFans.Caption = "一键释放关注名额";
            this.btnRemoveFans.DownImage = ((System.Drawing.Image)(resources.GetObject("btnRemoveFans.DownImage")));
            this.btnRemoveFans.Location = new System.Drawing.Point(201, 174);
            this.btnRemoveFans.MoveImage = ((System.Drawing.Image)(resources.GetObject("btnRemoveFans.MoveImage")));
            this.btnRemoveFans.Name = "btnRemoveFans";
            this.btnRemoveFans.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnRemoveFans.NormalImage")));
            this.btnRemoveFans.Size = new System.Drawing.Size(139, 38);
            this.btnRemoveFans.TabIndex = 32;
            this.btnRemoveFans.Click += new System.EventHandler(this.btnRemoveFans_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label9.Location = new System.Drawing.Point(35, 224);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(88, 16);
            this.label9.TabIndex = 33;
            this.label9.Text = "操作明细：";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Font = new System.Drawing.Font("宋体", 11F);
            this.label11.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label11.Location = new System.Drawing.Point(36, 591);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(534, 15);
            this.label11.TabIndex = 37;
            this.label11.Text = "工作原理：按设定的最佳条件去关注目标账号的活跃粉丝,一般有70%的回加率。";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Font = new System.Drawing.Font("宋体", 11F);
            this.label10.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label10.Location = new System.Drawing.Point(35, 612);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(540, 15);
            this.label10.TabIndex = 38;
            this.label10.Text = "操作建议：操作有先后，例如早上关注，晚上处理无效关注，并完善账号资料。 ";
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.Transparent;
            this.groupBox3.Controls.Add(this.picBoxVip);
            this.groupBox3.Controls.Add(this.lblResetTime);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.lblCallCount);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.lblLimitDay);
            this.groupBox3.Controls.Add(this.lblLimitHour);
            this.groupBox3.Controls.Add(this.label20);
            this.groupBox3.Controls.Add(this.label19);
            this.groupBox3.Controls.Add(this.lblCanDay);
            this.groupBox3.Controls.Add(this.lblCanHour);
            this.groupBox3.Controls.Add(this.label16);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold);
            this.groupBox3.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.groupBox3.Location = new System.Drawing.Point(636, 522);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(254, 105);
            this.groupBox3.TabIndex = 40;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "使用配额";
            // 
            // picBoxVip
            // 
            this.picBoxVip.Cursor = System.Windows.Forms.Cursors.Default;
            this.picBoxVip.Location = new System.Drawing.Point(222, 12);
            this.picBoxVip.Name = "picBoxVip";
            this.picBoxVip.Size = new System.Drawing.Size(24, 13);
            this.picBoxVip.TabIndex = 47;
            this.picBoxVip.TabStop = false;
            // 
            // lblResetTime
            // 
            this.lblResetTime.AutoSize = true;
            this.lblResetTime.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblResetTime.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblResetTime.Location = new System.Drawing.Point(176, 79);
            this.lblResetTime.Name = "lblResetTime";
            this.lblResetTime.Size = new System.Drawing.Size(63, 14);
            this.lblResetTime.TabIndex = 47;
            this.lblResetTime.Text = "00:00:00";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label14.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label14.Location = new System.Drawing.Point(115, 80);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(63, 14);
            this.label14.TabIndex = 46;
            this.label14.Text = "重置时间";
            // 
            // lblCallCount
            // 
            this.lblCallCount.AutoSize = true;
            this.lblCallCount.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCallCount.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblCallCount.Location = new System.Drawing.Point(84, 80);
            this.lblCallCount.Name = "lblCallCount";
            this.lblCallCount.Size = new System.Drawing.Size(14, 14);
            this.lblCallCount.TabIndex = 45;
            this.lblCallCount.Text = "0";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label12.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label12.Location = new System.Drawing.Point(6, 80);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(91, 14);
            this.label12.TabIndex = 44;
            this.label12.Text = "接口调用数：";
            // 
            // lblLimitDay
            // 
            this.lblLimitDay.AutoSize = true;
            this.lblLimitDay.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblLimitDay.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblLimitDay.Location = new System.Drawing.Point(207, 56);
            this.lblLimitDay.Name = "lblLimitDay";
            this.lblLimitDay.Size = new System.Drawing.Size(14, 14);
            this.lblLimitDay.TabIndex = 43;
            this.lblLimitDay.Text = "0";
            // 
            // lblLimitHour
            // 
            this.lblLimitHour.AutoSize = true;
            this.lblLimitHour.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblLimitHour.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblLimitHour.Location = new System.Drawing.Point(207, 32);
            this.lblLimitHour.Name = "lblLimitHour";
            this.lblLimitHour.Size = new System.Drawing.Size(14, 14);
            this.lblLimitHour.TabIndex = 42;
            this.lblLimitHour.Text = "0";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label20.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label20.Location = new System.Drawing.Point(152, 55);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(63, 14);
            this.label20.TabIndex = 41;
            this.label20.Text = "/ 可加：";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label19.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label19.Location = new System.Drawing.Point(152, 31);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(63, 14);
            this.label19.TabIndex = 40;
            this.label19.Text = "/ 可加：";
            // 
            // lblCanDay
            // 
            this.lblCanDay.AutoSize = true;
            this.lblCanDay.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCanDay.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblCanDay.Location = new System.Drawing.Point(125, 55);
            this.lblCanDay.Name = "lblCanDay";
            this.lblCanDay.Size = new System.Drawing.Size(14, 14);
            this.lblCanDay.TabIndex = 39;
            this.lblCanDay.Text = "0";
            // 
            // lblCanHour
            // 
            this.lblCanHour.AutoSize = true;
            this.lblCanHour.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCanHour.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblCanHour.Location = new System.Drawing.Point(126, 31);
            this.lblCanHour.Name = "lblCanHour";
            this.lblCanHour.Size = new System.Drawing.Size(14, 14);
            this.lblCanHour.TabIndex = 38;
            this.lblCanHour.Text = "0";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label16.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label16.Location = new System.Drawing.Point(6, 55);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(119, 14);
            this.label16.TabIndex = 37;
            this.label16.Text = "本日加关注：剩余";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label15.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label15.Location = new System.Drawing.Point(6, 31);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(119, 14);
            this.label15.TabIndex = 36;
            this.label15.Text = "本小时关注：剩余";
            // 
            // picboxVipLink
            // 
            this.picboxVipLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picboxVipLink.Location = new System.Drawing.Point(645, 473);
            this.picboxVipLink.Name = "picboxVipLink";
            this.picboxVipLink.Size = new System.Drawing.Size(237, 37);
            this.picboxVipLink.TabIndex = 41;
            this.picboxVipLink.TabStop = false;
            this.picboxVipLink.Click += new System.EventHandler(this.picboxVipLink_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblStatus.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblStatus.Location = new System.Drawing.Point(365, 185);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(136, 16);
            this.lblStatus.TabIndex = 42;
            this.lblStatus.Text = "当前状态：未启动";
            // 
            // picBoxMyPhoto
            // 
            this.picBoxMyPhoto.BackColor = System.Drawing.Color.Transparent;
            this.picBoxMyPhoto.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picBoxMyPhoto.InitialImage = ((System.Drawing.Image)(resources.GetObject("picBoxMyPhoto.InitialImage")));
            this.picBoxMyPhoto.Location = new System.Drawing.Point(41, 12);
            this.picBoxMyPhoto.Name = "picBoxMyPhoto";
            this.picBoxMyPhoto.Size = new System.Drawing.Size(31, 28);
            this.picBoxMyPhoto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBoxMyPhoto.TabIndex = 45;
            this.picBoxMyPhoto.TabStop = false;
            // 
            // groupBox4
            // 
            this.groupBox4.BackColor = System.Drawing.Color.Transparent;
            this.groupBox4.Controls.Add(this.cbkHasNoTday);
            this.groupBox4.Controls.Add(this.cbkAddDay);
            this.groupBox4.Controls.Add(this.label17);
            this.groupBox4.Controls.Add(this.cboAddDay);
            this.groupBox4.Controls.Add(this.label25);
            this.groupBox4.Controls.Add(this.cboHasNoTday);
            this.groupBox4.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold);
            this.groupBox4.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.groupBox4.Location = new System.Drawing.Point(636, 364);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(254, 95);
            this.groupBox4.TabIndex = 38;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "取消关注条件";
            // 
            // cbkHasNoTday
            // 
            this.cbkHasNoTday.AutoSize = true;
            this.cbkHasNoTday.Checked = true;
            this.cbkHasNoTday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbkHasNoTday.Font = new System.Drawing.Font("宋体", 11F);
            this.cbkHasNoTday.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.cbkHasNoTday.Location = new System.Drawing.Point(39, 59);
            this.cbkHasNoTday.Name = "cbkHasNoTday";
            this.cbkHasNoTday.Size = new System.Drawing.Size(56, 19);
            this.cbkHasNoTday.TabIndex = 41;
            this.cbkHasNoTday.Text = "没在";
            this.cbkHasNoTday.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbkHasNoTday.UseVisualStyleBackColor = true;
            this.cbkHasNoTday.CheckedChanged += new System.EventHandler(this.cbkHasNoTday_CheckedChanged);
            // 
            // cbkAddDay
            // 
            this.cbkAddDay.AutoSize = true;
            this.cbkAddDay.Checked = true;
            this.cbkAddDay.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbkAddDay.Font = new System.Drawing.Font("宋体", 11F);
            this.cbkAddDay.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.cbkAddDay.Location = new System.Drawing.Point(39, 27);
            this.cbkAddDay.Name = "cbkAddDay";
            this.cbkAddDay.Size = new System.Drawing.Size(56, 19);
            this.cbkAddDay.TabIndex = 40;
            this.cbkAddDay.Text = "我在";
            this.cbkAddDay.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cbkAddDay.UseVisualStyleBackColor = true;
            this.cbkAddDay.CheckedChanged += new System.EventHandler(this.cbkAddDay_CheckedChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("宋体", 11F);
            this.label17.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label17.Location = new System.Drawing.Point(175, 27);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(52, 15);
            this.label17.TabIndex = 10;
            this.label17.Text = "关注的";
            // 
            // cboAddDay
            // 
            this.cboAddDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAddDay.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cboAddDay.FormattingEnabled = true;
            this.cboAddDay.Items.AddRange(new object[] {
            "3天前",
            "5天前",
            "10天前",
            "15天前",
            "20天前",
            "30天前"});
            this.cboAddDay.Location = new System.Drawing.Point(95, 23);
            this.cboAddDay.Name = "cboAddDay";
            this.cboAddDay.Size = new System.Drawing.Size(80, 24);
            this.cboAddDay.TabIndex = 8;
            this.cboAddDay.SelectedIndexChanged += new System.EventHandler(this.cboAddDay_SelectedIndexChanged);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("宋体", 11F);
            this.label25.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label25.Location = new System.Drawing.Point(175, 60);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(52, 15);
            this.label25.TabIndex = 7;
            this.label25.Text = "微博过";
            // 
            // cboHasNoTday
            // 
            this.cboHasNoTday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHasNoTday.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cboHasNoTday.FormattingEnabled = true;
            this.cboHasNoTday.Items.AddRange(new object[] {
            "不限制",
            "1天内",
            "2天内",
            "3天内",
            "5天内",
            "10天内",
            "30天内",
            "60天内"});
            this.cboHasNoTday.Location = new System.Drawing.Point(95, 56);
            this.cboHasNoTday.Name = "cboHasNoTday";
            this.cboHasNoTday.Size = new System.Drawing.Size(80, 24);
            this.cboHasNoTday.TabIndex = 4;
            this.cboHasNoTday.SelectedIndexChanged += new System.EventHandler(this.cboHasNoTday_SelectedIndexChanged);
            // 
            // lstLog
            // 
            this.lstLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.time,
            this.detail});
            this.lstLog.FullRowSelect = true;
            this.lstLog.GridLines = true;
            this.lstLog.Location = new System.Drawing.Point(38, 243);
            this.lstLog.Name = "lstLog";
            this.lstLog.ShowItemToolTips = true;
            this.lstLog.Size = new System.Drawing.Size(577, 339);
            this.lstLog.TabIndex = 46;
            this.lstLog.UseCompatibleStateImageBehavior = false;
            this.lstLog.View = System.Windows.Forms.View.Details;
            // 
            // time
            // 
            this.time.Text = "时间点";
            this.time.Width = 135;
            // 
            // detail
            // 
            this.detail.Text = "具体明细";
            this.detail.Width = 405;
            // 
            // timer1
            // 
            this.timer1.Interval = 1001;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timerReCount
            // 
            this.timerReCount.Interval = 3600000;
            this.timerReCount.Tick += new System.EventHandler(this.timerReCount_Tick);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "telvabex-挖粉机";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.打开挖粉机ToolStripMenuItem,
            this.退出挖粉机ToolStripMenuItem1});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(131, 48);
            // 
            // 打开挖粉机ToolStripMenuItem
            // 
            this.打开挖粉机ToolStripMenuItem.Name = "打开挖粉机ToolStripMenuItem";
            this.打开挖粉机ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.打开挖粉机ToolStripMenuItem.Text = "打开挖粉机";
            this.打开挖粉机ToolStripMenuItem.Click += new System.EventHandler(this.打开挖粉机ToolStripMenuItem_Click);
            // 
            // 退出挖粉机ToolStripMenuItem1
            // 
            this.退出挖粉机ToolStripMenuItem1.Name = "退出挖粉机ToolStripMenuItem1";
            this.退出挖粉机ToolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.退出挖粉机ToolStripMenuItem1.Text = "退出挖粉机";
            this.退出挖粉机ToolStripMenuItem1.Click += new System.EventHandler(this.退出挖粉机ToolStripMenuItem1_Click);
            // 
            // webBrowser1
            // 
            this.webBrowser1.Location = new System.Drawing.Point(636, 12);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScrollBarsEnabled = false;
            this.webBrowser1.Size = new System.Drawing.Size(254, 37);
            this.webBrowser1.TabIndex = 47;
            this.webBrowser1.Visible = false;
            this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            // 
            // timerShowIcon
            // 
            this.timerShowIcon.Interval = 500;
            this.timerShowIcon.Tick += new System.EventHandler(this.timerShowIcon_Tick);
            // 
            // notifyIcon2
            // 
            this.notifyIcon2.Text = "notifyIcon2";
            this.notifyIcon2.Visible = true;
            // 
            // FansDig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderHeight = 700;
            this.BorderWidth = 930;
            this.ClientSize = new System.Drawing.Size(930, 700);
            this.FormTitle = "微博粉丝挖掘机";
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FansDig";
            this.NeedMax = false;
            this.Text = "";
            this.Load += new System.EventHandler(this.MyInfo_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Controls.SetChildIndex(this.panelm, 0);
            this.Controls.SetChildIndex(this.panelt, 0);
            this.Controls.SetChildIndex(this.panelb, 0);
            this.panelt.ResumeLayout(false);
            this.panelt.PerformLayout();
            this.panelm.ResumeLayout(false);
            this.panelm.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picICON)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxTargetImage)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picboxPlat)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxVip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxVipLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxMyPhoto)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox picBoxTargetImage;
        private System.Windows.Forms.Label lblAlert;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cboHasTday;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox cbkSex1;
        private System.Windows.Forms.CheckBox cbkSex0;
        private System.Windows.Forms.CheckBox cbkHasNoPhoto;
        private System.Windows.Forms.CheckBox cbkHasPhoto;
        private System.Windows.Forms.CheckBox cbkHasNoV;
        private System.Windows.Forms.CheckBox cbkHasV;
        private Skin.Button btnReflash;
        private System.Windows.Forms.PictureBox picboxPlat;
        private System.Windows.Forms.Label lblFansCount;
        private System.Windows.Forms.Label lblMyName;
        private Skin.Button btnRemoveFans;
        private System.Windows.Forms.ComboBox cboFollowersLow;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cboFriendsHigh;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.PictureBox picboxVipLink;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label lblLimitDay;
        private System.Windows.Forms.Label lblLimitHour;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label lblCanDay;
        private System.Windows.Forms.Label lblCanHour;
        private System.Windows.Forms.Label lblUserInfoResult;
        private Skin.Button button2;
        private System.Windows.Forms.ComboBox cboUsers;
        private System.Windows.Forms.Label label1;
        private Skin.TextBox txtName;
        private Skin.Button btnGetUserInfo;
        private System.Windows.Forms.PictureBox picBoxMyPhoto;
        public Skin.Button btnDigFans;
        private System.Windows.Forms.ComboBox cboFollowersHigh;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ComboBox cboHasNoTday;
        private System.Windows.Forms.ListView lstLog;
        private System.Windows.Forms.ColumnHeader time;
        private System.Windows.Forms.ColumnHeader detail;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ComboBox cboTCountLow;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label lblCallCount;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Timer timerReCount;
        private System.Windows.Forms.Label lblResetTime;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cboAddDay;
        public System.Windows.Forms.CheckBox cbkHasNoTday;
        public System.Windows.Forms.CheckBox cbkAddDay;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 打开挖粉机ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 退出挖粉机ToolStripMenuItem1;
        private System.Windows.Forms.PictureBox picBoxVip;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.Label lblFindUser;
        private System.Windows.Forms.Timer timerShowIcon;
        private System.Windows.Forms.NotifyIcon notifyIcon2;
    }
}
