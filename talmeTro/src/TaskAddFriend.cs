/*
 * Runs one follow campaign against a target account's followers for the platform selected on the
 * FansDig form, reading its quotas, filter settings and cached ID list from that form and
 * reporting back through its methods. Start first checks the daily follow quota, then pages
 * through the user's own followed IDs once, then pages through the target's followers, filtering
 * each one with CheckFansCondition and following the matches. After every page it writes the
 * target's paging position to DataCenter. Every exit after the quota check, whether normal or
 * early, ends at the JopOut label, which clears the platform's running flag, restores the form's
 * controls and aborts the current thread.
 */
using System;
using System.Collections.Generic;

using talmeTro.WeiboInterface;
using talmeTro.WeiboModel;
using talmeTro.Affairs;
using talmeTro.WeiboServiceSina;
using talmeTro.WeiboServiceQQ;
using talmeTro.DataModel;
using Result = talmeTro.WeiboModel.Result;

namespace talmeTro
{
    public class TaskAddFriend
    {
        /// <summary>
        /// Delegate shapes matching the FansDig methods called below, since BeginInvoke needs a
        /// concrete delegate instance for each signature.
        /// </summary>
        private delegate void FlushClient1_Bool(bool status);
        private delegate void FlushClient();
        private delegate void FlushClient1_String(string str);
        private delegate void FlushClient2_String_int(string str, int status);
        private delegate void FlushClient2_int_int(int newAdds, int newFans);



        /// <summary>
        /// Bound in Start to either the Sina or the QQ implementation, according to main.plat.
        /// </summary>
        private IUsers IWeiboUsers;
        private IFriendships IFriendships;

        private FansDig main;
        /// <summary>
        /// Page size for fetching the user's own followed IDs: 2000 on Sina, 200 on QQ.
        /// </summary>
        private int requestCount_FansUids;
        /// <summary>
        /// Page size for fetching the target's followers, 100 on both platforms.
        /// </summary>
        private int requestCount_Fans;
        /// <summary>
        /// Counts only follows confirmed with code "0" during this run, and is reported in the
        /// closing log line.
        /// </summary>
        private int count_Adds;
        /// <summary>
        /// Drives the back-off after failed follow calls; Start resets it to 1, so the first wait
        /// is 5 minutes.
        /// </summary>
        private int count_fails;


        /// <summary>
        /// Keeps the form whose fields carry all task state and whose methods receive progress
        /// updates.
        /// </summary>
        public TaskAddFriend(FansDig m)
        {
            this.main = m;
        }

