using System.Collections.Generic;
using System.Windows.Forms;

namespace Tool.MainForm
{
    /// <summary>
    /// 整站图片下载第一步：输入一个网址，进入整站图片下载的设置
    /// </summary>
    internal class SiteImage : UrlStep
    {
        public SiteImage() : base("整站图片下载", false)
        {
        }

        protected override Control Next(List<string> urls) => new SiteImageSetting(urls[0]);
    }
}
