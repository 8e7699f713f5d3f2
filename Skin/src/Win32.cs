/*
 * Lets the window code call three user32 functions on both Windows and Mono. On Windows each
 * wrapper forwards to the native call. On Mono, SetWindowLong does nothing and returns 0,
 * ReleaseCapture reports true, and a caption-drag SendMessage is replayed by a 15 ms timer that
 * moves the form with the cursor. Frame is a borderless translucent box whose own 15 ms timer
 * starts once it is shown and resizes it to the cursor until the left button is released.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Skin
{
    /// <summary>
    /// 窗口API。Mono下没有user32：SetWindowLong不做事，SendMessage的系统移动命令由托管代码完成（跟随鼠标移动窗体）
    /// </summary>
    public class Win32
    {
        /// <summary>
        /// Mono.Runtime is a type only Mono defines, so this check runs once, when the class loads.
        /// </summary>
        public static readonly bool IsMono = Type.GetType("Mono.Runtime") != null;

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        private static extern int SetWindowLongNative(IntPtr hWnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        private static extern bool ReleaseCaptureNative();

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessageNative(IntPtr hWnd, int msg, int wParam, int lParam);

        public static int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong)
        {
            return IsMono ? 0 : SetWindowLongNative(hWnd, nIndex, dwNewLong);
        }

        public static bool ReleaseCapture()
        {
            return IsMono || ReleaseCaptureNative();
        }

        public static int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam)
        {
            if (!IsMono)
            {
                return SendMessageNative(hWnd, msg, wParam, lParam);
            }
            // WM_SYSCOMMAND + SC_MOVE|HTCAPTION：按住左键时窗体跟随鼠标
            Form form = Control.FromHandle(hWnd) as Form;
            // On Mono, any other message, or a handle that is not a Form, does nothing and 0 is
            // returned.
            if (msg == 274 && wParam == 61449 && form != null)
            {
                Point start = Cursor.Position;
                Point origin = form.Location;
                // The form moves by the total cursor offset from the start, so skipped ticks lose
                // nothing: origin (100, 50), start (300, 200) and cursor (320, 190) give (120,
                // 40).
                Timer timer = new Timer { Interval = 15 };
                timer.Tick += delegate
                {
                    // Each drag makes its own timer, which disposes itself once the button is up
                    // or the form is gone.
                    if ((Control.MouseButtons & MouseButtons.Left) == 0 || form.IsDisposed)
                    {
                        timer.Dispose();
                        return;
                    }
                    Point now = Cursor.Position;
                    form.Location = new Point(origin.X + now.X - start.X, origin.Y + now.Y - start.Y);
                };
                timer.Start();
            }
            return 0;
        }
    }

    /// <summary>
    /// 拖动右下角时的大小框：按住左键跟随鼠标改变大小，松开后move为true、size为新大小
    /// </summary>
    public class Frame : Form
    {
        public bool move;
        public Size size;
        private readonly Timer timer = new Timer { Interval = 15 };

        public Frame()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            BackColor = Color.SteelBlue;
            Opacity = 0.3;
            timer.Tick += Follow;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            timer.Start();
        }

        private void Follow(object sender, EventArgs e)
        {
            if ((Control.MouseButtons & MouseButtons.Left) == 0)
            {
                timer.Stop();
                // size is written only here, on release, while move turns true at the first size
                // change during the drag.
                size = Size;
                Close();
                return;
            }
            Point p = Cursor.Position;
            // Width and height never go below 180 and 100: with Left 200 and cursor X 330, the
            // width is max(180, 130) = 180.
            Size next = new Size(Math.Max(180, p.X - Left), Math.Max(100, p.Y - Top));
            if (next != Size)
            {
                Size = next;
                move = true;
            }
        }
    }
}
