/*
 * Lets the user pick a rectangle of the primary screen. The constructor snapshots the screen into
 * a bitmap and shows it in a borderless topmost form with the same bounds. Mouse events track the
 * dragged rectangle and repaint its red outline, and releasing the button copies that part of the
 * snapshot into img and closes the form. Escape, a right click, or a drag of 2 pixels or less in
 * either direction closes the form with img left null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace talmeTro
{
    /// <summary>
    /// 截图：全屏显示当前屏幕，按住左键拖出区域，松开得到img；Esc或右键取消（img为null）
    /// </summary>
    public class MouseCapture : Form
    {
        public Image img;
        private readonly Bitmap screen;
        private Point start;
        private Rectangle area;
        private bool dragging;

        public MouseCapture(bool fullScreen)
        {
            Rectangle bounds = fullScreen ? Screen.PrimaryScreen.Bounds : Screen.PrimaryScreen.WorkingArea;
            screen = new Bitmap(bounds.Width, bounds.Height);
            using (Graphics g = Graphics.FromImage(screen))
            {
                // Copying from bounds.Location to the bitmap origin lines bitmap pixels up with
                // the form's client coordinates, because the form takes the same Bounds with no
                // border.
                g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
            }
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            Bounds = bounds;
            TopMost = true;
            ShowInTaskbar = false;
            Cursor = Cursors.Cross;
            DoubleBuffered = true;
            BackgroundImage = screen;
            KeyPreview = true;
            KeyDown += delegate(object s, KeyEventArgs e) { if (e.KeyCode == Keys.Escape) Close(); };
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Close();
                return;
            }
            start = e.Location;
            dragging = true;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (!dragging) return;
            // Normalised so a drag in any direction works: start (100,50) and pointer (40,80) give
            // left 40, top 50, width 60 and height 30.
            area = Rectangle.FromLTRB(Math.Min(start.X, e.X), Math.Min(start.Y, e.Y), Math.Max(start.X, e.X), Math.Max(start.Y, e.Y));
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (!dragging) return;
            dragging = false;
            // The area from the last mouse move is used, so a click with no movement leaves it
            // empty and img stays null.
            if (area.Width > 2 && area.Height > 2)
            {
                img = screen.Clone(area, screen.PixelFormat);
            }
            Close();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(Color.Red, 2))
            {
                e.Graphics.DrawRectangle(pen, area);
            }
        }
    }
}
