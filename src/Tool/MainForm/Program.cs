using System;
using System.Windows.Forms;
using Tool.Common;
using Tool.DataAccess;
using Tool.Handler;
using Tool.Models;

namespace Tool.MainForm
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // 授权状态：读程序目录下的两个授权库，再校验
            AppConfig.D6 = AppConfig.BaseDirectory;
            AppStateInitializer.Initialize();
            KeyLoader.All();
            LicenseGate.Validate();
            // 载入保存的选项，下载时读取
            RuntimeState.AppConfig = new SettingsDataAccess<SpecialTagSet>().Get();
            Application.Run(new MainWindow());
        }
    }
}
