using System.Collections.Generic;

namespace Tool.Models
{
    /// <summary>
    /// 界面填写的下载设置，按网址保存（SettingStore）
    /// </summary>
    internal class PanelSetting
    {
        public List<string> Url { get; set; } = new List<string>();
        public string Domain { get; set; }
        public string IncludeUrl { get; set; }
        public string ExpUrl { get; set; }
        public int Depth { get; set; }
        public int Pn { get; set; }
        public bool Cds { get; set; }
        public bool St { get; set; }
        public string Cookie { get; set; }
        public string UserAgent { get; set; }
        public string UserAgentSelected { get; set; }
        public string Encoding { get; set; }
        public bool ToOutSite { get; set; }
        public bool IsDf { get; set; }
        public int To { get; set; }
        public bool Fpc { get; set; }
        public int FpcSec { get; set; }
        public string Bat { get; set; }
        public string DirPath { get; set; }
        public int WidthFrom { get; set; }
        public int WidthTo { get; set; }
        public int HeightFrom { get; set; }
        public int HeightTo { get; set; }
        public int SizeFrom { get; set; }
        public int SizeTo { get; set; }
        public bool Dbg { get; set; }
    }
}
