/*
 * Target user's id, name and screen name, plus a start index that defaults to zero.
 */
namespace talmeTro.DataModel
{
    public class TargetUserInfo
    {
        public string Uid = "";
        public string Uname = "";
        public string Uscreen = "";
        public int StartIndex = 0;
    }
}
