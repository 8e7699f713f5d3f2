/*
 * Shows two buttons, one per platform. A click opens a FansDig window with the matching plat code
 * unless MainForm.CheckFansDigIsOpen finds one, then closes this chooser in either case.
 */
using System;
using System.Drawing;

namespace talmeTro
{
    /// <summary>
    /// 两个微博都可用时选择挖粉机的平台；已打开的挖粉机只提到前面
    /// </summary>
    public class ChooseWeibo : Skin.SubForm
    {
        public ChooseWeibo()
        {
            AddButton("btnSina", "新浪微博", "sina", 40);
            AddButton("btnQQ", "腾讯微博", "qq", 180);
            NeedMax = false;
            BorderWidth = 340;
            BorderHeight = 150;
            FormTitle = "选择微博平台";
            Text = "选择微博平台";
        }

        /// <summary>
        /// plat is captured by the click delegate, so each button keeps its own code. left is the x
        /// offset, which places the two 110-pixel buttons side by side.
        /// </summary>
        private void AddButton(string name, string caption, string plat, int left)
        {
            Skin.Button b = new Skin.Button { Name = name, Caption = caption, BackColor = Color.SteelBlue, ForeColor = Color.White, Size = new Size(110, 34), Location = new Point(left, 30) };
            b.Click += delegate
            {
                if (!Handles.MainForm.CheckFansDigIsOpen(plat))
                {
                    FansDig f = new FansDig();
                    f.plat = plat;
                    f.Show();
                }
                Close();
            };
            panelm.Controls.Add(b);
        }
    }
}
