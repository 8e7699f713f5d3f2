/*
 * A borderless skinned window that draws its own frame from bitmaps embedded in the assembly. The
 * constructor loads those bitmaps into the border picture boxes, fill panels and title buttons.
 * The BorderWidth and BorderHeight setters then resize the form and move every border piece to
 * match. Maximize saves the current bounds in fields that restore later reads back, and the st
 * field records which of the two is in effect. The title bar drags the window through a system
 * move, and the bottom-right grip resizes it through a modal Frame dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel;
using System.Drawing.Imaging;

namespace Skin
{
    // 子窗口
    public partial class SubForm : Form
    {
        // 需要最大化按钮吗？
        bool needMaxbt = true;
        // 需要最小化按钮吗？
        bool needMinbt = true;

        /// <summary>
        /// InitializeComponent must run first, because it creates the controls that every later
        /// line in this constructor assigns images to.
        /// </summary>
        public SubForm()
        {
            // 某些控件不是System.Windows.Form的成员，所以得单独设置背景，以免看起来很不协调！
            // 下面的代码就是干这个滴！
            InitializeComponent();

            // 从Assembly获取资源设置按钮背景等
            // 这里使用了Image.FromStream方法，将图片文件的数据流读入一个Image对象，然后用它创建一个新的Bitmap副本。
            ptbtr.BackgroundImage = new Bitmap(Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("Skin.Res.border.bordertr.bmp")));
            // The cast succeeds because a Bitmap was just assigned. MakeTransparent changes that
            // bitmap in place, so pixels of the key colour show as transparent without assigning
            // the image again.
            Bitmap tr = ptbtr.BackgroundImage as Bitmap;
            tr.MakeTransparent(Color.FromArgb(255, 0, 255));

            ptbtl.BackgroundImage = new Bitmap(Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("Skin.Res.border.bordertl.bmp")));
            Bitmap tl = ptbtl.BackgroundImage as Bitmap;
            tl.MakeTransparent(Color.FromArgb(255, 0, 255));

            ptbbl.BackgroundImage = new Bitmap(Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("Skin.Res.border.borderbl_s.bmp")));
            Bitmap bl = ptbbl.BackgroundImage as Bitmap;
            bl.MakeTransparent(Color.FromArgb(255, 0, 255));

            ptbbr.BackgroundImage = new Bitmap(Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("Skin.Res.border.borderbr_s.bmp")));
            Bitmap br = ptbbr.BackgroundImage as Bitmap;
            br.MakeTransparent(Color.FromArgb(255, 0, 255));

            ptbml.BackgroundImage = new Bitmap(Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("Skin.Res.border.borderml.bmp")));
            Bitmap ml = ptbml.BackgroundImage as Bitmap;
            ml.MakeTransparent(Color.FromArgb(255, 0, 255));

            ptbmr.BackgroundImage = new Bitmap(Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("Skin.Res.border.bordermr.bmp")));
            Bitmap mr = ptbmr.BackgroundImage as Bitmap;
            mr.MakeTransparent(Color.FromArgb(255, 0, 255));

            // The top, middle and bottom fill panels get no transparency key. The middle panel's
            // image is stretched by the layout set in the designer.
            panelt.BackgroundImage = new Bitmap(Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("Skin.Res.border.bordertm.bmp")));

            panelm.BackgroundImage = new Bitmap(Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("Skin.Res.border.bg.bmp")));
            panelb.BackgroundImage = new Bitmap(Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("Skin.Res.border.borderbm_s.bmp")));

            // The close strip holds three 37×22 frames side by side: normal at x=0, hover at 37
            // and pressed at 74. The key colour is removed once before slicing, so all three
            // clones keep the transparency.
            Bitmap closeBit = new Bitmap(Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("Skin.Res.border.CloseBtn.bmp")));
            closeBit.MakeTransparent(Color.FromArgb(255, 0, 255));

            btclose.NormalImage = closeBit.Clone(new Rectangle(0, 0, 37, 22), PixelFormat.Format64bppPArgb);
            btclose.MoveImage = closeBit.Clone(new Rectangle(37, 0, 37, 22), PixelFormat.Format64bppPArgb);
            btclose.DownImage = closeBit.Clone(new Rectangle(74, 0, 37, 22), PixelFormat.Format64bppPArgb);
            btclose.BackgroundImage = btclose.NormalImage;

            Bitmap minBit = new Bitmap(Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("Skin.Res.border.MinBtn.bmp")));
            minBit.MakeTransparent(Color.FromArgb(255, 0, 255));

            // The minimize strip uses 31-pixel frames at x = 0, 31 and 62, matching the button's
            // 31×22 size.
            btmin.NormalImage = minBit.Clone(new Rectangle(0, 0, 31, 22), PixelFormat.Format64bppPArgb);
            btmin.MoveImage = minBit.Clone(new Rectangle(31, 0, 31, 22), PixelFormat.Format64bppPArgb);
            btmin.DownImage = minBit.Clone(new Rectangle(62, 0, 31, 22), PixelFormat.Format64bppPArgb);
            btmin.BackgroundImage = btmin.NormalImage;

            Bitmap maxBit = new Bitmap(Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("Skin.Res.border.MaxBtn.bmp")));
            maxBit.MakeTransparent(Color.FromArgb(255, 0, 255));

            // The maximize frames are 32 pixels wide while the button is 31. The Stretch
            // background layout from the designer scales the image to fit.
            btmax.NormalImage = maxBit.Clone(new Rectangle(0, 0, 32, 22), PixelFormat.Format64bppPArgb);
            btmax.MoveImage = maxBit.Clone(new Rectangle(32, 0, 32, 22), PixelFormat.Format64bppPArgb);
            btmax.DownImage = maxBit.Clone(new Rectangle(64, 0, 32, 22), PixelFormat.Format64bppPArgb);
            btmax.BackgroundImage = btmax.NormalImage;

            // The restore strip comes from the button resource folder rather than the border
            // folder, and is sliced like the maximize strip.
            Bitmap restoreBit = new Bitmap(Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("Skin.Res.button.RestrBtn.bmp")));
            restoreBit.MakeTransparent(Color.FromArgb(255, 0, 255));

            btres.NormalImage = restoreBit.Clone(new Rectangle(0, 0, 32, 22), PixelFormat.Format64bppPArgb);
            btres.MoveImage = restoreBit.Clone(new Rectangle(32, 0, 32, 22), PixelFormat.Format64bppPArgb);
            btres.DownImage = restoreBit.Clone(new Rectangle(64, 0, 32, 22), PixelFormat.Format64bppPArgb);
            btres.BackgroundImage = btres.NormalImage;

            // 设置窗口样式（GWL_STYLE = -16）：WS_SYSMENU | WS_MINIMIZEBOX
            Win32.SetWindowLong(Handle, -16, 655360);
        }
        // 窗体的宽度、高度、标题
        // 7月16日为了让这个数值仅仅在设计界面中可见设置了Description和Category
        #region Size/FormTitle
        [Browsable(false)]
        public SizeF Size { get { return base.Size; } }
        /// <summary>
        /// Width values below 180 are refused with a message box and leave the form unchanged.
        /// Setting the current width again does nothing. Any other width moves every right-anchored
        /// piece relative to the new width.
        /// </summary>
        [Category("SkinDll"), Description("设置窗体宽度")]
        public int BorderWidth
        {
            get
            {
                return Width;
            }
            set
            {
                if (value < 180)
                {
                    MessageBox.Show("宽度太小了，宽度最少是180个像素。");
                    return;
                }
                else
                {
                    if (Width != value)
                    {
                        int width = value;
                        this.Width = value;

                        ptbml.Left = 0;
                        // With width 349, the right border lands at 347 and the top-right corner
                        // at 339. The middle, bottom and top panels become 345, 329 and 329 wide,
                        // which are exactly the designer positions.
                        ptbmr.Left = width - 2;
                        ptbtr.Left = width - 10;
                        ptbbr.Left = width - 10;
                        jiao1.Left = width - 11;

                        // 这些面板根据width数值计算自身宽度
                        panelm.Width = width - 4;
                        panelb.Width = width - 20;
                        panelt.Width = width - 20;

                        // 按钮根据width重新设置自身的坐标
                        btclose.Left = width - 57;

                        // When the maximize button is hidden, minimize takes its slot (width - 89)
                        // instead of sitting one slot further left.
                        btmin.Left = needMaxbt ? width - 120 : width - 89;
                        btmax.Left = width - 89;
                        // 设置还原按钮Left
                        btres.Left = width - 89;
                    }
                }
            }
        }
        /// <summary>
        /// Unlike the width, the height has no lower bound. The 59 is the 31-pixel top strip plus
        /// the 28-pixel bottom strip, so height 219 gives a 160-pixel middle with the bottom strip
        /// at 191.
        /// </summary>
        [Category("SkinDll"), Description("设置窗体高度")]
        public int BorderHeight
        {
            get
            {
                return Height;
            }
            set
            {
                if (Height != value)
                {
                    int height = value;
                    this.Height = value;

                    panelm.Height = height - 59;

                    ptbml.Height = height - 59;
                    ptbmr.Height = height - 59;
                    ptbml.Top = 31;
                    ptbmr.Top = 31;

                    panelb.Top = height - 28;
                    ptbbl.Top = height - 28;
                    ptbbr.Top = height - 28;

                    jiao1.Top = height - 10;
                }
            }
        }
        /// <summary>
        /// This reads and writes only the custom title label. The form's own Text property is not
        /// changed.
        /// </summary>
        [Category("SkinDll"), Description("设置窗体标题")]
        public string FormTitle
        {
            get
            {
                return lbtitle.Text;
            }
            set
            {
                lbtitle.Text = value;
            }
        }
        #endregion

        #region NeedMixMax
        /// <summary>
        /// Hiding sets Top to -50, which is outside the title panel. The minimize position uses the
        /// same offsets as BorderWidth, so later resizes keep the button in the same slot.
        /// </summary>
        [Category("SkinDll"), Description("是否需要最大化按钮")]
        public bool NeedMax
        {
            get 
            { 
                return needMaxbt;
            }
            set 
            { 
                needMaxbt = value;
                if (value == false)
                {

                    btmax.Top = -50;
                    btmin.Left = Width - 89;

                }
                else
                {

                    btmax.Top = 0;
                    btmin.Left = Width - 120;

                }
            }
        }
        [Category("SkinDll"), Description("是否需要最小化按钮")]
        public bool NeedMix
        {
            get 
            {
                return needMinbt;
            }
            set 
            { 
                needMinbt = value;
                // This only hides or shows the minimize button. The maximize button does not move
                // into its slot.
                if (!value)
                {
                    btmin.Top = -50;
                }
                else
                {
                    btmin.Top = 0;
                }
            }
        }
        #endregion

        /// <summary>
        /// Load applies these only when they are greater than zero, so they must be set before the
        /// form is shown.
        /// </summary>
        public int initX = 0;
        public int initY = 0;


        #region 鼠标
        // 鼠标响应
        private void panelt_MouseDown(object sender, MouseEventArgs e)
        {
            // 鼠标左键单击，而且不是最大化状态
            if (e.Clicks == 1 && st != stat.Max && e.Button == MouseButtons.Left)
            {
                // ReleaseCapture释放鼠标捕获，然后SendMessage移动窗体
                // WM_SYSCOMMAND(274) + 系统移动命令(61449)。
                Win32.ReleaseCapture();
                // This is reached only for a single left click while the window is not maximized,
                // so a maximized window cannot be dragged.
                Win32.SendMessage(Handle, 274, 61449, 0);
            }
        }
        #endregion

        #region normal/max
        // Stat表明当前的窗口大小状态。
        private enum stat { Normal, Max, Min };
        // 设置窗体状态时得到最大化时呈现坐标，最大化调整按钮位置收回原状.
        int orginWidth;
        int orginHeight;
        int X;
        int Y;
        /// <summary>
        /// st starts as Normal, the enum's first member, so the first double-click maximizes.
        /// </summary>
        stat st;

        #region Window Tittle Button
        // 最小化
        protected virtual void btmin_Click(object sender, EventArgs e)
        {
            // Minimizing does not change st, so the maximized or normal state is kept across a
            // minimize.
            WindowState = FormWindowState.Minimized;
        }
        // 关闭窗体
        protected virtual void btclose_Click(object sender, EventArgs e)
        {
            Close();
        }
        // 最大化窗口
        protected virtual void btmax_Click(object sender, EventArgs e)
        {
            SetWindowMax();
        }
        // 最大化
        protected virtual void SetWindowMax()
        {
            // 保留初始值，窗口还原时候使用。
            btmax.Top -= 30;
            // Together with the line above, this swaps the two buttons. Maximize moves from 0 to
            // -30, out of view, and restore moves from -30 to 0.
            btres.Top = 0;
            // The bounds are saved before the properties below overwrite them. SetWindowNormal
            // reads these fields, so it depends on an earlier SetWindowMax.
            orginHeight = Height;
            orginWidth = Width;
            X = Location.X;
            Y = Location.Y;

            // 窗体位置移动
            Top = 0;
            Left = 0;

            // WorkingArea表示除去任务栏的屏幕区域大小
            BorderWidth = Screen.PrimaryScreen.WorkingArea.Width;
            // Going through the properties rather than Width and Height repositions all border
            // pieces to the working-area size, which excludes the taskbar.
            BorderHeight = Screen.PrimaryScreen.WorkingArea.Height;
            st = stat.Max;
            Refresh();
        }
        // 还原
        protected virtual void SetWindowNormal()
        {
            btmax.Top = 0;
            // This reverses the swap done in SetWindowMax, taking restore from 0 back to -30.
            btres.Top -= 30;
            Left = X;
            Top = Y;
            // Restoring through the properties reapplies the border layout for the saved size.
            BorderWidth = orginWidth;
            BorderHeight = orginHeight;
            st = stat.Normal;
            Refresh();
        }
        // 还原
        private void btres_Click(object sender, EventArgs e)
        {
            SetWindowNormal();
        }
        #endregion

        // 窗体加载时候居中
        private void MainForm_Load(object sender, EventArgs e)
        {
            // A custom size is applied before centring, so the centring uses the final size.
            if (initX > 0)
            {
                BorderWidth = initX;
            }
            if (initY > 0)
            {
                BorderHeight = initY;
            }

            Rectangle screen = Screen.PrimaryScreen.WorkingArea;
            // On a working area 1920 wide, a width of 349 gives x = (1920 - 349) / 2 = 785 in
            // integer division. The Size is then turned into a Point holding the same two values.
            int BorderX = (screen.Width - BorderWidth) / 2;
            int BorderY = (Screen.PrimaryScreen.WorkingArea.Height - BorderHeight) / 2;
            Size size = new Size(BorderX, BorderY);
            Location = new Point(size);
        }
        #endregion

        // 通过拖动右下角改变窗口大小（按住左键时）
        private void jiao1_MouseMove(object sender, MouseEventArgs e)
        {
            // Corner resizing is allowed only when the maximize button is enabled and the left
            // button is held. The modal Frame dialog starts at the form's current location.
            if (needMaxbt && e.Button == MouseButtons.Left)
            {
                Frame frame = new Frame();
                frame.Width = Width + 1;
                frame.Height = Height + 5;
                frame.Top = X;
                frame.Left = Y;
                frame.Location = this.Location;
                frame.ShowDialog();
                // The new size is applied only when the dialog reports a move. The height is set
                // first, then the width, each through its property so the border pieces follow.
                if (frame.move)
                {
                    BorderHeight = frame.size.Height;
                    BorderWidth = frame.size.Width;
                    Refresh();
                }
                // The dialog is disposed only after its size has been read.
                frame.Dispose();
            }
        }

        // 双击panelt激发最大化/还原.
        private void panelt_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking the title panel does nothing when the maximize button is disabled.
            // Otherwise st decides whether to maximize or restore.
            if (NeedMax)
            {
                if (st != stat.Max)
                {
                    SetWindowMax();
                }
                else
                {
                    SetWindowNormal();
                }
            }
        }
    }
}
