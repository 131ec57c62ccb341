using System.Collections.Generic;
using System.Windows.Forms;

namespace Tool.MainForm
{
    /// <summary>
    /// 整站下载第一步：输入一个网址，进入整站下载的设置
    /// </summary>
    internal class Main : UrlStep
    {
        public Main() : base("整站下载", false)
        {
        }

        protected override Control Next(List<string> urls) => new Setting(urls[0]);
    }
}
