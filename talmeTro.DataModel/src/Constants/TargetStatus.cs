namespace talmeTro.DataModel.Constants
{
    /// <summary>
    /// 底层搜索状态
    /// </summary>
    public enum TargetStatus
    {
        /// <summary>
        /// 所有
        /// </summary>
        All = -1,
        Close = 0,
        Open = 1
    }
}
