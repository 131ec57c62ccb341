using System;
using System.Diagnostics;

namespace Tool.Common
{
    /// <summary>
    /// 用系统的文件管理器或浏览器打开目录或文件（Mono 下交给 xdg-open）；打不开时只记日志
    /// </summary>
    internal static class Shell
    {
        internal static void Open(string path)
        {
            try
            {
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    Process.Start("xdg-open", "\"" + path.Replace('\\', '/') + "\"");
                }
                else
                {
                    Process.Start(path);
                }
            }
            catch (Exception e)
            {
                ErrorLog.Log(path, e);
            }
        }
    }
}
