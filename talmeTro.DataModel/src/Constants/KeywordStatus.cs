namespace talmeTro.DataModel.Constants
{
    /// <summary>
    /// 关键词状态
    /// </summary>
    public enum KeywordStatus
    {
        /// <summary>
        /// 所有
        /// </summary>
        All = -1,
        Close = 0,
        Open = 1
    }
}
