using System;
using System.Collections.Generic;
using Tool.Models;

namespace Tool.Common
{
    /// <summary>
    /// 进程内的授权与运行状态（AppState、Gv 为其别名）
    /// </summary>
    internal static class GlobalValues
    {
        internal static string A1 { get; set; }
        internal static string A2 { get; set; }
        /// <summary>
        /// 机器码
        /// </summary>
        internal static string A7 { get; set; }
        /// <summary>
        /// 授权种子
        /// </summary>
        internal static string[] A8 { get; set; }
        /// <summary>
        /// 授权列表
        /// </summary>
        internal static List<ItemRecord> A9 { get; set; }
        /// <summary>
        /// 版本（IndexedNumbers.NumberSlot7 为已授权版）
        /// </summary>
        internal static int A10 { get; set; }
        /// <summary>
        /// 记录过的最大时间（Ticks）
        /// </summary>
        internal static long A11 { get; set; }
        /// <summary>
        /// 授权已撤销
        /// </summary>
        internal static bool A15 { get; set; }
        /// <summary>
        /// 试用结束时间
        /// </summary>
        internal static DateTime A17 { get; set; }
        /// <summary>
        /// 已授权
        /// </summary>
        internal static bool A19 { get; set; }
        internal static string[] ValueKeys { get; set; }
        /// <summary>
        /// 经本机代理取页面时的代理编号（端口）；为空时直接请求
        /// </summary>
        internal static int? ProxyId { get; set; }
        /// <summary>
        /// 读页面时允许按设置解码实体
        /// </summary>
        internal static bool HandleSpecialCharacterForOld { get; set; } = true;
        /// <summary>
        /// 授权库：A5 目录，A3、A4 两个库文件，A6 A3 的密码；A21 授权库中的数
        /// </summary>
        internal static string A3 { get; set; }
        internal static string A4 { get; set; }
        internal static string A5 { get; set; }
        internal static string A6 { get; set; }
        internal static int A21 { get; set; }
        /// <summary>
        /// 本次下载的深度与页数；A22 整站批量下载中第几个站点（从 1 起）
        /// </summary>
        internal static int A13 { get; set; }
        internal static int A14 { get; set; }
        internal static int A22 { get; set; }
        /// <summary>
        /// 不为 false 时保存所有页面的图片，为 false 时按系统设置 J1
        /// </summary>
        internal static bool? A23 { get; set; }
    }
}
