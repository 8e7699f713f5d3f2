/*
 * Process-wide cache that maps request strings to results in one static dictionary shared by every
 * caller.
 */
using System.Collections.Generic;

namespace talmeTro.DataModel.Cache
{
    public class Result
    {
        static Dictionary<string,object> ResultSet =new Dictionary<string,object>();
        public static void Add(string request,object result)
        {
            // The first result stored for a request wins, and later Adds with the same key are
            // ignored instead of throwing.
            if (!ResultSet.ContainsKey(request))
            {
                ResultSet.Add(request,result);
            }
        }
        public static object Get(string request)
        {
            // Returns null on a miss, so a miss looks the same as a stored null.
            if (ResultSet.ContainsKey(request))
            {
                return ResultSet[request];
            }
            else
            {
                return null;
            }
        }
    }
}
