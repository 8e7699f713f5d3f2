/*
 * Post record whose Id defaults to "0" and whose picture URLs default to empty.
 */
namespace talmeTro.DataModel
{
    public class WeiboInfo
    {
        public string Id = "0";
        public string PicUrl = "";
        public string PicUrlm = "";
        public string PicUrlb = "";
    }
}
