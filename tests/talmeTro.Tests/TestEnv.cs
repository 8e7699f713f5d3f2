using System;
using System.Linq;
using System.Threading;
using talmeTro.DataModel;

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

        /// <summary>The plug-in targets from the seed database, as MainForm copies them at first start.</summary>
        public static void SeedTargets()
        {
            foreach (TargetInfo t in DataCenter.Target.GetNewTargets())
                if (!DataCenter.Target.GetTargets().Any(x => x.Id == t.Id)) DataCenter.Target.AddTarget(t);
        }
    }
}
