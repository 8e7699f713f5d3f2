/*
 * A plain stand-in for the WebBrowser engine that Mono's System.Windows.Forms.WebBrowser loads when
 * MONO_BROWSER_ENGINE=webkit (assembly "mono-webkit", class Mono.WebKit.WebBrowser). This machine
 * has no browser engine; this one paints nothing and runs no script. It loads file: and http:
 * pages and DocumentText, raises the load events from which SWF makes Navigating, Navigated and
 * DocumentCompleted, and hands out a DOM parsed by HtmlAgilityPack whose element events fire through
 * FireEvent. A click on <a href> navigates; a click on a form's submit button submits the form.
 * Pages are requested through the program's RequestWeb, which sends outside addresses to OutsideUrl.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
    public class WebBrowser : IWebBrowser, INavigation
    {
        private SynchronizationContext ui;
        private Control host;
        private readonly List<string> history = new List<string>();
        private int loadCount;
        private bool loaded;
        internal Document document;

        public bool Load(IntPtr handle, int width, int height)
        {
            ui = SynchronizationContext.Current ?? new WindowsFormsSynchronizationContext();
            host = Control.FromHandle(handle);
            document = new Document(this, "<html><head></head><body></body></html>", "about:blank");
            return true;
        }

        public bool Initialized { get { return ui != null; } }
        public IWindow Window { get { return new Window(this); } }
        public IDocument Document { get { return document; } }
        public bool Offline { get; set; }
        public INavigation Navigation { get { return this; } }

        public void Shutdown() { }
        public void FocusIn(FocusOption focus) { }
        public void FocusOut() { }
        public void Activate() { }
        public void Deactivate() { }
        public void Resize(int width, int height) { }
        public void Render(byte[] data) { Render(Encoding.UTF8.GetString(data)); }
        public void Render(string html) { Render(html, "about:blank", "text/html"); }
        public void Render(string html, string uri, string contentType) { Show(uri, delegate { return html; }); }
        public void ExecuteScript(string script) { }

        #region INavigation
        public bool CanGoBack { get { return history.Count > 1; } }
        public bool CanGoForward { get { return false; } }
        public int HistoryCount { get { return history.Count; } }

        public bool Back()
        {
            if (!CanGoBack) return false;
            // Going back drops the current entry and the one before it, and the fetch started by
            // Go appends that URL again only when it ends. So HistoryCount falls by two while the
            // page loads and ends one lower, unlike a browser engine, where going back leaves the
            // history length as it was.
            history.RemoveAt(history.Count - 1);
            string url = history[history.Count - 1];
            history.RemoveAt(history.Count - 1);
            Go(url);
            return true;
        }

        /// <summary>
        /// No forward history is kept, so Forward always fails and CanGoForward is always false,
        /// whereas a browser engine keeps the pages left by Back to go forward to again.
        /// </summary>
        public bool Forward() { return false; }
        public void Home() { Go("about:blank"); }
        /// <summary>
        /// Mono's Control.Refresh walks into child controls, so every repaint of a window reaches
        /// WebBrowser.Refresh, which drops its document until the load finishes again. An engine
        /// that paints nothing keeps the page as it is and finishes the load at once.
        /// </summary>
        public void Reload()
        {
            if (loaded && LoadFinished != null) LoadFinished(this, new LoadFinishedEventArgs(document.Url));
        }

        public void Reload(ReloadOption option) { Reload(); }
        public void Stop() { Interlocked.Increment(ref loadCount); }
        public void Go(int index) { Go(index, true); }
        /// <summary>
        /// Only a relative step of -1 does anything, and it goes back; every other index is
        /// ignored, where a browser engine moves that many entries through its history.
        /// </summary>
        public void Go(int index, bool relative) { if (relative && index == -1) Back(); }
        public void Go(string url, LoadFlags flags) { Go(url); }

        public void Go(string url)
        {
            Post(url, null);
        }
        #endregion

        /// <summary>取页面（GET，或带表单内容的POST），在界面线程上换文档并发出加载事件</summary>
        internal void Post(string url, string form)
        {
            Show(url, delegate { return Fetch(ref url, form); });
        }

        private void Show(string url, Func<string> fetch)
        {
            int load = Interlocked.Increment(ref loadCount);
            loaded = false;
            ThreadPool.QueueUserWorkItem(delegate
            {
                string html;
                try
                {
                    html = fetch();
                }
                catch (System.Exception ex)
                {
                    html = "<html><head><title>无法显示该网页</title></head><body><h1>无法显示该网页</h1><p>" + System.Web.HttpUtility.HtmlEncode(ex.Message) + "</p></body></html>";
                }
                Invoke(delegate
                {
                    if (load != loadCount) return;
                    // SWF drops its document on LoadStarted; raised here, the old page stays
                    // readable until the new one replaces it, as a browser keeps it
                    if (LoadStarted != null) LoadStarted(this, new LoadStartedEventArgs(url, ""));
                    document = new Document(this, html, url);
                    history.Add(url);
                    loaded = true;
                    if (LoadCommited != null) LoadCommited(this, new LoadCommitedEventArgs(url));
                    if (ProgressChanged != null) ProgressChanged(this, new ProgressChangedEventArgs(100, 100));
                    if (LoadFinished != null) LoadFinished(this, new LoadFinishedEventArgs(url));
                });
            });
        }

        /// <summary>在界面线程上执行</summary>
        private void Invoke(MethodInvoker work)
        {
            ui.Post(delegate { if (host == null || !host.IsDisposed) work(); }, null);
        }

        private static string Fetch(ref string url, string form)
        {
            Uri uri = new Uri(url);
            if (uri.IsFile)
            {
                return File.ReadAllText(uri.LocalPath);
            }
            if (uri.Scheme == "about")
            {
                return "<html><head></head><body></body></html>";
            }
            HttpWebRequest request = talmeTro.Affairs.RequestWeb.Create(url);
            if (form != null)
            {
                byte[] body = Encoding.UTF8.GetBytes(form);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                using (Stream s = request.GetRequestStream())
                {
                    s.Write(body, 0, body.Length);
                }
            }
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex)
            {
                if (ex.Response == null) throw;
                response = (HttpWebResponse)ex.Response;
            }
            using (response)
            {
                Match charset = Regex.Match(response.ContentType ?? "", "charset=([\\w-]+)");
                Encoding enc = charset.Success ? Encoding.GetEncoding(charset.Groups[1].Value) : Encoding.UTF8;
                url = response.ResponseUri.ToString();
                using (StreamReader r = new StreamReader(response.GetResponseStream(), enc))
                {
                    return r.ReadToEnd();
                }
            }
        }

        public event NodeEventHandler KeyDown;
        public event NodeEventHandler KeyPress;
        public event NodeEventHandler KeyUp;
        public event NodeEventHandler MouseClick;
        public event NodeEventHandler MouseDoubleClick;
        public event NodeEventHandler MouseDown;
        public event NodeEventHandler MouseEnter;
        public event NodeEventHandler MouseLeave;
        public event NodeEventHandler MouseMove;
        public event NodeEventHandler MouseUp;
        public event EventHandler Focus;
        public event CreateNewWindowEventHandler CreateNewWindow;
        public event AlertEventHandler Alert;
        public event LoadStartedEventHandler LoadStarted;
        public event LoadCommitedEventHandler LoadCommited;
        public event ProgressChangedEventHandler ProgressChanged;
        public event LoadFinishedEventHandler LoadFinished;
        public event StatusChangedEventHandler StatusChanged;
        public event SecurityChangedEventHandler SecurityChanged;
        public event ContextMenuEventHandler ContextMenuShown;
        public event NavigationRequestedEventHandler NavigationRequested;
    }

    /// <summary>窗口：只有Document</summary>
    public class Window : IWindow
    {
        private readonly WebBrowser browser;
        public Window(WebBrowser browser) { this.browser = browser; }
        public IDocument Document { get { return browser.Document; } }
        public IWindowCollection Frames { get { throw new NotSupportedException(); } }
        public string Name { get; set; }
        public IWindow Parent { get { return this; } }
        public string StatusText { get { return ""; } }
        public IWindow Top { get { return this; } }
        public IHistory History { get { throw new NotSupportedException(); } }
        public void AttachEventHandler(string eventName, EventHandler handler) { }
        public void DetachEventHandler(string eventName, EventHandler handler) { }
        public void Focus() { }
        public void Open(string url) { browser.Go(url); }
        public void ScrollTo(int x, int y) { }
        public override bool Equals(object obj) { Window w = obj as Window; return w != null && w.browser == browser; }
        public override int GetHashCode() { return browser.GetHashCode(); }
        public event EventHandler Load;
        public event EventHandler Unload;
        public event EventHandler OnFocus;
        public event EventHandler OnBlur;
        public event EventHandler Error;
        public event EventHandler Scroll;
    }
}
