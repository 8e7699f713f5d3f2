/*
 * Edits three per-user preferences: whether closing the main window hides it to the tray or exits,
 * and whether new private messages and new information trigger alerts. The constructor reads the
 * current values from SettingInfo, where each is stored as the string of an enum's integer value.
 * Save writes them back there before asking DataCenter.Setting to persist them for the current
 * user.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using talmeTro.DataModel;
using Constants = talmeTro.DataModel.Constants;
using Message = talmeTro.Affairs.Message;

namespace talmeTro
{
    /// <summary>
    /// 设置：关闭窗口后的动作、新私信提示、新信息提示
    /// </summary>
    public class Setting : Skin.SubForm
    {
        private readonly RadioButton rdoHide = new RadioButton { Text = "关闭窗口时隐藏到托盘", Name = "rdoHide" };
        private readonly RadioButton rdoExit = new RadioButton { Text = "关闭窗口时退出程序", Name = "rdoExit" };
        private readonly Skin.CheckBox ckbMsg = new Skin.CheckBox { CheckBoxText = "新私信提示", Name = "ckbMsg" };
        private readonly Skin.CheckBox ckbNews = new Skin.CheckBox { CheckBoxText = "新信息提示", Name = "ckbNews" };

        public Setting()
        {
            int top = 14;
            // Stacks the four controls 28 pixels apart from y=14, so they sit at 14, 42, 70 and 98
            // and top ends at 126, which puts the save button at 130.
            foreach (Control c in new Control[] { rdoHide, rdoExit, ckbMsg, ckbNews })
            {
                c.Location = new Point(24, top);
                c.Width = 220;
                c.BackColor = Color.Transparent;
                panelm.Controls.Add(c);
                top += 28;
            }
            Skin.Button btnSave = new Skin.Button { Name = "btnSave", Caption = "保存", BackColor = Color.SteelBlue, ForeColor = Color.White, Size = new Size(80, 26), Location = new Point(170, top + 4) };
            btnSave.Click += new EventHandler(this.btnSave_Click);
            panelm.Controls.Add(btnSave);
            // Only an exact match with Exit selects exit; any other stored value falls back to
            // hide.
            rdoExit.Checked = SettingInfo.CloseWin == ((int)Constants.CloseWin.Exit).ToString();
            rdoHide.Checked = !rdoExit.Checked;
            // Alerts are on unless the stored value equals No, so unknown values count as enabled.
            ckbMsg.Checked = SettingInfo.AlertMsg != ((int)Constants.AlertMsg.No).ToString();
            ckbNews.Checked = SettingInfo.AlertNews != ((int)Constants.AlertNews.No).ToString();
            NeedMax = false;
            BorderWidth = 300;
            BorderHeight = 230;
            FormTitle = "设置";
            Text = "设置";
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            SettingInfo.UserId = CurrentUser.UserId;
            SettingInfo.CloseWin = ((int)(rdoExit.Checked ? Constants.CloseWin.Exit : Constants.CloseWin.Hide)).ToString();
            SettingInfo.AlertMsg = ((int)(ckbMsg.Checked ? Constants.AlertMsg.Yes : Constants.AlertMsg.No)).ToString();
            SettingInfo.AlertNews = ((int)(ckbNews.Checked ? Constants.AlertNews.Yes : Constants.AlertNews.No)).ToString();
            // SettingInfo is filled first because this call takes only the user id.
            DataCenter.Setting.SetMySetting(CurrentUser.UserId);
            Message.ShowMessage("设置已保存 ");
            Close();
        }
    }
}
