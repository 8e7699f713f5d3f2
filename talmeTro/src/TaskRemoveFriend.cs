/*
 * Runs one follow-slot release pass for the selected platform on a worker thread, reporting to the
 * FansDig form only through BeginInvoke. Start pages through the accounts the user follows, or
 * reuses the list already cached on the form, and hands each batch to DelFriend_AddDay
 * (non-followers past the follow age) and/or DelFriend_HasNoTDay (followers silent too long).
 * Paging position, the cached follow list and the hasNextFriend flag live on the shared form, so
 * one pass changes what the next pass fetches. Every successful unfollow is followed by a 5–15
 * second pause. Start and Finish both end by aborting the current thread.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Collections;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Collections.Generic;
using talmeTro.DataModel;
using talmeTro.Affairs;
using talmeTro.DataCenter;
using talmeTro.WeiboModel;
using talmeTro.WeiboInterface;

namespace talmeTro
{
    /// <summary>
    /// Holds per-run counters and platform services; one instance works against a single FansDig
    /// form, whose fields it reads and writes directly.
    /// </summary>
    public class TaskRemoveFriend
    {
        /// <summary>
        /// Owning form; supplies settings, checkbox states, the shared friend list and paging
        /// cursor, and the UI methods wrapped by the delegates below.
        /// </summary>
        FansDig main;
        /// <summary>
        /// Page sizes, set only in the sina branch of Start; only requestCount_Friends is used, as
        /// the count for each GetFriends page.
        /// </summary>
        int requestCount_FansUids;
        int requestCount_Fans;
        int requestCount_Friends;
        int requestCount_FanAndFriendUids;
        /// <summary>
        /// Unfollows done this run for each condition; Start adds them for the final total and
        /// tests each for zero to suggest loosening that condition.
        /// </summary>
        int count_AddDay;
        int count_HasNoTDay;

        /// <summary>
        /// Platform service implementations chosen in Start; they stay null for any platform other
        /// than sina.
        /// </summary>
        IUsers IWeiboUsers;
        IFriendships IFriendships;
        string platName = "";

        public TaskRemoveFriend(FansDig m)
        {
            main = m;
        }

        /// <summary>
        /// 启动任务
        /// </summary>
        public void Start()
        {
            // Delegates that let this worker thread post UI updates through the form's
            // BeginInvoke; each call is queued asynchronously, so log lines show in call order but
            // after the fact.
            FlushClient FlushDigStop = new FlushClient(main.StopNotify);
            FlushClient2_String_int FlushDigLog2 = new FlushClient2_String_int(main.AddLog2);
            FlushClient2_int_int FlushSetFansCounts = new FlushClient2_int_int(main.SetFansCount);
            FlushClient1_String FlushDigLog = new FlushClient1_String(main.AddLog);
            FlushClient1_String FlushDigNot = new FlushClient1_String(main.SetBtnsText2);
            FlushClient1_String FlushlblStatusText = new FlushClient1_String(main.SetlblStatusText);
            FlushClient1_Bool FlushBtnsStatus = new FlushClient1_Bool(main.SetBtnsStatus);
            FlushClient1_Bool FlushAPICall = new FlushClient1_Bool(main.UpdateAPICallCount);
            FlushClient FlushAPI = new FlushClient(main.UpdateApiCalls);

            // The sina branch is the only setup path; counters are reset here, so they start from
            // zero on each Start of a sina run.
            if (main.plat == "sina")
            {
                platName = "新浪";

                IWeiboUsers = new talmeTro.WeiboServiceSina.Users();
                IFriendships = new talmeTro.WeiboServiceSina.Friendships();

                requestCount_FansUids = 2000;
                requestCount_Fans = 100;
                requestCount_Friends = 100;
                requestCount_FanAndFriendUids = 2000;

                FansDig.isRunning_sina = true;

                count_AddDay = 0;
                count_HasNoTDay = 0;
            }

            // QQ is not supported: it logs the notice and calls Finish, which aborts the thread,
            // so the return below is never reached.
            if (main.plat == "qq")
            {
                platName = "腾讯";
                main.BeginInvoke(FlushDigLog2, "很遗憾，腾讯微博接口暂时不支持该功能哦 ", 0);
                main.BeginInvoke(FlushDigLog2, "过些天再试试吧，相信腾讯不会让我们等太久 ", 0);
                main.BeginInvoke(FlushDigLog2, "请先使用新浪微博平台的挖粉机吧 ", 0);
                Finish();
                return;
            }

            main.BeginInvoke(FlushDigLog, "一键释放关注名额任务启动...");

            if (main.cbkAddDay.Checked)
            {
                main.BeginInvoke(FlushDigLog, "即将取消关注:" + main.con_del_add_day + "天前，我加的，但没回加的...");

                // hasNextFriend is cleared after a full paging pass. If both conditions are
                // checked, the second condition therefore reuses the list built here, minus the
                // accounts already removed.
                if (main.hasNextFriend)
                {
                    //读取好友
                    while (true)
                    {
                        // The shown range is 1-based. With currentFriendStartIndex 0 and page size
                        // 100 it reads [1-100].
                        main.BeginInvoke(FlushDigLog, string.Format("获取我的关注对象[{0}-{1}]...", main.currentFriendStartIndex + 1, main.currentFriendStartIndex + requestCount_Friends));
                        // Fetches one page of followed accounts starting at the form's cursor; the
                        // form's own friends_count is passed as the upper bound.
                        TResult<WeiboUserInfo> uTempResult = IFriendships.GetFriends("", main.myUid, requestCount_Friends, main.currentFriendStartIndex, main.MyWeiboUserInfo.friends_count);
                        // Caches the page on the form so later passes can skip the network fetch;
                        // DelFriend_AddDay removes unfollowed entries from this cache.
                        main.myFriendlist.AddRange((IEnumerable<WeiboUserInfo>)uTempResult.EntityList);
                        main.BeginInvoke(FlushAPICall, false);


                        // The page's own list is processed, not main.myFriendlist, so removals
                        // from the cache during the loop do not affect the list being enumerated.
                        int count = DelFriend_AddDay(uTempResult.EntityList as List<WeiboUserInfo>);
                        if (count == 0) main.BeginInvoke(FlushDigLog, "该批记录没有符合条件的！");

                        // Paging stops when the service reports no more pages. Otherwise the
                        // cursor moves to the next start index and a random 5–15 s pause runs
                        // before the next request.
                        if (!uTempResult.HasNext)
                        {
                            break;
                        }
                        else
                        {
                            // The cursor lives on the form, so it persists across runs along with
                            // hasNextFriend.
                            main.currentFriendStartIndex = uTempResult.NextStartIndex;

                            int tempSecond = Method.GetRandomSecond2(5, 15);
                            main.BeginInvoke(FlushDigLog, "休息" + tempSecond + "秒后继续读取我的下一批关注人...");

                            DoSleep(tempSecond);
                        }
                    }
                    main.hasNextFriend = false;
                }
                else
                {
                    // Enumerates a copy because DelFriend_AddDay removes items from
                    // main.myFriendlist. A foreach over the cache itself would throw
                    // InvalidOperationException on the first removal.
                    List<WeiboUserInfo> friendList = new List<WeiboUserInfo>();
                    friendList.AddRange(main.myFriendlist);

                    DelFriend_AddDay(friendList);
                }

                // count_AddDay counts only removals from the follow-age branch. Removals by
                // DelFriend_AddDay's no-record branch go to count_HasNoTDay.
                if (count_AddDay == 0)
                {
                    main.BeginInvoke(FlushDigLog, "没有任何记录符合条件:[" + main.con_del_add_day + "天前，我加的，但没回加的]");
                    main.BeginInvoke(FlushDigLog, "请放宽取消关注的第一条件！");
                }
            }

            // Second condition: followers who follow me back but have not posted within
            // con_del_t_day days; -1 means every follower qualifies, in list order.
            if (main.cbkHasNoTday.Checked)
            {
                if (main.con_del_t_day != -1)
                {
                    main.BeginInvoke(FlushDigLog, "即将取消关注:回加我的粉丝中，" + main.con_del_t_day + "天内没有发微博的...");
                }
                else
                {
                    main.BeginInvoke(FlushDigLog, "即将取消关注:回加我的粉丝中，无限制条件，按顺序取消关注...");
                }

                // Same paging as above, but when the first condition already paged through
                // everything, hasNextFriend is false and the cached list is used instead.
                if (main.hasNextFriend)
                {
                    //读取好友
                    while (true)
                    {
                        main.BeginInvoke(FlushDigLog, string.Format("获取我的关注对象[{0}-{1}]...", main.currentFriendStartIndex + 1, main.currentFriendStartIndex + requestCount_Friends));
                        TResult<WeiboUserInfo> uTempResult = IFriendships.GetFriends("", main.myUid, requestCount_Friends, main.currentFriendStartIndex, main.MyWeiboUserInfo.friends_count);
                        main.myFriendlist.AddRange((IEnumerable<WeiboUserInfo>)uTempResult.EntityList);
                        main.BeginInvoke(FlushAPICall, false);


                        // The batch result is used only to log an empty batch; the run total comes
                        // from count_HasNoTDay.
                        int count = DelFriend_HasNoTDay(uTempResult.EntityList as List<WeiboUserInfo>);
                        if (count == 0) main.BeginInvoke(FlushDigLog, "该批记录没有符合条件的！");

                        if (!uTempResult.HasNext)
                        {
                            break;
                        }
                        else
                        {
                            main.currentFriendStartIndex = uTempResult.NextStartIndex;

                            int tempSecond = Method.GetRandomSecond2(5, 15);
                            main.BeginInvoke(FlushDigLog, "休息" + tempSecond + "秒后继续读取我的下一批关注人...");

                            DoSleep(tempSecond);
                        }
                    }
                    main.hasNextFriend = false;
                }
                else
                {
                    // Copy for the same reason as above: DelFriend_HasNoTDay removes from
                    // main.myFriendlist while enumerating.
                    List<WeiboUserInfo> friendList = new List<WeiboUserInfo>();
                    friendList.AddRange(main.myFriendlist);

                    DelFriend_HasNoTDay(friendList);
                }

                if (count_HasNoTDay == 0)
                {
                    main.BeginInvoke(FlushDigLog, "没有任何记录符合条件:[回加我的粉丝中，" + main.con_del_t_day + "天内没有发微博的]");
                    main.BeginInvoke(FlushDigLog, "请放宽取消关注的第二条件！");
                }

            }

            // The total is the sum of both counters, including no-record removals made by
            // DelFriend_AddDay that count toward count_HasNoTDay.
            main.BeginInvoke(FlushDigLog, "本次任务总共释放关注名额" + (count_AddDay + count_HasNoTDay) + "个");

            if (main.plat == "sina")
            {
                FansDig.isRunning_sina = false;
            }

            if (main.plat == "qq")
            {
                FansDig.isRunning_qq = false;
            }
            // Ending sequence: refresh API counters, log, restore button text, status and enabled
            // state, then run StopNotify. It mirrors Finish, with extra log lines.
            main.BeginInvoke(FlushAPI);
            main.BeginInvoke(FlushDigLog, "任务执行完毕，退出线程");
            main.BeginInvoke(FlushDigLog, "停止任务成功！");
            main.BeginInvoke(FlushDigLog, "-----------------------------------");

            main.BeginInvoke(FlushDigNot, "一键释放关注名额");
            main.BeginInvoke(FlushlblStatusText, "释放工作已经停止");
            main.BeginInvoke(FlushBtnsStatus, true);
            main.BeginInvoke(FlushDigStop);

            // Thread.Abort raises ThreadAbortException here, so nothing after it runs and the
            // worker thread ends; Start must not be called on the UI thread.
            Thread.CurrentThread.Abort();
        }

        /// <summary>
        /// 仅UI展示停止
        /// </summary>
        public void Finish()
        {
            // Stops the run without a summary. It clears the platform's running flag, restores the
            // UI and aborts the current thread, so callers never regain control. This is used for
            // the QQ case and for the daily-limit result code.
            FlushClient FlushDigStop = new FlushClient(main.StopNotify);
            FlushClient2_String_int FlushDigLog2 = new FlushClient2_String_int(main.AddLog2);
            FlushClient2_int_int FlushSetFansCounts = new FlushClient2_int_int(main.SetFansCount);
            FlushClient1_String FlushDigLog = new FlushClient1_String(main.AddLog);
            FlushClient1_String FlushDigNot = new FlushClient1_String(main.SetBtnsText2);
            FlushClient1_String FlushlblStatusText = new FlushClient1_String(main.SetlblStatusText);
            FlushClient1_Bool FlushBtnsStatus = new FlushClient1_Bool(main.SetBtnsStatus);
            FlushClient1_Bool FlushAPICall = new FlushClient1_Bool(main.UpdateAPICallCount);
            FlushClient FlushAPI = new FlushClient(main.UpdateApiCalls);

            if (main.plat == "sina")
            {
                FansDig.isRunning_sina = false;
            }

            if (main.plat == "qq")
            {
                FansDig.isRunning_qq = false;
            }

            main.BeginInvoke(FlushAPI);
            main.BeginInvoke(FlushDigLog, "停止任务成功！");
            main.BeginInvoke(FlushDigLog, "-----------------------------------");

            main.BeginInvoke(FlushDigNot, "一键释放关注名额");
            main.BeginInvoke(FlushlblStatusText, "释放工作已经停止");
            main.BeginInvoke(FlushBtnsStatus, true);
            main.BeginInvoke(FlushDigStop);

            Thread.CurrentThread.Abort();
        }

        /// <summary>
        /// 取关list中我加的并且满足其他条件
        /// </summary>
        /// <param name="ulist"></param>
        /// <returns></returns>
        public int DelFriend_AddDay(List<WeiboUserInfo> ulist)
        {
            int result = 0;
            FlushClient2_String_int FlushDigLog2 = new FlushClient2_String_int(main.AddLog2);
            FlushClient2_int_int FlushSetFansCounts = new FlushClient2_int_int(main.SetFansCount);
            FlushClient1_String FlushDigLog = new FlushClient1_String(main.AddLog);
            FlushClient1_String FlushDigNot = new FlushClient1_String(main.SetBtnsText2);
            FlushClient1_String FlushlblStatusText = new FlushClient1_String(main.SetlblStatusText);
            FlushClient1_Bool FlushBtnsStatus = new FlushClient1_Bool(main.SetBtnsStatus);
            FlushClient1_Bool FlushAPICall = new FlushClient1_Bool(main.UpdateAPICallCount);
            FlushClient FlushAPI = new FlushClient(main.UpdateApiCalls);

            main.BeginInvoke(FlushDigLog, "即将逐个检查条件并取消关注...");
            foreach (WeiboUserInfo item in ulist)
            {
                string statusTime = "无微博";
                // Days since the account's latest post; e.g. a post made 10 days and 3 hours ago
                // gives work.Days 10. The label becomes 10天内, and 0 days shows as 24小时内.
                TimeSpan work = DateTime.Now.Subtract(item.statusInfo.created_at);
                work.Days.ToString();
                if (work.Days == 0)
                {
                    statusTime = "24小时内";
                }
                else
                {
                    statusTime = work.Days + "天内";
                }
                string isv = item.verified ? "加V" : "没加V";
                string gender = item.gender == "m" ? "男" : "女";
                string hphoto = item.hasPhoto ? "有头像" : "无头像";
                string location = item.location;
                // Only non-followers are considered here. Followers who follow back are handled by
                // DelFriend_HasNoTDay.
                if (item.isMyFans == false)//我关注了他(某),而他(某)又没有关注我
                {
                    // Looks up the stored record of my adding this uid; an empty Uid means no such
                    // record exists.
                    AddUserInfo tempParam = Fans.GetAddUser(main.plat, item.uid, CurrentUser.UserId);
                    if (tempParam.Uid == "")//我没主动加过他(某)
                    {
                        // Without an add record, the account is unfollowed here only under the
                        // second condition's rule, and it counts toward count_HasNoTDay, not
                        // count_AddDay.
                        if (main.cbkHasNoTday.Checked)
                        {
                            // Example: con_del_t_day 7 and a last post 10 days ago gives 10 > 7,
                            // so the account is unfollowed. With -1 every account passes. A post
                            // exactly 7 days old does not.
                            if (work.Days > main.con_del_t_day || main.con_del_t_day == -1)//他(某)很久(n)天没发微博了
                            {
                                // Only a successful call leads to cache removal, code handling and
                                // the pause; a failed call moves straight to the next account.
                                var resultTemp = IFriendships.DelFriend("", item.uid);
                                if (resultTemp.Success)
                                {
                                    main.BeginInvoke(FlushAPICall, false);
                                    // Only an unfollow (0) or a not-followed answer (20522) drops
                                    // the account from the cache; the daily limit and unknown
                                    // codes keep it for a later pass.
                                    if (resultTemp.Code == "0" || resultTemp.Code == "20522")
                                        main.myFriendlist.Remove(item);
                                    // Only code 0 counts as a release and deletes the local add
                                    // record. 20524 shows the daily-limit message and aborts the
                                    // thread via Finish. 20522 only updates the status label.
                                    switch (resultTemp.Code)
                                    {
                                        case "20524":
                                            main.BeginInvoke(FlushDigLog, "hi 超人，你今天已经取消关注很多喽，请明天再来！");
                                            Affairs.Message.ShowMessage("hi 超人，你今天已经取消关注很多喽，请明天再来！");
                                            Finish();
                                            break;
                                        case "20522":
                                            main.BeginInvoke(FlushlblStatusText, "还没关注此用户");
                                            break;
                                        case "0":
                                            count_HasNoTDay++;
                                            result++;
                                            main.BeginInvoke(FlushDigLog2, string.Format("[{0}]没有关注我，并且" + main.con_del_t_day + "天没发微博,取消关注TA！" + "                                            ({1}个粉丝,{2}个关注,{3}条微博,最后微博:{4},{5},{6},{7},{8})", item.nick_name, item.followers_count, item.friends_count, item.statuses_count, statusTime, isv, gender, hphoto, location), 1);
                                            main.BeginInvoke(FlushSetFansCounts, -1, 0);

                                            // Deletes the stored add record for this uid, so a
                                            // later run finds no add record for it.
                                            Fans.DelAddUser(main.plat, item.uid, CurrentUser.UserId);

                                            break;
                                        default:
                                            main.BeginInvoke(FlushDigLog, "接口返回的结果代码不详！");
                                            break;
                                    }
                                    // The pause follows each successful call regardless of code,
                                    // spacing unfollows 5–15 seconds apart.
                                    int Secondtemp3 = Method.GetRandomSecond2(5, 15);
                                    main.BeginInvoke(FlushDigLog, "休息" + Secondtemp3 + "秒后继续读取我的下一批关注人...");

                                    DoSleep(Secondtemp3);
                                }
                            }
                        }
                    }
                    else//我主动加过他(某)，我查该表时间
                    {
                        // TryParse leaves MinValue when AddDate can't be parsed. MinValue plus the
                        // day count is still earlier than now, so such records always qualify.
                        DateTime resulttimeTemp = DateTime.MinValue;
                        DateTime.TryParse(tempParam.AddDate, out resulttimeTemp);
                        // Example: added at 09:00 on some day with con_del_add_day 3; the account
                        // qualifies after 09:00 three days later. Before that it is skipped with
                        // no API call.
                        if (resulttimeTemp.AddDays(main.con_del_add_day) < DateTime.Now)
                        {
                            var resultTemp = IFriendships.DelFriend("", item.uid);
                            if (resultTemp.Success)
                            {
                                main.BeginInvoke(FlushAPICall, false);
                                if (resultTemp.Code == "0" || resultTemp.Code == "20522")
                                    main.myFriendlist.Remove(item);
                                switch (resultTemp.Code)
                                {
                                    case "20524":
                                        main.BeginInvoke(FlushDigLog, "hi 超人，你今天已经取消关注很多喽，请明天再来！");
                                        Affairs.Message.ShowMessage("hi 超人，你今天已经取消关注很多喽，请明天再来！");
                                        Finish();
                                        break;
                                    case "20522":
                                        main.BeginInvoke(FlushlblStatusText, "还没关注此用户");
                                        break;
                                    case "0":
                                        // Only this branch counts toward count_AddDay, which Start
                                        // checks to report that the first condition matched
                                        // nothing.
                                        count_AddDay++;
                                        result++;
                                        main.BeginInvoke(FlushDigLog2, string.Format("[{0}]还没关注我,取消关注TA！" + "                                            ({1}个粉丝,{2}个关注,{3}条微博,最后微博:{4},{5},{6},{7},{8})", item.nick_name, item.followers_count, item.friends_count, item.statuses_count, statusTime, isv, gender, hphoto, location), 1);
                                        main.BeginInvoke(FlushSetFansCounts, -1, 0);

                                        Fans.DelAddUser(main.plat, item.uid, CurrentUser.UserId);

                                        break;
                                    default:
                                        main.BeginInvoke(FlushDigLog, "接口返回的结果代码不详！");
                                        break;
                                }
                                int Secondtemp = Method.GetRandomSecond2(5, 15);
                                main.BeginInvoke(FlushDigLog, "休息" + Secondtemp + "秒后继续读取我的下一批关注人...");

                                DoSleep(Secondtemp);
                            }
                        }
                    }
                }
            }


            return result;
        }


        /// <summary>
        /// 指定list中我的粉丝取消关注
        /// </summary>
        /// <param name="ulist">待取关的list</param>
        public int DelFriend_HasNoTDay(List<WeiboUserInfo> ulist)
        {
            // Unfollows accounts that follow me back and have not posted within con_del_t_day
            // days, or all such accounts when it is -1. It uses the same success, code and pause
            // handling as DelFriend_AddDay and returns this list's count of successful unfollows.
            int result = 0;
            FlushClient2_String_int FlushDigLog2 = new FlushClient2_String_int(main.AddLog2);
            FlushClient2_int_int FlushSetFansCounts = new FlushClient2_int_int(main.SetFansCount);
            FlushClient1_String FlushDigLog = new FlushClient1_String(main.AddLog);
            FlushClient1_String FlushDigNot = new FlushClient1_String(main.SetBtnsText2);
            FlushClient1_String FlushlblStatusText = new FlushClient1_String(main.SetlblStatusText);
            FlushClient1_Bool FlushBtnsStatus = new FlushClient1_Bool(main.SetBtnsStatus);
            FlushClient1_Bool FlushAPICall = new FlushClient1_Bool(main.UpdateAPICallCount);
            FlushClient FlushAPI = new FlushClient(main.UpdateApiCalls);

            main.BeginInvoke(FlushDigLog, "即将逐个检查条件并取消关注...");
            // Callers pass either a fresh page or a copy of the cache; the loop removes items from
            // main.myFriendlist, never from ulist.
            foreach (WeiboUserInfo item in ulist)
            {
                string statusTime = "无微博";
                TimeSpan work = DateTime.Now.Subtract(item.statusInfo.created_at);
                work.Days.ToString();
                if (work.Days == 0)
                {
                    statusTime = "24小时内";
                }
                else
                {
                    statusTime = work.Days + "天内";
                }
                string isv = item.verified ? "加V" : "没加V";
                string gender = item.gender == "m" ? "男" : "女";
                string hphoto = item.hasPhoto ? "有头像" : "无头像";
                string location = item.location;
                // Non-followers are skipped here even if inactive; they are only handled through
                // DelFriend_AddDay.
                if (item.isMyFans == true)
                {
                    // Strict comparison: with con_del_t_day 5, a follower whose last post is 5
                    // days old stays and one 6 days old is unfollowed.
                    if (work.Days > main.con_del_t_day || main.con_del_t_day == -1)//他(某)很久(n)天没发微博了
                    {
                        var resultTemp = IFriendships.DelFriend("", item.uid);
                        if (resultTemp.Success)
                        {
                            main.BeginInvoke(FlushAPICall, false);
                            // Keeps the cache in step, so a later run that reuses
                            // main.myFriendlist does not try the same account again; the daily
                            // limit and unknown codes keep it for a later pass.
                            if (resultTemp.Code == "0" || resultTemp.Code == "20522")
                                main.myFriendlist.Remove(item);
                            switch (resultTemp.Code)
                            {
                                case "20524":
                                    main.BeginInvoke(FlushDigLog, "hi 超人，你今天已经取消关注很多喽，请明天再来！");
                                    Affairs.Message.ShowMessage("hi 超人，你今天已经取消关注很多喽，请明天再来！");
                                    Finish();
                                    break;
                                case "20522":
                                    main.BeginInvoke(FlushlblStatusText, "还没关注此用户");
                                    break;
                                case "0":
                                    count_HasNoTDay++;
                                    result++;
                                    main.BeginInvoke(FlushDigLog2, string.Format("[{0}]" + main.con_del_t_day + "天没发微博,取消关注TA！" + "                                            ({1}个粉丝,{2}个关注,{3}条微博,最后微博:{4},{5},{6},{7},{8})", item.nick_name, item.followers_count, item.friends_count, item.statuses_count, statusTime, isv, gender, hphoto, location), 1);
                                    main.BeginInvoke(FlushSetFansCounts, -1, 0);

                                    Fans.DelAddUser(main.plat, item.uid, CurrentUser.UserId);

                                    break;
                                default:
                                    main.BeginInvoke(FlushDigLog, "接口返回的结果代码不详！");
                                    break;
                            }
                            // The pause runs only after a successful call. Accounts that are
                            // skipped or fail add no delay, so a batch with no matches finishes at
                            // once.
                            int Secondtemp3 = Method.GetRandomSecond2(5, 15);
                            main.BeginInvoke(FlushDigLog, "休息" + Secondtemp3 + "秒后继续读取我的下一批关注人...");

                            DoSleep(Secondtemp3);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 让程序真正的运行Sleep second秒
        /// </summary>
        /// <param name="second"></param>
        private void DoSleep(int second)
        {
            // Sleeps the calling worker thread for the given seconds; e.g. 12 blocks it for 12000
            // ms. Exceptions thrown during the sleep are swallowed here.
            try
            {
                System.Threading.Thread.Sleep(second * 1000);
            }
            catch { }
        }

        /// <summary>
        /// Delegate shapes matching the form's UI methods, needed because Control.BeginInvoke takes
        /// a Delegate plus its arguments.
        /// </summary>
        private delegate void FlushClient();
        private delegate void FlushClient1_Bool(bool status);
        private delegate void FlushClient1_String(string str);
        private delegate void FlushClient2_String_int(string str, int status);
        private delegate void FlushClient2_int_int(int newAdds, int newFans);
    }
}
