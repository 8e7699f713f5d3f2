namespace talmeTro.DataModel
{
    public class SettingInfo
    {
        public static int UserId = 0;
        public static string CloseWin; // 关闭窗口=1 退出程序=2
        public static string AlertMsg; // 新私信 =1 无 =2
        public static string AlertNews; // 新信息 =1 无 =2
    }
}
