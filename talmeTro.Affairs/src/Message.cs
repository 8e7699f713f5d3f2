/*
 * Wraps MessageBox so every prompt shares one title: an information box with OK, and two question
 * boxes whose DialogResult (Yes/No or OK/Cancel) the caller checks.
 */
using System.Windows.Forms;

namespace talmeTro.Affairs
{
    /// <summary>
    /// 提示框
    /// </summary>
    public class Message
    {
        private const string Title = "爱可罗提示";

        public static void ShowMessage(string msg)
        {
            MessageBox.Show(msg, Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult ShowAskYesNo(string msg)
        {
            return MessageBox.Show(msg, Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static DialogResult ShowAskOKCancel(string msg)
        {
            return MessageBox.Show(msg, Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }
    }
}
