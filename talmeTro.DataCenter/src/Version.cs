/*
 * Returns the store's current version strings, read under a lock with no retry or error handling,
 * so exceptions reach the caller.
 */
using talmeTro.DataFactory;

namespace talmeTro.DataCenter
{
    public class Version
    {
        static readonly object lokhelper = new object();

        static DataInterface.IVersion IVersion = DataAccess.CreateVersion();

        public static string[] GetCurrent()
        {
            lock (lokhelper)
            {
                return IVersion.GetCurrent();
            }
        }
    }
}
