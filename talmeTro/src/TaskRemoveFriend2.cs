/*
 * Runs a two-phase follow job on a worker thread against the form passed to the constructor, which
 * holds all shared state: id caches, filter settings, daily counters and the target paging
 * position. Start first fills the mutual-follow id cache if it is empty. It then re-checks stored
 * follow records from day 10 down to just above con_del_add_day, unfollowing where relation code 1
 * comes back. Next it pages through the target account's followers, runs each one through
 * CheckFansCondition and follows the matches. Every UI update goes through BeginInvoke, API calls
 * are spaced by fixed sleeps, and a stop code or the daily limit ends both phases early.
 */
namespace talmeTro {
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using talmeTro.Affairs;
    using talmeTro.DataCenter;
    using talmeTro.DataModel;
    using talmeTro.WeiboInterface;
    using talmeTro.WeiboModel;
    using talmeTro.WeiboServiceSina;
    using Result = talmeTro.WeiboModel.Result;

    /// <summary>
    /// Keeps no state of its own beyond the service objects and page sizes chosen in Start.
    /// Everything else is read from and written to main, so the form's lists and counters persist
    /// between runs of this task.
    /// </summary>
    public class TaskRemoveFriend2 {
        /// <summary>
        /// The owning form. The worker thread reads and changes its fields directly, but reaches
        /// its UI methods only through BeginInvoke.
        /// </summary>
        private FansDig main;
        /// <summary>
        /// Display name used in the pause messages; it stays empty unless plat is sina or qq.
        /// </summary>
        private string platName = "";
        /// <summary>
        /// Page sizes for the paged service calls, set by the platform's branch of Start.
        /// </summary>
        private int requestCount_Fans;
        private int requestCount_FansUids;
        private int requestCount_FanAndFriendUids;
        private IUsers IWeiboUsers;
        /// <summary>
        /// Service used for every relation, follow, unfollow and paging call in Start.
        /// </summary>
        private IFriendships IFriendships;

        public TaskRemoveFriend2(FansDig m) {
            main = m;
        }

        /// <summary>
        /// These delegate types match the form callbacks' signatures, so the callbacks can be
        /// wrapped and handed to BeginInvoke with their arguments.
        /// </summary>
        private delegate void FlushClient();

        private delegate void FlushClient1_Bool(bool status);

        private delegate void FlushClient1_String(string str);

        private delegate void FlushClient2_int_int(int newAdds, int newFans);

        private delegate void FlushClient2_String_int(string str, int status);

        /// <summary>
        /// Returns 1 when any active filter rejects the user. Otherwise it returns 2 if the user
        /// already follows me, 3 if myFriendIds holds the uid, and 0 when the user should be
        /// followed. A filter value of -1, or an empty city, turns that filter off.
        /// </summary>
        private int CheckFansCondition(WeiboUserInfo wbUser) {
            if ((main.con_add_city != "") && !wbUser.location.Contains(main.con_add_city)) {
                return 1;
            }
            // The follower-count range is inclusive: with low 50 and high 500, counts 50 and 500
            // pass and 501 is rejected.
            if ((main.con_add_followers_high != -1) && (wbUser.followers_count > main.con_add_followers_high)) {
                return 1;
            }
            if ((main.con_add_followers_low != -1) && (wbUser.followers_count < main.con_add_followers_low)) {
                return 1;
            }
            if ((main.con_add_friends_high != -1) && (wbUser.friends_count > main.con_add_friends_high)) {
                return 1;
            }
            if ((main.con_add_friends_low != -1) && (wbUser.friends_count < main.con_add_friends_low)) {
                return 1;
            }
            if (main.con_add_has_v != -1) {
                // A con_add_has_v of 1 requires verified accounts; any other value except -1
                // requires unverified ones.
                bool wantVerified = main.con_add_has_v == 1;
                if (wbUser.verified != wantVerified) {
                    return 1;
                }
            }
            if (main.con_add_sex != -1) {
                // A con_add_sex of 1 requires "m"; any other value except -1 requires "f", so an
                // empty gender fails both.
                string wantGender = (main.con_add_sex == 1) ? "m" : "f";
                if (wbUser.gender != wantGender) {
                    return 1;
                }
            }
            // Rejects users whose latest post is older than con_add_t_day days. With 7 and a post
            // from 10 days ago, created_at plus 7 days is 3 days in the past, so the method
            // returns 1.
            if ((main.con_add_t_day != -1) && wbUser.statusInfo.created_at.AddDays(main.con_add_t_day).Ticks < DateTime.Now.Ticks) {
                return 1;
            }
            if ((main.con_add_t_cout_low != -1) && (wbUser.statuses_count < main.con_add_t_cout_low)) {
                return 1;
            }
            if (main.con_add_has_photo != -1) {
                if (main.con_add_has_photo == 1) {
                    if (!wbUser.hasPhoto) {
                        return 1;
                    }
                } else if (wbUser.hasPhoto) {
                    return 1;
                }
            }
            // These checks come after the filters, so a follower who fails a filter returns 1 even
            // if already a fan or a friend.
            if (wbUser.isMyFans) {
                return 2;
            }
            if (main.myFriendIds.Contains(wbUser.uid)) {
                return 3;
            }
            return 0;
        }

