/*
 * Buffer of ResultInfo items that calls a subscriber on each add and again when Finish is called.
 */
using System.Collections.Generic;

namespace talmeTro.DataModel
{
    public class TempResultList
    {
        /// <summary>
        /// The lock is static, so adds, counts and clears on different instances also wait for each
        /// other.
        /// </summary>
        private static readonly object lokhelper = new object();
        private List<ResultInfo> list;
        public TempResultList()
        {
            list = new List<ResultInfo>();
        }
        public event AddDelegate AddDelegate;
        public event FinishDelegate FinishDelegate;
        public void Add(ResultInfo result)
        {
            lock (lokhelper)
            {
                list.Add(result);
                // The handler runs while the lock is held, so other threads block until it
                // returns.
                this.AddDelegate(result);
            }
        }
        public int GetCount()
        {
            lock (lokhelper)
            {
                return list.Count;
            }
        }
        public void Clear()
        {
            lock (lokhelper)
            {
                list.Clear();
            }
        }
        /// <summary>
        /// Returns the live list rather than a copy, and reading through it skips the lock.
        /// </summary>
        public List<ResultInfo> List
        {
            get
            {
                return list;
            }
        }
        public void Finish()
        {
            this.FinishDelegate();
        }
    }
}
