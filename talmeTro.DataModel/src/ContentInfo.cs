/*
 * Two content records. ContentInfo keeps separate Sina and QQ ids, three picture URLs and a
 * DateTime send time. ContentInfo_Time names one platform and one picture, adds a status and memo,
 * and holds its send time as a string.
 */
using System;

namespace talmeTro.DataModel
{
    public class ContentInfo
    {
        public int Id;
        public string Content;
        public string Subject;
        public string Link;
        public string Keyword;
        public int UserId;
        public string Cidsina;
        public string Cidqq;
        public string PicUrl;
        public string PicUrlm;
        public string PicUrlb;
        public string CreateTime;
        public bool isTime;
        public DateTime SendTime;
    }
    public class ContentInfo_Time
    {
        public int Id;
        public string Content;
        public string Subject;
        public string Link;
        public string Keyword;
        public int UserId;
        public string Platform;
        public string PicUrl;

        public string SendTime;
        public int Status;
        public string Memo;
        public string CreateTime;
    }
}
