using System;
using Tool.Common;
using Tool.Models;

namespace Tool.Handler
{
    /// <summary>
    /// 辅助处理
    /// </summary>
    internal class DelayPolicy
    {

        /// <summary>
        /// 最大下载数量
        /// </summary>
        internal static Func<int, int> WaitTimeSelector = ps => IsCustomConfig ? ps : RandomDelay.RandomWaitTime;

        /// <summary>
        /// 最大下载层数
        /// </summary>
        internal static Func<int, int> PageCountSelector = ps => IsCustomConfig ? ps : RandomDelay.FixedDelay;

        /// <summary>
        /// 是否使用自定义的配置
        /// </summary>
        private static bool IsCustomConfig => AppState.A10 == DeviceMode.I && AppState.A8 != null && AppState.A8.Length > DeviceMode.U && AppState.A9 != null && AppState.A9.Count > DeviceMode.U;
    }
}
