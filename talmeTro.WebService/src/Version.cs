/*
 * Asks the site whether a newer client version exists for the given current version and returns
 * the answer as a VersionInfo.
 */
using System;
using System.Collections.Generic;
using talmeTro.DataModel;

namespace talmeTro.WebService
{
    public class Version
    {
        public static VersionInfo CheckNewVersion(string current)
        {
            VersionInfo info = new VersionInfo();
            string url = "datas/version.php";
            string action = "checkNew";
            string pparams = "current="+current;
            string requestUrl = Request.RequestUrlBuilder(url, action,pparams);
            string resultStr = Request.CheckResponseData(Request.RequestByGet(requestUrl));
            // There are three outcomes. An empty reply returns a VersionInfo with no fields set.
            // "false" returns one with Current set and Target and Path empty. A non-empty JSON
            // object fills Target, Path and Must, while an empty JSON object falls through to the
            // unset VersionInfo.
            if (resultStr != "")
            {
                if (resultStr != "false")
                {
                    Dictionary<string, object> m1 = (Dictionary<string, object>)fastJSON.JSON.Instance.ToObject(resultStr);
                    if (m1.Count > 0)
                    {
                        info.Current = current;
                        info.Target = m1["target"].ToString();
                        info.Path = m1["path"].ToString();
                        // Must is true only when the value's text is exactly "1"; "0", "true" or
                        // any other text gives false.
                        info.Must = m1["must"].ToString() == "1";
                        return info;
                    }
                }
                else
                {
                    info.Current = current;
                    info.Target = "";
                    info.Path = "";
                    info.Must = false;
                    return info;
                }
            }
            return info;
        }
    }
}
