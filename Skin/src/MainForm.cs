/*
 * Implements a borderless skinned window whose frame is built from picture boxes and panels filled
 * with embedded bitmaps. The BorderWidth and BorderHeight setters resize the window and reposition
 * every frame piece and caption button from the new size. Maximising, restoring and the resize
 * grip all go through these setters. Maximise saves the current size and position in fields that
 * restore reads back, and st tracks which of the two states applies. Dragging the title panel
 * hands the move to the system through Win32 calls. Dragging the bottom-right corner opens a Frame
 * dialog whose resulting size becomes the window's new size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Reflection;
namespace Skin
{
    /// <summary>
    /// 窗体窗口状态
    /// </summary>
    enum stat
    {
        /// <summary>
        /// 正常窗体状态
        /// </summary>
        Normal, 
        /// <summary>
        /// 窗体最大化状态
        /// </summary>
        Max, 
        /// <summary>
        /// 窗体最小化状态
        /// </summary>
        Min
    };

    public partial class MainForm : Form
    {
        #region override
        /// <summary>
        /// Hides the inherited Size behind a read-only SizeF copy; Browsable(false) keeps it out of
        /// the designer grid.
        /// </summary>
        [Browsable(false)]
        public new SizeF Size { get { return new SizeF(base.Size.Width, base.Size.Height); } }
        /// <summary>
        /// Back NeedMax and NeedMix; BorderWidth reads needMaxbt to decide where the minimise
        /// button goes.
        /// </summary>
        bool needMaxbt = true, needMinbt = true;
        #endregion
        #region 属性
        /// <summary>
        /// 设置窗体宽度 
        /// </summary>
        [Category("SkinDll"), Description("设置窗体宽度")]
        public int BorderWidth
        {
            get { return Width; }
            set
            {
                // Widths under 180 are ignored silently, leaving the window unchanged.
                if (value < 180)
                    return;
                if (Width != value)
                {
                    // Right-side pieces are placed from the new width. With a width of 600, close
                    // sits at 543 and maximise and restore at 511. Minimise sits at 480, or at 511
                    // when there is no maximise button.
                    int tempwidth = value;
                    Width = value;
                    ptbml.Left = 0;
                    ptbmr.Left = tempwidth - 2;
                    ptbtr.Left = tempwidth - 10;
                    ptbbr.Left = tempwidth - 10;
                    jiao1.Left = tempwidth - 11;
                    panelm.Width = tempwidth-4;
                    panelb.Width = tempwidth - 20;
                    panelt.Width = tempwidth - 20;
                    btclose.Left = tempwidth - 57;
                    btmin.Left = needMaxbt ? tempwidth - 120 : tempwidth - 89;
                    btmax.Left = tempwidth - 89;
                    btres.Left = tempwidth - 89;
                }
            }
        }

        /// <summary>
        /// 设置窗体高度
        /// </summary>
        [Category("SkinDll"), Description("设置窗体高度")]
        public int BorderHeight
        {
            get { return Height; }
            set
            {
                // There is no minimum height. With a height of 400, the middle panel and side
                // borders are 332 high starting at 31, the bottom strip and corners sit at 363,
                // and the resize grip sits at 390.
                if (Height != value)
                {
                    int tempheight = value;
                    Height = value;
                    panelm.Height = tempheight - 68;
                    ptbml.Height = tempheight - 68;
                    ptbmr.Height = tempheight - 68;
                    ptbml.Top = 31;
                    ptbmr.Top = 31;
                    panelb.Top = tempheight - 37;
                    ptbbl.Top = tempheight - 37;
                    ptbbr.Top = tempheight - 37;
                    jiao1.Top = tempheight - 10;
                }
            }
        }

        /// <summary>
        /// 设置窗体标题 
        /// </summary>
        [Category("SkinDll"), Description("设置窗体标题")]
        public string FormTitle
        {
            get { return lbtitle.Text; }
            set { lbtitle.Text = value; }
        }

        /// <summary>
        /// 是否需要最大化按钮
        /// </summary>
        [Category("SkinDll"), Description("是否需要最大化按钮")]
        public bool NeedMax
        {
            get { return needMaxbt; }
            set
            {
                needMaxbt = value;
                // A hidden button is moved up to Top -50, out of view, rather than made invisible.
                // The minimise button then takes the freed slot at Width - 89.
                if (value)
                {
                    btmax.Top = 0;
                    btmin.Left = Width - 120;
                }
                else
                {
                    btmax.Top = -50;
                    btmin.Left = Width - 89;
                }
            }
        }

        /// <summary>
        /// 是否需要最小化按钮
        /// </summary>
        [Category("SkinDll"), Description("是否需要最小化按钮")]
        public bool NeedMix
        {
            get { return needMinbt; }
            set
            {
                needMinbt = value;
                // Hides the minimise button the same way; its Left stays under the control of
                // NeedMax and BorderWidth.
                if (value)
                    btmin.Top = 0;
                else
                    btmin.Top = -50;
            }
        }
        #endregion

        /// <summary>
        /// Together with orginHeight, X and Y, holds what SetWindowMax saves and SetWindowNormal
        /// puts back.
        /// </summary>
        int orginWidth;//最大化之前的宽度
        int orginHeight;//最大化之前的高度
        int X;
        int Y;
        /// <summary>
        /// Starts as Normal, the enum's default value.
        /// </summary>
        stat st;//当前窗口状态
        public bool askClose = true;
        /// <summary>
        /// 构造函数
        /// </summary>
        public MainForm()
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            Stream stream;
            Bitmap bitmap;
            InitializeComponent();
            // Each bitmap is copied from its embedded resource stream. Magenta 255,0,255 is then
            // made transparent for the corner and side pieces.
            stream = asm.GetManifestResourceStream("Skin.Res.border.bordertr.bmp");
            ptbtr.BackgroundImage = new Bitmap(Image.FromStream(stream));
            bitmap = ptbtr.BackgroundImage as Bitmap;
            bitmap.MakeTransparent(Color.FromArgb(255, 0, 255));
            stream = asm.GetManifestResourceStream("Skin.Res.border.bordertl.bmp");
            ptbtl.BackgroundImage = new Bitmap(Image.FromStream(stream));
            bitmap = ptbtl.BackgroundImage as Bitmap;
            bitmap.MakeTransparent(Color.FromArgb(255, 0, 255));
            stream = asm.GetManifestResourceStream("Skin.Res.border.borderbl.bmp");
            ptbbl.BackgroundImage = new Bitmap(Image.FromStream(stream));
            bitmap = ptbbl.BackgroundImage as Bitmap;
            bitmap.MakeTransparent(Color.FromArgb(255, 0, 255));
            stream = asm.GetManifestResourceStream("Skin.Res.border.borderbr.bmp");
            ptbbr.BackgroundImage = new Bitmap(Image.FromStream(stream));
            bitmap = ptbbr.BackgroundImage as Bitmap;
            bitmap.MakeTransparent(Color.FromArgb(255, 0, 255));
            stream = asm.GetManifestResourceStream("Skin.Res.border.borderml.bmp");
            ptbml.BackgroundImage = new Bitmap(Image.FromStream(stream));
            bitmap = ptbml.BackgroundImage as Bitmap;
            bitmap.MakeTransparent(Color.FromArgb(255, 0, 255));
            stream = asm.GetManifestResourceStream("Skin.Res.border.bordermr.bmp");
            ptbmr.BackgroundImage = new Bitmap(Image.FromStream(stream));
            bitmap = ptbmr.BackgroundImage as Bitmap;
            bitmap.MakeTransparent(Color.FromArgb(255, 0, 255));
            stream = asm.GetManifestResourceStream("Skin.Res.border.bordertm.bmp");
            // The top, middle and bottom panels keep their bitmaps opaque.
            panelt.BackgroundImage = new Bitmap(Image.FromStream(stream));
            stream = asm.GetManifestResourceStream("Skin.Res.border.bg.bmp");
            panelm.BackgroundImage = new Bitmap(Image.FromStream(stream));
            stream = asm.GetManifestResourceStream("Skin.Res.border.borderbm.bmp");
            panelb.BackgroundImage = new Bitmap(Image.FromStream(stream));

            stream = asm.GetManifestResourceStream("Skin.Res.border.CloseBtn.bmp");
            bitmap = new Bitmap(Image.FromStream(stream));
            bitmap.MakeTransparent(Color.FromArgb(255, 0, 255));
            // Each button strip holds three frames side by side: normal at x 0, hover at one frame
            // width and pressed at two. Close frames are 37 by 22, so the frames start at 0, 37
            // and 74.
            btclose.NormalImage = bitmap.Clone(new Rectangle(0, 0, 37, 22), System.Drawing.Imaging.PixelFormat.Format64bppPArgb);
            btclose.MoveImage = bitmap.Clone(new Rectangle(37, 0, 37, 22), System.Drawing.Imaging.PixelFormat.Format64bppPArgb);
            btclose.DownImage = bitmap.Clone(new Rectangle(74, 0, 37, 22), System.Drawing.Imaging.PixelFormat.Format64bppPArgb);
            btclose.BackgroundImage = btclose.NormalImage;

            stream = asm.GetManifestResourceStream("Skin.Res.border.MinBtn.bmp");
            bitmap = new Bitmap(Image.FromStream(stream));
            bitmap.MakeTransparent(Color.FromArgb(255, 0, 255));
            // Minimise frames are 31 wide; the maximise and restore frames further down are 32
            // wide.
            btmin.NormalImage = bitmap.Clone(new Rectangle(0, 0, 31, 22), System.Drawing.Imaging.PixelFormat.Format64bppPArgb);
            btmin.MoveImage = bitmap.Clone(new Rectangle(31, 0, 31, 22), System.Drawing.Imaging.PixelFormat.Format64bppPArgb);
            btmin.DownImage = bitmap.Clone(new Rectangle(62, 0, 31, 22), System.Drawing.Imaging.PixelFormat.Format64bppPArgb);
            btmin.BackgroundImage = btmin.NormalImage;

            stream = asm.GetManifestResourceStream("Skin.Res.border.MaxBtn.bmp");
            bitmap = new Bitmap(Image.FromStream(stream));
            bitmap.MakeTransparent(Color.FromArgb(255, 0, 255));
            btmax.NormalImage = bitmap.Clone(new Rectangle(0, 0, 32, 22), System.Drawing.Imaging.PixelFormat.Format64bppPArgb);
            btmax.MoveImage = bitmap.Clone(new Rectangle(32, 0, 32, 22), System.Drawing.Imaging.PixelFormat.Format64bppPArgb);
            btmax.DownImage = bitmap.Clone(new Rectangle(64, 0, 32, 22), System.Drawing.Imaging.PixelFormat.Format64bppPArgb);
            btmax.BackgroundImage = btmax.NormalImage;

            stream = asm.GetManifestResourceStream("Skin.Res.button.RestrBtn.bmp");
            bitmap = new Bitmap(Image.FromStream(stream));
            bitmap.MakeTransparent(Color.FromArgb(255, 0, 255));
            btres.NormalImage = bitmap.Clone(new Rectangle(0, 0, 32, 22), System.Drawing.Imaging.PixelFormat.Format64bppPArgb);
            btres.MoveImage = bitmap.Clone(new Rectangle(32, 0, 32, 22), System.Drawing.Imaging.PixelFormat.Format64bppPArgb);
            btres.DownImage = bitmap.Clone(new Rectangle(64, 0, 32, 22), System.Drawing.Imaging.PixelFormat.Format64bppPArgb);
            btres.BackgroundImage = btres.NormalImage;

            //设置任务栏图标样式
            Win32.SetWindowLong(Handle, -16, 655360);
        }

        private void panelt_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a single left click on a window that is not maximised starts a drag, so a
            // maximised window stays in place.
            if ((e.Clicks == 1) && (st != stat.Max) && (e.Button == MouseButtons.Left))
            {
                Win32.ReleaseCapture();//释放鼠标捕获
                Win32.SendMessage(Handle, 274, 61449, 0);//发送标题栏拖曳消息,使窗体捕获鼠标
            }
        }

        protected virtual void btmin_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        protected virtual void btclose_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected virtual void btmax_Click(object sender, EventArgs e)
        {
            SetWindowMax();
        }

        protected virtual void SetWindowMax()
        {
            // Maximise slides out of view and restore takes its place at the top.
            btmax.Top -= 30;
            btres.Top = 0;

            // Size and location must be saved before the BorderWidth and BorderHeight setters
            // below overwrite them.
            orginHeight = Height;
            orginWidth = Width;
            X = Location.X; Y = Location.Y;
            Top = 0; Left = 0;
            // Fills the primary screen's working area from 0,0, so the taskbar stays visible.
            BorderWidth = Screen.PrimaryScreen.WorkingArea.Width;
            BorderHeight = Screen.PrimaryScreen.WorkingArea.Height;
            st = stat.Max;
            Refresh();
        }

        protected virtual void SetWindowNormal()
        {
            btmax.Top = 0;
            // Reverses the button swap made by SetWindowMax.
            btres.Top -= 30;

            // Expects SetWindowMax to have run first; otherwise the saved fields still hold 0.
            Left = X;
            Top = Y;
            BorderWidth = orginWidth;
            BorderHeight = orginHeight;
            st = stat.Normal;
            Refresh();
        }

        private void btres_Click(object sender, EventArgs e)
        {
            SetWindowNormal();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            int x, y;
            Rectangle r = Screen.PrimaryScreen.WorkingArea; // 获取显示器的显示区域
            // Centres the window in the working area: a 1280 by 1000 area with a 600 by 400 window
            // gives 340, 300.
            x = (r.Width - BorderWidth) / 2;
            y = (Screen.PrimaryScreen.WorkingArea.Height - BorderHeight) / 2;
            Location = new Point(new Size(x, y));
        }

        //双击panelt执行最大化/还原操作
        private void panelt_DoubleClick(object sender, EventArgs e)
        {
            // Double-click toggles only when a maximise button is allowed; st decides which
            // direction to go.
            if (NeedMax)
            {
                if (st != stat.Max)
                    SetWindowMax();
                else
                    SetWindowNormal();
            }
        }

        //按住左键拖动窗口右下角的改变大小
        private void jiao1_MouseMove(object sender, MouseEventArgs e)
        {
            // Runs on every move while the left button is held, and only when NeedMax allows
            // resizing.
            if (!needMaxbt || e.Button != MouseButtons.Left)
                return;
            Frame fm = new Frame();
            fm.Width = Width + 1;
            fm.Height = Height + 5;
            fm.Top = X;
            fm.Left = Y;
            // The Location set last decides where the dialog opens, so it lines up with the
            // window.
            fm.Location = Location;
            // ShowDialog blocks until the Frame closes; its move flag and size are read only after
            // that.
            fm.ShowDialog();
            if (fm.move)
            {
                // Height is applied before width, and the width still passes through the 180
                // minimum in BorderWidth.
                BorderHeight = fm.size.Height;
                BorderWidth = fm.size.Width;
                Refresh();
            }
            fm.Dispose();
        }              
    }
}
