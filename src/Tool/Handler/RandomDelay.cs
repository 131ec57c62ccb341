using System;
using Tool.Common;

namespace Tool.Handler
{
    /// <summary>
    /// 默认限制辅助类
    /// </summary>
    internal class RandomDelay
    {
        /// <summary>
        ///随机数
        /// </summary>
        private static readonly Random Rd = new Random();

        /// <summary>
        /// 深度
        /// </summary>
        internal static int FixedDelay { get; } = DeviceMode.I + DeviceMode.O;

        /// <summary>
        /// 数量
        /// </summary>
        internal static int RandomWaitTime => Rd.Next(int.Parse(Constants.Xr), int.Parse(Constants.Yc) * DeviceMode.O);
    }
}
