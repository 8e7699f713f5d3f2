/*
 * Entry point: sets up visual styles and runs the message loop on the Loading form with the
 * command-line arguments; the static fields are process-wide flags that other forms read, such as
 * netError, which the login page checks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using talmeTro.DataModel;

namespace talmeTro
{
    static class Program
    {
        public static bool netError = false;//联网失败=ture
        public static bool isFirstUse = false;//是否是首次使用=ture
        public static string currentVersion;//当前版本
        public static List<DateTime> selectTimeList = new List<DateTime>();

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Loading(args));
        }
    }
}
