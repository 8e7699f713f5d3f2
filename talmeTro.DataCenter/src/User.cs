/*
 * Reads and adds users through the data layer, holding one lock per call. There is no retry or
 * error handling, so failures, including a locked database, reach the caller as exceptions.
 */
using System.Collections.Generic;
using talmeTro.DataFactory;
using talmeTro.DataInterface;
using talmeTro.DataModel;

namespace talmeTro.DataCenter
{
    public class User
    {
        static readonly object lokhelper = new object();

        static IUser IUser = DataAccess.CreateUser();

        /// <summary>
        /// Target uses this list to apply target changes to every user's tasks.
        /// </summary>
        public static IList<UserInfo> GetUsers()
        {
            lock (lokhelper)
            {
                return IUser.GetUsers();
            }
        }

        public static UserInfo GetUser(int userId)
        {
            lock (lokhelper)
            {
                return IUser.GetUser(userId);
            }
        }

        public static bool AddUser(UserInfo user)
        {
            lock (lokhelper)
            {
                return IUser.AddUser(user);
            }
        }
    }
}
