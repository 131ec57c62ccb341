/*
 * Records errors in two places: an in-memory list of caught exceptions and a log4net logger
 * configured from log4net.config in the program directory. Log adds a non-null exception to the
 * list before checking the log level.
 */
using log4net;
using System;
using System.Collections.Generic;

// 日志配置：程序目录下的 log4net.config
[assembly: log4net.Config.XmlConfigurator(ConfigFile = "log4net.config")]

namespace Tool.Common
{
    internal class ErrorLog
    {
        /// <summary>
        /// The logger name comes from StringTable.DecodedText23, so the configuration must define
        /// that logger for Fatal output to appear.
        /// </summary>
        static readonly ILog Loglog = LogManager.GetLogger(StringTable.DecodedText23);


        /// <summary>
        /// 错误记录回调
        /// </summary>
        /// <param name="message"></param>
        /// <param name="ex"></param>
        internal static void Log(object message, Exception ex = null)
        {
            // The exception is kept even when Fatal logging is disabled, so CaughtExceptions grows
            // independently of the log configuration.
            if (ex != null)
            {
                CaughtExceptions.Add(ex);
            }
            if (!Loglog.IsFatalEnabled)
            {
                return;
            }
            Loglog.Fatal(message, ex);
        }

        internal static List<Exception> CaughtExceptions = new List<Exception>();
    }
}
