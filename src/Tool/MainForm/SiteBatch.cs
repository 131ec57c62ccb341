using System.Collections.Generic;
using System.Windows.Forms;

namespace Tool.MainForm
{
    /// <summary>
    /// 整站批量下载第一步：输入多个网站，进入整站批量下载的设置
    /// </summary>
    internal class SiteBatch : UrlStep
    {
        public SiteBatch() : base("整站批量下载", true)
        {
        }

        protected override Control Next(List<string> urls) => new SiteBatchSetting(urls);
    }
}
