/*
 * Skinned sub-form that hosts a WebBrowser filling its panel and hands each newly loaded document
 * to a Handles.Browser instance, whose BindEvent wires the page. Callers set the URL, the title
 * and the public max flag before showing the form.
 */
using System;
using System.Windows.Forms;

namespace talmeTro
{
    /// <summary>
    /// 显示本站页面的窗口；页面加载后由Handles.Browser绑定页面上的操作
    /// </summary>
    public class Browser : Skin.SubForm
    {
        public System.Windows.Forms.WebBrowser webBrowser1;
        public bool max;
        /// <summary>已绑定的文档：Mono的重绘会让同一文档再次完成载入，每个载入的文档只绑定一次</summary>
        private HtmlDocument bound;

        public Browser()
        {
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.webBrowser1.Dock = DockStyle.Fill;
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            this.panelm.Controls.Add(this.webBrowser1);
            this.BorderWidth = 800;
            this.BorderHeight = 600;
            this.FormTitle = "爱可罗";
            this.Text = "爱可罗";
            this.Shown += new EventHandler(this.Browser_Shown);
        }

        private void Browser_Shown(object sender, EventArgs e)
        {
            // max is read only when the form is first shown, so it has to be set before Show or
            // ShowDialog.
            if (max)
            {
                SetWindowMax();
            }
        }

        /// <summary>
        /// This can fire more than once for one document; the guard below lets through only a
        /// document that differs from the last one bound.
        /// </summary>
        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (webBrowser1.Document == bound) return;
            bound = webBrowser1.Document;
            Handles.Browser handle = new Handles.Browser();
            handle.webBrowser = webBrowser1;
            handle.BindEvent();
        }
    }
}
