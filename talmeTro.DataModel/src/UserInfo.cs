/*
 * Plain user profile record, where LastLoginTime is stored as a string rather than a date.
 */
namespace talmeTro.DataModel
{
    public class UserInfo
    {
        public int UserId;
        public string UserName;
        public string Photo;
        public int KwCount;
        public string City;
        public string Sex;
        public string LastLoginTime;
    }
}
