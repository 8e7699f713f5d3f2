namespace talmeTro.DataModel.Constants
{
    /// <summary>
    /// 关闭窗口后
    /// </summary>
    public enum CloseWin
    {
        Hide = 1,
        Exit =2
    }
}
