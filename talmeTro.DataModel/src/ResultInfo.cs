/*
 * Holds one collected result; SaveResult in the task base treats a matching UserId and Subject as
 * already stored.
 */
namespace talmeTro.DataModel
{
    public class ResultInfo
    {
        public int Id;
        public string Subject;
        public string Link;
        public string NewsDate;
        public string CreateDate;
        public string Target;
        public int UserId;
        public string Keyword;
        public string Type;
        public string Source;
    }
}
