/*
 * Static glue between the main window and the HTML page in its WebBrowser. It fills page elements
 * with user info, peer lists, top words, the user's keywords and paged results, and hooks page
 * elements to C# handlers. mf and webBrowser must be set before any call, because every method
 * reaches the page through them. Result listing keeps its paging state on mf, so handlers set
 * keyword, type, rows or pageIndex and then call ListResult. Replaced innerHTML carries no
 * handlers, so each list refresh calls its BindEvent_ method, and those methods remove a handler
 * before adding it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using talmeTro.Affairs;
using System.Windows.Forms;
using System.Collections;
using talmeTro.WebService;
using talmeTro.DataModel;
using talmeTro.DataCenter;
using System.Net.NetworkInformation;
using System.IO;
using System.Diagnostics;
using fastJSON;
using talmeTro.Handles;
using System.Web;
using Constants = talmeTro.DataModel.Constants;
using Result = talmeTro.DataCenter.Result;

namespace talmeTro.Handles
{
    /// <summary>
    /// Every member is static, and all of them share the two fields below as the one main form and
    /// its page.
    /// </summary>
    public class MainForm
    {
        /// <summary>
        /// 主窗体
        /// </summary>
        public static talmeTro.MainForm mf;

        /// <summary>
        /// 主窗体中的浏览器控件
        /// </summary>
        public static System.Windows.Forms.WebBrowser webBrowser;

        /// <summary>
        /// 加载当前登录的用户信息
        /// </summary>
        public static void SetMyInfo()
        {

            // Requires the loaded page to contain the ids myPhoto, myName, vipRank and myMsg.
            System.Windows.Forms.HtmlElement e1 = webBrowser.Document.GetElementById("myPhoto");
            e1.SetAttribute("src", CurrentUser.Photo);

            System.Windows.Forms.HtmlElement e2 = webBrowser.Document.GetElementById("myName");
            e2.InnerHtml = CurrentUser.UserName;

            System.Windows.Forms.HtmlElement evip = webBrowser.Document.GetElementById("vipRank");
            // In this template {1} picks the badge image vipN.gif from the rank and {2} is the
            // label text.
            string vipInfo = "<a href='#'><img style='vertical-align:middle; margin-right:3px' src='Image/vip{1}.gif' boder=0 /><span style='color:#666'>{2}</span></a>";
            string vipText = "普通用户";
            if (CurrentUser.Rank > 0)
            {
                // An expired VIP is shown as expired once and then demoted in memory. Rank 2 past
                // its expiration gives the label VIP2用户过期 with the vip0 badge, and later calls see
                // rank 0.
                if (CurrentUser.Expiration < DateTime.Now)
                {
                    vipText = "VIP" + CurrentUser.Rank + "用户过期";
                    CurrentUser.Rank = 0;
                }
                else
                {
                    // Days truncates, so 36 hours left shows 1 day and anything under 24 hours
                    // shows 0.
                    TimeSpan span = CurrentUser.Expiration.Subtract(DateTime.Now);
                    vipText = "VIP" + CurrentUser.Rank + "用户,剩余" + span.Days.ToString() + "天";
                }
            }
            evip.InnerHtml = string.Format(vipInfo, Config.VipUrl, CurrentUser.Rank, vipText);


            System.Windows.Forms.HtmlElement emsg = webBrowser.Document.GetElementById("myMsg");
            // A non-breaking space keeps the element non-empty when there are no new messages.
            if (CurrentUser.NewMsg == 0)
            {
                emsg.InnerHtml = "&nbsp;";
            }
            else
            {
                emsg.InnerHtml = CurrentUser.NewMsg.ToString();
            }


            // The weibo shortcuts are only hidden here when the matching uid is empty; nothing in
            // this method shows them again.
            if (CurrentUser.Uidqq == "")
            {
                System.Windows.Forms.HtmlElement eqq = webBrowser.Document.GetElementById("qq");
                eqq.Style = "display:none";
            }


            if (CurrentUser.Uidsina == "")
            {
                System.Windows.Forms.HtmlElement esina = webBrowser.Document.GetElementById("weibo");
                esina.Style = "display:none";
            }
        }

        /// <summary>
        /// 随机显示同行
        /// </summary>
        public static void ListUsersByRand()
        {
            // The service returns ready-made HTML for the peer list, with UserRows passed as the
            // row count. Its photos and detail links are bound right after insertion.
            string result = Member.GetUsersByRand(CurrentUser.UserRows);

            System.Windows.Forms.HtmlElement manlist = webBrowser.Document.GetElementById("manlist");
            manlist.InnerHtml = result;

            BindEvent_UserPhoto();
        }

        /// <summary>
        /// 列出热门搜搜词
        /// </summary>
        public static void ListTopWords()
        {
            string result = WebService.Keyword.GetTopWords();

            // An empty reply leaves the previous top words and their bindings in place.
            if (result != "")
            {
                System.Windows.Forms.HtmlElement topwordlist = webBrowser.Document.GetElementById("topwordList");
                topwordlist.InnerHtml = result;

                BindEvent_TopWords();
            }
        }

        /// <summary>
        /// 通过关键词显示同行
        /// </summary>
        public static void ListUsersByKeyword(string keyword)
        {
            string result = Member.GetUsersByKeyword(CurrentUser.UserRows, keyword);
            System.Windows.Forms.HtmlElement manlist = webBrowser.Document.GetElementById("manlist");
            manlist.InnerHtml = result;

            BindEvent_UserPhoto();
        }

        /// <summary>
        /// 显示热门搜索的关键词
        /// </summary>
        public static void ListHotKeyword()
        {
            // No handlers are bound for this list.
            string result = WebService.Keyword.GetHotKeywords(CurrentUser.HotRows);

            System.Windows.Forms.HtmlElement keywordList = webBrowser.Document.GetElementById("keywordList");
            keywordList.InnerHtml = result;
        }

        /// <summary>
        /// 列出我的线索
        /// </summary>
        public static void ListMyKeywords()
        {
            System.Windows.Forms.HtmlElement mykeywords = webBrowser.Document.GetElementById("myKeyList");

            // Only keywords with Open status for the current user are listed.
            IList<KeywordInfo> kwList = DataCenter.Keyword.GetKeywords(talmeTro.DataModel.Constants.KeywordStatus.Open, CurrentUser.UserId);

            StringBuilder str = new StringBuilder();

            foreach (KeywordInfo kw in kwList)
            {
                string linkstr = "<a name=\"mykeylist_kw\" n=\"{0}\"  title=\"所有的\" href=\"#\">{0}</a><a class=\"unread\"  name=\"mykeylist_kw_r\" n=\"{0}\" title=\"未读的\" href=\"#\">({1})</a>&nbsp;&nbsp;";
                // Each keyword gets a link to all its results and, when NewCount is above 0, an
                // unread link showing the count. Keyword A with 3 new gives A followed by (3);
                // with 0 new only A appears. Both links carry the name in attribute n, which the
                // click handlers read.
                if (kw.NewCount == 0)
                {
                    linkstr = "<a name=\"mykeylist_kw\" n=\"{0}\"  title=\"所有的\" href=\"#\">{0}</a>&nbsp;&nbsp;";
                }
                // The name is HTML-encoded for both the link text and the n attribute, so markup
                // characters in a keyword stay text.
                str.Append(string.Format(linkstr, HttpUtility.HtmlEncode(kw.Name), kw.NewCount));
            }
            mykeywords.InnerHtml = str.ToString();

            BindEvent_MyKeyword();
        }

        /// <summary>
        /// 点击关键词时，跳到第1页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void CallListUsers(object sender, HtmlElementEventArgs e)
        {
            // This is bound alongside CallListResult on the my-keyword links, so one click
            // refreshes both the results and the peer list for that keyword.
            System.Windows.Forms.HtmlElement heSender = (System.Windows.Forms.HtmlElement)sender;
            string keyword = heSender.GetAttribute("n"); ;
            ListUsersByKeyword(keyword);
        }

        /// <summary>
        /// 点击关键词查看到到分主题列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void CallListResult(object sender, HtmlElementEventArgs e)
        {
            System.Windows.Forms.HtmlElement heSender = (System.Windows.Forms.HtmlElement)sender;
            // Dispatches on the element's name attribute. Each handled branch sets paging state on
            // mf before ListResult reads it.
            switch (heSender.Name)
            {
                case "btnPage":
                    // Page links carry their target page in title: title "3" selects page 3 and
                    // keeps the current keyword, type and rows.
                    mf.pageIndex = Convert.ToInt32(heSender.GetAttribute("title"));
                    MainForm.ListResult();
                    break;
                case "mykeylist_kw":
                    mf.pageIndex = 1;
                    mf.keyword = heSender.GetAttribute("n");

                    // Clears the highlight on every sibling, then highlights the clicked link.
                    foreach (HtmlElement item in heSender.Parent.Children)
                    {
                        item.Style = "";
                    }
                    heSender.Style = "background-color:#A6D1FD;";

                    // The all-results link sets rows to 0, while the unread link below sets it to
                    // the unread count.
                    mf.rows = 0;
                    MainForm.ListResult();
                    break;
                case "mykeylist_kw_r":
                    mf.pageIndex = 1;
                    mf.keyword = heSender.GetAttribute("n");
                    // The unread link highlights the sibling whose n matches, which is the
                    // keyword's all-results link as well as itself.
                    foreach (HtmlElement item in heSender.Parent.Children)
                    {
                        item.Style = "";
                        if (item.GetAttribute("n") == mf.keyword)
                        {
                            item.Style = "background-color:#A6D1FD;";
                        }
                    }
                    // The unread count comes from the link text: "(3)" with its spaces and
                    // parentheses removed gives 3, which GetResultsByPage receives as rows.
                    mf.rows = Convert.ToInt32(heSender.InnerHtml.Replace(" ", "").Replace("(", "").Replace(")", ""));
                    MainForm.ListResult();
                    // After listing, the keyword's stored new count is set to 0, the (n) text is
                    // removed and mf stops its notification.
                    DataCenter.Keyword.UpdateKeywordNewCount(CurrentUser.UserId, mf.keyword, 0);
                    heSender.InnerHtml = "";
                    mf.StopNotify();
                    break;
                case "listbynews":
                case "listbybbs":
                case "listbyblog":
                case "listbyvideo":
                    mf.rows = 0;
                    mf.pageIndex = 1;
                    // The filter value is the link's visible text, not its name.
                    mf.type = heSender.InnerText;
                    MainForm.ListResult();
                    break;
                case "listbyall":
                    mf.rows = 0;
                    mf.pageIndex = 1;
                    // An empty type removes the category filter.
                    mf.type = "";
                    MainForm.ListResult();
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// 显示搜指结果
        /// </summary>
        public static void ListResult()
        {
            int totalCount = 0;
            // totalCount is filled by reference for the pagination below. Rows, keyword, user,
            // page index, page size and type all come from mf or CurrentUser.
            IList<ResultInfo> resultList = Result.GetResultsByPage(mf.rows, mf.keyword, CurrentUser.UserId, mf.pageIndex, mf.pageSize, type: mf.type, count: ref totalCount);
            StringBuilder str = new StringBuilder();

            int i = 0; string type = "";
            foreach (ResultInfo item in resultList)
            {
                // Maps the stored type to a CSS class; any unknown type is styled as news.
                switch (item.Type)
                {
                    case "新闻":
                        type = "news";
                        break;
                    case "论坛":
                        type = "bbs";
                        break;
                    case "博客":
                        type = "blog";
                        break;
                    case "视频":
                        type = "video";
                        break;
                    default:
                        type = "news";
                        break;
                }

                string formatstr = "<a class=\"{5}\" source=\"{6}\" dispalyDate=\"{7}\" subject=\"{8}\" name=\"newslink\" kw=\"{4}\"  title=\"{2}\" link=\"{3}\"  href=\"#\">{0}<span>&nbsp;{1}</span></a>";

                // The first link drops its top margin.
                if (i == 0)
                {
                    formatstr = "<a  class=\"{5}\" source=\"{6}\" dispalyDate=\"{7}\" subject=\"{8}\"  name=\"newslink\"  kw=\"{4}\"  style=\"margin-top:0px\" link=\"{3}\"  href=\"#\"  title=\"{2}\">{0}<span>&nbsp;{1}</span></a>";
                }

                // This spacer is inserted before the sixth item, so a 10-pixel gap splits the list
                // after five entries.
                if (i == 5)
                {
                    str.Append("<div style=\"height:10px\">&nbsp;</div>");
                }
                string subject = "";
                // On a main window narrower than 1000 pixels, subjects over 25 characters are cut
                // to their first 20 plus "...". A 30-character subject shows as 23 characters, and
                // one of 21 to 25 characters stays whole. The full subject still goes into the
                // subject and title attributes.
                if (mf.Width < 1000)
                {

                    if (item.Subject.Length > 25)
                    {
                        subject = (item.Subject.Substring(0, 20) + "...");
                    }
                    else
                    {
                        subject = item.Subject;
                    }
                }
                else
                {

                    subject = item.Subject;
                }

                string title = item.Type + " " + item.Keyword + " " + item.Source + " " + item.Subject;
                // Argument order follows the placeholders: shown subject, date from
                // Method.TurnDate, tooltip, link, keyword, class, source, raw date, full subject.
                // OpenMsgBox reads back the attribute names, including dispalyDate, so they must
                // keep the same spelling.
                str.Append(string.Format(formatstr,
                   HttpUtility.HtmlEncode(subject),
                    HttpUtility.HtmlEncode(Method.TurnDate(item.NewsDate)),
                    HttpUtility.HtmlEncode(title),
                    HttpUtility.HtmlEncode(item.Link),
                    HttpUtility.HtmlEncode(item.Keyword),
                    type,
                    HttpUtility.HtmlEncode(item.Source),
                    HttpUtility.HtmlEncode(Convert.ToString(item.NewsDate)),
                    HttpUtility.HtmlEncode(item.Subject)
                    ));
                i++;
            }

            if (resultList.Count > 0)
            {

                System.Windows.Forms.HtmlElement ehc1 = webBrowser.Document.GetElementById("result");
                ehc1.InnerHtml = str.ToString();

                // The pagination area is rewritten too, and BindEvent_Result then hooks links
                // named btnPage to CallListResult.
                string pagelinks = Pagination.MakePages(totalCount, mf.pageSize, mf.pageIndex,1);

                System.Windows.Forms.HtmlElement ehc2 = webBrowser.Document.GetElementById("pagination");
                ehc2.InnerHtml = pagelinks;

                System.Windows.Forms.HtmlElement ehc3 = webBrowser.Document.GetElementById("category");
                ehc3.Style = "float:left;margin-right:8px;display:block";
            }
            else
            {
                // The category bar is hidden only when no type filter is active. With a filter and
                // no hits it stays visible, so another category or all can still be chosen.
                if (mf.type == "")
                {
                    System.Windows.Forms.HtmlElement ehc4 = webBrowser.Document.GetElementById("category");
                    ehc4.Style = "float:left;margin-right:8px;display:none";
                }

                System.Windows.Forms.HtmlElement ehc5 = webBrowser.Document.GetElementById("result");
                string nodata = "<div  style=\" padding-top:50px; padding-left:60px\"><img id=\"nodata\" src=\"Image/nodata.png\" /></div>";
                ehc5.InnerHtml = nodata;

                System.Windows.Forms.HtmlElement ehc6 = webBrowser.Document.GetElementById("pagination");
                ehc6.InnerHtml = "";
            }
            // Every keylist_kw element is pointed at the current keyword. OpenMsgBox reads it from
            // n to open that keyword's page.
            foreach (HtmlElement link in webBrowser.Document.All.GetElementsByName("keylist_kw")) link.SetAttribute("n", mf.keyword);
            // This must run after every rewrite of the result area, because the new links have no
            // handlers.
            BindEvent_Result();

        }

        /// <summary>
        /// 开启计划任务
        /// </summary>
        /// <param name="e"></param>
        public static void Start(object sender, HtmlElementEventArgs e)
        {
            // Any exception is logged and swallowed, so a failing click does not escape the
            // handler.
            try
            {
                System.Windows.Forms.HtmlElement btn = (System.Windows.Forms.HtmlElement)sender;
                // The alternate start button hides itself and shows start2 before the shared
                // toggle logic runs.
                if (btn.Id == "start")
                {
                    btn.Style = "display:none";
                    System.Windows.Forms.HtmlElement estart = webBrowser.Document.GetElementById("start2");
                    estart.Style = "display:block";
                }


                System.Windows.Forms.HtmlElement ebtn = webBrowser.Document.GetElementById("btnStart");
                System.Windows.Forms.HtmlElement elb = webBrowser.Document.GetElementById("lblStatusText");

                // The run state is kept in btnStart's inline style: an empty style means stopped,
                // and a background-position style means running.
                if (ebtn.Style == null || ebtn.Style == "")
                {
                    // Starting needs at least one Open keyword. Without one, a message is shown
                    // and btnStart stays unchanged.
                    if (DataCenter.Keyword.GetKeywordCount(Constants.KeywordStatus.Open, CurrentUser.UserId) == 0)
                    {
                        Affairs.Message.ShowMessage("您当前没有可用的线索点，请添加后再启动");
                        return;
                    }
                    ebtn.Style = "background-position:0px -50px";
                    ebtn.SetAttribute("disabled", "disabled");
                    mf.Start();
                    ebtn.SetAttribute("disabled", "");
                    ebtn.SetAttribute("title", "情报机正在运行中...");
                    elb.InnerHtml = "实时监控中...";
                }
                else
                {
                    if (ebtn.Style.ToLower().StartsWith("background-position"))
                    {
                        ebtn.Style = "";
                        ebtn.SetAttribute("disabled", "disabled");
                        mf.Stop();
                        ebtn.SetAttribute("disabled", "");
                        ebtn.SetAttribute("title", "停止状态，点击可开始");
                        elb.InnerHtml = "情报机已停止";

                        System.Windows.Forms.HtmlElement estart = webBrowser.Document.GetElementById("start2");
                        // The comparison expects the style as read back from the element, with a
                        // space after the colon. When start2 is showing, the pair is swapped back
                        // so start is visible again.
                        if (estart.Style.Trim().ToLower() == "display: block")
                        {
                            System.Windows.Forms.HtmlElement estartz = webBrowser.Document.GetElementById("start");
                            estartz.Style = "display:block";
                            estart.Style = "display:none";
                        }

                    }
                }
            }
            catch (Exception err)
            {
                Log.Write(err.Message);
            }
        }

        /// <summary>
        /// 设定线索点查询指令
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void KeywordAdd(object sender, HtmlElementEventArgs e)
        {
            // The dialog is modal, and the form is disposed as soon as it closes.
            KeywordAdd frm = new KeywordAdd();
            frm.ShowDialog();
            frm.Dispose();
        }

        public static void KeywordQuick(object sender, HtmlElementEventArgs e)
        {
            // The quick content window opens only when CheckBindInfo reports a binding.
            if (BindWeibo.CheckBindInfo() == false)
            {
                return;
            }
            ContentQuick frm = new ContentQuick();
            frm.Show();
        }

        /// <summary>
        /// 显示用户详细信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void ShowUserInfo(object sender, HtmlElementEventArgs e)
        {
            System.Windows.Forms.HtmlElement eSender = (System.Windows.Forms.HtmlElement)sender;
            int uid;
            // A missing or non-numeric uid leaves uid at 0, which is passed on unchanged.
            int.TryParse(eSender.GetAttribute("uid"), out uid);

            var frm1 = new SendMsg();
            frm1.userId = uid;
            frm1.ShowDialog();
        }

        /// <summary>
        /// 显示热词详细信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void ShowWordInfo(object sender, HtmlElementEventArgs e)
        {
            KeywordAdd frm = new KeywordAdd();
            System.Windows.Forms.HtmlElement eSender = (System.Windows.Forms.HtmlElement)sender;

            string kw = eSender.GetAttribute("n");
            // Spaces are removed from the word, and the dialog is opened with autoStart set and a
            // waiting message in lblDesc.
            kw = kw.Replace(" ", "");

            frm.txtKeyword.Text = kw;
            frm.autoStart = true;
            frm.Text = "线索点探测器";
            frm.FormTitle = "线索点探测器";
            frm.lblDesc.Text = "正在为您“可罗”相关信息，请稍候片刻...";
            frm.ShowDialog();
        }

        /// <summary>
        /// 修改配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void KeywordManage(object sender, HtmlElementEventArgs e)
        {
            KeywordManage frm = new KeywordManage();
            frm.ShowDialog();
            // Runs only when the manager reports a change. Notification stops, the keyword list is
            // rebuilt, and if no keywords of any status remain, every stored result for the user
            // is deleted. Paging then resets to page 1 with no keyword filter, and results are
            // listed again.
            if (frm.hasChange)
            {
                mf.StopNotify();
                ListMyKeywords();
                if (DataCenter.Keyword.GetKeywordCount(Constants.KeywordStatus.All, CurrentUser.UserId) == 0)
                {
                    Result.DeleteResultByUserId(CurrentUser.UserId);
                }

                mf.pageIndex = 1;
                mf.keyword = "";
                mf.rows = 0;
                MainForm.ListResult();
            }
        }

        /// <summary>
        /// 打开一个小窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void OpenMsgBox(object sender, HtmlElementEventArgs e)
        {
            // One handler serves many page elements. Each block below matches the sender by id or
            // by name attribute and opens the matching window, page or dialog. The blocks are
            // separate ifs, not an else chain.
            System.Windows.Forms.HtmlElement heSender = (System.Windows.Forms.HtmlElement)sender;
            if (heSender.Id == "myMsg")
            {
                // Clears the unread badge on the page before the inbox window opens.
                heSender.InnerHtml = "&nbsp;";
                talmeTro.Browser f = new talmeTro.Browser();

                string url = WebService.Request.RequestUrlBuilder("pages/msgbox.php", "getMyRec");

                f.webBrowser1.Url = new Uri(url);
                f.FormTitle = "我的收件箱(" + CurrentUser.UserName + ")";
                f.Text = "我的收件箱(" + CurrentUser.UserName + ")";
                f.Show();
            }

            if (heSender.Id == "vipRank")
            {
                talmeTro.Browser f = new talmeTro.Browser();

                // The user name is UTF-8 encoded, while rank and invite code are passed as they
                // are.
                string[] p = { "username=" + Method.EnCodeUTF8(CurrentUser.UserName), "rank=" + CurrentUser.Rank, "invitecode=" + CurrentUser.InviteCode };

                string url = WebService.Request.RequestUrlBuilder("pages/viprank.php", "pay", p);

                f.webBrowser1.Url = new Uri(url);
                f.FormTitle = "升级为VIP会员，享受特权(" + CurrentUser.UserName + ")";
                f.Text = "升级为VIP会员，享受特权(" + CurrentUser.UserName + ")";
                f.initX = 850;
                f.initY = 720;
                f.TopMost = false;
                f.ShowDialog();
            }

            if (heSender.Id == "weibo")
            {
                talmeTro.Browser f = new talmeTro.Browser();
                f.webBrowser1.Url = new Uri("http://weibo.com/login.php");
                f.FormTitle = "新浪微博-" + CurrentUser.UserName;
                f.Text = "新浪微博-" + CurrentUser.UserName;
                f.initX = 1000;
                f.initY = 700;
                f.Show();
            }

            if (heSender.Id == "qq")
            {
                talmeTro.Browser f = new talmeTro.Browser();
                f.webBrowser1.Url = new Uri("http://t.qq.com");
                f.FormTitle = "腾讯微博-" + CurrentUser.UserName;
                f.Text = "腾讯微博-" + CurrentUser.UserName;
                f.initX = 1000;
                f.initY = 700;
                f.Show();
            }

            if (heSender.Id == "myPhoto" || heSender.Id == "myName")
            {
                MyInfo frm = new MyInfo();
                frm.ShowDialog();

                // The header is refreshed only when MyInfo reports a change.
                if (frm.isChange_info)
                {
                    SetMyInfo();
                }
            }

            // Name comparisons are lowercased, so this matches the newslink name written by
            // ListResult.
            if (heSender.Name.ToLower() == "newslink")
            {
                    // With no PostKey, the Content window opens for viewing and publishing. With
                    // one, the external posting program is launched instead.
                    if (CurrentUser.PostKey.Trim() == "")
                    {
                        Content f = new Content();
                        f.txtLink1.Text = heSender.GetAttribute("link");
                        f.txtTitle.Text = heSender.GetAttribute("subject");
                        f.txtKeyword.Text = heSender.GetAttribute("kw");
                        f.webBrowser1.Url = new Uri(f.txtLink1.Text);
                        f.initX = 1000;
                        f.initY = 700;
                        f.Show();
                    }
                    else
                    {
                        // File.Exists gets a relative path, so the program is looked up in the
                        // current working directory.
                        if (File.Exists("talmeTroPost.exe"))
                        {
                            string link = heSender.GetAttribute("link").Trim();

                            // Spaces in the subject become commas and spaces in the date become
                            // underscores. Link, subject, keyword, source, date and PostKey are
                            // then joined with the <*||*> separator, in that order, into one
                            // argument string.
                            string subject = heSender.GetAttribute("subject").Trim().Replace(" ", ",");
                            string keyword = heSender.GetAttribute("kw").Trim();
                            string source = heSender.GetAttribute("source").Trim();
                            string newsdate = heSender.GetAttribute("dispalyDate").Trim().Replace(" ", "_");
                            // An empty source is sent as 未知, so no field is blank.
                            if (source == "")
                            { source = "未知"; }
                            string cmd = link + "<*||*>" + subject + "<*||*>" + keyword + "<*||*>" + source + "<*||*>" + newsdate + "<*||*>" + CurrentUser.PostKey;
                            Process.Start("talmeTroPost.exe", cmd);
                        }
                        else
                        {
                            // When the program is missing, this message is shown and the Content
                            // window opens as a fallback.
                            Affairs.Message.ShowMessage("您当前登录的账号为专业版用户。\n\n请向提供商索取iKeluoPost.exe文件放入安装目录中  ");
                            Content f = new Content();
                            f.txtLink1.Text = heSender.GetAttribute("link");
                            f.txtTitle.Text = heSender.GetAttribute("subject");
                            f.txtKeyword.Text = heSender.GetAttribute("kw");
                            f.webBrowser1.Url = new Uri(f.txtLink1.Text);
                            f.initX = 1000;
                            f.initY = 700;
                            f.Show();
                        }
                    }

            }

            if (heSender.Id == "myContent")
            {
                string[] param = { "uid=" + (CurrentUser.UserId).ToString() };
                string url = "http://push.salesportal.example/logins/gotomysales.php?userid=" + (CurrentUser.UserId).ToString() + "&skey=" + CurrentUser.Skey;

                // Process.Start hands the URL, with the user id and Skey in its query, to the
                // system's default handler.
                Process.Start(url);
            }

            if (heSender.Name.ToLower() == "userdetail")
            {
                talmeTro.Browser f = new talmeTro.Browser();

                string[] p = new string[1];

                int uid; string username;
                // A non-numeric uid becomes 0; username is used only for the window title.
                int.TryParse(heSender.GetAttribute("uid"), out uid);
                username = heSender.GetAttribute("username");
                p[0] = "uid=" + uid;
                string url = WebService.Request.RequestUrlBuilder("pages/user.php", "getByUserId", p);

                f.webBrowser1.Url = new Uri(url);

                f.Text = username + "的-爱可罗";
                f.FormTitle = username + "的-爱可罗";
                f.Show();
            }



            if (heSender.Name.ToLower() == "keylist_kw")
            {
                talmeTro.Browser f = new talmeTro.Browser();

                string[] p = new string[1];
                string keyword = heSender.GetAttribute("n");
                // The keyword comes from the n attribute that ListResult sets, and it is UTF-8
                // encoded for the query.
                p[0] = "keyword=" + Method.EnCodeUTF8(keyword);
                string url = WebService.Request.RequestUrlBuilder("pages/keyword.php", "getByKeyword", p);

                f.webBrowser1.Url = new Uri(url);

                f.Text = "线索点 " + keyword + " -爱可罗";
                f.FormTitle = "线索点 " + keyword + " -爱可罗";
                f.Show();

            }

            if (heSender.Name.ToLower() == "fansdig")
            {
                // The quota fetch runs first. If it fails, the binding is not checked and no
                // window opens.
                bool web_isok = ApiCalls.GetApiCalls();
                if (web_isok == false)
                {
                    Affairs.Message.ShowMessage("暂时获取不到您的配额数据，请稍后再试");
                    return;
                }

                if (BindWeibo.CheckBindInfo() == false)
                {
                    return;
                }
                // When one platform's limit is -1, the user is sent straight to the other
                // platform's tool. When neither limit is -1, the user picks in ChooseWeibo.
                // Example: both platforms usable, QQ limit -1 and Sina limit 50 opens or raises
                // the Sina tool.
                if (CurrentUser.UidsinaCanuse == true && CurrentUser.UidqqCanuse == true)
                {
                    if (CurrentUser.ApiCalls_AddfriendQQ_Limit != -1 && CurrentUser.ApiCalls_AddfriendSina_Limit != -1)
                    {
                        ChooseWeibo fw = new ChooseWeibo();
                        fw.Show();
                        return;
                    }

                    if (CurrentUser.ApiCalls_AddfriendQQ_Limit == -1)
                    {
                        if (CheckFansDigIsOpen("sina") == false)
                        {
                            var f = new FansDig();
                            f.plat = "sina";
                            f.Show();
                            return;
                        }
                    }

                    if (CurrentUser.ApiCalls_AddfriendSina_Limit == -1)
                    {
                        if (CheckFansDigIsOpen("qq") == false)
                        {
                            var f = new FansDig();
                            f.plat = "qq";
                            f.Show();
                            return;
                        }
                    }

                }
                else
                {
                    // With one usable platform, its tool opens only if its limit is not -1. Every
                    // other case, including neither platform usable, ends in the message below.
                    if (CurrentUser.UidsinaCanuse == true && CurrentUser.UidqqCanuse == false
                        && CurrentUser.ApiCalls_AddfriendSina_Limit != -1)
                    {
                        if (CheckFansDigIsOpen("sina") == false)
                        {
                            var f = new FansDig();
                            f.plat = "sina";
                            f.Show();
                        }
                        return;
                    }

                    if (CurrentUser.UidsinaCanuse == false && CurrentUser.UidqqCanuse == true && CurrentUser.ApiCalls_AddfriendQQ_Limit != -1)
                    {
                        if (CheckFansDigIsOpen("qq") == false)
                        {
                            var f = new FansDig();
                            f.plat = "qq";
                            f.Show();
                        }
                    }
                    else
                    {
                        Affairs.Message.ShowMessage("腾讯微博平台，暂未开放此功能，请用新浪微博登录");
                        return;
                    }
                }
            }

            if (heSender.Id == "btnWatch")
            {
                talmeTro.Browser f = new talmeTro.Browser();

                string[] p = new string[1];
                p[0] = "uid=" + CurrentUser.UserId;
                string url = WebService.Request.RequestUrlBuilder("pages/user.php", "getByUserId", p);

                f.webBrowser1.Url = new Uri(url);

                f.Text = "我发布的-爱可罗(" + CurrentUser.UserName + ")";
                f.FormTitle = "我发布的-爱可罗(" + CurrentUser.UserName + ")";
                f.Show();
            }

            if (heSender.Id == "myCareman")
            {
                talmeTro.Browser f = new talmeTro.Browser();
                string url = WebService.Request.RequestUrlBuilder("pages/friend.php", "getMyFriend");

                f.webBrowser1.Url = new Uri(url);

                f.Text = "我的好友-爱可罗(" + CurrentUser.UserName + ")";
                f.FormTitle = "我的好友-爱可罗(" + CurrentUser.UserName + ")";
                f.Show();
            }

            if (heSender.Id == "topwordmore")
            {
                talmeTro.Browser f = new talmeTro.Browser();
                string url = WebService.Request.RequestUrlBuilder("pages/topwords.php", "listTopWords");

                f.webBrowser1.Url = new Uri(url);

                f.Text = "热点风云榜-爱可罗(" + CurrentUser.UserName + ")";
                f.FormTitle = "热点风云榜-爱可罗(" + CurrentUser.UserName + ")";
                f.initX = 880;
                f.initY = 700;
                f.Show();
            }

            if (heSender.Id == "btnKeluo")
            {
                ShowKeywordAdd();
            }

            if (heSender.Id == "txtKeyword")
            {

                // Key code 13 is Enter. The same handler also runs on focus.
                if (e.KeyPressedCode == 13)
                {
                    ShowKeywordAdd();
                }
                // The placeholder is cleared on focus or any key. On Enter, ShowKeywordAdd has
                // already rejected it as empty input.
                if (heSender.GetAttribute("value") == "请输入线索点...")
                {
                    heSender.SetAttribute("value", "");
                }
            }
        }


        /// <summary>
        /// 检查是否打开了
        /// </summary>
        /// <returns></returns>
        public static bool CheckFansDigIsOpen(string plat)
        {
            // Finds an open window by exact title, built from the user name plus a per-platform
            // suffix; any plat other than "qq" counts as Sina. A match is shown and activated, so
            // the caller only has to skip opening a new one.
            string checkText = "telvabex-挖粉机(" + CurrentUser.UserName + ")-新浪版";
            if (plat == "qq")
            {
                checkText = "telvabex-挖粉机(" + CurrentUser.UserName + ")-腾讯版";
            }
            foreach (Form f in Application.OpenForms)
            {
                if (f.Text == checkText)
                {
                    f.Show();
                    f.Activate();
                    return true;
                }
            }
            return false;
        }

        private static void ShowKeywordAdd()
        {
            var frm = new KeywordAdd();

            // Reads the search box on the main page, where the placeholder text counts as no
            // input.
            HtmlElement ehtxt = webBrowser.Document.GetElementById("txtKeyword");
            string keyword = ehtxt.GetAttribute("value");
            if (keyword == "请输入线索点...")
            {
                Affairs.Message.ShowMessage("请输入线索点 ");
                return;
            }
            else
            {
                // Spaces are removed before the mark check, so "a b" is probed as "ab".
                keyword = keyword.Replace(" ", "");

                // When Method.CheckKeyHasMark returns true, the keyword is rejected before the
                // dialog opens.
                if (Method.CheckKeyHasMark(keyword))
                {
                    Affairs.Message.ShowMessage("线索点含有不允许的符号 ");
                    return;
                }

                frm.txtKeyword.Text = keyword;
                frm.autoStart = true;
                frm.Text = "线索点探测器";
                frm.FormTitle = "线索点探测器";
                frm.lblDesc.Text = "正在为您“可罗”相关信息，请稍候片刻...";
                frm.ShowDialog();
            }
        }

        public static void BindEvent_MyKeyword()
        {
            // Walks every element in the document and matches on the lowercased name attribute.
            // The -= before += leaves one subscription per handler however often this runs.
            HtmlDocument document = webBrowser.Document;
            HtmlElementCollection all = document.All;
            foreach (HtmlElement eleobj in all)
            {
                if (eleobj != null)
                {
                    switch (eleobj.Name.ToLower())
                    {
                        case "mykeylist_kw":
                        case "mykeylist_kw_r":
                            // Both list handlers are attached to each my-keyword link.
                            eleobj.Click -= new HtmlElementEventHandler(CallListResult);
                            eleobj.Click += new HtmlElementEventHandler(CallListResult);
                            eleobj.Click -= new HtmlElementEventHandler(CallListUsers);
                            eleobj.Click += new HtmlElementEventHandler(CallListUsers);
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        public static void BindEvent_UserPhoto()
        {
            HtmlDocument document = webBrowser.Document;
            HtmlElementCollection all = document.All;
            foreach (HtmlElement eleobj in all)
            {
                if (eleobj != null)
                {
                    // Photos open SendMsg through ShowUserInfo, and detail links open the user's
                    // page through OpenMsgBox.
                    switch (eleobj.Name.ToLower())
                    {
                        case "userphoto":
                            eleobj.Click -= new HtmlElementEventHandler(ShowUserInfo);
                            eleobj.Click += new HtmlElementEventHandler(ShowUserInfo);
                            break;
                        case "userdetail":
                            eleobj.Click -= new HtmlElementEventHandler(OpenMsgBox);
                            eleobj.Click += new HtmlElementEventHandler(OpenMsgBox);
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        public static void BindEvent_TopWords()
        {
            HtmlDocument document = webBrowser.Document;
            HtmlElementCollection all = document.All;
            foreach (HtmlElement eleobj in all)
            {
                if (eleobj != null)
                {
                    switch (eleobj.Name.ToLower())
                    {
                        // A top word opens the keyword-add dialog prefilled with that word.
                        case "topword":
                            eleobj.Click -= new HtmlElementEventHandler(ShowWordInfo);
                            eleobj.Click += new HtmlElementEventHandler(ShowWordInfo);
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        public static void BindEvent_Result()
        {
            HtmlDocument document = webBrowser.Document;
            HtmlElementCollection all = document.All;
            foreach (HtmlElement eleobj in all)
            {
                if (eleobj != null)
                {
                    switch (eleobj.Name.ToLower())
                    {
                        // Page links go to CallListResult. Result links go to OpenMsgBox, which
                        // reads their link, subject, kw, source and dispalyDate attributes.
                        case "btnpage":
                            eleobj.Click -= new HtmlElementEventHandler(CallListResult);
                            eleobj.Click += new HtmlElementEventHandler(CallListResult);
                            break;
                        case "newslink":
                            eleobj.Click -= new HtmlElementEventHandler(OpenMsgBox);
                            eleobj.Click += new HtmlElementEventHandler(OpenMsgBox);
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        public static void BindEvent_BtnStart()
        {
            HtmlDocument document = webBrowser.Document;
            HtmlElementCollection all = document.All;
            foreach (HtmlElement eleobj in all)
            {
                if (eleobj != null)
                {
                    // Elements are matched first by id, case-sensitively, then by lowercased name
                    // in the second switch, so one element can be bound through both.
                    switch (eleobj.Id)
                    {
                        case "btnStart":
                        case "start":
                            eleobj.Click -= new HtmlElementEventHandler(Start);
                            eleobj.Click += new HtmlElementEventHandler(Start);
                            break;
                        case "btnAdd":
                            eleobj.Click -= new HtmlElementEventHandler(KeywordAdd);
                            eleobj.Click += new HtmlElementEventHandler(KeywordAdd);
                            break;
                        case "btnQuick":
                            eleobj.Click -= new HtmlElementEventHandler(KeywordQuick);
                            eleobj.Click += new HtmlElementEventHandler(KeywordQuick);
                            break;
                        case "btnManage":
                            eleobj.Click -= new HtmlElementEventHandler(KeywordManage);
                            eleobj.Click += new HtmlElementEventHandler(KeywordManage);
                            break;
                        case "myMsg":
                        case "qq":
                        case "weibo":
                        case "myPhoto":
                        case "myContent":
                        case "myName":
                        case "btnWatch":
                        case "myCareman":
                        case "btnKeluo":
                        case "vipRank":
                            eleobj.Click -= new HtmlElementEventHandler(OpenMsgBox);
                            eleobj.Click += new HtmlElementEventHandler(OpenMsgBox);
                            break;
                        case "txtKeyword":
                            // The search box handles focus and key-down through OpenMsgBox: focus
                            // clears the placeholder, and Enter starts a keyword probe.
                            eleobj.Focusing -= new HtmlElementEventHandler(OpenMsgBox);//txtKeyword 回车搜索，点击搜索
                            eleobj.Focusing += new HtmlElementEventHandler(OpenMsgBox);
                            eleobj.KeyDown -= new HtmlElementEventHandler(OpenMsgBox);
                            eleobj.KeyDown += new HtmlElementEventHandler(OpenMsgBox);
                            break;
                        case "topwordmore":
                            eleobj.Click -= new HtmlElementEventHandler(OpenMsgBox);
                            eleobj.Click += new HtmlElementEventHandler(OpenMsgBox);
                            break;
                        default:
                            break;
                    }

                    // Name-based bindings cover the keyword page links, the category filters and
                    // the fan-dig entry.
                    switch (eleobj.Name.ToLower())
                    {
                        case "keylist_kw":
                            eleobj.Click -= new HtmlElementEventHandler(OpenMsgBox);
                            eleobj.Click += new HtmlElementEventHandler(OpenMsgBox);
                            break;

                        case "listbynews":
                        case "listbybbs":
                        case "listbyblog":
                        case "listbyvideo":
                        case "listbyall":
                            eleobj.Click -= new HtmlElementEventHandler(CallListResult);
                            eleobj.Click += new HtmlElementEventHandler(CallListResult);
                            break;
                        case "fansdig":
                            eleobj.Click -= new HtmlElementEventHandler(OpenMsgBox);
                            eleobj.Click += new HtmlElementEventHandler(OpenMsgBox);
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }
}
