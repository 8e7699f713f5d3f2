/*
 * Reads, sets and adds a user's settings record, holding one lock per call. Get and Set let any
 * exception reach the caller. Add catches every exception and reports it as false, without
 * logging.
 */
using talmeTro.DataFactory;

namespace talmeTro.DataCenter
{
    public class Setting
    {
        static readonly object lokhelper = new object();

        static DataInterface.ISetting ISetting = DataAccess.CreateSetting();

        public static bool GetMySetting(int userId)
        {
            lock (lokhelper)
            {
                return ISetting.GetMySetting(userId);
            }
        }

        public static bool SetMySetting(int userId)
        {
            lock (lokhelper)
            {
                return ISetting.SetMySetting(userId);
            }
        }

        public static bool AddMySetting(int userId)
        {
            bool isok;
            try
            {
                lock (lokhelper)
                {
                    isok = ISetting.AddMySetting(userId);
                }
            }
            catch
            {
                // Any failure, including a locked database, becomes false with no retry.
                isok = false;
            }
            return isok;
        }
    }
}
