/*
 * Plain record pairing a user id string with a status and a date string.
 */
namespace talmeTro.DataModel
{
    public class AddUserInfo
    {
        public string Uid = "";
        public int Status=0;
        public string AddDate;
    }
}
