/*
 * Wraps a DateTimePicker that shows date, hour and minute and starts one hour from now. It reads
 * the value back with the seconds dropped.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace talmeTro.UserControls
{
    /// <summary>
    /// 定时发布的时间选择：日期和时分
    /// </summary>
    public class TimeSelecter : UserControl
    {
        private readonly DateTimePicker picker = new DateTimePicker();

        public TimeSelecter(IContainer container)
        {
            container.Add(this);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            picker.Format = DateTimePickerFormat.Custom;
            picker.CustomFormat = "yyyy-MM-dd HH:mm";
            picker.Dock = DockStyle.Fill;
            picker.Value = DateTime.Now.AddHours(1);
            Controls.Add(picker);
        }

        public DateTime SelectValue
        {
            // Rebuilding the value from its parts drops the seconds and everything below them. For
            // example, 10:15:42.3 reads back as 10:15:00.
            get { DateTime v = picker.Value; return new DateTime(v.Year, v.Month, v.Day, v.Hour, v.Minute, 0); }
            set { picker.Value = value; }
        }
    }
}
