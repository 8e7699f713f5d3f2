using System;
using System.Threading;

namespace talmeTro.Tests
{
    static class TestEnv
    {
        static int next = (int)(DateTime.Now.Ticks % 100000) * 10;

        /// <summary>A user id that no earlier run used, so each test has its own databases.</summary>
        public static int NewUser()
        {
            int id = Interlocked.Increment(ref next);
            DataModel.CurrentUser.UserId = id;
            return id;
        }
    }
}
