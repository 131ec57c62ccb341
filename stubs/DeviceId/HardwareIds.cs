// Stand-in for DeviceId 5's AddProcessorId / AddMotherboardSerialNumber, which DeviceId 6 moved to
// Windows-only packages not served here: reads the processor id and the board serial this machine
// offers (WMI on Windows, /proc and /sys elsewhere); a value that can't be read is left empty.
using System;
using System.IO;
using System.Linq;
using DeviceId.Components;

namespace DeviceId
{
    public static class HardwareIdExtensions
    {
        public static DeviceIdBuilder AddProcessorId(this DeviceIdBuilder builder) =>
            builder.AddComponent("ProcessorId", new DeviceIdComponent(() => IsWindows ? Wmi("Win32_Processor", "ProcessorId") : CpuInfo()));

        public static DeviceIdBuilder AddMotherboardSerialNumber(this DeviceIdBuilder builder) =>
            builder.AddComponent("MotherboardSerialNumber", new DeviceIdComponent(() => IsWindows ? Wmi("Win32_BaseBoard", "SerialNumber") : ReadFile("/sys/class/dmi/id/board_serial")));

        private static bool IsWindows => Environment.OSVersion.Platform == PlatformID.Win32NT;

        private static string Wmi(string cls, string property)
        {
            try
            {
                using (var searcher = new System.Management.ManagementObjectSearcher("SELECT " + property + " FROM " + cls))
                {
                    foreach (var o in searcher.Get()) return o[property]?.ToString().Trim();
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// 处理器的厂商、型号、步进与序列号（有的话）
        /// </summary>
        private static string CpuInfo()
        {
            var text = ReadFile("/proc/cpuinfo");
            if (text == null) return null;
            var keys = new[] { "vendor_id", "cpu family", "model", "stepping", "Serial", "CPU implementer", "CPU part" };
            var lines = text.Split('\n').Select(l => l.Split(new[] { ':' }, 2)).Where(p => p.Length == 2 && keys.Contains(p[0].Trim()))
                .Select(p => p[0].Trim() + "=" + p[1].Trim()).Distinct();
            return string.Join(";", lines);
        }

        private static string ReadFile(string path)
        {
            try
            {
                return File.Exists(path) ? File.ReadAllText(path).Trim() : null;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