        /// <summary>
        /// Blocks the worker thread for the given number of seconds. Any exception from the sleep
        /// is swallowed, so the loops carry on.
        /// </summary>
        private void DoSleep(int second) {
            try {
                Thread.Sleep(second * 1000);
            }
            catch {
            }
        }

        /// <summary>
        /// Runs as the body of a worker thread. It blocks for minutes at a time and ends by
        /// aborting the current thread, so it must not be called on the UI thread.
        /// </summary>
        public void Start() {
            // Each platform's branch creates the service objects and sets the page sizes that the
            // rest of Start relies on.
            if (main.plat == "sina") {
                platName = "新浪";
                IWeiboUsers = new talmeTro.WeiboServiceSina.Users();
                IFriendships = new talmeTro.WeiboServiceSina.Friendships();
                requestCount_FansUids = 2000;
                requestCount_Fans = 100;
                requestCount_FanAndFriendUids = 2000;
            }
            if (main.plat == "qq") {
                platName = "腾讯";
                IWeiboUsers = new talmeTro.WeiboServiceQQ.Users();
                IFriendships = new talmeTro.WeiboServiceQQ.Friendships();
                requestCount_FansUids = 200;
                requestCount_Fans = 100;
                requestCount_FanAndFriendUids = 200;
            }

            // Each wrapper binds a form method. BeginInvoke queues it on the UI thread and returns
            // at once, so log lines can appear after the work has moved on.
            FlushClient1_String addLog = new FlushClient1_String(main.AddLog);
            FlushClient2_String_int addLog2 = new FlushClient2_String_int(main.AddLog2);
            FlushClient2_int_int setFansCount = new FlushClient2_int_int(main.SetFansCount);
            FlushClient1_String setBtnsText = new FlushClient1_String(main.SetBtnsText);
            FlushClient1_String setStatusText = new FlushClient1_String(main.SetlblStatusText);
            FlushClient1_Bool setBtnsStatus = new FlushClient1_Bool(main.SetBtnsStatus);
            FlushClient updateCboUser = new FlushClient(main.UpdateCboUser);
            FlushClient1_Bool updateApiCallCount = new FlushClient1_Bool(main.UpdateAPICallCount);
            // Set by any stop condition. It ends the unfollow phase, keeps the follow phase from
            // starting and suppresses the completion message.
            bool stopped = false;
            // The mutual-follow ids are fetched only when the form's cache is empty, so later runs
            // reuse the list gathered earlier.
            if (main.myFollowerAndFriendIds.Count == 0) {
                main.BeginInvoke(addLog, "准备获取我的双向关注列表...");
                int startIndex = 0;
                while (true) {
                    // With startIndex 0 and a page size of 2000, the log shows [1-2000]. The next
                    // page starts at NextStartIndex, not at startIndex plus the page size.
                    main.BeginInvoke(addLog, string.Format("获取我的双向关注数据[{0}-{1}]...", startIndex + 1, startIndex + requestCount_FanAndFriendUids));
                    TResult<string> idsResult = IFriendships.GetFollowerAndFriendIds(main.myUid, requestCount_FanAndFriendUids, startIndex);
                    main.BeginInvoke(updateApiCallCount, false);
                    // Each page is appended before HasNext is checked, so the last page is kept. A
                    // 5-second pause separates page requests.
                    main.myFollowerAndFriendIds.AddRange(idsResult.EntityList);
                    if (!idsResult.HasNext) {
                        break;
                    }
                    DoSleep(5);
                    startIndex = idsResult.NextStartIndex;
                }
                if (main.myFollowerAndFriendIds.Count > 0) {
                    main.BeginInvoke(addLog, "总共获得双向关注数据" + main.myFollowerAndFriendIds.Count + "个");
                }
                else {
                    main.BeginInvoke(addLog, "没有获取到任何双向关注数据！");
                }
            }
            // Works through stored follow records from 10 days downward. With con_del_add_day 7 it
            // handles days 10, 9 and 8. With 10 or more it still runs once for day 10, because the
            // loop is a do-while.
            int day = 10;
            do {
                IList<AddUserInfo> addUsers = Fans.GetAddUsers(main.plat, 0, day, CurrentUser.UserId);
                main.BeginInvoke(addLog, string.Format("获取{0}天前我加关注,但对方还没关注我的，共{1}个", day, addUsers.Count));
                foreach (AddUserInfo item in addUsers) {
                    // Mutual follows already in the cache are marked with 1 in the store
                    // without spending an API call.
                    if (main.myFollowerAndFriendIds.Contains(item.Uid)) {
                        Fans.UpdateAddUser(main.plat, item.Uid, 1, CurrentUser.UserId);
                        continue;
                    }
                    // Each relation lookup counts as an API call and is followed by an
                    // 8-second pause, whatever the outcome.
                    Result relation = IFriendships.GetRelation("", main.myUid, "", item.Uid);
                    main.BeginInvoke(updateApiCallCount, false);
                    DoSleep(8);
                    if (relation.Success) {
                        // Relation codes 3 and 2 mark the record the same way as a mutual
                        // follow; only code 1 leads to an unfollow.
                        if (relation.NewId == 3) {
                            Fans.UpdateAddUser(main.plat, item.Uid, 1, CurrentUser.UserId);
                            continue;
                        }
                        if (relation.NewId == 2) {
                            Fans.UpdateAddUser(main.plat, item.Uid, 1, CurrentUser.UserId);
                            continue;
                        }
                        if (relation.NewId == 1) {
                            // A failed unfollow call moves straight to the next record, with
                            // no one-minute pause.
                            Result delResult = IFriendships.DelFriend("", item.Uid);
                            if (!delResult.Success) {
                                continue;
                            }
                            string code = delResult.Code;
                            // This code stops the whole job: the record loop breaks, the day
                            // loop breaks on stopped, and the follow phase is skipped.
                            if (code == "20524") {
                                main.BeginInvoke(addLog, "hi 超人，你今天已经取消关注很多喽，请明天再来！");
                                talmeTro.Affairs.Message.ShowMessage("hi 超人，你今天已经取消关注很多喽，请明天再来！");
                                stopped = true;
                                break;
                            }
                            if (code == "20522") {
                                main.BeginInvoke(setStatusText, "还没关注此用户");
                            }
                            else if (code == "0") {
                                // On code 0 the form's count goes down by one and the stored
                                // record is deleted, so it is not checked again.
                                main.BeginInvoke(setFansCount, -1, 0);
                                Fans.DelAddUser(main.plat, item.Uid, CurrentUser.UserId);
                            }
                            else {
                                main.BeginInvoke(addLog, "接口返回的结果代码不详！");
                            }
                            // Every successful unfollow call, except one that stopped the job,
                            // is followed by a 60-second pause.
                            int seconds = 60;
                            main.BeginInvoke(addLog, "频繁操作会被" + platName + "禁止，休息一分钟后，继续处理TA的下一个粉丝...");
                            DoSleep(seconds);
                        }
                    }
                }
                if (stopped) {
                    break;
                }
                day--;
            }
            while (day > main.con_del_add_day);
            // Follow phase: pages through the target's followers from the form's saved position,
            // 100 per page on sina.
            while (!stopped) {
                main.BeginInvoke(addLog, string.Format("获取目标用户的粉丝[{0}-{1}]...", main.currentTargetStartIndex + 1, main.currentTargetStartIndex + requestCount_Fans));
                TResult<WeiboUserInfo> followersResult = IFriendships.GetFollowers("", main.currentTargetUid, requestCount_Fans, main.currentTargetStartIndex, main.currentTargetFollowers);
                //调用统计
                main.BeginInvoke(updateApiCallCount, false);
                main.BeginInvoke(addLog, "即将逐个检查条件并加关注...");
                foreach (WeiboUserInfo current in followersResult.EntityList) {
                    // With limit_add_day 100, the job stops once the counter reaches 100.
                    if (main.limit_add_day_current >= main.limit_add_day) {
                        main.BeginInvoke(addLog, "您的今天的关注限额已经用完，升级成VIP用户！");
                        Message.ShowMessage("您的今天的关注限额已经用完，升级成VIP用户！");
                        stopped = true;
                        break;
                    }
                    int condition = CheckFansCondition(current);
                    // Gives the last-post age for the log: a post 5 hours old gives Days 0 and
                    // the within-24-hours text, while one 30 hours old gives Days 1.
                    TimeSpan span = DateTime.Now.Subtract(current.statusInfo.created_at);
                    string lastPost = (span.Days == 0) ? "24小时内" : (span.Days + "天内");
                    string verifiedText = current.verified ? "加V" : "没加V";
                    // Any gender other than "m" is shown with the female label.
                    string genderText = (current.gender == "m") ? "男" : "女";
                    string photoText = current.hasPhoto ? "有头像" : "无头像";
                    string location = current.location;
                    // The second argument to addLog2 is 1 only for users about to be followed
                    // and 0 for every skipped user.
                    if (condition == 1) {
                        main.BeginInvoke(addLog2, string.Format("[{0}]不符合粉丝条件！                                            ({1}个粉丝,{2}个关注,{3}条微博,最后微博{4},{5},{6},{7},{8})", current.screen_name, current.followers_count, current.friends_count, current.statuses_count, lastPost, verifiedText, genderText, photoText, location), 0);
                    }
                    else if (condition == 2) {
                        main.BeginInvoke(addLog2, string.Format("[{0}]已经是我的粉丝了，跳过！                                   ({1}个粉丝,{2}个关注,{3}条微博,最后微博:{4},{5},{6},{7},{8})", current.screen_name, current.followers_count, current.friends_count, current.statuses_count, lastPost, verifiedText, genderText, photoText, location), 0);
                    }
                    else if (condition == 3) {
                        main.BeginInvoke(addLog2, string.Format("[{0}]已经是我关注的了，跳过！                                   ({1}个粉丝,{2}个关注,{3}条微博,最后微博:{4},{5},{6},{7},{8})", current.screen_name, current.followers_count, current.friends_count, current.statuses_count, lastPost, verifiedText, genderText, photoText, location), 0);
                    }
                    else {
                        main.BeginInvoke(addLog2, string.Format("[{0}]符合条件,加关注！                                            ({1}个粉丝,{2}个关注,{3}条微博,最后微博:{4},{5},{6},{7},{8})", current.screen_name, current.followers_count, current.friends_count, current.statuses_count, lastPost, verifiedText, genderText, photoText, location), 1);
                        // When the profile's friend count exceeds the cached friend ids, the
                        // cache is incomplete. In that case the service is asked for the
                        // relation before following.
                        if (main.MyWeiboUserInfo.friends_count > main.myFriendIds.Count) {
                            Result targetRelation = IFriendships.GetRelation("", main.myUid, "", current.uid);
                            main.BeginInvoke(updateApiCallCount, false);
                            DoSleep(8);
                            if (targetRelation.Success) {
                                // Code 3 skips without caching, while codes 2 and 1 cache the
                                // uid so later checks return 3 without an API call. A failed
                                // lookup or any other code falls through to the follow call.
                                if (targetRelation.NewId == 3) {
                                    continue;
                                }
                                if (targetRelation.NewId == 2) {
                                    main.myFriendIds.Add(current.uid);
                                    continue;
                                }
                                if (targetRelation.NewId == 1) {
                                    main.myFriendIds.Add(current.uid);
                                    continue;
                                }
                            }
                        }
                        // Follow calls are reported to the API counter with true, unlike the
                        // read calls, which pass false.
                        Result addResult = IFriendships.AddFriend("", current.uid);
                        main.BeginInvoke(updateApiCallCount, true);
                        if (addResult.Success) {
                            string addCode = addResult.Code;
                            // Codes 20501 and 20505 end the job at once, without incrementing
                            // the daily counter and without a pause.
                            if (addCode == "20501") {
                                main.BeginInvoke(addLog, "您今天关注的人太多了，请明天再来！");
                                Message.ShowMessage("您今天关注的人太多了，请明天再来！");
                                stopped = true;
                                break;
                            }
                            if (addCode == "20505") {
                                main.BeginInvoke(addLog, "加关注请求超过上限，请先释放关注名额！");
                                Message.ShowMessage("加关注请求超过上限，请先释放关注名额！");
                                stopped = true;
                                break;
                            }
                            if (addCode == "20504") {
                                main.BeginInvoke(setStatusText, "不能关注自己");
                            }
                            else if (addCode == "20506") {
                                // Code 20506 only caches the uid, so later checks skip this
                                // user.
                                main.myFriendIds.Add(current.uid);
                            }
                            else if (addCode == "0") {
                                // On code 0 the form's count goes up by one, the uid is
                                // cached, and the follow is recorded through Fans with the
                                // NewId the call returned.
                                int newId = addResult.NewId;
                                main.BeginInvoke(setFansCount, 1, 0);
                                main.myFriendIds.Add(current.uid);
                                Fans.InsertAddUser(main.plat, current.uid, newId, CurrentUser.UserId);
                            }
                            else {
                                main.BeginInvoke(addLog, "接口返回的结果代码不详！");
                            }
                            // Every successful follow call that did not stop the job counts
                            // against the daily limit and is followed by a 60-second pause,
                            // even when the code was not 0.
                            main.limit_add_day_current++;
                            int restSeconds = 60;
                            main.BeginInvoke(addLog, "操作频繁会被" + platName + "禁止，休息一分钟后，继续处理TA的下一个粉丝...");
                            DoSleep(restSeconds);
                        }
                    }
                }
                // A stop in the middle of a page skips the save below, so currentTargetStartIndex
                // still points at the start of this page.
                if (stopped) {
                    break;
                }
                // Saves the next start index for the target through Fans, so paging progress
                // outlasts this run; the form's user list is then refreshed.
                Fans.AddTargetUser(main.currentTargetUid, main.currentTargetName, main.currentTargetScreen, followersResult.NextStartIndex, main.plat, CurrentUser.UserId);
                main.BeginInvoke(updateCboUser);
                if (!followersResult.HasNext) {
                    break;
                }
                // Advances the shared position, then waits the number of seconds given by
                // Method.GetRandomSecond before fetching the next page.
                main.currentTargetStartIndex = followersResult.NextStartIndex;
                int randomSecond = Method.GetRandomSecond();
                main.BeginInvoke(addLog, "操作频繁会被" + platName + "禁止，休息片刻后，继续挖掘TA的下一批粉丝...");
                DoSleep(randomSecond);
            }
            // The completion line appears only when no stop condition ended the job. The stop
            // messages and button reset below run in every case.
            if (!stopped) {
                main.BeginInvoke(addLog, "任务执行完毕，退出线程");
            }
            main.BeginInvoke(addLog, "停止任务成功！");
            main.BeginInvoke(setBtnsText, "一键挖掘TA的粉丝");
            main.BeginInvoke(setStatusText, "挖粉工作已经停止");
            main.BeginInvoke(setBtnsStatus, true);
            // Ends the worker thread by raising ThreadAbortException in it; the calls already
            // queued with BeginInvoke still run on the UI thread.
            Thread.CurrentThread.Abort();
        }
    }
}
