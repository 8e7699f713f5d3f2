/*
 * String constants naming two text encodings, gbk and utf8.
 */
namespace talmeTro.DataModel.Constants
{
    public class EncodeMode
    {
        public const string GBK = "gbk";
        public const string UTF8 = "utf8";
    }
}
