/*
 * Holds one user's keyword with its status, hidden flag and new-result count.
 */
namespace talmeTro.DataModel
{
    public class KeywordInfo
    {
        public string Name;
        public byte Status;
        public int UserId;
        public int NewCount;
        public byte Hidden;
    }
}
