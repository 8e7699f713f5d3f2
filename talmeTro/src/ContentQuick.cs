/*
 * Quick-post window that gathers microblog text, an optional picture or screen capture, a keyword
 * tag, the target platforms and an optional send time, then publishes them through the web service
 * without blocking the form. btnPublish_Click builds a ContentInfo and runs MethodPublish on a
 * pool thread through a delegate's BeginInvoke. CallBackMethodPublish then marshals the result
 * back to the UI thread, where DoAfterPublish re-enables the controls. Typing drives
 * CheckWordLimit, whose overlimit flag decides whether publishing renders the text into an image. A
 * 300 ms timer tucks the window behind a screen edge when the cursor is away and pulls it back
 * when the cursor returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Skin;
using CheckBox = System.Windows.Forms.CheckBox;
using System.Text.RegularExpressions;
using talmeTro.WebService;
using System.IO;

using talmeTro.DataCenter;
using talmeTro.DataModel;
using talmeTro.Affairs;
using Constants = talmeTro.DataModel.Constants;
using Keyword = talmeTro.DataCenter.Keyword;

namespace talmeTro
{
    public class ContentQuick : SubForm
    {
        /// <summary>
        /// Signature of MethodPublish, so it can run through BeginInvoke on a pool thread and hand
        /// its result string back through EndInvoke.
        /// </summary>
        private delegate string DelegatePublish(ContentInfo c, string type);

        /// <summary>
        /// Set only by btmin_Click, so ContentQuick_SizeChanged can tell a user minimize from any
        /// other one.
        /// </summary>
        private bool isUserMin;
        /// <summary>
        /// Picture path captured at the start of each publish; DoAfterPublish writes it back into
        /// txtFilePath so a failed send gets its picture back.
        /// </summary>
        private string txtOrginFile = "";

        /// <summary>
        /// Working directory at load, restored after the file dialog closes.
        /// </summary>
        private string strCurrentDirectory;

        public static Image image = null;
        /// <summary>
        /// True while the weighted text length is over twice maxstrlen; btnPublish_Click reads it
        /// to decide whether to send the text as an image.
        /// </summary>
        private bool overlimit = false;

        private System.ComponentModel.IContainer components = null;
        private Skin.Button btnPublish;
        private Skin.TextBox txtContent;
        private Label label1;
        private Skin.Button btnClose;
        public System.Windows.Forms.TextBox txtLink;
        public System.Windows.Forms.TextBox txtTitle;
        private CheckBox ckbSina;
        private CheckBox ckbQQ;
        private PictureBox picBox;
        public System.Windows.Forms.TextBox txtFilePath;
        private OpenFileDialog openFileDialog1;
        private Button_cut btnCut;
        private Button_clear btnClear;
        private Button_img btnImg;
        public Label lblAlert;
        private Label lblWordCount;
        private Label label3;
        private Label lblWordAlert;
        private ToolTip toolTip1;
        private ComboBox cboKeyword;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private System.Windows.Forms.Timer timerShowHide;
        private Label lblLongAlert;
        private CheckBox cbkIsTime;
        private UserControls.TimeSelecter dtpSendTime;
        private System.Windows.Forms.Button btnAddMyLink;
        private LinkLabel lblBind;

        [DllImport("gdi32.dll")]
        public static extern bool BitBlt(IntPtr hdcDest, int nXDest, int
            nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc,
            int nYSrc, int dwRop);

        [DllImport("User32.dll")]
        public static extern Boolean PtInRect(ref Rectangle Rects, Point lpPoint);

        /// <summary>
        /// Limit in characters; CheckWordLimit compares against twice this, because it counts ASCII
        /// as 1 and everything else as 2.
        /// </summary>
        int maxstrlen = 140;
        public ContentQuick()
        {
            InitializeComponent();
            TopMost = true;
            TopLevel = true;
        }

        /// <summary>
        /// Copies the primary screen into a new bitmap by blitting from the desktop device context
        /// (HWND 0) into the bitmap's context. Both HDCs are released before their Graphics objects
        /// are disposed.
        /// </summary>
        public static Bitmap WindowFullScreen()
        {
            Graphics sg = Graphics.FromHwnd(new IntPtr(0));
            Rectangle rect = Screen.PrimaryScreen.Bounds;
            Bitmap img = new Bitmap(rect.Width, Screen.PrimaryScreen.Bounds.Height, sg);
            Graphics mg = Graphics.FromImage(img);

            IntPtr dc1 = sg.GetHdc();
            IntPtr dc2 = mg.GetHdc();
            BitBlt(dc2, 0, 0, img.Width, img.Height, dc1, 0, 0, 13369376);
            mg.ReleaseHdc(dc2);
            sg.ReleaseHdc(dc1);
            mg.Dispose();
            sg.Dispose();
            return img;
        }

        private void Content_Load(object sender, EventArgs e)
        {
            // An empty PayQQ means btnAddMyLink_Click has nothing to format, so the button is
            // hidden.
            if (CurrentUser.PayQQ == "")
            {
                btnAddMyLink.Visible = false;
            }

            pictureBox1.Load(Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "Template", "Image", "sina.png"));
            pictureBox2.Load(Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "Template", "Image", "qq.png"));
            // The file dialog starts in the per-month Temporary folder under the executable, e.g.
            // Temporary\2024-3\.
            openFileDialog1.InitialDirectory = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\Temporary\\" + DateTime.Now.ToString("yyyy-M") + "\\";
            strCurrentDirectory = Directory.GetCurrentDirectory();
            IList<KeywordInfo> infos = Keyword.GetKeywords(Constants.KeywordStatus.All, CurrentUser.UserId);
            foreach (KeywordInfo info in infos)
            {
                cboKeyword.Items.Add(info.Name);
            }
            // The placeholder is appended after the user's keywords; btnPublish_Click and
            // cboKeyword_SelectedIndexChanged treat this text as "no keyword".
            cboKeyword.Items.Add("未指定线索点");
            this.FormTitle = "微博快发-telvabex(" + CurrentUser.UserName + ")";
            this.Text= "微博快发-telvabex(" + CurrentUser.UserName + ")";
            ReSetPic();

            ReSetCbk();
        }

        /// <summary>
        /// Ticks each platform whose account is usable, and enables a box only when both are
        /// usable, so a single usable platform can't be unticked. An unusable Tencent account also
        /// hides its box and icon, and a usable one shows them again; an unusable Sina one only
        /// disables and clears its box.
        /// </summary>
        private void ReSetCbk()
        {
            if (CurrentUser.UidqqCanuse)
            {
                ckbQQ.Checked = true;
                ckbQQ.Visible = true;
                pictureBox2.Visible = true;

                if (CurrentUser.UidsinaCanuse)
                {
                    ckbQQ.Enabled = true;
                }
                else
                {
                    ckbQQ.Enabled = false;
                }
            }
            else
            {
                ckbQQ.Checked = false;
                ckbQQ.Enabled = false;
                ckbQQ.Visible = false;
                pictureBox2.Visible = false;
            }
            if (CurrentUser.UidsinaCanuse)
            {
                ckbSina.Checked = true;
                if (CurrentUser.UidqqCanuse)
                {
                    ckbSina.Enabled = true;

                }
                else
                {
                    ckbSina.Enabled = false;
                }
            }
            else
            {
                ckbSina.Checked = false;
                ckbSina.Enabled = false;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {

            this.Close();
        }

        //上传完成后的回调方法
        private void DoAfterPublish(string result)
        {
            if (result.Contains("成功"))
            {
                txtContent.Text = "";
                ReSetPic();
                if (image != null)
                {
                    image.Dispose();
                }
                txtFilePath.Text = "";
                txtOrginFile = "";
                lblLongAlert.Visible = false;
            }
            txtFilePath.Text = txtOrginFile;
            ShowAlert(result, 2);

            this.btnPublish.Enabled = true;
            this.txtContent.Enabled = true;
            this.btnClose.Enabled = true;
            this.btnCut.Enabled = true;
            this.btnClear.Enabled = true;
            this.btnImg.Enabled = true;
            this.timerShowHide.Start();
        }

        private delegate void FlushClient(string str);

        //发布微博的方法
        private string MethodPublish(ContentInfo info, string type)
        {
            if (info.isTime)
            {

                if (!Program.selectTimeList.Contains(info.SendTime))
                {
                    Program.selectTimeList.Add(info.SendTime);
                }
                ContentInfo_Time newinfo = new ContentInfo_Time();
                newinfo.Content = info.Content;
                newinfo.CreateTime = info.CreateTime;
                newinfo.PicUrl = info.PicUrl;
                newinfo.Keyword = info.Keyword;
                newinfo.Link = info.Link;
                newinfo.SendTime = info.SendTime.ToString("yyyy-MM-dd HH:mm:00");
                newinfo.Subject = info.Subject;
                newinfo.UserId = info.UserId;
                newinfo.Platform = type;
                string result = WebService.Content.Publish_Time(newinfo);
                // A rejected or failed schedule frees its time again.
                if (!result.Contains("成功"))
                {
                    Program.selectTimeList.Remove(info.SendTime);
                }
                return result;

            }
            else
            {
                return WebService.Content.Publish(info, type);

            }

        }


        //发布完成后的回调方法
        private void CallBackMethodPublish(IAsyncResult ar)
        {
            // The delegate was passed as the async state, which is how this callback reaches
            // EndInvoke; EndInvoke also rethrows any exception from MethodPublish here, which is
            // reported as a failed publish.
            DelegatePublish methodClient = (DelegatePublish)ar.AsyncState;

            string str;
            try
            {
                str = methodClient.EndInvoke(ar);
            }
            catch (Exception)
            {
                str = "发布失败，请检查网络 稍候再试 ";
            }

            FlushClient flushClient = new FlushClient(DoAfterPublish);
            // Control.BeginInvoke queues DoAfterPublish on the UI thread, because the callback
            // itself runs on the worker thread.
            BeginInvoke(flushClient, str);//托管给WinForm主线程执行
        }

        /// <summary>
        /// DoEvents lets the label paint before Thread.Sleep blocks the UI thread for wait seconds;
        /// the form is unresponsive for that time.
        /// </summary>
        private void ShowAlert(string mess, int wait)
        {
            ShowAlert(mess);
            Application.DoEvents();
            Thread.Sleep(wait * 1000);
            HideAlert();
        }

        private void ShowAlert(string mess)
        {
            lblAlert.Text = mess;
            // Centers the label on the form, then lifts it 38 pixels above the middle.
            int x = (this.Width - lblAlert.Width) / 2;
            int y = (this.Height - lblAlert.Height) / 2;
            this.lblAlert.Location = new Point(new Size(x, y - 38));
            lblAlert.Visible = true;
        }

        private void HideAlert()
        {
            lblAlert.Text = "";
            lblAlert.Visible = false;
        }

        /// <summary>
        /// Validation runs in this order: text or picture, then at least one platform, then a free
        /// future send time. Only after all three pass are the controls disabled and the send
        /// started.
        /// </summary>
        private void btnPublish_Click(object sender, EventArgs e)
        {
            //先要保存图片路径，以备提交失败时还原
            txtOrginFile = txtFilePath.Text.ToString();
            string piccaption = "";
            if (txtContent.Text.Trim() == "")
            {
                if (txtFilePath.Text.Trim() == "")
                {
                    ShowAlert("请输入微博内容", 2);
                    return;
                }
                else
                {
                    // With no text but a picture, the post body becomes this fixed caption.
                    piccaption = "内容见图：";
                }
            }

            if (!ckbQQ.Checked && !ckbSina.Checked)
            {
                ShowAlert("请至少选择一个微博平台", 2);
                return;
            }
            ContentInfo info = new ContentInfo();
            string keyword = "";
            // The first #...# pair in the text wins over the combo box. For "#新品/telvabex# 上市" the
            // keyword is "新品".
            Regex rg = new Regex(@"#.*?#");
            Match mt = rg.Match(txtContent.Text);
            if (mt.Success)
            {
                keyword = mt.Value.Trim(new char[] { '#' }).Replace("/telvabex", "");
            }


            // Trim matters here, because the combo's designer text has a leading space before the
            // placeholder.
            if (keyword == "" && cboKeyword.Text.Trim() != "未指定线索点")
            {
                keyword = cboKeyword.Text;
            }
            info.Keyword = keyword;
            info.Link = txtLink.Text.Trim();
            info.Subject = txtTitle.Text.Trim();

            if (cbkIsTime.Checked)
            {
                // A send time that isn't in the future quietly turns the post into an immediate
                // one.
                if (dtpSendTime.SelectValue > DateTime.Now)
                {
                    if (Program.selectTimeList.Contains(dtpSendTime.SelectValue))
                    {
                        Affairs.Message.ShowMessage("该时间点已经设定过了，请选择其他时间点吧");
                        return;
                    }
                    info.isTime = true;
                    info.SendTime = dtpSendTime.SelectValue;
                }
                else
                {
                    info.isTime = false;
                }
            }
            else
            {
                info.isTime = false;
            }

            if (overlimit)  //如果字符长度超过了，那就转成图片再传
            {
                Method fun = new Method();
                // The full text is rendered into a bitmap, and any attached picture is joined to
                // it by SynthesisImgW. The saved result replaces the picture path, and the body
                // becomes the first 100 characters plus a suffix.
                Bitmap bm = fun.WordToImg(txtContent.Text.Trim(), Color.Black, Color.White, FontStyle.Regular, 1, 1, 1);
                List<Bitmap> imgs = new List<Bitmap>();
                imgs.Add(bm);
                if (txtFilePath.Text.Trim() != "")
                {
                    Bitmap a = new Bitmap(txtFilePath.Text.Trim());
                    imgs.Add(a);
                }
                txtFilePath.Text = Method.SaveImage(fun.SynthesisImgW(imgs));
                imgs.ForEach(b => b.Dispose());
                piccaption = txtContent.Text.Substring(0, 100) + "... 长微博内容见图：";
            }
            if (piccaption != "")
            {
                info.Content = piccaption;
            }
            else
            {
                info.Content = txtContent.Text.Trim();
            }
            info.PicUrl = txtFilePath.Text.Trim();

            // Platform code: "q" for Tencent only, "s" for Sina only, "sq" for both; later checks
            // overwrite earlier ones.
            string platform = "";
            if (ckbQQ.Checked)
                platform = "q";
            if (ckbSina.Checked)
                platform = "s";
            if (ckbSina.Checked && ckbQQ.Checked)
                platform = "sq";
            DelegatePublish method = new DelegatePublish(MethodPublish);

            AsyncCallback cb = new AsyncCallback(CallBackMethodPublish);

            this.txtContent.Enabled = false;
            this.btnPublish.Enabled = false;
            this.btnClose.Enabled = false;
            this.btnCut.Enabled = false;
            this.btnClear.Enabled = false;
            this.btnImg.Enabled = false;
            // Shown without a wait, so it stays up until DoAfterPublish's alert replaces it; the
            // timer is stopped so the window isn't moved while sending.
            ShowAlert("正在提交，请稍后...");
            this.timerShowHide.Stop();
            // The delegate itself is the state object, which CallBackMethodPublish casts back to
            // call EndInvoke.
            method.BeginInvoke(info, platform, cb, method);
        }

        private void openFileDialog1_FileOk(object sender, CancelEventArgs e)
        {
            try
            {
                // Load throws on a file it can't decode; the catch then shows a message and resets
                // the preview and paths.
                picBox.Load(openFileDialog1.FileName);
                txtFilePath.Text = openFileDialog1.FileName;
            }
            catch
            {
                Affairs.Message.ShowMessage("很抱歉，您选择的图片格式可能不支持，请换一张试试 ");
                ReSetPic();
            }

            // The file dialog can change the process working directory, so it is set back to the
            // one saved at load.
            Directory.SetCurrentDirectory(strCurrentDirectory);
        }

        /// <summary>
        /// Shows the template placeholder image and clears both the current and saved picture
        /// paths.
        /// </summary>
        private void ReSetPic()
        {
            picBox.Load(Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "Template", "Image", "image.jpg"));
            txtFilePath.Text = "";
            txtOrginFile = "";
        }

        private void button_img1_Click(object sender, EventArgs e)
        {
            openFileDialog1.ShowDialog();
        }

        private void button_cut1_Click(object sender, EventArgs e)
        {
            // Ranks below -1 get the upgrade prompt instead of a capture.
            if (CurrentUser.Rank < -1)
            {
                if (MessageBox.Show("屏幕截图只有升级到VIP会员才能使用，您是否现在了解下？", "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Browser frmBrowser = new Browser();
                    //弹出VIP特权页面
                    string[] pair = new string[3];
                    pair[0] = "username=" + Method.EnCodeUTF8(CurrentUser.UserName);
                    pair[1] = "rank=" + CurrentUser.Rank;
                    pair[2] = "invitecode=" + CurrentUser.InviteCode;
                    string url = Request.RequestUrlBuilder("pages/viprank.php", "pay", pair);
                    frmBrowser.webBrowser1.Url = new System.Uri(url);
                    frmBrowser.FormTitle = "升级为VIP会员，享受特权(" + CurrentUser.UserName + ")";
                    frmBrowser.Text = "升级为VIP会员，享受特权(" + CurrentUser.UserName + ")";
                    frmBrowser.initX = 850;
                    frmBrowser.initY = 720;
                    frmBrowser.TopMost = false;
                    // This form is TopMost, so it drops that flag while the modal browser is open
                    // and takes it back afterwards.
                    this.TopMost = false;
                    frmBrowser.ShowDialog();
                    this.TopMost = true;
                }
                return;
            }
            // Hiding first, and letting DoEvents process it, keeps this window out of the
            // screenshot.
            this.Hide();
            Application.DoEvents();
            MouseCapture frm = new MouseCapture(true);
            frm.ShowDialog();
            this.Show();
            image = frm.img;
            string url1 = Method.SaveImage(image);
            // An empty path from SaveImage means nothing was saved, and the preview is left as it
            // was.
            if (url1 != "")
            {
                picBox.Load(url1);
                txtFilePath.Text = url1;
            }
        }

        private void button_clear1_Click(object sender, EventArgs e)
        {
            ReSetPic();
        }

        private int GetStrleng(string str)
        {
            //过滤掉http://的连接进行字数统计
            Regex reg = new Regex(@"http://([\w-]+\.)+[\w-]+(/[\w-   ./?%&=]*)?", RegexOptions.IgnoreCase);
            MatchCollection mc = reg.Matches(str);
            foreach (Match ma in mc)
            {
                str = str.Replace(ma.Value, "");
            }
            int slen = 0;
            for (int i = 0; i < str.Length; i++)
            {
                if ((int)str[i] > 0 && (int)str[i] < 128) //判断是否为汉字或全脚符号
                {
                    slen++;
                }
                else
                {
                    slen += 2;
                }
            }
            slen += mc.Count * 22;

            return slen;
        }
        /// <summary>
        /// 检查输入内容是否超出微博限制
        /// </summary>
        private void CheckWordLimit()
        {
            int strLimt = maxstrlen;
            string strWord = txtContent.Text.Trim();
            int count = GetStrleng(strWord);
            // For count 300: 300 > 280, so the label shows floor(20 / 2) = 10 over. For count 7 it
            // shows floor(273 / 2) = 136 left.
            if (count > strLimt * 2)
            {
                lblWordAlert.Text = "已经超出了";
                lblWordCount.Text = Math.Floor(Convert.ToDouble(count - strLimt * 2) / 2).ToString();
                lblWordCount.ForeColor = Color.Red;
                overlimit = true;
                lblLongAlert.Visible = true;
                txtContent.ScrollBars = ScrollBars.Vertical;
            }
            else
            {
                lblWordAlert.Text = "还可以输入";
                lblWordCount.ForeColor = Color.DarkGray;
                lblWordCount.Text = Math.Floor(Convert.ToDouble(strLimt * 2 - count) / 2).ToString();
                overlimit = false;
                lblLongAlert.Visible = false;
                txtContent.ScrollBars = ScrollBars.None;
            }
        }

        private void txtContent_KeyUp(object sender, KeyEventArgs e)
        {
            CheckWordLimit();
        }

        #region 关键字
        /// <summary>
        /// The placeholder removes the first #...# tag. Another keyword replaces the first tag when
        /// the text matches a tag followed by more characters; otherwise "#keyword# " is put in
        /// front. The caret then goes to position 0, or to the keyword length plus 7.
        /// </summary>
        private void cboKeyword_SelectedIndexChanged(object sender, EventArgs e)
        {
            int scrollPos = 0;
            if (cboKeyword.Text.Trim() == "未指定线索点")
            {
                Regex rg = new Regex(@"#.*?#");
                txtContent.Text = rg.Replace(txtContent.Text, "", 1).Trim();
            }
            else
            {
                Regex rg1 = new Regex(@"#.*?#.+");
                if (!rg1.Match(txtContent.Text).Success) //如果线索点之外没有其他字符
                {
                    txtContent.Text = "#" + cboKeyword.Text + "# " + txtContent.Text;
                }
                else
                {
                    Regex rg = new Regex(@"#.*?#");
                    txtContent.Text = rg.Replace(txtContent.Text, "#" + cboKeyword.Text + "#", 1);
                }
                scrollPos = cboKeyword.Text.Length + 7;
            }
            txtContent.Focus();
            txtContent.SelectionStart = scrollPos;
            txtContent.SelectionLength = 0;
        }
        #endregion


        #region 设计师要求
        /// <summary>
        /// Every 300 ms. With the cursor over the window, a window past the top, left or right edge
        /// is pulled back into view. With the cursor elsewhere, a window within 3 pixels of an edge
        /// is moved out so only a 3-pixel strip stays on screen. Only one edge is handled per tick.
        /// </summary>
        private void timerShowHide_Tick(object sender, EventArgs e)
        {

            if (this.WindowState == FormWindowState.Normal)
            {
                Point pt = Cursor.Position;
                Point mpt = new Point(pt.X, Cursor.Position.Y);
                Rectangle rect = new Rectangle(this.Left, this.Top, this.Left + this.Width, this.Top + this.Height);
                bool b = Rectangle.FromLTRB(rect.X, rect.Y, rect.Width, rect.Height).Contains(mpt);
                if (b)
                {
                    //在上边界处
                    if (Top < 0)
                    {
                        Top = 0;
                        this.Refresh();
                        return;
                    }
                    //在左边界处
                    if (Left < 0)
                    {
                        Left = 0;
                        this.Refresh();
                        return;
                    }
                    //在右边界处
                    if (Right > Screen.PrimaryScreen.WorkingArea.Width)
                    {
                        Left = Screen.PrimaryScreen.WorkingArea.Width - Width;
                        this.Refresh();
                        return;
                    }
                }
                else
                {
                    //贴紧上边界处
                    if (Top < 3)
                    {
                        Top = 3 - Height;
                        return;
                    }

                    //贴紧左边界处
                    if (Left < 3)
                    {
                        Left = 3 - Width;
                        return;
                    }

                    //贴紧右边界处
                    if (Right > Screen.PrimaryScreen.WorkingArea.Width - 3)
                    {
                        Left = Screen.PrimaryScreen.WorkingArea.Width - 3;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// A minimize not started by btmin_Click is undone at once; the flag is cleared after each
        /// minimize, so it covers one minimize only.
        /// </summary>
        private void ContentQuick_SizeChanged(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                if (!isUserMin)
                {
                    this.WindowState = FormWindowState.Normal;
                }
                isUserMin = false;
            }
        }
        protected override void btmin_Click(object sender, EventArgs e)
        {
            isUserMin = true;
            this.WindowState = FormWindowState.Minimized;
            this.ShowInTaskbar = true;
        }

        /// <summary>
        /// Activating the window brings a tucked-away window fully back onto the screen, one edge
        /// per activation.
        /// </summary>
        private void ContentQuick_Activated(object sender, EventArgs e)
        {
            //在上边界处
            if (Top < 0)
            {
                Top = 0;
                this.Refresh();
                return;
            }
            //在左边界处
            if (Left < 0)
            {
                Left = 0;
                this.Refresh();
                return;
            }
            //在右边界处
            if (Right > Screen.PrimaryScreen.WorkingArea.Width)
            {
                Left = Screen.PrimaryScreen.WorkingArea.Width - Width;
                this.Refresh();
            }
        }
        #endregion


        private void txtContent_TextChanged(object sender, EventArgs e)
        {
            CheckWordLimit();
        }

        /// <summary>
        /// Ctrl+A selects all of the text and scrolls to the caret.
        /// </summary>
        private void txtContent_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.A && e.Control == true)
            {
                txtContent.SelectionStart = 0;
                txtContent.SelectionLength = txtContent.Text.Length;
                txtContent.ScrollToCaret();
            }
        }

        private void cbkIsTime_CheckedChanged(object sender, EventArgs e)
        {
            // Unticking here raises CheckedChanged again with Checked false, and that second call
            // disables the time picker.
            if (cbkIsTime.Checked && CurrentUser.Rank < 1 && CurrentUser.Role == "user")
            {
                if (MessageBox.Show("定时功能只有升级到VIP会员才能使用，您是否现在了解下？", "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Browser frmBrowser = new Browser();
                    //弹出VIP特权页面
                    string[] pair = new string[3];
                    pair[0] = "username=" + Method.EnCodeUTF8(CurrentUser.UserName);
                    pair[1] = "rank=" + CurrentUser.Rank;
                    pair[2] = "invitecode=" + CurrentUser.InviteCode;
                    string url = Request.RequestUrlBuilder("pages/viprank.php", "pay", pair);
                    frmBrowser.webBrowser1.Url = new System.Uri(url);
                    frmBrowser.FormTitle = "升级为VIP会员，享受特权(" + CurrentUser.UserName + ")";
                    frmBrowser.Text = "升级为VIP会员，享受特权(" + CurrentUser.UserName + ")";
                    frmBrowser.initX = 850;
                    frmBrowser.initY = 720;
                    frmBrowser.TopMost = false;
                    this.TopMost = false;
                    frmBrowser.ShowDialog();
                    this.TopMost = true;
                }
                cbkIsTime.Checked = false;
                return;
            }
            dtpSendTime.Enabled = cbkIsTime.Checked;
        }

        private void dtpSendTime_ValueChanged(object sender, EventArgs e)
        {

        }

        private void btnAddMyLink_Click(object sender, EventArgs e)
        {
            if (CurrentUser.MainPush != 0)
            {
                // PushLink is a format string filled with PayQQ as {0} and MainPush as {1}; zero
                // MainPush means no main product is set.
                txtContent.Text += string.Format(CurrentUser.PushLink, CurrentUser.PayQQ, CurrentUser.MainPush);
            }
            else
            {
                Affairs.Message.ShowMessage("您还没有设置主推产品，请到push.talmetro.example设置 ");
            }
        }

        private void lblBind_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // ReSetCbk runs after the modal dialog closes, so newly bound accounts show up at
            // once.
            MyInfo frmMyInfo = new MyInfo();
            frmMyInfo.ShowDialog();
            ReSetCbk();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and event wiring. The word-count labels start hidden, though
        /// CheckWordLimit still updates them, and the edge timer is enabled here, so it runs from
        /// creation.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContentQuick));
            this.txtContent = new Skin.TextBox();
            this.btnPublish = new Skin.Button();
            this.btnClose = new Skin.Button();
            this.label1 = new Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.txtLink = new System.Windows.Forms.TextBox();
            this.ckbQQ = new CheckBox();
            this.ckbSina = new CheckBox();
            this.picBox = new PictureBox();
            this.txtFilePath = new System.Windows.Forms.TextBox();
            this.openFileDialog1 = new OpenFileDialog();
            this.btnCut = new Button_cut();
            this.btnImg = new Button_img();
            this.btnClear = new Button_clear();
            this.lblAlert = new Label();
            this.lblWordAlert = new Label();
            this.label3 = new Label();
            this.lblWordCount = new Label();
            this.toolTip1 = new ToolTip(this.components);
            this.cboKeyword = new ComboBox();
            this.pictureBox1 = new PictureBox();
            this.pictureBox2 = new PictureBox();
            this.timerShowHide = new System.Windows.Forms.Timer(this.components);
            this.lblLongAlert = new Label();
            this.cbkIsTime = new CheckBox();
            this.dtpSendTime = new UserControls.TimeSelecter(this.components);
            this.btnAddMyLink = new System.Windows.Forms.Button();
            this.lblBind = new LinkLabel();
            this.panelt.SuspendLayout();
            this.panelb.SuspendLayout();
            this.panelm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picICON)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // panelt
            // 
            this.panelt.Size = new Size(680, 31);
            // 
            // panelb
            // 
            this.panelb.Controls.Add(this.txtLink);
            this.panelb.Controls.Add(this.txtFilePath);
            this.panelb.Controls.Add(this.txtTitle);
            this.panelb.Controls.Add(this.lblWordCount);
            this.panelb.Controls.Add(this.lblWordAlert);
            this.panelb.Controls.Add(this.label3);
            this.panelb.Location = new Point(10, 292);
            this.panelb.Size = new Size(680, 37);
            // 
            // panelm
            // 
            this.panelm.Controls.Add(this.lblBind);
            this.panelm.Controls.Add(this.btnAddMyLink);
            this.panelm.Controls.Add(this.dtpSendTime);
            this.panelm.Controls.Add(this.cbkIsTime);
            this.panelm.Controls.Add(this.lblLongAlert);
            this.panelm.Controls.Add(this.pictureBox2);
            this.panelm.Controls.Add(this.pictureBox1);
            this.panelm.Controls.Add(this.cboKeyword);
            this.panelm.Controls.Add(this.lblAlert);
            this.panelm.Controls.Add(this.btnClear);
            this.panelm.Controls.Add(this.btnImg);
            this.panelm.Controls.Add(this.btnCut);
            this.panelm.Controls.Add(this.picBox);
            this.panelm.Controls.Add(this.ckbSina);
            this.panelm.Controls.Add(this.ckbQQ);
            this.panelm.Controls.Add(this.label1);
            this.panelm.Controls.Add(this.btnClose);
            this.panelm.Controls.Add(this.btnPublish);
            this.panelm.Controls.Add(this.txtContent);
            this.panelm.Size = new Size(696, 261);
            // 
            // lbtitle
            // 
            this.lbtitle.Text = "浏览器";
            // 
            // txtContent
            // 
            this.txtContent.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtContent.BorderStyle = BorderStyle.FixedSingle;
            this.txtContent.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txtContent.Location = new Point(116, 52);
            this.txtContent.Multiline = true;
            this.txtContent.Name = "txtContent";
            this.txtContent.Size = new Size(570, 142);
            this.txtContent.TabIndex = 1;
            this.txtContent.TextChanged += new EventHandler(this.txtContent_TextChanged);
            this.txtContent.KeyDown += new KeyEventHandler(this.txtContent_KeyDown);
            this.txtContent.KeyUp += new KeyEventHandler(this.txtContent_KeyUp);
            // 
            // btnPublish
            // 
            this.btnPublish.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnPublish.BackgroundImage = ((Image)(resources.GetObject("btnPublish.BackgroundImage")));
            this.btnPublish.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnPublish.Caption = "发 布";
            this.btnPublish.DownImage = ((Image)(resources.GetObject("btnPublish.DownImage")));
            this.btnPublish.Location = new Point(588, 212);
            this.btnPublish.MoveImage = ((Image)(resources.GetObject("btnPublish.MoveImage")));
            this.btnPublish.Name = "btnPublish";
            this.btnPublish.NormalImage = ((Image)(resources.GetObject("btnPublish.NormalImage")));
            this.btnPublish.Size = new Size(78, 30);
            this.btnPublish.TabIndex = 3;
            this.btnPublish.Click += new EventHandler(this.btnPublish_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnClose.BackgroundImage = ((Image)(resources.GetObject("btnClose.BackgroundImage")));
            this.btnClose.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnClose.Caption = "关 闭";
            this.btnClose.DownImage = ((Image)(resources.GetObject("btnClose.DownImage")));
            this.btnClose.Location = new Point(494, 212);
            this.btnClose.MoveImage = ((Image)(resources.GetObject("btnClose.MoveImage")));
            this.btnClose.Name = "btnClose";
            this.btnClose.NormalImage = ((Image)(resources.GetObject("btnClose.NormalImage")));
            this.btnClose.Size = new Size(78, 30);
            this.btnClose.TabIndex = 4;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("微软雅黑", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new Point(11, 23);
            this.label1.Name = "label1";
            this.label1.Size = new Size(79, 19);
            this.label1.TabIndex = 7;
            this.label1.Text = "微博配图：";
            // 
            // txtTitle
            // 
            this.txtTitle.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.txtTitle.Location = new Point(305, 0);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new Size(55, 21);
            this.txtTitle.TabIndex = 8;
            this.txtTitle.Visible = false;
            // 
            // txtLink
            // 
            this.txtLink.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.txtLink.Location = new Point(366, 0);
            this.txtLink.Name = "txtLink";
            this.txtLink.Size = new Size(49, 21);
            this.txtLink.TabIndex = 9;
            this.txtLink.Visible = false;
            // 
            // ckbQQ
            // 
            this.ckbQQ.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.ckbQQ.AutoSize = true;
            this.ckbQQ.BackColor = Color.Transparent;
            this.ckbQQ.Checked = true;
            this.ckbQQ.CheckState = CheckState.Checked;
            this.ckbQQ.FlatStyle = FlatStyle.Flat;
            this.ckbQQ.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.ckbQQ.Location = new Point(222, 221);
            this.ckbQQ.Name = "ckbQQ";
            this.ckbQQ.Size = new Size(121, 18);
            this.ckbQQ.TabIndex = 11;
            this.ckbQQ.Text = "发布到腾讯微博";
            this.ckbQQ.UseVisualStyleBackColor = false;
            // 
            // ckbSina
            // 
            this.ckbSina.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.ckbSina.AutoSize = true;
            this.ckbSina.BackColor = Color.Transparent;
            this.ckbSina.Checked = true;
            this.ckbSina.CheckState = CheckState.Checked;
            this.ckbSina.FlatStyle = FlatStyle.Flat;
            this.ckbSina.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.ckbSina.Location = new Point(367, 221);
            this.ckbSina.Name = "ckbSina";
            this.ckbSina.Size = new Size(121, 18);
            this.ckbSina.TabIndex = 12;
            this.ckbSina.Text = "发布到新浪微博";
            this.toolTip1.SetToolTip(this.ckbSina, "a");
            this.ckbSina.UseVisualStyleBackColor = false;
            // 
            // picBox
            // 
            this.picBox.BackColor = SystemColors.GradientInactiveCaption;
            this.picBox.Location = new Point(10, 52);
            this.picBox.Name = "picBox";
            this.picBox.Size = new Size(100, 72);
            this.picBox.SizeMode = PictureBoxSizeMode.Zoom;
            this.picBox.TabIndex = 13;
            this.picBox.TabStop = false;
            // 
            // txtFilePath
            // 
            this.txtFilePath.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.txtFilePath.Location = new Point(180, 3);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.Size = new Size(49, 21);
            this.txtFilePath.TabIndex = 16;
            this.txtFilePath.Visible = false;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "图片(*.bmp;*.gif;*.jpg;*.png)|*.bmp;*.gif;*.jpg;*.png";
            this.openFileDialog1.FileOk += new CancelEventHandler(this.openFileDialog1_FileOk);
            // 
            // btnCut
            // 
            this.btnCut.BackgroundImage = ((Image)(resources.GetObject("btnCut.BackgroundImage")));
            this.btnCut.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnCut.Caption = "";
            this.btnCut.DownImage = ((Image)(resources.GetObject("btnCut.DownImage")));
            this.btnCut.Location = new Point(44, 132);
            this.btnCut.MoveImage = ((Image)(resources.GetObject("btnCut.MoveImage")));
            this.btnCut.Name = "btnCut";
            this.btnCut.NormalImage = ((Image)(resources.GetObject("btnCut.NormalImage")));
            this.btnCut.Size = new Size(28, 23);
            this.btnCut.TabIndex = 18;
            this.toolTip1.SetToolTip(this.btnCut, "屏幕截图");
            this.btnCut.Click += new EventHandler(this.button_cut1_Click);
            // 
            // btnImg
            // 
            this.btnImg.BackgroundImage = ((Image)(resources.GetObject("btnImg.BackgroundImage")));
            this.btnImg.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnImg.Caption = "";
            this.btnImg.DownImage = ((Image)(resources.GetObject("btnImg.DownImage")));
            this.btnImg.Location = new Point(15, 132);
            this.btnImg.MoveImage = ((Image)(resources.GetObject("btnImg.MoveImage")));
            this.btnImg.Name = "btnImg";
            this.btnImg.NormalImage = ((Image)(resources.GetObject("btnImg.NormalImage")));
            this.btnImg.Size = new Size(28, 23);
            this.btnImg.TabIndex = 19;
            this.toolTip1.SetToolTip(this.btnImg, "选择图片");
            this.btnImg.Click += new EventHandler(this.button_img1_Click);
            // 
            // btnClear
            // 
            this.btnClear.BackgroundImage = ((Image)(resources.GetObject("btnClear.BackgroundImage")));
            this.btnClear.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnClear.Caption = "";
            this.btnClear.DownImage = ((Image)(resources.GetObject("btnClear.DownImage")));
            this.btnClear.Location = new Point(74, 132);
            this.btnClear.MoveImage = ((Image)(resources.GetObject("btnClear.MoveImage")));
            this.btnClear.Name = "btnClear";
            this.btnClear.NormalImage = ((Image)(resources.GetObject("btnClear.NormalImage")));
            this.btnClear.Size = new Size(28, 23);
            this.btnClear.TabIndex = 20;
            this.toolTip1.SetToolTip(this.btnClear, "清除图片");
            this.btnClear.Click += new EventHandler(this.button_clear1_Click);
            // 
            // lblAlert
            // 
            this.lblAlert.AutoSize = true;
            this.lblAlert.BackColor = Color.Azure;
            this.lblAlert.BorderStyle = BorderStyle.FixedSingle;
            this.lblAlert.Font = new Font("微软雅黑", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblAlert.ForeColor = SystemColors.ControlDarkDark;
            this.lblAlert.Location = new Point(60, 79);
            this.lblAlert.Name = "lblAlert";
            this.lblAlert.Padding = new Padding(18, 10, 18, 10);
            this.lblAlert.RightToLeft = RightToLeft.No;
            this.lblAlert.Size = new Size(606, 60);
            this.lblAlert.TabIndex = 21;
            this.lblAlert.Text = "发布到微博平台成功，但无法发送到爱可罗";
            this.lblAlert.TextAlign = ContentAlignment.MiddleCenter;
            this.lblAlert.Visible = false;
            // 
            // lblWordAlert
            // 
            this.lblWordAlert.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.lblWordAlert.AutoSize = true;
            this.lblWordAlert.BackColor = Color.Transparent;
            this.lblWordAlert.ForeColor = SystemColors.ControlDarkDark;
            this.lblWordAlert.Location = new Point(484, 9);
            this.lblWordAlert.Name = "lblWordAlert";
            this.lblWordAlert.Size = new Size(101, 12);
            this.lblWordAlert.TabIndex = 22;
            this.lblWordAlert.Text = "短微博还可以输入";
            this.lblWordAlert.Visible = false;
            // 
            // label3
            // 
            this.label3.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.ForeColor = SystemColors.ControlDarkDark;
            this.label3.Location = new Point(631, 8);
            this.label3.Name = "label3";
            this.label3.Size = new Size(29, 12);
            this.label3.TabIndex = 23;
            this.label3.Text = "个字";
            this.label3.Visible = false;
            // 
            // lblWordCount
            // 
            this.lblWordCount.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.lblWordCount.AutoSize = true;
            this.lblWordCount.BackColor = Color.Transparent;
            this.lblWordCount.Font = new Font("微软雅黑", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblWordCount.ForeColor = SystemColors.ControlDarkDark;
            this.lblWordCount.Location = new Point(582, 0);
            this.lblWordCount.Margin = new Padding(0);
            this.lblWordCount.Name = "lblWordCount";
            this.lblWordCount.Size = new Size(51, 28);
            this.lblWordCount.TabIndex = 24;
            this.lblWordCount.Text = "140";
            this.lblWordCount.TextAlign = ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.lblWordCount, "zishu");
            this.lblWordCount.Visible = false;
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            this.toolTip1.ToolTipIcon = ToolTipIcon.Info;
            // 
            // cboKeyword
            // 
            this.cboKeyword.Font = new Font("宋体", 11F);
            this.cboKeyword.FormattingEnabled = true;
            this.cboKeyword.Location = new Point(115, 19);
            this.cboKeyword.Name = "cboKeyword";
            this.cboKeyword.Size = new Size(131, 23);
            this.cboKeyword.TabIndex = 25;
            this.cboKeyword.Text = " 未指定线索点";
            this.cboKeyword.SelectedIndexChanged += new EventHandler(this.cboKeyword_SelectedIndexChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.pictureBox1.BackColor = Color.Transparent;
            this.pictureBox1.Location = new Point(342, 219);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(20, 20);
            this.pictureBox1.TabIndex = 26;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.pictureBox2.BackColor = Color.Transparent;
            this.pictureBox2.Location = new Point(196, 219);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(20, 20);
            this.pictureBox2.TabIndex = 27;
            this.pictureBox2.TabStop = false;
            // 
            // timerShowHide
            // 
            this.timerShowHide.Enabled = true;
            this.timerShowHide.Interval = 300;
            this.timerShowHide.Tick += new EventHandler(this.timerShowHide_Tick);
            // 
            // lblLongAlert
            // 
            this.lblLongAlert.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.lblLongAlert.AutoSize = true;
            this.lblLongAlert.BackColor = Color.Transparent;
            this.lblLongAlert.ForeColor = Color.RosyBrown;
            this.lblLongAlert.Location = new Point(116, 195);
            this.lblLongAlert.Name = "lblLongAlert";
            this.lblLongAlert.Size = new Size(227, 12);
            this.lblLongAlert.TabIndex = 25;
            this.lblLongAlert.Text = "已经超出140个字，将自动转成图片长微博";
            this.lblLongAlert.Visible = false;
            // 
            // cbkIsTime
            // 
            this.cbkIsTime.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.cbkIsTime.AutoSize = true;
            this.cbkIsTime.BackColor = Color.Transparent;
            this.cbkIsTime.FlatStyle = FlatStyle.Flat;
            this.cbkIsTime.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.cbkIsTime.Location = new Point(424, 21);
            this.cbkIsTime.Name = "cbkIsTime";
            this.cbkIsTime.Size = new Size(51, 18);
            this.cbkIsTime.TabIndex = 28;
            this.cbkIsTime.Text = "定时";
            this.cbkIsTime.TextAlign = ContentAlignment.MiddleCenter;
            this.cbkIsTime.UseVisualStyleBackColor = false;
            this.cbkIsTime.CheckedChanged += new EventHandler(this.cbkIsTime_CheckedChanged);
            // 
            // dtpSendTime
            // 
            this.dtpSendTime.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.dtpSendTime.BackColor = Color.Transparent;
            this.dtpSendTime.Location = new Point(474, 17);
            this.dtpSendTime.Name = "dtpSendTime";
            this.dtpSendTime.Size = new Size(220, 26);
            this.dtpSendTime.TabIndex = 30;
            // 
            // btnAddMyLink
            // 
            this.btnAddMyLink.Location = new Point(252, 19);
            this.btnAddMyLink.Name = "btnAddMyLink";
            this.btnAddMyLink.Size = new Size(119, 23);
            this.btnAddMyLink.TabIndex = 53;
            this.btnAddMyLink.Text = "插入我的代言链接";
            this.btnAddMyLink.UseVisualStyleBackColor = true;
            this.btnAddMyLink.Click += new EventHandler(this.btnAddMyLink_Click);
            // 
            // lblBind
            // 
            this.lblBind.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.lblBind.AutoSize = true;
            this.lblBind.BackColor = Color.Transparent;
            this.lblBind.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblBind.LinkColor = Color.Maroon;
            this.lblBind.Location = new Point(117, 223);
            this.lblBind.Name = "lblBind";
            this.lblBind.Size = new Size(63, 14);
            this.lblBind.TabIndex = 54;
            this.lblBind.TabStop = true;
            this.lblBind.Text = "绑定账号";
            this.lblBind.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lblBind_LinkClicked);
            // 
            // ContentQuick
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BorderHeight = 320;
            this.BorderWidth = 700;
            this.ClientSize = new Size(700, 320);
            this.FormTitle = "浏览器";
            this.Location = new Point(0, 0);
            this.Name = "ContentQuick";
            this.ShowInTaskbar = false;
            this.Text = "浏览器";
            this.TopMost = true;
            this.Activated += new EventHandler(this.ContentQuick_Activated);
            this.Load += new EventHandler(this.Content_Load);
            this.SizeChanged += new EventHandler(this.ContentQuick_SizeChanged);
            this.panelt.ResumeLayout(false);
            this.panelt.PerformLayout();
            this.panelb.ResumeLayout(false);
            this.panelb.PerformLayout();
            this.panelm.ResumeLayout(false);
            this.panelm.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picICON)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
