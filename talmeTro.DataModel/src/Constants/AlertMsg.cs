namespace talmeTro.DataModel.Constants
{
    /// <summary>
    /// 新私信提示
    /// </summary>
    public enum AlertMsg
    {
        Yes = 1,
        No
    }
}
