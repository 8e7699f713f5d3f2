/*
 * Keeps the current user's daily third-party call counters in step with the server through
 * datas/apicalls.php. Update posts the four counters held in CurrentUser. GetApiCalls reads the
 * two add-friend limits and the day's counters back into CurrentUser, and zeroes the counters when
 * the stored record is not from today. Both build the URL with Request.RequestUrlBuilder and pass
 * the reply through Request.CheckResponseData before reading it.
 */
using System;
using System.Collections.Generic;
using talmeTro.DataModel;

namespace talmeTro.WebService
{
    public class ApiCalls
    {
        /// <summary>
        /// Returns false only when the checked reply is exactly "false"; any other text, including
        /// an empty reply, counts as success.
        /// </summary>
        public static bool Update()
        {
            string url = "datas/apicalls.php";
            string action = "update";
            string[] pparams = new string[4];
            pparams[0] = "totalqq=" + CurrentUser.ApiCalls_TotalQQ;
            pparams[1] = "totalsina=" + CurrentUser.ApiCalls_TotalSina;
            pparams[2] = "addfriendqq=" + CurrentUser.ApiCalls_AddfriendQQ;
            pparams[3] = "addfriendsina=" + CurrentUser.ApiCalls_AddfriendSina;
            string requestUrl = Request.RequestUrlBuilder(url, action, pparams);
            string resultStr = Request.CheckResponseData(Request.RequestByPost(requestUrl));
            if (resultStr != "")
            {
                if (resultStr != "false")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        public static bool GetApiCalls()
        {
            ApiCallsInfo info = new ApiCallsInfo();
            string url = "datas/apicalls.php";
            string action = "getApiCalls";
            string pparams = "current=1";
            string requestUrl = Request.RequestUrlBuilder(url, action, pparams);
            string resultStr = Request.CheckResponseData(Request.RequestByGet(requestUrl));
            if (resultStr != "")
            {
                if (resultStr != "false")
                {
                    // The reply is a JSON object; an empty object makes the method return false.
                    Dictionary<string, object> m1 = (Dictionary<string, object>)fastJSON.JSON.Instance.ToObject(resultStr);
                    if (m1.Count > 0)
                    {
                        CurrentUser.ApiCalls_AddfriendQQ_Limit = Convert.ToInt32(m1["AddFriendQQLimit"]);
                        CurrentUser.ApiCalls_AddfriendSina_Limit = Convert.ToInt32(m1["AddFriendSinaLimit"]);
                        // With no CreateDate the limits are still set, but the counters keep
                        // whatever values CurrentUser already held.
                        if (m1["CreateDate"] != null)
                        {
                            // If parsing fails, CreateDate stays at DateTime's default, which
                            // never equals today, so the counters are reset below.
                            DateTime.TryParse(m1["CreateDate"].ToString(), out info.CreateDate);
                            // Dates are compared as yyyy-MM-dd strings against local time. A
                            // record created yesterday gives a different string, so all four
                            // counters start again at zero for the new day.
                            if (info.CreateDate.ToString("yyyy-MM-dd") == DateTime.Now.ToString("yyyy-MM-dd"))
                            {
                                CurrentUser.ApiCalls_AddfriendQQ = Convert.ToInt32(m1["AddFriendQQ"]);
                                CurrentUser.ApiCalls_AddfriendSina = Convert.ToInt32(m1["AddFriendSina"]);
                                CurrentUser.ApiCalls_TotalQQ = Convert.ToInt32(m1["TotalQQ"]);
                                CurrentUser.ApiCalls_TotalSina = Convert.ToInt32(m1["TotalSina"]);
                            }
                            else
                            {
                                CurrentUser.ApiCalls_AddfriendQQ = 0;
                                CurrentUser.ApiCalls_AddfriendSina = 0;
                                CurrentUser.ApiCalls_TotalQQ = 0;
                                CurrentUser.ApiCalls_TotalSina = 0;
                            }
                        }
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
