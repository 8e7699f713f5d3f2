/*
 * Process-wide static state for the logged-in user: profile fields, the linked Sina and QQ
 * accounts with their tokens and token dates, ad and display settings, and API call counters.
 * Nothing is per-instance, so every reader and writer shares one copy, and values last until they
 * are overwritten.
 */
using System;

namespace talmeTro.DataModel
{
    public class CurrentUser
    {
        /// <summary>
        /// Stays zero until a user id is assigned.
        /// </summary>
        public static int UserId = 0;
        public static string UserName;
        public static string Photo;
        public static int KwCount;
        public static int LimitCount;
        public static int NewMsg;
        public static string City;
        public static string Sex;
        public static string Uidsina;
        public static string Uidqq;
        public static string InviteCode;
        public static string UidsinaName;
        public static string UidqqName;
        public static string UidsinaPhoto;
        public static string UidqqPhoto;
        public static string TokenSina;
        public static string TokenQQ;
        public static DateTime TokenSinaDate;
        public static DateTime TokenQQDate;
        /// <summary>
        /// Both flags start false, so each linked account counts as unusable until code sets it.
        /// </summary>
        public static bool UidsinaCanuse = false;
        public static bool UidqqCanuse = false;
        public static string AdText;
        public static string AdLink;
        public static int HotRows;
        public static int UserRows;
        public static string Skey;
        public static string PostKey;
        public static int Rank;
        public static DateTime Expiration;
        public static string PayQQ;
        public static int MainPush = 0; // 0 待定  1手动  2自动
        public static string Role; //c客户端管理员 t信任的中心管理合作伙伴
        public static string PushLink;

        /// <summary>
        /// These six fields match, by name, the counter and limit fields of ApiCallsInfo.
        /// </summary>
        public static int ApiCalls_AddfriendQQ;
        public static int ApiCalls_AddfriendSina;
        public static int ApiCalls_TotalQQ;
        public static int ApiCalls_TotalSina;
        public static int ApiCalls_AddfriendQQ_Limit;
        public static int ApiCalls_AddfriendSina_Limit;
    }
}
