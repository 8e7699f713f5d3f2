/*
 * Passes follower and target-user operations straight to the data layer without locking, retrying
 * or catching errors, so exceptions reach the caller. InsertAddUser is the one method with its own
 * logic. It looks the user up first, then either inserts a new record or updates the status of the
 * existing one.
 */
using System.Collections.Generic;
using talmeTro.DataFactory;
using talmeTro.DataModel;

namespace talmeTro.DataCenter
{
    public class Fans
    {
        static readonly object lokhelper = new object();

        static DataInterface.IFans IFans = DataAccess.CreateFans();

        public static IList<TargetUserInfo> GetTargetUsers(string plat, int rows, int userId)
        {
            return IFans.GetTargetUsers(plat, rows, userId);
        }

        public static TargetUserInfo GetTargetUser(string plat, string uid, int userId)
        {
            return IFans.GetTargetUser(plat, uid, userId);
        }

        public static bool AddTargetUser(string uid, string uname, string uscreen, int startIndex, string plat, int userId)
        {
            return IFans.AddTargetUser(uid, uname, uscreen, startIndex, plat, userId);
        }

        public static IList<AddUserInfo> GetAddUsers(string plat, int status, int days, int userId)
        {
            return IFans.GetAddUsers(plat, status, days, userId);
        }

        public static bool DelAddUser(string plat, string uid, int userId)
        {
            return IFans.DelAddUser(plat, uid, userId);
        }

        public static AddUserInfo GetAddUser(string plat, string uid, int userId)
        {
            return IFans.GetAddUser(plat, uid, userId);
        }

        /// <summary>
        /// An empty Uid on the looked-up record selects an insert. Any other Uid updates the stored
        /// status instead, so calling this twice for the same user leaves one record.
        /// </summary>
        public static bool InsertAddUser(string plat, string uid, int status, int userId)
        {
            AddUserInfo info = GetAddUser(plat, uid, userId);
            if (info.Uid == "")
            {
                return IFans.InsertAddUser(plat, uid, status, userId);
            }
            else
            {
                return IFans.UpdateAddUser(plat, uid, status, userId);
            }
        }

        public static bool UpdateAddUser(string plat, string uid, int status, int userId)
        {
            return IFans.UpdateAddUser(plat, uid, status, userId);
        }
    }
}
