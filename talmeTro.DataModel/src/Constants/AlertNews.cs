namespace talmeTro.DataModel.Constants
{
    /// <summary>
    /// 新信息提示
    /// </summary>
    public enum AlertNews
    {
        Yes = 1,
        No = 2
    }
}