        /// <summary>
        /// Runs off the UI thread: every form update is posted with main.BeginInvoke rather than
        /// called directly, and the method ends by aborting the thread it runs on.
        /// </summary>
        public void Start()
        {
            count_fails =1;
            
            FlushClient flushStopNotify = new FlushClient(main.StopNotify);
            FlushClient2_String_int flushAddLog2 = new FlushClient2_String_int(main.AddLog2);
            FlushClient2_int_int flushNumOfFans = new FlushClient2_int_int(main.SetFansCount);
            FlushClient1_String flushAddLog = new FlushClient1_String(main.AddLog);//显示文字到任务列表中
            FlushClient1_String flushSetBtnsText = new FlushClient1_String(main.SetBtnsText);//改变按钮文字，状态
            FlushClient1_String flushSetLabText = new FlushClient1_String(main.SetlblStatusText);
            FlushClient1_Bool flushSetBtnsStatus = new FlushClient1_Bool(main.SetBtnsStatus);

            FlushClient flushUpdateCurrUser = new FlushClient(main.UpdateCboUser);
            FlushClient1_Bool flushUpdateApiCallCount = new FlushClient1_Bool(main.UpdateAPICallCount);
            FlushClient flushApiCalls = new FlushClient(main.UpdateApiCalls);

            //超过限额
            if (main.limit_add_day_current >= main.limit_add_day)
            {
                // The quota is already used up before any work starts. Only the message differs,
                // suggesting an upgrade when Rank is below 3, and control then falls through to
                // JopOut.
                if(DataModel.CurrentUser.Rank<3)
                {
                    main.BeginInvoke(flushAddLog,"您今天的关注限额已经用完，请升级成VIP用户 ");
                    Message.ShowMessage("您今天的关注限额已经用完，请升级成VIP用户 ");
                }
                else
                {
                    main.BeginInvoke(flushAddLog, "您今天的关注限额已经用完，请明天再来 ");
                    Message.ShowMessage("您今天的关注限额已经用完，请明天再来 ");
                }
            }
            else
            {

                // Each platform sets its own static running flag here, and JopOut clears it again.
                if (main.plat == "sina")
                {
                    IWeiboUsers = new talmeTro.WeiboServiceSina.Users();
                    IFriendships = new talmeTro.WeiboServiceSina.Friendships();
                    requestCount_FansUids = 2000;
                    requestCount_Fans = 100;
                    count_Adds = 0;
                    FansDig.isRunning_sina = true;
                }
                if (main.plat == "qq")
                {
                    IWeiboUsers = new talmeTro.WeiboServiceQQ.Users();
                    IFriendships = new talmeTro.WeiboServiceQQ.Friendships();

                    requestCount_FansUids = 200;
                    requestCount_Fans = 100;
                    count_Adds = 0;
                    FansDig.isRunning_qq = true;
                }

                main.BeginInvoke(flushAddLog, "一键挖掘[" + main.currentTargetName + "]的粉丝任务启动...");
                // Registers the target with start index 0 before any paging; the stored index is
                // overwritten after each page below.
                talmeTro.DataCenter.Fans.AddTargetUser(main.currentTargetUid, main.currentTargetName, main.currentTargetScreen, 0, main.plat, DataModel.CurrentUser.UserId);
                main.BeginInvoke(flushUpdateCurrUser);

                // The followed-ID list is kept on the form, so it is fetched only while empty.
                if (main.myFriendIds.Count == 0)
                {
                    main.BeginInvoke(flushAddLog, "准备获取我的关注数据...");
                    int lastNum_CE = 0;
                    TResult<string> tEnt;
                    // Pages with start index lastNum_CE until HasNext is false, pausing 5 seconds
                    // between pages. With Sina's 2000 the first log shows [1-2000], and the next
                    // page starts at whatever NextStartIndex the service returned.
                    while (true)
                    {   main.BeginInvoke(flushAddLog, string.Format("获取我的关注数据[{0}-{1}]...", lastNum_CE + 1, lastNum_CE + requestCount_FansUids));
                        tEnt = IFriendships.GetFriendIds("", main.myUid, requestCount_FansUids, lastNum_CE);
                        main.BeginInvoke(flushUpdateApiCallCount, false);//增加调用次数+1
                        main.myFriendIds.AddRange(tEnt.EntityList);
                        if (!tEnt.HasNext) break;
                        DoSleep(5);
                        lastNum_CE = tEnt.NextStartIndex;
                    }
                    // An empty list after paging logs a message and ends Start at JopOut.
                    if (main.myFriendIds.Count > 0)
                    {
                        main.BeginInvoke(flushAddLog, "总共获得关注数据" + main.myFriendIds.Count + "个");
                    }
                    else
                    {
                        main.BeginInvoke(flushAddLog, "无法获取我的粉丝ID集合，任务中断！");
                        goto JopOut;
                    }
                }
                // Handles one page of the target's followers per pass, starting at
                // main.currentTargetStartIndex, which advances after each page.
                do
                {              
                    main.BeginInvoke(flushAddLog, string.Format("获取目标用户的粉丝[{0}-{1}]...", main.currentTargetStartIndex + 1, main.currentTargetStartIndex + requestCount_Fans));
                    // Passes main.currentTargetFollowers along with the page window, and each call
                    // is added to the form's API call count.
                    TResult<WeiboUserInfo> tWBUser = IFriendships.GetFollowers("", main.currentTargetUid, requestCount_Fans, main.currentTargetStartIndex, main.currentTargetFollowers);
                    main.BeginInvoke(flushUpdateApiCallCount, false);//增加调用次数+1
                    main.BeginInvoke(flushAddLog, "即将逐个检查条件并加关注...");

                    foreach (WeiboUserInfo wbUser in tWBUser.EntityList)
                    {                        
                        // Codes: 0 follow, 1 fails a filter, 2 already follows the user, 3 already
                        // in the followed list. The display strings below are built for every
                        // user, whatever the code.
                        int isOk = CheckFansCondition(wbUser);//0符合，1粉丝信息不合要求，2，我的粉丝，3,关注中
                        // Age of the user's latest post: 0 days shows as within 24 hours, and 5
                        // shows as within 5 days.
                        TimeSpan ts = DateTime.Now.Subtract(wbUser.statusInfo.created_at);
                        int dd = ts.Days;
                        dd.ToString();
                        string lastAt = ts.Days == 0 ? "24小时内" : ts.Days + "天内";
                        string verified = wbUser.verified ? "加V" : "没加V";
                        string gender = wbUser.gender == "m" ? "男" : "女";
                        string hasPhoto = wbUser.hasPhoto ? "有头像" : "无头像";
                        string location = wbUser.location;

                        switch (isOk)
                        {
                            case 1:
                                main.BeginInvoke(flushAddLog2, string.Format("[{0}]不符合粉丝条件！                                            ({1}个粉丝,{2}个关注,{3}条微博,最后微博{4},{5},{6},{7},{8})"
                                    , wbUser.nick_name, wbUser.followers_count, wbUser.friends_count, wbUser.statuses_count, lastAt, verified, gender, hasPhoto, location), 0);
                                break;
                            case 2:
                                main.BeginInvoke(flushAddLog2, string.Format("[{0}]已经是我的粉丝了，跳过！                                   ({1}个粉丝,{2}个关注,{3}条微博,最后微博:{4},{5},{6},{7},{8})"
                                    , wbUser.nick_name, wbUser.followers_count, wbUser.friends_count, wbUser.statuses_count, lastAt, verified, gender, hasPhoto, location), 0);
                                break;
                            case 3:
                                main.BeginInvoke(flushAddLog2, string.Format("[{0}]已经是我关注的了，跳过！                                   ({1}个粉丝,{2}个关注,{3}条微博,最后微博:{4},{5},{6},{7},{8})"
                                    , wbUser.nick_name, wbUser.followers_count, wbUser.friends_count, wbUser.statuses_count, lastAt, verified, gender, hasPhoto, location), 0);
                                break;
                            default:

                                // When the account's friends_count exceeds the cached list size,
                                // the list may lack some followed accounts, so the server is asked
                                // for the relation first. NewId 1, 2 or 3 skips the follow, and 1
                                // and 2 also add the uid to the cached list.
                                if (main.MyWeiboUserInfo.friends_count > main.myFriendIds.Count) {
                                    Result tWBRelation = IFriendships.GetRelation("", main.myUid, "", wbUser.uid);
                                    main.BeginInvoke(flushUpdateApiCallCount, false);//增加调用次数+1
                                    DoSleep(8);
                                    // A failed query, or any other NewId, falls through to the
                                    // follow call.
                                    if (tWBRelation.Success)
                                    {
                                        if (tWBRelation.NewId == 3)
                                            break;
                                        else if (tWBRelation.NewId == 2)//互为关注	
                                        {
                                            main.myFriendIds.Add(wbUser.uid);
                                            break;
                                        }
                                        else if (tWBRelation.NewId == 1)//我关注对方	
                                        {
                                            main.myFriendIds.Add(wbUser.uid);
                                            break;
                                        }
                                    }
                                }

                                Result tWBAdd;
                                // Sina follows by uid alone, while QQ also passes the screen name.
                                if (main.plat == "sina")
                                {
                                    tWBAdd = IFriendships.AddFriend("", wbUser.uid);
                                }
                                else
                                {
                                    tWBAdd = IFriendships.AddFriend(wbUser.screen_name, wbUser.uid);
                                }

                                // The wait grows with each failure since Start: 5, 10, 15 minutes
                                // and so on. After the wait, control breaks to the next follower,
                                // and from the fifth failure a warning is logged as well.
                                if (!tWBAdd.Success)
                                {
                                    int waitMinutes = count_fails * 5;
                                    main.BeginInvoke(flushAddLog, "接口调用失败" + count_fails + "次，接口暂时无法访问，" + waitMinutes + "分钟后自动重试！");
                                    DoSleep(waitMinutes * 60);
                                    if (count_fails > 4)
                                        main.BeginInvoke(flushAddLog, "自动重试" + count_fails + "次都无法连接上,建议停止更长时间再尝试！");
                                    count_fails++;
                                }
                                else
                                {
                                    // Every successful response counts against the daily quota
                                    // whatever Code it carries, including the limit codes that
                                    // stop the task.
                                    main.BeginInvoke(flushUpdateApiCallCount, true);//增加调用次数+1
                                    main.limit_add_day_current++;//增加今天已加数+1
                                    // The three limit codes jump to JopOut. 20504 and unknown
                                    // codes only log, and 20506 only records the uid, so check 3
                                    // skips that user later.
                                    switch (tWBAdd.Code)
                                    {
                                        case "20521"://请求成功，但客户端所在IP或所配置的APP今日对该用户关注已达上限，请返回错误码，进行弹窗提示（例：对不起，您今天关注的用户已达上限，请明天再试）
                                            main.BeginInvoke(flushAddLog, "hi 超人，你今天已经关注很多喽，请明天再来！");
                                            Message.ShowMessage("hi 超人，你今天已经关注很多喽，请明天再来！");
                                            goto JopOut;
                                        case "20505"://请求成功，但客户端所在IP或所配置的APP今日关注请求已达上限，请返回错误码，进行弹窗提示（例：请明天再试）
                                            main.BeginInvoke(flushAddLog, "加关注请求超过上限，请明天再来！");
                                            Message.ShowMessage("加关注请求超过上限，请明天再来！");
                                            goto JopOut;
                                        case "20513":// 你的关注人数已达上限，请先释放关注名额
                                            main.BeginInvoke(flushAddLog, "你的关注人数已达上限，请先释放关注名额！");
                                            Message.ShowMessage("你的关注人数已达上限，请先释放关注名额！");
                                            goto JopOut;
                                        case "20504":
                                            main.BeginInvoke(flushAddLog, "不能关注自己");
                                            break;
                                        case "20506":
                                            main.myFriendIds.Add(wbUser.uid);
                                            break;
                                        // Only here is a follow counted: the log line is flagged 1
                                        // instead of 0, the form's tally gets one new add, and the
                                        // uid with the returned NewId is stored through
                                        // DataCenter.
                                        case "0":
                                            //粉丝数量及记录
                                            main.BeginInvoke(flushAddLog2, string.Format("[{0}]符合条件,加关注！                                            ({1}个粉丝,{2}个关注,{3}条微博,最后微博:{4},{5},{6},{7},{8})"
                                                , wbUser.nick_name, wbUser.followers_count, wbUser.friends_count, wbUser.statuses_count,lastAt,verified,gender,hasPhoto,location), 1);
                                            count_Adds++;
                                            int newID = tWBAdd.NewId;
                                            main.BeginInvoke(flushNumOfFans, 1, 0);//显示本次任务已增加关注量
                                            main.myFriendIds.Add(wbUser.uid);
                                            DataCenter.Fans.InsertAddUser(main.plat, wbUser.uid, newID, DataModel.CurrentUser.UserId);
                                            break;
                                        default:
                                            main.BeginInvoke(flushAddLog, "接口返回的结果代码不详！");
                                            break;
                                    }
                                    
                                    // Rechecked after every successful call, so with limit_add_day
                                    // 50 and 49 used, the next success raises the count to 50 and
                                    // stops the task.
                                    if (main.limit_add_day_current >= main.limit_add_day)//检查今天已经加的数是否已超出限额
                                    {
                                        if (DataModel.CurrentUser.Rank < 3)
                                        {
                                            main.BeginInvoke(flushAddLog, "您的今天的关注限额已经用完，请升级成VIP用户 ");
                                            Message.ShowMessage("您的今天的关注限额已经用完，请升级成VIP用户 ");
                                        }
                                        else
                                        {
                                            main.BeginInvoke(flushAddLog, "您的今天的关注限额已经用完，请明天再来 ");
                                            Message.ShowMessage("您的今天的关注限额已经用完，请明天再来 ");
                                        }
                                        goto JopOut;//系统限额
                                    }
                                    // Random pause between follows; its range comes from
                                    // Method.GetRandomSecond.
                                    int rndTimes = Method.GetRandomSecond();
                                    main.BeginInvoke(flushAddLog, "休息" + rndTimes + "秒后继续处理TA的下一个粉丝...");
                                    DoSleep(rndTimes);
                                }
                                break;
                        }
                    }
                    // Saves the next start index for this target after each page and before
                    // HasNext is checked, so the stored position follows the last finished page.
                    DataCenter.Fans.AddTargetUser(main.currentTargetUid, main.currentTargetName, main.currentTargetScreen, tWBUser.NextStartIndex, main.plat, DataModel.CurrentUser.UserId);
                    main.BeginInvoke(flushUpdateCurrUser);
                    // Stops when the service reports no further page; otherwise the loop advances
                    // the index and pauses a random number of seconds.
                    if (!tWBUser.HasNext) break;
                    main.currentTargetStartIndex = tWBUser.NextStartIndex;
                    int rndTimes1 = Method.GetRandomSecond();
                    main.BeginInvoke(flushAddLog, "休息" + rndTimes1 + "秒后继续挖掘TA的下一批粉丝...");
                    DoSleep(rndTimes1);
                } while (true);
                // Normal completion logs the tally and then falls through to the shared shutdown
                // at JopOut.
                main.BeginInvoke(flushAddLog, "本次任务总共加关注" + count_Adds + "人");
                main.BeginInvoke(flushAddLog, "任务执行完毕，退出线程");
            }
            // Shared exit for quota stops, limit codes and normal completion. It clears the
            // running flag for main.plat, refreshes the call counts, resets the button text and
            // status label, re-enables the buttons and notifies the form.
            JopOut:
            if (main.plat == "sina") FansDig.isRunning_sina = false;
            if (main.plat == "qq")   FansDig.isRunning_qq = false;
            main.BeginInvoke(flushApiCalls);
            main.BeginInvoke(flushAddLog, "停止任务成功！");
            main.BeginInvoke(flushSetBtnsText, "一键挖掘TA的粉丝");
            main.BeginInvoke(flushSetLabText, "挖粉工作已经停止");
            main.BeginInvoke(flushSetBtnsStatus, true);
            main.BeginInvoke(flushStopNotify);
            // Abort raises ThreadAbortException on this thread, so nothing after Start runs on it.
            System.Threading.Thread.CurrentThread.Abort();
        }

