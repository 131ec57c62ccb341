using System.Collections.Generic;
using System.Windows.Forms;

namespace Tool.MainForm
{
    /// <summary>
    /// 网页批量下载第一步：输入多个网页，进入网页批量下载的设置
    /// </summary>
    internal class PageBatch : UrlStep
    {
        public PageBatch() : base("网页批量下载", true)
        {
        }

        protected override Control Next(List<string> urls) => new PageBatchSetting(urls);
    }
}
