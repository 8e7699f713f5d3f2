/*
 * Binds microblog accounts through a web page shown in a WebBrowser control and copies the result
 * into DataModel.CurrentUser. Each completed page load starts a 500 ms timer whose ticks look for
 * an element with id "logininfo". Once that text passes Method.CheckResponseData, the timer stops
 * and the text is parsed as JSON. Success sets binded and closes the form, and failure reloads
 * BindUrl so polling starts over. CheckBindInfo is a static gate that opens MyInfo when neither
 * account is usable.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using talmeTro.WeiboModel;

using fastJSON;
using talmeTro.Affairs;
using talmeTro.DataModel;

namespace talmeTro
{
    /// <summary>
    /// 登录界面
    /// </summary>
    public partial class BindWeibo : Skin.SubForm
    {
        /// <summary>
        /// 绑定微博的URL
        /// </summary>
        public string BindUrl;
        /// <summary>
        /// 是否绑定成功
        /// </summary>
        public bool binded;

        public BindWeibo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 加载绑定页面时，显示绑定页面，并监视到绑定页面是否加载完成及是否已拿到微博账号信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Login_Load(object sender, EventArgs e)
        {

            this.DoubleBuffered = true;//防止闪烁

            // BindUrl must be set before the form loads, since it is turned into a Uri here unless
            // Program.netError is set.
            if (!Program.netError)
            {
                webBrowser1.Url = new Uri(this.BindUrl);
            }
            else
            {
                webBrowser1.Url = new Uri(Config.NetErrorUrl);
            }
        }


        /// <summary>
        /// 保存绑定到的账号信息
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public bool SetMemberWeiboData(string result)
        {
            try
            {
                // A result that is not a JSON object fails the cast, and a missing key makes the
                // indexer throw KeyNotFoundException. Both land in the catch and return false, so
                // the page must send every key read below, including the name, photo and date
                // fields.
                Dictionary<string, object> resData = (Dictionary<string, object>)fastJSON.JSON.Instance.ToObject(result);
                if (resData.Count > 0)
                {
                    // Sina and QQ are read independently. An account is marked usable only when
                    // its token is non-empty and its date parses to a time later than now; a
                    // failed TryParse leaves DateTime.MinValue.
                    if(resData["Uidsina"]!=null && resData["Uidsina"].ToString()!="")
                    {
                        DataModel.CurrentUser.Uidsina = resData["Uidsina"].ToString();
                        DataModel.CurrentUser.TokenSina = resData["Tokensina"].ToString();
                        DataModel.CurrentUser.UidsinaName = resData["UidsinaName"].ToString();
                        DataModel.CurrentUser.UidsinaPhoto = resData["UidsinaPhoto"].ToString();

                        if(DataModel.CurrentUser.TokenSina!="")
                        {
                            DateTime.TryParse(resData["TokensinaDate"].ToString(), out DataModel.CurrentUser.TokenSinaDate);
                            if(DataModel.CurrentUser.TokenSinaDate >DateTime.Now)
                            {
                                DataModel.CurrentUser.UidsinaCanuse = true;
                            }
                        }
                    }
                    if (resData["Uidqq"] != null && resData["Uidqq"].ToString() != "")
                    {
                        DataModel.CurrentUser.Uidqq = resData["Uidqq"].ToString();
                        DataModel.CurrentUser.UidqqName = resData["UidqqName"].ToString();
                        DataModel.CurrentUser.UidqqPhoto = resData["UidqqPhoto"].ToString();
                        DataModel.CurrentUser.TokenQQ = resData["Tokenqq"].ToString();

                        if (DataModel.CurrentUser.TokenQQ != "")
                        {
                            DateTime.TryParse(resData["TokenqqDate"].ToString(), out DataModel.CurrentUser.TokenQQDate);
                            if (DataModel.CurrentUser.TokenQQDate > DateTime.Now)
                            {
                                DataModel.CurrentUser.UidqqCanuse = true;
                            }
                        }
                    }                    

                    return true;
                }                
            }
            catch (Exception e)
            {
                Log.Write("绑定微博账号信息错误：" + e.Message);
                Affairs.Message.ShowMessage("绑定微博账号信息出现了点意外 ");
                return false;
            }


            // Reached when the parsed object is empty: nothing is copied, but the call still
            // counts as success.
            return true;
        }

        /// <summary>
        /// 关闭登录窗体时，停止timer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Login_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stops polling so that no tick runs GetLoginData against the closed form.
            this.timer1.Stop();
            this.timer1.Enabled = false;
        }

        /// <summary>
        /// 网页加载完成后，开始轮询判断绑定页面是否已返回绑定的账号信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Known browser error-page texts redirect to the network error page, and its own load
            // fires this handler again.
            if (webBrowser1.DocumentText.Contains("无法显示该网页") ||
                webBrowser1.DocumentText.Contains("此程序无法显示网页") ||
                    webBrowser1.DocumentText.Contains("已取消到该网页的导航"))
            {
                webBrowser1.Url = new Uri(Config.NetErrorUrl);                
            }
            // Polling restarts on every completed load, including the error page and the reloads
            // after a failed bind.
            GetLoginData();
            this.timer1.Enabled = true;
            this.timer1.Start();
        }

        /// <summary>
        /// 获取绑定并处理
        /// </summary>
        private void GetLoginData()
        {
            // Ignores calls while polling is off, including the call made from DocumentCompleted
            // before the timer is first enabled.
            if (!timer1.Enabled) return;
            HtmlDocument doc =    webBrowser1.Document;
            HtmlElementCollection elems = doc.All;
            string responseData = "";
            // Scans every element, and if several match, the last non-empty one wins.
            foreach (HtmlElement elem in elems)
            {
                if (elem != null && elem.Id == "logininfo" && elem.InnerText != "")
                {
                    responseData = elem.InnerText;
                }
            }
            if (responseData == "") return;
            responseData = Method.CheckResponseData(responseData);
            if (responseData == "") return;

            // Stopping the timer before SetMemberWeiboData keeps ticks from re-entering while its
            // message box is open.
            this.timer1.Stop();
            this.timer1.Enabled = false;
            bool isSuccess = SetMemberWeiboData(responseData);
            if (isSuccess)
            {
                binded = true;
                this.Close();
            }
            else
            {
                // Reloading fires DocumentCompleted, which restarts polling.
                webBrowser1.Url = new Uri(this.BindUrl);
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            GetLoginData();
        }

        /// <summary>
        /// 调用只有绑定过 qq/sina才可以调用的功能时，检查绑定到的账号信息和有效期
        /// </summary>
        /// <returns></returns>
        public static bool CheckBindInfo()
        {
            // Returns true at once if either account is usable. If not, the Sina expiry message
            // takes priority when both IDs exist, and after MyInfo closes the flags are read
            // again.
            if (DataModel.CurrentUser.UidqqCanuse == false && DataModel.CurrentUser.UidsinaCanuse == false)
            {
                if (DataModel.CurrentUser.Uidsina != "")
                {
                    Affairs.Message.ShowMessage("您绑定的 新浪微博账号 授权已过期，请重新授权");
                }
                else if (DataModel.CurrentUser.Uidqq != "")
                {
                    Affairs.Message.ShowMessage("您绑定的 腾讯微博账号 授权已过期，请重新授权");
                }
                else
                {
                    Affairs.Message.ShowMessage("您尚未绑定 微博账号，请先绑定");
                }
                MyInfo info = new MyInfo();
                info.ShowDialog();
                if (DataModel.CurrentUser.UidqqCanuse == false && DataModel.CurrentUser.UidsinaCanuse == false)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
