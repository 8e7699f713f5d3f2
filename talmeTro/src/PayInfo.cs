/*
 * Shows a payment page in an embedded browser and closes with paySuccess set once a loaded page
 * reports success; callers read paySuccess after the window closes.
 */
using System;
using System.Windows.Forms;

namespace talmeTro
{
    /// <summary>
    /// 支付窗口：显示支付页，页面的#paystatus报告success时paySuccess为true
    /// </summary>
    public class PayInfo : Skin.SubForm
    {
        public string payUrl;
        public bool paySuccess;
        public System.Windows.Forms.WebBrowser webBrowser1;

        public PayInfo()
        {
            webBrowser1 = new System.Windows.Forms.WebBrowser { Dock = DockStyle.Fill, Name = "webBrowser1" };
            webBrowser1.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            panelm.Controls.Add(webBrowser1);
            BorderWidth = 700;
            BorderHeight = 500;
            FormTitle = "支付-爱可罗";
            Text = "支付-爱可罗";
            // Navigation waits for Load, so payUrl must be set between construction and showing.
            Load += delegate { webBrowser1.Url = new Uri(payUrl); };
        }

        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Runs after each completed document; only an element with id paystatus whose trimmed
            // text is exactly "success" counts.
            HtmlElement status = webBrowser1.Document.GetElementById("paystatus");
            if (status != null && status.InnerText.Trim() == "success")
            {
                paySuccess = true;
                Close();
            }
        }
    }
}
