/*
 * Attaches click handlers to named elements of the hosted page and routes each click, by the
 * element's name attribute, to a dialog, a new window or a server-side delete. BindEvent must run
 * after webBrowser has loaded a document. It walks every element and attaches ShowUserInfo,
 * ShowWordInfo, ShowPayInfo or the shared OpenBrowser handler. OpenBrowser tests the lowercased
 * name against each case in turn. Its delete cases drive sibling elements of the clicked link to
 * show progress and results and to trigger a return action, and the text that comes back from the
 * delete calls is written straight into the page.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using talmeTro.Affairs;
using Skin;

namespace talmeTro.Handles
{
    public class Browser
    {
        /// <summary>
        /// Must be set, with a loaded Document, before BindEvent is called; the handlers themselves
        /// work only from the sender element, not from this field.
        /// </summary>
        public WebBrowser webBrowser;
        public Browser() { }
        #region ActiveForm
        /// <summary>
        /// 查看用户信息
        /// </summary>
        public void ShowUserInfo(Object sender, HtmlElementEventArgs e)
        {
            // The sender is the page element the handler was attached to. A missing or non-numeric
            // uid attribute leaves uid at 0, and that 0 is still passed to the dialog.
            HtmlElement webElement = (HtmlElement)sender;
            int uid;
            int.TryParse(webElement.GetAttribute("uid"), out uid);
            SendMsg sendMsg = new SendMsg();
            sendMsg.userId = uid;
            sendMsg.ShowDialog();
        }

        /// <summary>
        /// 查看关键词信息
        /// </summary>
        public static void ShowWordInfo(Object sender, HtmlElementEventArgs e)
        {
            // Takes the keyword from the element's n attribute and opens the add-keyword dialog
            // modally with autoStart set, replacing its caption, title and description text.
            KeywordAdd keywordAdd = new KeywordAdd();
            HtmlElement webElement = (HtmlElement)sender;
            string keyvalue = webElement.GetAttribute("n");
            keywordAdd.txtKeyword.Text = keyvalue;
            keywordAdd.autoStart = true;
            keywordAdd.Text = "线索点探测器";
            keywordAdd.FormTitle = "线索点探测器";
            keywordAdd.lblDesc.Text = "正在为您“可罗”相关信息，请稍候片刻...";
            keywordAdd.ShowDialog();
        }
        /// <summary>
        /// 查看VIP会员信息
        /// </summary>
        public void ShowPayInfo(Object sender, HtmlElementEventArgs e)
        {
            HtmlElement webElement = (HtmlElement)sender;
            // The tier comes from the value attribute and the count from num. For example, value=2
            // and num=3 add rank=2 and num=3 as query parts next to the current user's name.
            string payUrl = talmeTro.WebService.Request.RequestUrlBuilder("pages/vippay.php", "pay", "username=" + DataModel.CurrentUser.UserName, "rank=" + webElement.GetAttribute("value"), "num=" + webElement.GetAttribute("num"));
            PayInfo payinfo = new PayInfo();
            payinfo.payUrl = payUrl;
            // ShowDialog blocks until the payment window closes, so paySuccess is read only after
            // the user is done with it.
            payinfo.ShowDialog();
            if (payinfo.paySuccess)
            {
                // On success, open windows are matched by caption text built from the current
                // user's name. The upgrade window is closed, and a window whose caption contains
                // the fixed marker or equals the main caption is brought forward.
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Text == "升级为VIP会员，享受特权(" + talmeTro.DataModel.CurrentUser.UserName + ")")
                    {
                        f.Close();
                    }
                    if (f.Text.Contains("挖粉机"))
                    {
                        f.Activate();
                    }
                    else if (f.Text == "爱可罗-talmeTro(" + talmeTro.DataModel.CurrentUser.UserName + ")")
                    {
                        f.Activate();
                    }
                }
            }
        }

        /// <summary>
        /// Each branch is a separate if rather than an else-if, so the name is compared with every
        /// case; only one can match because each compares against a different literal.
        /// </summary>
        public static void OpenBrowser(Object sender, HtmlElementEventArgs e)
        {
            HtmlElement webElement = (HtmlElement)sender;
            if (webElement.Name.ToLower() == "newslink")
            {
                Content content = new Content();
                content.txtLink1.Text = webElement.GetAttribute("link");
                content.txtKeyword.Text = webElement.GetAttribute("kw");
                // The link attribute must hold an absolute URI, otherwise the Uri constructor
                // throws before the window is shown.
                content.webBrowser1.Url = new System.Uri(content.txtLink1.Text);
                content.Show();
            }
            if (webElement.Name.ToLower() == "keylist_kw")
            {
                talmeTro.Browser browser = new talmeTro.Browser();
                string keyword = webElement.GetAttribute("n");
                // The keyword goes through Method.EnCodeUTF8 before it is placed in the query
                // string, and this window alone is opened maximised.
                string reUrl = talmeTro.WebService.Request.RequestUrlBuilder("pages/keyword.php", "getByKeyword", "keyword=" + Method.EnCodeUTF8(keyword));
                browser.webBrowser1.Url = new System.Uri(reUrl);
                browser.max = true;
                browser.Text = "线索点 " + keyword + " -爱可罗";
                browser.FormTitle = "线索点 " + keyword + " -爱可罗";
                browser.Show();
            }

            if (webElement.Name.ToLower() == "userdetail")
            {
                talmeTro.Browser browser = new talmeTro.Browser();
                int uid;
                int.TryParse(webElement.GetAttribute("uid"), out uid);
                // The element's visible text is used as the nickname in the caption, while the uid
                // attribute (0 if unparsable) selects the page.
                string nickname = webElement.InnerText;
                string reUrl = talmeTro.WebService.Request.RequestUrlBuilder("pages/user.php", "getByUserId", "uid=" + uid);
                browser.webBrowser1.Url = new System.Uri(reUrl);
                browser.Text = nickname + "的-爱可罗";
                browser.FormTitle = nickname + "的-爱可罗";
                browser.Show();
            }

            if (webElement.Name.ToLower() == "addkeyword")
            {
                string keyword = webElement.GetAttribute("n");
                // A keyword already stored locally for the current user ends here with a notice,
                // so the same keyword is not added twice.
                if(DataCenter.Keyword.CheckInLocal(keyword, talmeTro.DataModel.CurrentUser.UserId))
                {
                    talmeTro.Affairs.Message.ShowMessage("该线索点您已经关注过了 ");
                    return;
                }
                KeywordAdd keywordAdd = new KeywordAdd();
                keywordAdd.txtKeyword.Text = keyword;
                keywordAdd.ShowDialog();
                // Only when the dialog reports a new keyword is the main keyword list reloaded and
                // taskListChange set.
                if (keywordAdd.hasAddNew)
                {
                    MainForm.ListMyKeywords();
                    talmeTro.MainForm.taskListChange = true;
                }
            }
            if (webElement.Name.ToLower() == "delcontent")
            {
                if(talmeTro.Affairs.Message.ShowAskOKCancel("您确定要删除该条微博信息？") == DialogResult.Cancel)
                {
                    return;
                }
                // The markup must place a progress panel, then a message element, then a back
                // button directly after the clicked link. Clicking the panel shows progress, and
                // DoEvents lets the page repaint before the blocking delete call.
                HtmlElement hpanel = webElement.NextSibling;
                HtmlElement hmsg = hpanel.NextSibling;
                HtmlElement hbackbutton = hmsg.NextSibling;
                hpanel.InvokeMember("click");
                Application.DoEvents();
                int cid;
                int.TryParse(webElement.GetAttribute("cid"), out cid);
                string cidqq = webElement.GetAttribute("cidqq");
                bool hasmsg = false;
                string msg = "";
                // A platform id is kept only when that platform is authorised. Otherwise it is
                // blanked so the delete leaves that platform out, and the reason is shown in the
                // message element. If both platforms are unauthorised, msg names the second one
                // because it is assigned last.
                if (cidqq != "" && !talmeTro.DataModel.CurrentUser.UidqqCanuse)
                {
                    hasmsg = true;
                    msg = "腾讯微博";
                    cidqq = "";
                    hmsg.InnerHtml = "该条信息存在于腾讯平台，请先授权";
                    hmsg.InvokeMember("click");
                }
                string cidsina = webElement.GetAttribute("cidsina");
                if (cidsina != "" && !talmeTro.DataModel.CurrentUser.UidsinaCanuse)
                {
                    hasmsg = true;
                    cidsina = "";
                    msg = "新浪微博";
                    hmsg.InnerHtml = "该条信息存在于新浪平台，请先授权";
                    hmsg.InvokeMember("click");
                }
                if (hasmsg)
                {
                    // Any answer other than OK cancels, so closing the box counts as declining.
                    if(talmeTro.Affairs.Message.ShowAskOKCancel("您尚未授权"+msg+"，执行删除无法同步到"+msg+"，确定删除吗?  ")!= DialogResult.OK)
                    {
                        return;
                    }
                }
                // The returned text is shown as-is. Only the exact success string clicks the back
                // button, so any other text, including an error, leaves the page where it is.
                string delresult = talmeTro.WebService.Content.Delete(cid, cidqq, cidsina);
                hmsg.InnerHtml = delresult;
                hmsg.InvokeMember("click");
                if (delresult == "删除成功")
                {
                    hbackbutton.InvokeMember("click");
                }
            }
            // Follows the same sibling layout and progress flow as the message delete, but without
            // platform checks; Delete_Time takes only the numeric id.
            if (webElement.Name.ToLower() == "delsendtask")
            {
                if (talmeTro.Affairs.Message.ShowAskOKCancel("您确定要删除该条定时任务？") == DialogResult.Cancel)
                {
                    return;
                }
                HtmlElement hpanel = webElement.NextSibling;
                HtmlElement hmsg = hpanel.NextSibling;
                HtmlElement hbackbutton = hmsg.NextSibling;
                hpanel.InvokeMember("click");
                Application.DoEvents();
                int cid;
                int.TryParse(webElement.GetAttribute("cid"), out cid);
                string delresult = talmeTro.WebService.Content.Delete_Time(cid);
                hmsg.InnerHtml = delresult;
                hmsg.InvokeMember("click");
                if (delresult == "删除成功")
                {
                    hbackbutton.InvokeMember("click");
                }
            }
        }
        #endregion

        /// <summary>
        /// Walks every element in the loaded document and attaches a handler chosen by the
        /// lowercased name attribute; elements with any other name are left unbound.
        /// </summary>
        public void BindEvent()
        {
            HtmlDocument doc = webBrowser.Document;
            HtmlElementCollection hc = doc.All;
            foreach (HtmlElement webe in hc)
            {
                if (webe != null)
                {
                    switch (webe.Name.ToLower())
                    {
                        case "userphoto":
                            // Removing the handler before adding it means a repeated BindEvent
                            // call, for example after new content is loaded, does not stack a
                            // second handler on elements already bound. Delegate removal matches
                            // by target and method, so a fresh delegate instance still removes the
                            // earlier one.
                            webe.Click -= new HtmlElementEventHandler(ShowUserInfo);
                            webe.Click += new HtmlElementEventHandler(ShowUserInfo);
                            break;
                        case "newslink":
                            webe.Click -= new HtmlElementEventHandler(OpenBrowser);
                            webe.Click += new HtmlElementEventHandler(OpenBrowser);
                            break;
                        case "keylist_kw":
                            webe.Click -= new HtmlElementEventHandler(OpenBrowser);
                            webe.Click += new HtmlElementEventHandler(OpenBrowser);
                            break;
                        case "userdetail":
                            webe.Click -= new HtmlElementEventHandler(OpenBrowser);
                            webe.Click += new HtmlElementEventHandler(OpenBrowser);
                            break;
                        case "addkeyword":
                            webe.Click -= new HtmlElementEventHandler(OpenBrowser);
                            webe.Click += new HtmlElementEventHandler(OpenBrowser);
                            break;
                        case "delcontent":
                            webe.Click -= new HtmlElementEventHandler(OpenBrowser);
                            webe.Click += new HtmlElementEventHandler(OpenBrowser);
                            break;
                        case "delsendtask":
                            webe.Click -= new HtmlElementEventHandler(OpenBrowser);
                            webe.Click += new HtmlElementEventHandler(OpenBrowser);
                            break;
                        case "topword":
                            webe.Click -= new HtmlElementEventHandler(ShowWordInfo);
                            webe.Click += new HtmlElementEventHandler(ShowWordInfo);
                            break;
                        case "trade_type":
                            webe.Click -= new HtmlElementEventHandler(ShowPayInfo);
                            webe.Click += new HtmlElementEventHandler(ShowPayInfo);
                            break;
                    }
                }
            }
        }
    }
}
