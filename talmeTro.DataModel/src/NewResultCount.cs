/*
 * Accumulates a count of new results and raises an event each time the count grows.
 */
namespace talmeTro.DataModel
{
    public class NewResultCount
    {
        private static readonly object lokhelper = new object();
        public int Count;
        public event HasNewCountDelegate HasNewCountDelegate;
        public void Reset(int count)
        {
            lock (lokhelper)
            {
                // A nonzero value adds to the total and fires the event, while zero resets it. For
                // example, Reset(3) then Reset(2) gives 5, and Reset(0) gives 0.
                if (count != 0)
                {
                    this.Count = Count + count;
                    this.HasNewCountDelegate();
                }
                else
                {
                    this.Count = 0;
                }
            }
        }
    }
}
