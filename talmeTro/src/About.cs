/*
 * Fixed-size dialog showing the product name, the running version from Program.currentVersion and
 * a tagline, centered in the skinned sub-form's panel.
 */
using System.Drawing;
using System.Windows.Forms;

namespace talmeTro
{
    public class About : Skin.SubForm
    {
        public About()
        {
            panelm.Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                BackColor = Color.Transparent,
                Text = "爱可罗 talmeTro\n版本 " + Program.currentVersion + "\n\n线索点监控、微博发布与挖粉机"
            });
            NeedMax = false;
            BorderWidth = 340;
            BorderHeight = 200;
            FormTitle = "关于爱可罗";
            Text = "关于爱可罗";
        }
    }
}
