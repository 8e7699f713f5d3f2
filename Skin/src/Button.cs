/*
 * Provides skinned WinForms controls. The image button swaps its BackgroundImage among three
 * images as the mouse enters, leaves, presses and releases, then paints its caption centred on
 * top. Several named subclasses reuse it unchanged. The check box wrapper allows a transparent
 * background and exposes its text under another property name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Skin
{
    /// <summary>
    /// 图片按钮：平时显示NormalImage，鼠标移上显示MoveImage，按下显示DownImage，并绘制Caption
    /// </summary>
    public class Button : Control
    {
        private Image normalImage;

        public Button()
        {
            // SupportsTransparentBackColor must be set before BackColor becomes Transparent,
            // because WinForms rejects a transparent back colour otherwise. Double buffering keeps
            // image swaps from flickering.
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.Transparent;
            Cursor = Cursors.Hand;
        }

        [Category("SkinDll"), Description("按钮文字")]
        public string Caption
        {
            get { return Text; }
            // Invalidate triggers a repaint so that OnPaint draws the new caption.
            set { Text = value; Invalidate(); }
        }

        [Category("SkinDll")]
        public Image NormalImage
        {
            get { return normalImage; }
            // Setting NormalImage shows it at once, so the button starts in its normal look.
            set { normalImage = value; BackgroundImage = value; }
        }

        [Category("SkinDll")]
        public Image MoveImage { get; set; }

        [Category("SkinDll")]
        public Image DownImage { get; set; }

        private void Show(Image image)
        {
            // A missing image keeps the current one, so a button without MoveImage or DownImage
            // stays as it is.
            if (image != null) BackgroundImage = image;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            Show(MoveImage);
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            Show(NormalImage);
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Show(DownImage);
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // A release inside the button brings back the hover image; a release outside it brings
            // back the normal image.
            Show(ClientRectangle.Contains(e.Location) ? MoveImage : NormalImage);
            base.OnMouseUp(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            Invalidate();
            base.OnEnabledChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!string.IsNullOrEmpty(Caption))
            {
                // Drawn after base painting so the text sits over the background image. Disabled
                // buttons use the system gray text colour.
                TextRenderer.DrawText(e.Graphics, Caption, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }
    }

    /// <summary>插入图片按钮</summary>
    public class Button_img : Button
    {
    }

    /// <summary>截图按钮</summary>
    public class Button_cut : Button
    {
    }

    /// <summary>清除按钮</summary>
    public class Button_clear : Button
    {
    }

    public class TextBox : System.Windows.Forms.TextBox
    {
    }

    /// <summary>
    /// 复选框：CheckBoxText为文字，可透明背景
    /// </summary>
    public class CheckBox : System.Windows.Forms.CheckBox
    {
        public CheckBox()
        {
            // Must be set before a transparent BackColor can be assigned to this check box.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            AutoSize = true;
        }

        [Category("SkinDll"), Description("复选框文字")]
        public string CheckBoxText
        {
            get { return Text; }
            set { Text = value; }
        }
    }
}