        /// <summary>
        /// Applies the form's filters in order and returns 1 at the first miss; a numeric setting
        /// of -1 turns its test off, and an empty city turns the city test off. The relationship
        /// checks come last, so a user who both fails a filter and is already followed is reported
        /// as 1.
        /// </summary>
        private int CheckFansCondition(WeiboUserInfo wbUser)
        { 
            if(main.con_add_city!="")
            {
                // Substring match: a city setting matches any location text that contains it.
                if(!wbUser.location.Contains(main.con_add_city))
                    return 1; 
            }
            // Both bounds are inclusive. With low 100 and high 5000, counts of 100 and 5000 pass,
            // while 99 and 5001 fail.
            if(main.con_add_followers_high!=-1&&wbUser.followers_count > main.con_add_followers_high)
            {
                return 1; 
            }
            if (main.con_add_followers_low != -1 && wbUser.followers_count < main.con_add_followers_low)
            {
                return 1; 
            }
            if (main.con_add_friends_high != -1 && wbUser.friends_count > main.con_add_friends_high)
            {
                return 1; 
            }
            if (main.con_add_friends_low != -1 && wbUser.friends_count < main.con_add_friends_low)
            {
                return 1; 
            }
            if (main.con_add_has_v != -1)
            {
                // A value of 1 demands a verified account, and any other value except -1 demands
                // an unverified one.
                bool isOk = main.con_add_has_v == 1;
                if (wbUser.verified != isOk)
                        return 1;                 
            }
            if (main.con_add_sex != -1)
            {
                // A value of 1 demands "m" and any other value except -1 demands "f", so a user
                // whose gender holds another string fails either way.
                string isOk = main.con_add_sex == 1 ? "m" : "f";
                if (wbUser.gender != isOk)
                    return 1;                 
            }
            if(main.con_add_t_day!=-1)
            {
                // Rejects users whose latest post is older than con_add_t_day days. With 7, a post
                // 10 days old gives created_at plus 7 days still in the past, so that user is
                // dropped.
                if (wbUser.statusInfo.created_at.AddDays(main.con_add_t_day) < DateTime.Now)
                { 
                    return 1; 
                }
            }
            // Only a minimum applies to the post count.
            if (main.con_add_t_cout_low != -1 && wbUser.statuses_count < main.con_add_t_cout_low)
            {
                return 1; 
            }
            if (main.con_add_has_photo != -1)
            {
                if (main.con_add_has_photo == 1)
                {
                    if (!wbUser.hasPhoto)
                        return 1; 
                }
                else
                {
                    if (wbUser.hasPhoto)
                        return 1; 
                }
            }
            // isMyFans comes with the user data from GetFollowers, while the followed check uses
            // the cached list, which Start grows as it follows.
            if(wbUser.isMyFans)
            {
                return 2;
            }
            if (main.myFriendIds.Contains(wbUser.uid))
            { 
                return 3; 
            }

            return 0;
        }
        /// <summary>
        /// Converts seconds to milliseconds. Exceptions from Sleep are swallowed, though an abort
        /// still propagates because ThreadAbortException is rethrown at the end of a catch block.
        /// </summary>
        private void DoSleep(int second)
        {
            try
            {
                System.Threading.Thread.Sleep(second * 1000);
            }
            catch
            {

            }
        }
    }
}
