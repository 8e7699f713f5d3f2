namespace talmeTro.DataModel.Constants
{
    public enum AccessType
    {
        /// <summary>
        /// 数据库
        /// </summary>
        Database = 1,
        /// <summary>
        /// 缓存
        /// </summary>
        Memory = 2
    }
}
