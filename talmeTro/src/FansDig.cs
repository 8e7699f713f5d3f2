/*
 * Runs two background jobs on one microblog account, chosen by plat ("sina" or "qq"). The follow
 * job follows a target's followers who pass the filters, and the release job unfollows people who
 * match the release conditions. MyInfo_Load picks the service classes and images, then a one-shot
 * timer runs InitLoad, which reads quotas from CurrentUser, sets the default filters, fills the
 * target list and fetches the user's own profile. Checkbox and combo handlers turn the UI choices
 * into the public con_* fields, with -1 meaning no limit, and TaskAddFriend and TaskRemoveFriend
 * receive this form and run on their own threads. Stopping happens on a helper thread that waits
 * for the worker and then posts UI updates back with BeginInvoke. The quota labels double as
 * counters: UpdateAPICallCount lowers them and an hourly timer refills the hourly one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using talmeTro.DataModel;
using talmeTro.WeiboInterface;
using talmeTro.Affairs;
using talmeTro.DataCenter;
using talmeTro.WeiboModel;
using talmeTro.WeiboServiceQQ;
using talmeTro.WebService;
using Skin;
using Message = talmeTro.Affairs.Message;

namespace talmeTro
{
    /// <summary>
    /// 微博粉丝挖掘机
    /// </summary>
    public partial class FansDig : Skin.SubForm
    {
        private static readonly object lokhelper = new object();
        /// <summary>
        /// These delegate types match the UI-update methods below, so the stop routines can hand
        /// those methods to BeginInvoke from a non-UI thread; FlushClient2_String_int matches
        /// AddLog2.
        /// </summary>
        private delegate void FlushClient();                                            //代理做无参数托付                                          
        private delegate void FlushClient1_String(string str);                          //代理做1个参数托付
        private delegate void FlushClient1_Bool(bool status);                           //代理做1个参数bool托付
        private delegate void FlushClient2_String_int(string str, int status);         //代理做2个参数托付
        /// <summary>
        /// Selects the service classes, images, quota fields and links used throughout; only the
        /// "sina" and "qq" values have branches. It is read in MyInfo_Load, so it must be set
        /// before the form loads.
        /// </summary>
        public string plat = "sina";
        /// <summary>
        /// Filled from CurrentUser in MyInfo_Load and passed as the uid when fetching the user's
        /// own profile.
        /// </summary>
        public string myUid = ""; 
        /// <summary>
        /// 是否新浪版活动正在运行
        /// </summary>
        public static bool isRunning_sina = false;
        /// <summary>
        /// 是否腾讯版活动正在运行
        /// </summary>
        public static bool isRunning_qq = false;

        //挖掘条件
        public int con_add_has_photo = 1;
        /// <summary>
        /// Sex filter: cbkSex0 sets 0, cbkSex1 sets 1, and -1 means either when neither box is
        /// checked.
        /// </summary>
        public int con_add_sex = -1;
        /// <summary>
        /// Days within which a candidate must have posted, or -1 for no limit.
        /// SetDefaultAddCondition selects "3天内", so after InitLoad the handler has replaced this
        /// initial 2 with 3.
        /// </summary>
        public int con_add_t_day = 2;
        /// <summary>
        /// Upper bound on a candidate's follower count, or -1 for none. CheckCondition requires it
        /// to be above con_add_followers_low when both are set.
        /// </summary>
        public int con_add_followers_high = 300;
        public int con_add_followers_low = 20;
        public int con_add_friends_high = 500;
        public int con_add_friends_low = -1;
        /// <summary>
        /// Minimum post count, or -1 for no limit. On qq it is forced to -1 and its combo is
        /// disabled.
        /// </summary>
        public int con_add_t_cout_low = 20;
        /// <summary>
        /// Copied from txtCity, trimmed, on each key press and when a dig starts.
        /// </summary>
        public string con_add_city = "";
        //释放条件
        public int con_del_t_day = 10;
        /// <summary>
        /// Age in days of a follow before an account that did not follow back becomes eligible for
        /// unfollowing. It is set from cboAddDay, and the default 5 matches the "5天前" item chosen
        /// at start.
        /// </summary>
        public int con_del_add_day = 5;
        //操作配额
        public int limit_add_day = 60;
        /// <summary>
        /// The value timerReCount_Tick refills the hourly quota label to each hour, capped by what
        /// remains for the day.
        /// </summary>
        public int limit_add_hour = 60;
        public int limit_del_oneday = 200;
        
        public List<string> myFriendIds = new List<string>();
        public List<string> myFollowerAndFriendIds = new List<string>();
        public List<WeiboUserInfo> myFriendlist = new List<WeiboUserInfo>();
        public bool hasNextFriend = true;
        /// <summary>
        /// Name of the last looked-up target. GetTargetUserInfo returns early when the typed name
        /// equals it, so a repeat lookup keeps all current target fields unchanged.
        /// </summary>
        public string currentTargetName = "";
        public string currentTargetScreen = "";
        /// <summary>
        /// Holds the uid of the last successfully found target. btnDigFans_Click refuses to start
        /// while it is empty.
        /// </summary>
        public string currentTargetUid = "";
        
        /// <summary>
        /// Avatar URL of the user's own account, kept from the last SetInfo call.
        /// </summary>
        private string photo;
        /// <summary>
        /// The user's own profile, fetched once in InitLoad. SetFansCount uses its friend and
        /// follower counts as the fixed base of the displayed totals, so SetFansCount needs
        /// InitLoad to have run first.
        /// </summary>
        public WeiboUserInfo MyWeiboUserInfo;
        /// <summary>
        /// Created per platform in MyInfo_Load; every profile lookup in this form goes through it.
        /// </summary>
        private IUsers IWeiboUsers;
        /// <summary>
        /// Assigned only in the sina branch of MyInfo_Load.
        /// </summary>
        private IFriendships IFriendships;

        /// <summary>
        /// Verified-badge filter: 1 means only verified accounts, 0 means only unverified ones, and
        /// -1 means either. The defaults check cbkHasNoV, so it starts at 0.
        /// </summary>
        public int con_add_has_v;
        public int currentTargetFollowers;       //目标的粉丝数
        public int currentTargetFriends;         //目标的关注数
        /// <summary>
        /// The day's completed follow count, loaded from CurrentUser in InitLoad.
        /// UpdateAPICallCount writes it back to CurrentUser but never changes it itself.
        /// </summary>
        public int limit_add_day_current;        //当天关注操作，完成数
        /// <summary>
        /// Taken from the stored record of the current target when one exists, otherwise 0.
        /// </summary>
        public int currentTargetStartIndex;
        public bool isChange_info;               //是否修改过自己的情况

        /// <summary>
        /// Follower count at the last refresh; btnReflash_Click reports only the growth since this
        /// value.
        /// </summary>
        private int lastFansCount;               //上一次的粉丝数
        /// <summary>
        /// adds and fans are running totals of changes since load, which SetFansCount shows as +n
        /// or -n after the base counts.
        /// </summary>
        private int adds;                         //增减关注数
        private int fans;                         //增减粉丝数
        /// <summary>
        /// Loaded from the Template\Image folder next to the executable while the form is
        /// constructed, so a missing icon file makes construction of the form fail.
        /// timerShowIcon_Tick swaps between these two instances.
        /// </summary>
        private Icon iconNormal = new Icon(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Template", "Image", "normal_fans.ico"));
        private Icon iconNotify = new Icon(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Template", "Image", "notify_fans.ico"));
        
        /// <summary>
        /// A fresh task and thread are created on every start; the stop routines poll these thread
        /// fields to learn when the worker has finished.
        /// </summary>
        private TaskAddFriend task;
        private Thread TaskThread;
        private TaskRemoveFriend task_remove;
        private Thread TaskThread_remove;
        public int currentFriendStartIndex;

        public FansDig()
        {
            InitializeComponent();
        }


        /// <summary>
        ///根据传值得到用户信息
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private bool SetInfo(UserInfo info)
        {
            // An empty name is taken to mean the profile fetch failed; InitLoad closes the form
            // when this returns false.
            if (info.UserName == "")
            {
                Message.ShowMessage("暂时获取不到用户信息，请稍后再试 ");
                return false;
            }
            // Name and URL are stored before the download, so they stay set even if the avatar
            // fails to load.
            photo = info.Photo;
            lblMyName.Text = info.UserName;
            try
            {
                // Downloads the avatar synchronously on the UI thread. Any exception returns
                // false, which makes InitLoad close the form just as a missing name does.
                System.Net.WebRequest req = System.Net.WebRequest.Create(info.Photo);
                System.Net.WebResponse res = req.GetResponse();
                picBoxMyPhoto.Image = System.Drawing.Image.FromStream(res.GetResponseStream());
                res.Close();
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 默认挖掘条件
        /// </summary>
        private void SetDefaultAddCondition()
        {
            // Setting Checked raises each box's CheckedChanged handler, which clears the partner
            // box and writes the matching con_* field, so the fields end up matching what is
            // shown.
            cbkHasNoPhoto.Checked = false;
            cbkHasPhoto.Checked = true;
            cbkHasV.Checked = false;
            cbkHasNoV.Checked = true;
            cbkSex0.Checked = false;
            cbkSex1.Checked = false;
            // Setting SelectedItem raises SelectedIndexChanged, which maps the text to a number.
            // High is set before low, so CheckCondition compares 300 against the field's initial
            // 20 and shows no warning.
            cboFollowersHigh.SelectedItem = "小于300";
            cboFollowersLow.SelectedItem = "大于20";
            cboFriendsHigh.SelectedItem = "小于500";
            cboHasNoTday.SelectedItem = "60天内";
            cboHasTday.SelectedItem = "3天内";
            // On sina the post-count filter starts at "more than 20". On qq it is fixed at no
            // limit and locked; the handler already yields -1 for "不限制", and the assignment
            // repeats that value.
            if (plat == "sina")
            {
                cboTCountLow.SelectedItem = "大于20";
            }
            if (plat == "qq")
            {
                cboTCountLow.SelectedItem = "不限制";
                cboTCountLow.Enabled = false;
                con_add_t_cout_low = -1;
            }
            cboAddDay.SelectedItem = "5天前";
        }

        /// <summary>
        /// 初始加载
        /// </summary>
        private void InitLoad()
        {
            // Runs once from the first timer1 tick, after Load has returned, so the network calls
            // below do not run inside Load.
            webBrowser1.Visible = false;
            // Daily limit and the day's completed count come from per-platform CurrentUser fields,
            // as does the running API call total shown in lblCallCount.
            if (plat == "qq")
            {
                //加载配额
                limit_add_day = CurrentUser.ApiCalls_AddfriendQQ_Limit;
                limit_add_day_current = CurrentUser.ApiCalls_AddfriendQQ;
                lblCallCount.Text = CurrentUser.ApiCalls_TotalQQ.ToString();
            }
            if (plat == "sina")
            {
                //加载配额
                limit_add_day = CurrentUser.ApiCalls_AddfriendSina_Limit;
                limit_add_day_current = CurrentUser.ApiCalls_AddfriendSina;
                lblCallCount.Text = CurrentUser.ApiCalls_TotalSina.ToString();
            }
            
            //初始化挖掘条件
            SetDefaultAddCondition();
            //初始化目标下拉框
            UpdateCboUser();
            //初始化当日关注名额
            lblLimitHour.Text = "60";
            lblCanHour.Text = "60";
            // Remaining for the day equals the limit minus what is already done, for example 60 -
            // 15 = 45.
            lblCanDay.Text = (limit_add_day - limit_add_day_current).ToString();
            lblLimitDay.Text = limit_add_day.ToString();
            
            //初始化个人信息
            MyWeiboUserInfo = IWeiboUsers.GetUserInfo("", myUid);
            lblFansCount.Text = string.Format("我的关注({0}) 我的粉丝({1})", MyWeiboUserInfo.friends_count, MyWeiboUserInfo.followers_count);
            lastFansCount = MyWeiboUserInfo.followers_count;
            UserInfo info = new UserInfo();
            info.UserName = MyWeiboUserInfo.nick_name;
            info.Photo = MyWeiboUserInfo.profile_image_url;
            info.Sex = CurrentUser.Sex;
            // The form closes when the own name or avatar cannot be loaded.
            if (!SetInfo(info))
            {
                this.Close();
            }
        }

        /// <summary>
        /// 加载
        /// </summary>
        private void MyInfo_Load(object sender, EventArgs e)
        {
            // Each platform branch sets its badge image, the service implementations, the own uid
            // and a window and tray title that includes the logged-in user name.
            if (plat == "sina")
            {
                picboxPlat.Load(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Template", "Image", "account_sina.gif"));
                IWeiboUsers = new WeiboServiceSina.Users();
                IFriendships = new WeiboServiceSina.Friendships();
                myUid = CurrentUser.Uidsina;

                this.FormTitle = "telvabex-挖粉机(" + CurrentUser.UserName + ")-新浪版";
                this.Text = "telvabex-挖粉机(" + CurrentUser.UserName + ")-新浪版";
                notifyIcon1.Text = this.Text;

            }
            if (plat == "qq")
            {
                picboxPlat.Load(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Template", "Image", "account_qq.gif"));
                IWeiboUsers = new WeiboServiceQQ.Users();
                this.FormTitle = "telvabex-挖粉机(" + CurrentUser.UserName + ")-腾讯版";
                this.Text = "telvabex-挖粉机(" + CurrentUser.UserName + ")-腾讯版";
                notifyIcon1.Text = this.Text;
                myUid = CurrentUser.Uidqq;
            }
            // The badge file name is built from CurrentUser.Rank as "vip" + rank + ".gif".
            // picboxVipLink_Click reloads it after the VIP dialog closes.
            picBoxVip.Load(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Template", "Image", "vip" + CurrentUser.Rank + ".gif"));
            picboxVipLink.Load(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Template", "Image", "viplink.gif"));
           
            Font ft = new Font("微软雅黑", 12, FontStyle.Bold);
            lbtitle.Font = ft;
            
            if (plat == "qq")
            { 
                // The qq placeholder differs from the sina one set in the designer. txtName_Enter
                // and GetTargetUserInfo recognise both placeholders.
                txtName.Text = "如：kaifulee";
            }
            this.DoubleBuffered = true;

            // InitLoad is deferred to this timer's first tick; timer1_Tick stops the timer so it
            // fires only once.
            timer1.Enabled = true;
            timer1.Start();

            picICON.Load(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Template", "Image", "fans_ico.gif"));
        }

        /// <summary>
        ///复制邀请码
        /// </summary>
        private void btnCopyCode_Click(object sender, EventArgs e)
        {
            Message.ShowMessage("邀请码已经复制，您可以通过QQ发给您的朋友了 ");
        }
        
        /// <summary>
        /// Fetches the current profile and reports the difference from the baseline as new fans.
        /// For example, a baseline of 100 and a current count of 104 adds +4, and the baseline then
        /// moves to 104.
        /// </summary>
        private void btnReflash_Click(object sender, EventArgs e)
        {
            WeiboUserInfo info = IWeiboUsers.GetUserInfo("", myUid);
            int newfans = info.followers_count - lastFansCount;
            SetFansCount(0, newfans);
            lastFansCount = info.followers_count;
        }

        /// <summary>
        ///获取目标信息
        /// </summary>
        /// <returns></returns>
        public void GetTargetUserInfo()
        {
            // An empty box or either placeholder text counts as no target entered.
            if (txtName.Text.Trim() == "" || txtName.Text.Trim() == "如：李开复" || txtName.Text.Trim() == "如：kaifulee")
            {
                Message.ShowMessage("请填写目标账号的昵称");
                return;
            }
            // The same name as the current target skips the network lookup. btnDigFans_Click
            // relies on this, since it calls this method on every start.
            if (txtName.Text.Trim() == currentTargetName)
            {
                return;
            }
            // Compares the raw text with the name shown for the user's own account, blocking a
            // lookup of oneself.
            if (txtName.Text == lblMyName.Text)
            {
                Message.ShowMessage("没必要挖自己的粉丝哦...");
                return;
            }
            // Looks up by name only; an empty uid in the result means not found.
            WeiboUserInfo tagert = IWeiboUsers.GetUserInfo(txtName.Text.Trim(), "");
            
            if (tagert.uid != "")
            {
                currentTargetFollowers = tagert.followers_count;
                currentTargetFriends = tagert.friends_count;
                currentTargetUid = tagert.uid;
                currentTargetName = tagert.nick_name;
                currentTargetScreen = tagert.screen_name;
                // A stored record for this target, platform and user supplies a start index; with
                // no record the index is 0.
                TargetUserInfo info = Fans.GetTargetUser(plat, currentTargetUid, CurrentUser.UserId);
                if (info.Uid != "")
                {
                    currentTargetStartIndex = info.StartIndex;
                }
                else
                {
                    currentTargetStartIndex = 0;
                }
                lblUserInfoResult.Text = string.Format(currentTargetName + "的粉丝{0}个，关注{1}个 ", tagert.followers_count, tagert.friends_count);
                //加载图片
                try
                {
                    // The target avatar is loaded synchronously. Failures are swallowed, so the
                    // lookup still counts as successful without a picture.
                    System.Net.WebRequest req = System.Net.WebRequest.Create(tagert.profile_image_url);
                    System.Net.WebResponse res = req.GetResponse();
                    picBoxTargetImage.Image = System.Drawing.Image.FromStream(res.GetResponseStream());
                    res.Close();
                    picBoxTargetImage.Visible = true;
                }
                catch
                {                 
                }
               
            }
            else
            {
                // The earlier target is dropped, so a start does not dig it instead.
                currentTargetUid = "";
                currentTargetName = "";
                picBoxTargetImage.Visible = false;
                lblUserInfoResult.Text = "该用户不存在，或暂时无法获得";
            }

            // The result label is shown for both the found and the not-found outcomes.
            lblUserInfoResult.Visible = true;
        }
        
        private void btnGetUserInfo_Click(object sender, EventArgs e)
        {
            GetTargetUserInfo();
        }


        private void txtName_KeyDown(object sender, KeyEventArgs e)
        {
            //如果为自己则禁用挖粉按钮
            if (txtName.Text == lblMyName.Text)
            {
                SetSelf(true);
            }
            else
            {
                SetSelf(false);
            }
            if (e.KeyCode == Keys.Return)
            {
                GetTargetUserInfo();
            }
        }



        /// <summary>
        /// 设置动作一致性
        /// </summary>
        private void SetSelf(bool isSelft)
        {
            // One's own name disables the dig button; the release button stays usable.
            btnDigFans.Enabled = !isSelft;
            btnRemoveFans.Enabled = true;
        }



        private void cboUsers_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the prompt item that UpdateCboUser inserts. Choosing any other entry
            // copies its screen name into txtName and resets to index 0. That reset raises this
            // handler again, but the prompt text then matches and nothing happens.
            ComboxItem item = (ComboxItem)cboUsers.SelectedItem;
            if (item.Text != "从记录里选择")
            {
                txtName.Text = item.Screen;
                cboUsers.SelectedIndex = 0;
                btnGetUserInfo.Focus();
                txtName.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Touches lstLog, so it must run on the UI thread; the stop routines reach it through
        /// BeginInvoke.
        /// </summary>
        public void AddLog(string log)
        {
            String[] str = new [] { DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), log };
            ListViewItem lv1 = new ListViewItem(str);
            lstLog.Items.Add(lv1);
        }

        public void AddLog2(string log, int status)
        {
            String[] str = new [] { DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), log };
            ListViewItem lv1 = new ListViewItem(str);
            // Status 0 colours the line red for failure, 1 blue for success, and any other value
            // black.
            switch (status)
            {
                case 0://失败
                    lv1.ForeColor = Color.Red;
                    break;
                case 1://成功
                    lv1.ForeColor = Color.Blue;
                    break;
                default:
                    lv1.ForeColor = Color.Black;
                    break;

            }
            lstLog.Items.Add(lv1);
        }

        public void SetBtnsStatus(bool status)
        {
            // true re-enables every control. false always locks the target input, but which job
            // button it disables depends on lblStatus, so the callers set lblStatus before calling
            // this. This way the button of the running job stays clickable to stop it.
            if (status)
            {
                btnDigFans.Enabled = true;
                txtName.Enabled = true;
                cboUsers.Enabled = true;
                btnRemoveFans.Enabled = true;
                btnGetUserInfo.Enabled = true;
            }
            else
            {
                if (lblStatus.Text == "释放工作进行中...")
                {
                    btnDigFans.Enabled = false;
                }
                if (lblStatus.Text == "挖粉工作进行中...")
                {
                    btnRemoveFans.Enabled = false;
                }
                txtName.Enabled = false;
                cboUsers.Enabled = false;
                btnGetUserInfo.Enabled = false;
            }

        }

        public void SetBtnsText(string txt)
        {
            btnDigFans.Caption = txt;
        }

        public void SetBtnsText2(string txt)
        {
            btnRemoveFans.Caption = txt;
        }

        public void SetlblStatusText(string txt)
        {
            lblStatus.Text = txt;
        }

        /// <summary>
        /// The base counts come from MyWeiboUserInfo as fetched at load and are never refreshed.
        /// Only the accumulated deltas change: for example, 200 friends and adds of -3 display
        /// "(200-3)".
        /// </summary>
        public void SetFansCount(int newAdds, int newFans)
        {

            adds = adds + newAdds;
            fans = fans + newFans;
            string strf = "(" + MyWeiboUserInfo.friends_count + ")";
            if (adds > 0)
            {
                strf = "(" + MyWeiboUserInfo.friends_count + "+" + adds + ")";

            }
            if (adds < 0)
            {
                strf = "(" + MyWeiboUserInfo.friends_count + "-" + (adds * -1) + ")";
            }
            string strl = "(" + MyWeiboUserInfo.followers_count + ")";
            if (fans > 0)
            {
                strl = "(" + MyWeiboUserInfo.followers_count + "+" + fans + ")";
            }
            if (fans < 0)
            {
                strl = "(" + MyWeiboUserInfo.followers_count + "-" + (fans * -1) + ")";

            }
            lblFansCount.Text = "我的关注" + strf + " 我的粉丝" + strl;
        }

        /// <summary>
        /// The first call starts the hourly timer and stamps lblResetTime, so the hourly window
        /// starts at the first counted call rather than at load.
        /// </summary>
        public void UpdateAPICallCount(bool isAddFriend)
        {
            if (!timerReCount.Enabled)
            {
                timerReCount.Enabled = true;
                timerReCount.Interval = 60 * 60 * 1000; //设置为每小时调用一次
                timerReCount.Start();
                lblResetTime.Text = DateTime.Now.ToString("HH:mm:ss");
            }
            // The running call total lives only in the label text, which is parsed, incremented
            // and written back each time.
            int callCount = Convert.ToInt32(lblCallCount.Text) + 1;
            lblCallCount.Text = callCount.ToString();
            // Both totals are pushed into CurrentUser for the active platform, so other code
            // reading CurrentUser sees the same counts.
            if (plat == "qq")
            {
                CurrentUser.ApiCalls_TotalQQ = callCount;
                CurrentUser.ApiCalls_AddfriendQQ = limit_add_day_current;
            }
            else
            {
                CurrentUser.ApiCalls_TotalSina = callCount;
                CurrentUser.ApiCalls_AddfriendSina = limit_add_day_current;
            }
           
            // Follow calls also lower the day and hour remainders, clamped at 0: "1" becomes 0,
            // and "0" becomes -1, which is clamped back to 0.
            if (isAddFriend)
            {
                int canDay = Convert.ToInt32(lblCanDay.Text) - 1;
                if (canDay < 1)
                {
                    canDay = 0;
                }
                lblCanDay.Text = canDay.ToString();
                int canHour = Convert.ToInt32(lblCanHour.Text) - 1;
                if (canHour < 1)
                {
                    canHour = 0;
                }
                lblCanHour.Text = canHour.ToString();
            }
        }

        public  void UpdateCboUser()
        {
            // Loads up to 100 stored targets for this platform and user, then puts a prompt entry
            // with Uid "0" at the front. Selecting index 0 fires cboUsers_SelectedIndexChanged,
            // which ignores the prompt.
            IList<TargetUserInfo> targets = DataCenter.Fans.GetTargetUsers(plat, 100, CurrentUser.UserId);
            TargetUserInfo temp = new TargetUserInfo();
            temp.Uname = "从记录里选择";
            temp.Uid = "0";
            targets.Insert(0, temp);
            cboUsers.Items.Clear();
            foreach (TargetUserInfo targ in targets)
            {
                cboUsers.Items.Add(new ComboxItem(targ.Uname, targ.Uid, targ.Uscreen));
            }
            cboUsers.SelectedIndex = 0;
        }

        /// <summary>
        /// The stop routines call this after aborting a worker that is waiting.
        /// </summary>
        public void UpdateApiCalls()
        {
            ApiCalls.Update();
        }

        private void btnDigFans_Click(object sender, EventArgs e)
        {
            // The caption doubles as the run state: the start caption launches a job, and any
            // other caption means a job is running and the click stops it.
            if (this.btnDigFans.Caption == "一键挖掘TA的粉丝")
            {
                // Refreshes the target first; an empty uid or an invalid follower range ends the
                // start without asking the user.
                GetTargetUserInfo();
                if (currentTargetUid == "")
                {
                    return;
                }
                if (!CheckCondition())
                {
                    return;
                }
                const string ass = "确定要按右边条件开始挖粉？ ";
                if (Message.ShowAskOKCancel(ass) == DialogResult.Cancel)
                {
                    return;
                }

                // The status is set before SetBtnsStatus(false) so that the release button is the
                // one disabled while the follow button stays usable for stopping.
                lblStatus.Text = "挖粉工作进行中...";
                SetBtnsStatus(false);
                con_add_city = txtCity.Text.Trim();
                StartAddFriend();
                this.btnDigFans.Caption = "停止挖掘...";
            }
            else
            {
                // The button stays disabled until CheckStopAddFriend restores the caption and
                // re-enables everything through SetBtnsStatus(true).
                lblStatus.Text = "正在停止挖粉工作...";
                btnDigFans.Enabled = false;
                StopAddFriend();
            }
        }

        protected override void btclose_Click(object sender, EventArgs e)
        {
            // Closing and minimising both hide the window to the tray instead of ending the
            // program; quitting goes through the tray menu.
            this.Hide();
            notifyIcon1.ShowBalloonTip(1000, "我是挖粉机", "我不影响您工作，我躲到这里了", ToolTipIcon.Info);
        }

        protected override void btmin_Click(object sender, EventArgs e)
        {
            this.Hide();
            notifyIcon1.ShowBalloonTip(1000, "我是挖粉机", "我不影响您工作，我躲到这里了", ToolTipIcon.Info);
        }

        public void StartAddFriend()
        {
            // The task gets this form, and the tray icon starts blinking for as long as the job
            // runs.
            task = new TaskAddFriend(this);
            TaskThread = new Thread(task.Start);
            TaskThread.Start();
            StartNotify();
        }

        public void StopAddFriend()
        {
            // The wait runs on its own thread so that the UI thread, which must process the
            // BeginInvoke calls, is never blocked.
            Thread cancelthread = new Thread(CheckStopAddFriend);
            cancelthread.Start();
        }

        private void CheckStopAddFriend()
        {
            FlushClient faddok = StopNotify;
            FlushClient1_String fAddLog = AddLog;
            FlushClient1_String fSetBtnsText = SetBtnsText;
            FlushClient1_String fSetlblStatus = SetlblStatusText;
            FlushClient1_Bool fSetBtns = SetBtnsStatus;

            // BeginInvoke needs a window handle, so every UI post is guarded by IsHandleCreated.
            if (IsHandleCreated)
            {
                BeginInvoke(fAddLog, "正在等待现有任务完成……");
            }
            if (TaskThread != null)
            {
                // Polls every 500 ms. A worker found waiting or sleeping is aborted (an interrupt
                // just before the abort trips Mono's runtime), and the API counts are then saved.
                // The loop also ends once the worker has exited on its own or the handle is gone.
                while (true)
                {
                    if (TaskThread.ThreadState == ThreadState.WaitSleepJoin)
                    {
                        TaskThread.Abort();
                        UpdateApiCalls();
                        break;
                    }
                    if (TaskThread.IsAlive && IsHandleCreated)
                    {
                        Thread.Sleep(500);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            // The platform's running flag is cleared, then the UI reset is queued. Posted calls
            // run in order on the UI thread, so the log lines appear in sequence and the blinking
            // stops last.
            if (IsHandleCreated)
            {
                if (plat == "sina")
                {
                    isRunning_sina = false;
                }
                if (plat == "qq")
                {
                    isRunning_qq = false;
                }
                BeginInvoke(fAddLog, "停止任务成功！");
                BeginInvoke(fAddLog, "-----------------------------------");
                // Restoring the start caption puts btnDigFans_Click back into start mode.
                BeginInvoke(fSetBtnsText, "一键挖掘TA的粉丝");
                BeginInvoke(fSetlblStatus, "挖粉工作已经停止");
                BeginInvoke(fSetBtns, true);
                

                BeginInvoke(faddok);
            }

        }


        public void StartRemoveFriend()
        {
            // Same pattern as StartAddFriend, but for the release job and its own thread field.
            task_remove = new TaskRemoveFriend(this);
            TaskThread_remove = new Thread(task_remove.Start);
            TaskThread_remove.Start();
            StartNotify();
        }

        public void StopRemoveFriend()
        {
            Thread cancelthread = new Thread(CheckStopRemoveFriend);
            cancelthread.Start();
        }

        /// <summary>
        /// Works like CheckStopAddFriend but watches the release thread and restores the release
        /// button's caption through SetBtnsText2.
        /// </summary>
        private void CheckStopRemoveFriend()
        {
            FlushClient faddok = StopNotify;
            FlushClient1_String fAddLog = AddLog;
            FlushClient1_String fSetBtnsText = SetBtnsText2;
            FlushClient1_String fSetlblStatus = SetlblStatusText;
            FlushClient1_Bool fSetBtns = SetBtnsStatus;

            if (IsHandleCreated)
            {
                BeginInvoke(fAddLog, "正在等待现有任务完成……");
            }
            if (TaskThread_remove != null)
            {
                while (true)
                {
                    if (TaskThread_remove.ThreadState == ThreadState.WaitSleepJoin)
                    {
                        TaskThread_remove.Abort();
                        UpdateApiCalls();
                        break;
                    }
                    if (TaskThread_remove.IsAlive && IsHandleCreated)
                    {
                        Thread.Sleep(500);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            if (IsHandleCreated)
            {
                if (plat == "sina")
                {
                    isRunning_sina = false;
                }
                if (plat == "qq")
                {
                    isRunning_qq = false;
                }
                BeginInvoke(fAddLog, "停止任务成功！");
                BeginInvoke(fAddLog, "-----------------------------------");
                BeginInvoke(fSetBtnsText, "一键释放关注名额");
                BeginInvoke(fSetlblStatus, "释放工作已经停止");
                BeginInvoke(fSetBtns, true);
                
                BeginInvoke(faddok);
            }

        }

        
        /// <summary>
        /// 加V认证
        /// </summary>
        private void cbkHasV_CheckedChanged(object sender, EventArgs e)
        {
            // The two boxes act as one three-way choice. Checking "有V" while "没V" is checked
            // clears "没V", whose handler then sees "有V" checked and sets 1, and this handler then
            // sets 1 as well.
            if (cbkHasV.Checked)
            {
                cbkHasNoV.Checked = false;
                con_add_has_v = 1;
            }
            else if (cbkHasNoV.Checked)
            {
                con_add_has_v = 0;
            }
            else
            {
                con_add_has_v = -1;
            }
        }

        private void cbkHasNoV_CheckedChanged(object sender, EventArgs e)
        {
            if (cbkHasNoV.Checked)
            {
                cbkHasV.Checked = false;
                con_add_has_v = 0;
            }
            else if (cbkHasV.Checked)
            {
                con_add_has_v = 1;
            }
            else
            {
                con_add_has_v = -1;
            }
        }

        /// <summary>
        /// 有头像
        /// </summary>
        private void cbkHasPhoto_CheckedChanged(object sender, EventArgs e)
        {
            // Same three-way pattern for the avatar filter: 1 means has an avatar, 0 means none,
            // and -1 means either.
            if (cbkHasPhoto.Checked)
            {
                cbkHasNoPhoto.Checked = false;
                con_add_has_photo = 1;
            }
            else if (cbkHasNoPhoto.Checked)
            {
                con_add_has_photo = 0;
            }
            else
            {
                con_add_has_photo = -1;
            }
        }

        private void cbkHasNoPhoto_CheckedChanged(object sender, EventArgs e)
        {
            if (cbkHasNoPhoto.Checked)
            {
                cbkHasPhoto.Checked = false;
                con_add_has_photo = 0;
            }
            else if (cbkHasPhoto.Checked)
            {
                con_add_has_photo = 1;
            }
            else
            {
                con_add_has_photo = -1;
            }
        }

        /// <summary>
        /// 性别
        /// </summary>
        private void cbkSex0_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern for sex: cbkSex0 gives 0, cbkSex1 gives 1, and neither gives -1.
            if (cbkSex0.Checked)
            {
                cbkSex1.Checked = false;
                con_add_sex = 0;
            }
            else if (cbkSex1.Checked)
            {
                con_add_sex = 1;
            }
            else
            {
                con_add_sex = -1;
            }
        }

        private void cbkSex1_CheckedChanged(object sender, EventArgs e)
        {
            if (cbkSex1.Checked)
            {
                cbkSex0.Checked = false;
                con_add_sex = 1;
            }
            else if (cbkSex0.Checked)
            {
                con_add_sex = 0;
            }
            else
            {
                con_add_sex = -1;
            }
        }

        /// <summary>
        /// cboHasTday
        /// </summary>
        private void cboHasTday_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each "N天内" item maps to N days. "不限制" and any unknown text map to -1.
            switch (cboHasTday.SelectedItem.ToString())
            {
                case "不限制":
                    con_add_t_day = -1; break;
                case "1天内":
                    con_add_t_day = 1; break;
                case "2天内":
                    con_add_t_day = 2; break;
                case "3天内":
                    con_add_t_day = 3; break;
                case "5天内":
                    con_add_t_day = 5; break;
                case "10天内":
                    con_add_t_day = 10; break;
                case "30天内":
                    con_add_t_day = 30; break;
                default:
                    con_add_t_day = -1; break;
            }
            btnGetUserInfo.Focus();
        }

        /// <summary>
        /// cboFriendsHigh
        /// </summary>
        private void cboFriendsHigh_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Friend-count upper bound taken from the item text; "不限制" gives -1.
            switch (cboFriendsHigh.SelectedItem.ToString())
            {
                case "不限制":
                    con_add_friends_high = -1; break;
                case "小于100":
                    con_add_friends_high = 100; break;
                case "小于500":
                    con_add_friends_high = 500; break;
                case "小于1000":
                    con_add_friends_high = 1000; break;
                case "小于1500":
                    con_add_friends_high = 1500; break;
                default:
                    con_add_friends_high = -1; break;
            }
            btnGetUserInfo.Focus();
        }


        private void cboTCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Post-count lower bound taken from the item text; "不限制" gives -1.
            switch (cboTCountLow.SelectedItem.ToString())
            {
                case "不限制":
                    con_add_t_cout_low = -1; break;
                case "大于20":
                    con_add_t_cout_low = 20; break;
                case "大于50":
                    con_add_t_cout_low = 50; break;
                case "大于100":
                    con_add_t_cout_low = 100; break;
                case "大于200":
                    con_add_t_cout_low = 200; break;
                case "大于500":
                    con_add_t_cout_low = 500; break;
                default:
                    con_add_t_cout_low = -1; break;
            }
            btnGetUserInfo.Focus();
        }


        private void cboFollowersLow_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cboFollowersLow.SelectedItem.ToString())
            {
                case "不限制":
                    con_add_followers_low = -1; break;
                case "大于20":
                    con_add_followers_low = 20; break;
                case "大于50":
                    con_add_followers_low = 50; break;
                case "大于100":
                    con_add_followers_low = 100; break;
                case "大于200":
                    con_add_followers_low = 200; break;
                case "大于500":
                    con_add_followers_low = 500; break;
                case "大于1000":
                    con_add_followers_low = 1000; break;
                default:
                    con_add_followers_low = -1; break;
            }
            // Warns at once when the range is invalid but keeps the chosen value; btnDigFans_Click
            // checks the range again before starting.
            CheckCondition();
            btnGetUserInfo.Focus();
        }

        private void cboFollowersHigh_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cboFollowersHigh.SelectedItem.ToString())
            {
                case "不限制":
                    con_add_followers_high = -1; break;
                case "小于100":
                    con_add_followers_high = 100; break;
                case "小于200":
                    con_add_followers_high = 200; break;
                case "小于300":
                    con_add_followers_high = 300; break;
                case "小于500":
                    con_add_followers_high = 500; break;
                case "小于1000":
                    con_add_followers_high = 1000; break;
                case "小于2000":
                    con_add_followers_high = 2000; break;
                case "小于3000":
                    con_add_followers_high = 3000; break;
                default:
                    con_add_followers_high = -1; break;
            }
            CheckCondition();
            btnGetUserInfo.Focus();
        }

        private bool CheckCondition()
        {
            // -1 on either side means that side is open, so there is nothing to compare.
            if (con_add_followers_high == -1 || con_add_followers_low == -1)
            {
                return true;
            }
            // Equal bounds are also rejected: a low of 200 with a high of 200 fails, as does 500
            // with 300.
            if (con_add_followers_low >= con_add_followers_high)
            {
                Message.ShowMessage("粉丝数条件下限大于或者等于上限，请重新选择 ");
                return false;
            }
            return true;
            
        }
        /// <summary>
        /// 取消关注条件
        /// </summary>
        private void cboHasNoTday_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Unlike cboHasTday, this list also offers 60 days; -1 means no limit.
            switch (cboHasNoTday.SelectedItem.ToString())
            {
                case "不限制":
                    con_del_t_day = -1; break;
                case "1天内":
                    con_del_t_day = 1; break;
                case "2天内":
                    con_del_t_day = 2; break;
                case "3天内":
                    con_del_t_day = 3; break;
                case "5天内":
                    con_del_t_day = 5; break;
                case "10天内":
                    con_del_t_day = 10; break;
                case "30天内":
                    con_del_t_day = 30; break;
                case "60天内":
                    con_del_t_day = 60; break;
                default:
                    con_del_t_day = -1; break;
            }
            btnGetUserInfo.Focus();
        }

        

        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            con_add_city = txtCity.Text.Trim();
        }

        /// <summary>
        /// 初始加载
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Stopped before InitLoad runs, so the initial load happens only once.
            timer1.Stop();
            timer1.Enabled = false;
            InitLoad();
        }

        /// <summary>
        /// 每小时重置本小时关注名额
        /// </summary>
        private void timerReCount_Tick(object sender, EventArgs e)
        {
            // Refills the hourly remainder, capped by what is left for the day: with 25 left today
            // and an hourly limit of 60 it becomes 25.
            int totalday = Convert.ToInt32(lblCanDay.Text);
            if (limit_add_hour > totalday)
            {
                lblCanHour.Text = totalday.ToString();
            }
            else
            {
                lblCanHour.Text = limit_add_hour.ToString();
            }
            lblResetTime.Text = DateTime.Now.ToString("HH:mm:ss");
        }

        /// <summary>
        /// 开始释放
        /// </summary>
        private void btnRemoveFans_Click(object sender, EventArgs e)
        {
            if (btnRemoveFans.Caption == "一键释放关注名额")
            {
                // At least one release condition must be ticked. The confirmation text below lists
                // each ticked condition using the current con_del_* values.
                if (cbkAddDay.Checked == false && cbkHasNoTday.Checked == false)
                {
                    Message.ShowMessage("请在右边至少选择一种 取消关注条件 ！");
                    return;
                }
                string askStr = "即将要执行的释放操作步骤：";
                if (cbkAddDay.Checked)
                {
                    askStr = askStr + "\n·取消关注：" + con_del_add_day + "天之前我加关注，但TA没回加我的";
                }
                if (cbkHasNoTday.Checked)
                {
                    if (con_del_t_day != -1)
                    {
                        askStr = askStr + "\n·取消关注：回加我的粉丝中，" + con_del_t_day + "天内没有发布微博的";
                    }
                    else
                    {
                        askStr = askStr + "\n·取消关注：回加我的粉丝，无限制条件，按顺序取消关注";
                    }
                }
                if (Message.ShowAskOKCancel(askStr) == DialogResult.Cancel)
                {
                    return;
                }

                // The status is set before disabling, so SetBtnsStatus(false) locks the follow
                // button and leaves this one usable for stopping.
                lblStatus.Text = "释放工作进行中...";
                SetBtnsStatus(false);
                StartRemoveFriend();
                this.btnRemoveFans.Caption = "停止释放...";
            }
            else
            {
                lblStatus.Text = "正在停止释放工作...";
                btnRemoveFans.Enabled = false;
                StopRemoveFriend();
            }
        }

        private void cboAddDay_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each "N天前" item maps to N days; unknown text falls back to 3.
            switch (cboAddDay.SelectedItem.ToString())
            {
                case "3天前":
                    con_del_add_day = 3;
                    break;
                case "5天前":
                    con_del_add_day = 5;
                    break;
                case "10天前":
                    con_del_add_day = 10;
                    break;
                case "15天前":
                    con_del_add_day = 15;
                    break;
                case "20天前":
                    con_del_add_day = 20;
                    break;
                case "30天前":
                    con_del_add_day = 30;
                    break;
                default:
                    con_del_add_day = 3;
                    break;
            }
            btnGetUserInfo.Focus();
        }

        private void cbkAddDay_CheckedChanged(object sender, EventArgs e)
        {
            // The combo is enabled only while its condition is ticked. Unticking both only shows a
            // warning; btnRemoveFans_Click is what blocks the start.
            cboAddDay.Enabled = cbkAddDay.Checked;
            if (cbkAddDay.Checked == false && cbkHasNoTday.Checked == false)
            {
                Message.ShowMessage("至少要选择一种 取消关注条件 ！");
            }
        }

        private void cbkHasNoTday_CheckedChanged(object sender, EventArgs e)
        {
            cboHasNoTday.Enabled = cbkHasNoTday.Checked;
            if (cbkAddDay.Checked == false && cbkHasNoTday.Checked == false)
            {
                Message.ShowMessage("至少要选择一种 取消关注条件 ！");
            }
        }

        /// <summary>
        /// VIP
        /// </summary>
        private void picboxVipLink_Click(object sender, EventArgs e)
        {
            //显示VIP界面
            Browser vip = new Browser();
            // The user name is UTF-8 encoded before it goes into the VIP page request along with
            // the rank and invite code.
            string[] parms = new string[] {
                                    "username=" + Method.EnCodeUTF8(CurrentUser.UserName),
                                    "rank=" + CurrentUser.Rank,
                                    "invitecode=" + CurrentUser.InviteCode
                                 };
            string url = Request.RequestUrlBuilder("pages/viprank.php", "pay", parms);
            vip.webBrowser1.Url = new Uri(url);
            vip.FormTitle = "升级为VIP会员，享受特权(" + CurrentUser.UserName + ")";
            vip.Text = "升级为VIP会员，享受特权(" + CurrentUser.UserName + ")";
            vip.initX = 850;
            vip.initY = 720;
            vip.TopMost = false;
            // ShowDialog blocks until the dialog closes. The badge and the daily limit are then
            // re-read from CurrentUser so the form shows any change made there.
            vip.ShowDialog();
            picBoxVip.Load(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Template", "Image", "vip" + CurrentUser.Rank + ".gif"));
            
            if (plat == "qq")
            {
                //加载配额
                limit_add_day = CurrentUser.ApiCalls_AddfriendQQ_Limit;
                lblLimitDay.Text = limit_add_day.ToString();
                // The remainder is recomputed from the new limit minus the day's completed count.
                lblCanDay.Text = (limit_add_day - limit_add_day_current).ToString();
            }
            if (plat == "sina")
            {
                //加载配额
                limit_add_day = CurrentUser.ApiCalls_AddfriendSina_Limit;
                lblLimitDay.Text = limit_add_day.ToString();
                lblCanDay.Text = (limit_add_day - limit_add_day_current).ToString();
            }
            
        }

        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (webBrowser1.DocumentText.Contains("无法显示该网页") || webBrowser1.DocumentText.Contains("此程序无法显示网页") || webBrowser1.DocumentText.Contains("已取消到该网页的导航"))
            {
                webBrowser1.Visible = false;
            }
            else
            {
                webBrowser1.Visible = false;
            }
        }

        private void lblFindUser_Click(object sender, EventArgs e)
        {
            // Opens a platform people-search page in the default browser; qq is the fallback when
            // plat is not "sina".
            string url = "http://zhaoren.t.qq.com/rank.php";
            if (plat == "sina")
            {
                url = "http://weibo.com/find/s";
            }
            System.Diagnostics.Process.Start(url);
        }

        private void 退出挖粉机ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Both job buttons are enabled only when no job runs, because SetBtnsStatus(false)
            // disables one of them. Otherwise the window is shown again with a notice.
            if (btnDigFans.Enabled && btnRemoveFans.Enabled)
            {
                if (Message.ShowAskYesNo("您是否要退出挖粉机程序？ ") == DialogResult.Yes)
                {
                    Close();
                }
            }
            else
            {
                Message.ShowMessage("请先停止正在运行的任务，才可关闭。");
                Show();
            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Uses the same button test as the tray exit item and cancels the close while a job
            // runs.
            if (!btnDigFans.Enabled || !btnRemoveFans.Enabled)
            {
                Message.ShowMessage("请先停止正在运行的任务，才可关闭。");
                Show();
                e.Cancel = true; 
            }
        }

        private void 打开挖粉机ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Show();
        }

        private void notifyIcon1_MouseClick(object sender, MouseEventArgs e)
        {
            // A left click restores and activates the window; the right-click menu comes from the
            // ContextMenuStrip set on the icon.
            if (e.Button == MouseButtons.Left)
            {
                Show();
                Activate();
            }
        }

        private void lblMyName_Click(object sender, EventArgs e)
        {
            // Opens the platform home page in the default browser; qq is the fallback.
            string url = "http://t.qq.com/";
            if (plat == "sina")
            {
                url = "http://weibo.com/";
            }
            System.Diagnostics.Process.Start(url);
        }

        private void txtName_Enter(object sender, EventArgs e)
        {
            // Clears either placeholder on focus and switches to black text so the entry looks
            // like real input.
            if (txtName.Text == "如：李开复" || txtName.Text == "如：kaifulee")
            {
                txtName.Text = "";
                txtName.ForeColor = Color.Black;
            }
        }

        private void timerShowIcon_Tick(object sender, EventArgs e)
        {
            // Switches between the two icon instances on each tick. The reference comparison works
            // because only these two fields are ever assigned to the icon.
            if (notifyIcon1.Icon == iconNormal)
            {
                notifyIcon1.Icon = iconNotify;
            }
            else
            {
                notifyIcon1.Icon = iconNormal;
            }
        }

        public void StopNotify()
        {
            timerShowIcon.Enabled = false;
            timerShowIcon.Stop();
            // Resets to the normal icon so the blinking never stops on the notify frame.
            notifyIcon1.Icon = iconNormal;
        }

        public void StartNotify()
        {
            // StartAddFriend and StartRemoveFriend call this; StopNotify, posted by the stop
            // routines, ends it.
            timerShowIcon.Enabled = true;
            timerShowIcon.Start();
        }
    }
}
