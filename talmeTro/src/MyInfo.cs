/*
 * Shows and edits the signed-in user's profile and microblog bindings, reading from and writing
 * back to the shared CurrentUser state. On load, MyInfo_Load fills the Sina and Tencent rows
 * through SetBind. It then passes the CurrentUser profile through SetInfo, which downloads the
 * avatar and closes the form if that fails. The two fill buttons fetch a UserInfo from the Sina or
 * qq_t service and route it through the same SetInfo, so a later save sends whatever they set. The
 * bind buttons choose their action from their own caption, which SetBind derives from CurrentUser,
 * so SetBind must run again after any change to the binding fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Skin;
using talmeTro.Affairs;
using talmeTro.DataModel;
using talmeTro.DataCenter;
using talmeTro.WebService;
using System.Net; 
using Message = talmeTro.Affairs.Message;


namespace talmeTro
{
    /// <summary>
    /// A settings dialog for the signed-in user: it edits nickname, sex, city and avatar, binds or
    /// unbinds two microblog accounts, and copies an invite link. Profile data moves from
    /// CurrentUser or a fetched service profile into a UserInfo, through SetInfo into the controls,
    /// then back out of the controls into a new UserInfo for Member.UpdateMyInfo. The avatar URL
    /// travels in the photo field, because picBox holds only the decoded image. The bind buttons'
    /// captions act as the binding state shared between SetBind and the two bind handlers. Every
    /// web request and service call here runs on the UI thread and blocks the dialog until it
    /// returns.
    /// </summary>
    public class MyInfo : Skin.SubForm
    {
        /// <summary>
        /// Avatar URL of the profile currently shown; SetInfo sets it and btnSave_Click sends and
        /// stores it, so a save always keeps the picture last loaded.
        /// </summary>
        private string photo;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Fills the form from the Tencent profile; SetBind disables it when no Tencent uid is
        /// stored, and only a successful bind in btnBindQQ_Click enables it again.
        /// </summary>
        private Skin.Button btnQQ;
        /// <summary>
        /// Shows the avatar that SetInfo downloads; if a download fails, the previous image stays
        /// here while photo already holds the new URL.
        /// </summary>
        private PictureBox picBox;

        /// <summary>
        /// Fills the form from the Sina profile; it is enabled and disabled under the same rules as
        /// btnQQ.
        /// </summary>
        private Skin.Button btnSina;
        private Label lblInfo3;
       
        private Label lblAlert;
       
      
        private Skin.Button btnSave;
        
        
        private Label label2;
        private Skin.TextBox txtCity;
        /// <summary>
        /// The list offers 男 and 女 but the text stays editable, so btnSave_Click must map any free
        /// text, including the 未知 default, to a code.
        /// </summary>
        private ComboBox cboSex;
        private Label label1;
        private Skin.TextBox txtUserName;
        private GroupBox groupBox1;
        private Skin.Button btnSaveSet;
        private Skin.CheckBox ckbMsg;
        private Skin.CheckBox ckbNew;
       
        private Skin.Button btnCopy;
        /// <summary>
        /// Filled once in MyInfo_Load; btnCopy_Click reads whatever text it holds when clicked, so
        /// edits made by the user are what gets copied.
        /// </summary>
        public Skin.TextBox txtLink;
        private Label label3;
        private GroupBox groupBox2;
        private PictureBox picSina;
        private Label lblStatusSina;
        private Label label4;
        private PictureBox pictureBox1;
        /// <summary>
        /// Its caption (绑定, 授权 or 解绑), set by SetBind or by the unbind branch, decides what
        /// btnBindSina_Click does.
        /// </summary>
        private Skin.Button btnBindSina;
        private PictureBox picQQ;
        /// <summary>
        /// Caption-driven in the same way as btnBindSina.
        /// </summary>
        private Skin.Button btnBindQQ;
        private Label lblStatusQQ;
        private PictureBox pictureBox2;
        private Label label8;
        /// <summary>
        /// Made visible by SetBind only when a Tencent uid exists and UidqqCanuse is false.
        /// </summary>
        private Label lblQQCanuse;
        /// <summary>
        /// Made visible by SetBind only when a Sina uid exists and UidsinaCanuse is false.
        /// </summary>
        private Label lblSinaCanuse;
        /// <summary>
        /// Only a successful save sets it to true; nothing in this form resets it.
        /// </summary>
        public bool isChange_info;           //判断是否要刷新个人信息的标记


        public MyInfo()
        {
            // Only builds the controls; no data is read until the Load event runs MyInfo_Load.
            InitializeComponent();
        }

        /// <summary>
        /// Replaces the form fields with the linked Sina profile; SetBind disables this button when
        /// no Sina uid is stored, and the SetInfo result is ignored here.
        /// </summary>
        private void btnSina_Click(object sender, EventArgs e)
        {
            // A new Sina client is created on each click, and its result goes straight to SetInfo,
            // which shows a message and changes nothing when the nickname comes back empty.
            Sina sina = new WebService.Sina();
            UserInfo info = sina.GetInfo();
            // A false result here does not close the form, unlike at load. If only the avatar
            // fails, the new text fields and photo URL sit beside the old picture, and a later
            // save sends the new URL.
            SetInfo(info);
        }

        /// <summary>
        /// Same as the Sina fill, using qq_t and the Tencent binding.
        /// </summary>
        private void btnQQ_Click(object sender, EventArgs e)
        {
            qq_t qq = new WebService.qq_t();
            // SetInfo handles this UserInfo exactly as it does a Sina one.
            UserInfo info = qq.GetInfo();
            SetInfo(info);
        }

        /// <summary>
        /// Validates nickname and sex, converts sex to a one-letter code, sends the profile with
        /// Member.UpdateMyInfo and copies it into CurrentUser only when the update reports success.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Trimming makes a nickname of only spaces count as empty, so "  " is rejected with
            // the message below.
            string username = txtUserName.Text.Trim();
            if (username == "")
            {
                Message.ShowMessage("昵称不能为空 ");
                return ;
            }
            // This is empty only when the user clears the box, since the designer starts it at 未知.
            string sex = cboSex.Text.Trim();
            UserInfo userInfo;
            if (sex == "")
            {
                Message.ShowMessage("性别不能为空 ");
                return ;
            }
            // The combo box lists 男 and 女, which map to m and f; any other text, such as the
            // designer default 未知, becomes n.
            switch (sex)
            {
                case "男":
                    sex = "m";
                    break;
                case "女":
                    sex = "f";
                    break;
                default:
                    sex = "n";
                    break;
            }
            userInfo = new UserInfo();
            userInfo.UserName = username;
            userInfo.Sex = sex;
            // City is sent untrimmed, unlike nickname and sex.
            userInfo.City = txtCity.Text;
            // This is the URL from the most recent SetInfo call, which may come from a Sina or
            // Tencent fill rather than from CurrentUser.
            userInfo.Photo = photo;
            // The user id comes from CurrentUser, not from the form, so a fill from another
            // service never changes which account is updated.
            userInfo.UserId = CurrentUser.UserId;
            // CurrentUser changes only after the server accepts the update, so a failure leaves
            // the in-memory profile as it was.
            if (Member.UpdateMyInfo(userInfo))
            {
                // The trimmed nickname is stored; the city is stored exactly as typed, matching
                // what was sent.
                CurrentUser.UserName = username;
                CurrentUser.Sex = sex;
                CurrentUser.City = txtCity.Text;
                CurrentUser.Photo = photo;
                // Callers can read this after the dialog closes to decide whether to refresh the
                // profile they display.
                isChange_info = true;
                Message.ShowMessage("修改成功 ");
            }
            else
            {
                Message.ShowMessage("修改失败，请检查网络，稍候再试 ");
                return ;
            }
        }

        private void btnSaveSet_Click(object sender, EventArgs e)
        {

        }

      
        private void btnCopy_Click(object sender, EventArgs e)
        {
            // Builds three lines, a recommendation, the link from txtLink and the invite code from
            // CurrentUser, and replaces the clipboard text with them.
            Clipboard.SetText("我最近在用爱可罗，非常好用，推荐给你试试\n" + txtLink.Text + "\n 邀请码是：" + CurrentUser.InviteCode);
            // If Clipboard.SetText throws, for example because another process holds the
            // clipboard, this message is not reached.
            Message.ShowMessage("邀请链接已经复制，您可以通过QQ发给您的朋友了 ");
        }
        /// <summary>
        /// Fills nickname, sex and city, converting sex and city through Method.TurnSex and
        /// TurnCity, then downloads info.Photo synchronously into picBox. Returns false with a
        /// message and nothing changed when the nickname is empty, or false when the download or
        /// image decoding throws; in that case the text fields and photo are already updated.
        /// </summary>
        private bool SetInfo(UserInfo info)
        {
            // At load, this check fails when CurrentUser.UserName is empty, and MyInfo_Load then
            // closes the form.
            if (info.UserName == "")
            {
                Message.ShowMessage("暂时获取不到用户信息，请稍后再试 ");
                return false;
            }
            // The text fields are written before the download is tried, so they keep these values
            // even when the method later returns false.
            txtUserName.Text = info.UserName;
            cboSex.Text = Method.TurnSex(info.Sex);
            txtCity.Text = Method.TurnCity(info.City);
            // photo is updated before the download, so a later save sends this URL even if the
            // picture never appears.
            photo = info.Photo;
            try
            {
                // The request runs on the UI thread, so a slow server stalls the dialog until it
                // answers.
                WebRequest request = WebRequest.Create(info.Photo);
                WebResponse response = request.GetResponse();
                picBox.Image = Image.FromStream(response.GetResponseStream());
                response.Close();
            }
            catch
            {
                // Every exception type lands here with no message, so at load a bad avatar URL
                // closes the dialog without explanation.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Derives each platform's row from CurrentUser: status text, avatar, the expired label and
        /// the bind button caption. No uid gives 绑定 and disables the matching fill button; a uid
        /// whose Canuse flag is false gives 授权 plus the expired label; a usable uid gives 解绑 unless
        /// its name equals 请重新授权, which also gives 授权.
        /// </summary>
        private void SetBind()
        {
            // Both expired labels are hidden first so a repeat call after rebinding clears a stale
            // warning.
            lblQQCanuse.Visible = false;
            lblSinaCanuse.Visible = false;
            // An empty name shows the placeholder; any other name, including 请重新授权, is shown as it
            // is.
            lblStatusSina.Text = (CurrentUser.UidsinaName == "") ? "新浪账号未绑定" : CurrentUser.UidsinaName;
            lblStatusQQ.Text = (CurrentUser.UidqqName == "") ? "腾讯账号未绑定" : CurrentUser.UidqqName;
            // Each avatar download has its own try, so one platform's failure leaves the other and
            // the caption logic running; the old picture stays on failure.
            try
            {
                // An empty photo URL skips the download and leaves whatever picture picSina
                // already shows.
                if (CurrentUser.UidsinaPhoto != "")
                {
                    WebRequest request = WebRequest.Create(CurrentUser.UidsinaPhoto);
                    WebResponse response = request.GetResponse();
                    picSina.Image = Image.FromStream(response.GetResponseStream());
                    response.Close();
                }
            }
            catch
            {
            }
             try
             {
                 if (CurrentUser.UidqqPhoto != "")
                 {
                     WebRequest request = WebRequest.Create(CurrentUser.UidqqPhoto);
                     WebResponse response = request.GetResponse();
                     picQQ.Image = Image.FromStream(response.GetResponseStream());
                     response.Close();
                 }
             }
             catch
             {
             }
            // Example: Uidqq set, UidqqCanuse true and UidqqName 请重新授权 gives caption 授权 with the
            // expired label still hidden.
            if (CurrentUser.Uidqq != "")
            {
                // The expired flag takes priority over the name check below, so a false
                // UidqqCanuse always gives 授权 with the warning label.
                if (CurrentUser.UidqqCanuse == false)
                {
                    btnBindQQ.Caption = "授权";
                    lblQQCanuse.Visible = true;
                }
                else
                {
                    if (CurrentUser.UidqqName != "请重新授权")
                    {
                        btnBindQQ.Caption = "解绑";
                    }
                    else
                    {
                        btnBindQQ.Caption = "授权";
                    }
                }

            }
            else
            {
                // This path never re-enables btnQQ; btnBindQQ_Click does that after a successful
                // bind.
                btnBindQQ.Caption = "绑定";
                btnQQ.Enabled = false;
            }
            // Same three-way choice as the Tencent branch, using the Sina fields.
            if (CurrentUser.Uidsina != "")
            {
                if (CurrentUser.UidsinaCanuse == false)
                {
                    btnBindSina.Caption = "授权";
                    lblSinaCanuse.Visible = true;
                }
                else
                {
                    if (CurrentUser.UidsinaName != "请重新授权")
                    {
                        btnBindSina.Caption = "解绑";
                    }
                    else
                    {
                        btnBindSina.Caption = "授权";
                    }
                }

            }
            else
            {
                btnBindSina.Caption = "绑定";
                btnSina.Enabled = false;
            }

        }

        /// <summary>
        /// Runs once when the form loads, in this order: platform icons, binding rows, profile
        /// fields and avatar, then the invite link.
        /// </summary>
        private void MyInfo_Load(object sender, EventArgs e)
        {
            // Icons load from Template\Image beside the executable; PictureBox.Load throws if a
            // file is missing.
            pictureBox1.Load(Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "Template", "Image", "sina.png"));
            pictureBox2.Load(Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "Template", "Image", "qq.png"));
            // SetBind runs before SetInfo, so the binding rows are filled even when the profile
            // load fails.
            SetBind();
            // The stored profile is copied into a UserInfo so the load path goes through the same
            // SetInfo checks as the fill buttons.
            UserInfo info;
            info = new UserInfo();
            info.UserName = CurrentUser.UserName;
            info.UserId = CurrentUser.UserId;
            info.City = CurrentUser.City;
            info.Photo = CurrentUser.Photo;
            info.Sex = CurrentUser.Sex;
            // An empty nickname or an avatar that cannot be downloaded closes the dialog.
            if (!SetInfo(info))
            {
                // Close does not leave this method, so the invite link line below still runs
                // before the form closes.
                this.Close();
            }
            // WebSiteUrl is joined directly to invite.php?code= and the invite code, with no
            // separator added; label8 tells the user the code follows the equals sign.
            txtLink.Text = Config.WebSiteUrl + "invite.php?code=" + CurrentUser.InviteCode;

        }

        private void btnCopyCode_Click(object sender, EventArgs e)
        {
            Message.ShowMessage("邀请码已经复制，您可以通过QQ发给您的朋友了 ");
        }

        /// <summary>
        /// The caption decides the action: 解绑 asks for confirmation and calls Member.ClearBind with
        /// s; any other caption opens BindWeibo modally on a URL carrying type s, the session key
        /// and the user id.
        /// </summary>
        private void btnBindSina_Click(object sender, EventArgs e)
        {
            // The caption read here is the one SetBind or the unbind branch last set; a caption of
            // 授权 or 绑定 falls through to the bind dialog.
            if (btnBindSina.Caption == "解绑")
            {
                if (Message.ShowAskOKCancel("您确定要解除和新浪微博绑定？") == DialogResult.Cancel)
                {
                    return;
                }
                // When the call fails, CurrentUser and the row are left unchanged, so the caption
                // stays 解绑 and the user can try again.
                if (Member.ClearBind("s"))
                {
                    Message.ShowMessage("操作成功 ");
                    // The Sina fields and the row are reset by hand rather than through SetBind;
                    // the picture shows the bundled photo.gif while UidsinaPhoto holds
                    // Config.NoPhoto.
                    CurrentUser.Uidsina = "";
                    CurrentUser.UidsinaName = "";
                    CurrentUser.UidsinaCanuse = false;
                    // UidsinaPhoto is set to Config.NoPhoto rather than emptied, so a later
                    // SetBind would try to download that value.
                    CurrentUser.UidsinaPhoto = Config.NoPhoto;
                    this.lblStatusSina.Text = "新浪账号未绑定";
                    this.picSina.Load(Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "Template", "Image", "photo.gif"));
                    btnBindSina.Caption = "绑定";
                    btnSina.Enabled = false;
                }
                else
                {
                    Message.ShowMessage("操作失败，请检查网络 稍候再试 ");
                }
                return;
            }
            BindWeibo bw = new BindWeibo();
            // Skey and UserId are appended as they are, without encoding; with Skey abc and UserId
            // 42 the query becomes ?type=s&skey=abc&userid=42.
            bw.BindUrl = Config.BindUrl + "?type=s&skey=" + CurrentUser.Skey + "&userid=" + CurrentUser.UserId;
            bw.FormTitle = "用 新浪微博账号 绑定爱可罗";
            bw.Text = bw.FormTitle;
            // ShowDialog blocks until BindWeibo closes, so binded is final by the time it is read
            // below.
            bw.ShowDialog();
            // binded is read after the modal dialog closes; when true, the message follows the
            // caption the button had (绑定 for a new binding), then SetBind rebuilds both rows from
            // CurrentUser and the fill button is enabled.
            if (bw.binded == true)
            {
                if (btnBindSina.Caption == "绑定")
                {
                    Message.ShowMessage("绑定成功，您以后可以直接用 新浪微博账号 登录爱可罗了 ");
                }
                else
                {
                    Message.ShowMessage("授权成功，您可以在爱可罗上发布新浪微博了 ");
                }
                SetBind();
                btnSina.Enabled = true;
            }
        }

        /// <summary>
        /// Same flow as the Sina handler, with type q, ClearBind q and the Tencent fields of
        /// CurrentUser.
        /// </summary>
        private void btnBindQQ_Click(object sender, EventArgs e)
        {
            if (btnBindQQ.Caption == "解绑")
            {
                if (Message.ShowAskOKCancel("您确定要解除和腾讯微博绑定？") == DialogResult.Cancel)
                {
                    return;
                }
                // Same unbind flow as Sina: CurrentUser and the row change only when ClearBind
                // reports success.
                if (Member.ClearBind("q"))
                {
                    Message.ShowMessage("操作成功 ");
                    CurrentUser.Uidqq = "";
                    CurrentUser.UidqqName = "";
                    // UidqqPhoto becomes Config.NoPhoto, as on the Sina side, while the picture
                    // shows the bundled photo.gif.
                    CurrentUser.UidqqPhoto = Config.NoPhoto;
                    CurrentUser.UidqqCanuse = false;
                    this.lblStatusQQ.Text = "腾讯账号未绑定";
                    this.picQQ.Load(Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "Template", "Image", "photo.gif"));
                    btnBindQQ.Caption = "绑定";
                    btnQQ.Enabled = false;
                }
                else
                {
                    Message.ShowMessage("操作失败，请检查网络 稍候再试 ");
                }
                return;
            }
            BindWeibo bw = new BindWeibo();
            // Only the type differs from the Sina URL: q instead of s.
            bw.BindUrl = Config.BindUrl + "?type=q&skey=" + CurrentUser.Skey + "&userid=" + CurrentUser.UserId;
            bw.FormTitle = "用 腾讯微博账号 绑定爱可罗";
            bw.Text = bw.FormTitle;
            bw.ShowDialog();
            if (bw.binded == true)
            {
                if (btnBindQQ.Caption == "绑定")
                {
                    Message.ShowMessage("绑定成功，您以后可以直接用 腾讯微博账号 登录爱可罗 ");
                }
                else
                {
                    Message.ShowMessage("授权成功，您可以在爱可罗上发布腾讯微博了 ");
                    
                }
                // SetBind runs before the button is enabled because it never enables a fill button
                // itself; the reverse order would leave it disabled only if the uid were still
                // empty.
                SetBind();
                btnQQ.Enabled = true;
            }
            
        }

      

        #region "代码生成"
        /// <summary>
        /// Disposes the designer component container when disposing, then lets the base form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is released only when disposing from code and only if it was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base form's Dispose runs on both the disposing and finalizer paths, so it
            // releases what SubForm owns.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, places them on the base form's panels, loads button images from
        /// the form resources and wires the click and Load handlers. groupBox1, holding the
        /// notification checkboxes and btnSaveSet, starts hidden, as do both expired labels until
        /// SetBind shows them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyInfo));
            this.btnQQ = new Skin.Button();
            this.btnSina = new Skin.Button();
            this.picBox = new System.Windows.Forms.PictureBox();
            this.lblInfo3 = new System.Windows.Forms.Label();
            this.lblAlert = new System.Windows.Forms.Label();
            this.btnSave = new Skin.Button();
            this.txtUserName = new Skin.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cboSex = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCity = new Skin.TextBox();
            this.btnCopy = new Skin.Button();
            this.txtLink = new Skin.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ckbMsg = new Skin.CheckBox();
            this.ckbNew = new Skin.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSaveSet = new Skin.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.picQQ = new System.Windows.Forms.PictureBox();
            this.btnBindQQ = new Skin.Button();
            this.lblStatusQQ = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.picSina = new System.Windows.Forms.PictureBox();
            this.btnBindSina = new Skin.Button();
            this.lblStatusSina = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblSinaCanuse = new System.Windows.Forms.Label();
            this.lblQQCanuse = new System.Windows.Forms.Label();
            this.panelt.SuspendLayout();
            this.panelm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picICON)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picQQ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSina)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelt
            // 
            this.panelt.Size = new System.Drawing.Size(480, 31);
            // 
            // panelb
            // 
            this.panelb.Location = new System.Drawing.Point(10, 472);
            this.panelb.Size = new System.Drawing.Size(480, 37);
            // 
            // panelm
            // 
            this.panelm.Controls.Add(this.label8);
            this.panelm.Controls.Add(this.groupBox2);
            this.panelm.Controls.Add(this.groupBox1);
            this.panelm.Controls.Add(this.label3);
            this.panelm.Controls.Add(this.btnCopy);
            this.panelm.Controls.Add(this.txtLink);
            this.panelm.Controls.Add(this.label2);
            this.panelm.Controls.Add(this.txtCity);
            this.panelm.Controls.Add(this.cboSex);
            this.panelm.Controls.Add(this.label1);
            this.panelm.Controls.Add(this.txtUserName);
            this.panelm.Controls.Add(this.btnSave);
            this.panelm.Controls.Add(this.lblAlert);
            this.panelm.Controls.Add(this.lblInfo3);
            this.panelm.Controls.Add(this.picBox);
            this.panelm.Controls.Add(this.btnSina);
            this.panelm.Controls.Add(this.btnQQ);
            this.panelm.Size = new System.Drawing.Size(496, 441);
            // 
            // lbtitle
            // 
            this.lbtitle.Size = new System.Drawing.Size(65, 19);
            this.lbtitle.Text = "个人设置";
            // 
            // btnQQ
            // 
            this.btnQQ.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnQQ.BackgroundImage")));
            this.btnQQ.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnQQ.Caption = "使用腾讯微博信息";
            this.btnQQ.DownImage = ((System.Drawing.Image)(resources.GetObject("btnQQ.DownImage")));
            this.btnQQ.Location = new System.Drawing.Point(193, 82);
            this.btnQQ.MoveImage = ((System.Drawing.Image)(resources.GetObject("btnQQ.MoveImage")));
            this.btnQQ.Name = "btnQQ";
            this.btnQQ.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnQQ.NormalImage")));
            this.btnQQ.Size = new System.Drawing.Size(132, 28);
            this.btnQQ.TabIndex = 4;
            this.btnQQ.Click += new System.EventHandler(this.btnQQ_Click);
            // 
            // btnSina
            // 
            this.btnSina.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSina.BackgroundImage")));
            this.btnSina.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSina.Caption = "使用新浪微博信息";
            this.btnSina.DownImage = ((System.Drawing.Image)(resources.GetObject("btnSina.DownImage")));
            this.btnSina.Location = new System.Drawing.Point(57, 82);
            this.btnSina.MoveImage = ((System.Drawing.Image)(resources.GetObject("btnSina.MoveImage")));
            this.btnSina.Name = "btnSina";
            this.btnSina.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnSina.NormalImage")));
            this.btnSina.Size = new System.Drawing.Size(129, 28);
            this.btnSina.TabIndex = 6;
            this.btnSina.Click += new System.EventHandler(this.btnSina_Click);
            // 
            // picBox
            // 
            this.picBox.Location = new System.Drawing.Point(56, 20);
            this.picBox.Name = "picBox";
            this.picBox.Size = new System.Drawing.Size(48, 48);
            this.picBox.TabIndex = 7;
            this.picBox.TabStop = false;
            // 
            // lblInfo3
            // 
            this.lblInfo3.AutoSize = true;
            this.lblInfo3.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo3.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInfo3.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblInfo3.Location = new System.Drawing.Point(284, 22);
            this.lblInfo3.Name = "lblInfo3";
            this.lblInfo3.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblInfo3.Size = new System.Drawing.Size(35, 14);
            this.lblInfo3.TabIndex = 10;
            this.lblInfo3.Text = "性别";
            this.lblInfo3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAlert
            // 
            this.lblAlert.AutoSize = true;
            this.lblAlert.BackColor = System.Drawing.Color.Transparent;
            this.lblAlert.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAlert.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblAlert.Location = new System.Drawing.Point(57, 214);
            this.lblAlert.Name = "lblAlert";
            this.lblAlert.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblAlert.Size = new System.Drawing.Size(0, 14);
            this.lblAlert.TabIndex = 12;
            this.lblAlert.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnSave
            // 
            this.btnSave.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSave.BackgroundImage")));
            this.btnSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSave.Caption = "保 存";
            this.btnSave.DownImage = ((System.Drawing.Image)(resources.GetObject("btnSave.DownImage")));
            this.btnSave.Location = new System.Drawing.Point(332, 82);
            this.btnSave.MoveImage = ((System.Drawing.Image)(resources.GetObject("btnSave.MoveImage")));
            this.btnSave.Name = "btnSave";
            this.btnSave.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnSave.NormalImage")));
            this.btnSave.Size = new System.Drawing.Size(74, 28);
            this.btnSave.TabIndex = 13;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(167, 20);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(100, 21);
            this.txtUserName.TabIndex = 14;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label1.Location = new System.Drawing.Point(121, 24);
            this.label1.Name = "label1";
            this.label1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label1.Size = new System.Drawing.Size(35, 14);
            this.label1.TabIndex = 15;
            this.label1.Text = "昵称";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboSex
            // 
            this.cboSex.FormattingEnabled = true;
            this.cboSex.Items.AddRange(new object[] {
            "男",
            "女"});
            this.cboSex.Location = new System.Drawing.Point(330, 20);
            this.cboSex.Name = "cboSex";
            this.cboSex.Size = new System.Drawing.Size(46, 20);
            this.cboSex.TabIndex = 16;
            this.cboSex.Text = "未知";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label2.Location = new System.Drawing.Point(121, 51);
            this.label2.Name = "label2";
            this.label2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label2.Size = new System.Drawing.Size(35, 14);
            this.label2.TabIndex = 18;
            this.label2.Text = "城市";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(167, 47);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(100, 21);
            this.txtCity.TabIndex = 17;
            // 
            // btnCopy
            // 
            this.btnCopy.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCopy.BackgroundImage")));
            this.btnCopy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCopy.Caption = "复制邀请链接";
            this.btnCopy.DownImage = ((System.Drawing.Image)(resources.GetObject("btnCopy.DownImage")));
            this.btnCopy.Location = new System.Drawing.Point(349, 382);
            this.btnCopy.MoveImage = ((System.Drawing.Image)(resources.GetObject("btnCopy.MoveImage")));
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnCopy.NormalImage")));
            this.btnCopy.Size = new System.Drawing.Size(97, 25);
            this.btnCopy.TabIndex = 20;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // txtLink
            // 
            this.txtLink.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLink.Font = new System.Drawing.Font("宋体", 10F);
            this.txtLink.Location = new System.Drawing.Point(56, 321);
            this.txtLink.Multiline = true;
            this.txtLink.Name = "txtLink";
            this.txtLink.Size = new System.Drawing.Size(390, 53);
            this.txtLink.TabIndex = 19;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label3.Location = new System.Drawing.Point(56, 303);
            this.label3.Name = "label3";
            this.label3.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label3.Size = new System.Drawing.Size(147, 14);
            this.label3.TabIndex = 21;
            this.label3.Text = "我的好友邀请链接地址";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ckbMsg
            // 
            this.ckbMsg.BackColor = System.Drawing.Color.Transparent;
            this.ckbMsg.CheckBoxText = "开启新消息通知";
            this.ckbMsg.Checked = false;
            this.ckbMsg.Location = new System.Drawing.Point(21, 32);
            this.ckbMsg.MinimumSize = new System.Drawing.Size(70, 13);
            this.ckbMsg.Name = "ckbMsg";
            this.ckbMsg.Size = new System.Drawing.Size(118, 13);
            this.ckbMsg.TabIndex = 22;
            // 
            // ckbNew
            // 
            this.ckbNew.BackColor = System.Drawing.Color.Transparent;
            this.ckbNew.CheckBoxText = "开启新资讯通知";
            this.ckbNew.Checked = false;
            this.ckbNew.Location = new System.Drawing.Point(153, 32);
            this.ckbNew.MinimumSize = new System.Drawing.Size(70, 13);
            this.ckbNew.Name = "ckbNew";
            this.ckbNew.Size = new System.Drawing.Size(118, 13);
            this.ckbNew.TabIndex = 23;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.groupBox1.Controls.Add(this.btnSaveSet);
            this.groupBox1.Controls.Add(this.ckbMsg);
            this.groupBox1.Controls.Add(this.ckbNew);
            this.groupBox1.Location = new System.Drawing.Point(209, 296);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(44, 18);
            this.groupBox1.TabIndex = 24;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "设置";
            this.groupBox1.Visible = false;
            // 
            // btnSaveSet
            // 
            this.btnSaveSet.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSaveSet.BackgroundImage")));
            this.btnSaveSet.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSaveSet.Caption = "保 存";
            this.btnSaveSet.DownImage = ((System.Drawing.Image)(resources.GetObject("btnSaveSet.DownImage")));
            this.btnSaveSet.Location = new System.Drawing.Point(278, 26);
            this.btnSaveSet.MoveImage = ((System.Drawing.Image)(resources.GetObject("btnSaveSet.MoveImage")));
            this.btnSaveSet.Name = "btnSaveSet";
            this.btnSaveSet.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnSaveSet.NormalImage")));
            this.btnSaveSet.Size = new System.Drawing.Size(50, 23);
            this.btnSaveSet.TabIndex = 25;
            this.btnSaveSet.Click += new System.EventHandler(this.btnSaveSet_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.lblQQCanuse);
            this.groupBox2.Controls.Add(this.lblSinaCanuse);
            this.groupBox2.Controls.Add(this.picQQ);
            this.groupBox2.Controls.Add(this.btnBindQQ);
            this.groupBox2.Controls.Add(this.lblStatusQQ);
            this.groupBox2.Controls.Add(this.pictureBox2);
            this.groupBox2.Controls.Add(this.picSina);
            this.groupBox2.Controls.Add(this.btnBindSina);
            this.groupBox2.Controls.Add(this.lblStatusSina);
            this.groupBox2.Controls.Add(this.pictureBox1);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox2.Location = new System.Drawing.Point(56, 141);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(390, 129);
            this.groupBox2.TabIndex = 25;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "绑定微博账号";
            // 
            // picQQ
            // 
            this.picQQ.Location = new System.Drawing.Point(244, 38);
            this.picQQ.Name = "picQQ";
            this.picQQ.Size = new System.Drawing.Size(48, 48);
            this.picQQ.TabIndex = 35;
            this.picQQ.TabStop = false;
            // 
            // btnBindQQ
            // 
            this.btnBindQQ.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnBindQQ.BackgroundImage")));
            this.btnBindQQ.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnBindQQ.Caption = "绑定";
            this.btnBindQQ.DownImage = ((System.Drawing.Image)(resources.GetObject("btnBindQQ.DownImage")));
            this.btnBindQQ.Location = new System.Drawing.Point(302, 61);
            this.btnBindQQ.MoveImage = ((System.Drawing.Image)(resources.GetObject("btnBindQQ.MoveImage")));
            this.btnBindQQ.Name = "btnBindQQ";
            this.btnBindQQ.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnBindQQ.NormalImage")));
            this.btnBindQQ.Size = new System.Drawing.Size(54, 24);
            this.btnBindQQ.TabIndex = 34;
            this.btnBindQQ.Click += new System.EventHandler(this.btnBindQQ_Click);
            // 
            // lblStatusQQ
            // 
            this.lblStatusQQ.AutoSize = true;
            this.lblStatusQQ.Location = new System.Drawing.Point(244, 102);
            this.lblStatusQQ.Name = "lblStatusQQ";
            this.lblStatusQQ.Size = new System.Drawing.Size(91, 14);
            this.lblStatusQQ.TabIndex = 33;
            this.lblStatusQQ.Text = "新浪微博账号";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Location = new System.Drawing.Point(220, 97);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(20, 20);
            this.pictureBox2.TabIndex = 32;
            this.pictureBox2.TabStop = false;
            // 
            // picSina
            // 
            this.picSina.Location = new System.Drawing.Point(45, 38);
            this.picSina.Name = "picSina";
            this.picSina.Size = new System.Drawing.Size(48, 48);
            this.picSina.TabIndex = 31;
            this.picSina.TabStop = false;
            // 
            // btnBindSina
            // 
            this.btnBindSina.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnBindSina.BackgroundImage")));
            this.btnBindSina.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnBindSina.Caption = "绑定";
            this.btnBindSina.DownImage = ((System.Drawing.Image)(resources.GetObject("btnBindSina.DownImage")));
            this.btnBindSina.Location = new System.Drawing.Point(103, 61);
            this.btnBindSina.MoveImage = ((System.Drawing.Image)(resources.GetObject("btnBindSina.MoveImage")));
            this.btnBindSina.Name = "btnBindSina";
            this.btnBindSina.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnBindSina.NormalImage")));
            this.btnBindSina.Size = new System.Drawing.Size(54, 24);
            this.btnBindSina.TabIndex = 14;
            this.btnBindSina.Click += new System.EventHandler(this.btnBindSina_Click);
            // 
            // lblStatusSina
            // 
            this.lblStatusSina.AutoSize = true;
            this.lblStatusSina.Location = new System.Drawing.Point(44, 102);
            this.lblStatusSina.Name = "lblStatusSina";
            this.lblStatusSina.Size = new System.Drawing.Size(91, 14);
            this.lblStatusSina.TabIndex = 5;
            this.lblStatusSina.Text = "新浪微博账号";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(22, 97);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(20, 20);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(30, 38);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(0, 14);
            this.label4.TabIndex = 0;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Font = new System.Drawing.Font("宋体", 9.5F);
            this.label8.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.label8.Location = new System.Drawing.Point(55, 387);
            this.label8.Name = "label8";
            this.label8.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label8.Size = new System.Drawing.Size(184, 13);
            this.label8.TabIndex = 27;
            this.label8.Text = "\"=\"后面的字符串为您的邀请码";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSinaCanuse
            // 
            this.lblSinaCanuse.AutoSize = true;
            this.lblSinaCanuse.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSinaCanuse.Location = new System.Drawing.Point(104, 41);
            this.lblSinaCanuse.Name = "lblSinaCanuse";
            this.lblSinaCanuse.Size = new System.Drawing.Size(53, 12);
            this.lblSinaCanuse.TabIndex = 36;
            this.lblSinaCanuse.Text = "授权过期";
            this.lblSinaCanuse.Visible = false;
            // 
            // lblQQCanuse
            // 
            this.lblQQCanuse.AutoSize = true;
            this.lblQQCanuse.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblQQCanuse.Location = new System.Drawing.Point(304, 41);
            this.lblQQCanuse.Name = "lblQQCanuse";
            this.lblQQCanuse.Size = new System.Drawing.Size(53, 12);
            this.lblQQCanuse.TabIndex = 37;
            this.lblQQCanuse.Text = "授权过期";
            this.lblQQCanuse.Visible = false;
            // 
            // MyInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderHeight = 500;
            this.BorderWidth = 500;
            this.ClientSize = new System.Drawing.Size(500, 500);
            this.FormTitle = "个人设置";
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "MyInfo";
            this.NeedMax = false;
            this.Text = "个人设置";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.MyInfo_Load);
            this.panelt.ResumeLayout(false);
            this.panelt.PerformLayout();
            this.panelm.ResumeLayout(false);
            this.panelm.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picICON)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picQQ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSina)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
