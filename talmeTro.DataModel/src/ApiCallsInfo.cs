/*
 * Per-user record of API call totals and add-friend counts for QQ and Sina, plus add-friend limits
 * that stay zero until assigned.
 */
using System;

namespace talmeTro.DataModel
{
    public class ApiCallsInfo
    {        
        public int UserId;
        public int TotalQQ;
        public int TotalSina;
        public int AddFriendQQ;
        public int AddFriendSina;
        public int AddFriendQQLimit = 0;
        public int AddFriendSinaLimit = 0;
        public DateTime CreateDate;
    }
}
