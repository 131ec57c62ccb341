using System;
using System.IO;
using Tool.Common;
using Tool.DataAccess;
using Tool.Handler;
using Tool.MainForm;
using Tool.MainForm.Entity;
using Tool.Models;
using Xunit;

namespace Tool.Tests
{
    public class ClearDataTests
    {
        [Fact]
        public void EachChoiceRemovesOnlyItsOwnKind()
        {
            var root = Path.Combine(Path.GetTempPath(), "clear-" + Guid.NewGuid().ToString("N"));
            AppConfig.BaseDirectory = AppConfig.D6 = root;
            var temp = AppConfig.BaseDirectoryWithSlash + StringTable.DecodedText24 + "/site_a/";
            var site = ReportUtils.GetOutputPath() + "/site_a/";
            Directory.CreateDirectory(temp);
            Directory.CreateDirectory(site);
            File.WriteAllText(temp + "temp.db", "x");
            File.WriteAllText(site + "index.html", "x");
            new SettingsDataAccess<SpecialTagSet>().Save(new SpecialTagSet());
            SettingStore.Save(new PanelSetting(), "http://a/");
            // xunit runs without its own AppDomain here (xunit.runner.json), so the program's log4net.config is read from the test folder
            log4net.Config.XmlConfigurator.Configure(new FileInfo(Path.Combine(Path.GetDirectoryName(typeof(ClearDataTests).Assembly.Location), "log4net.config")));
            ErrorLog.Log("clear");

            Assert.StartsWith("日志", Assert.Single(ClearData.Clear(new ClearModel { Logs = true })));
            Assert.True(File.Exists(temp + "temp.db") && File.Exists(site + "index.html"));
            Assert.Equal(new[] { "临时文件 1 个文件" }, ClearData.Clear(new ClearModel { Temp = true }));
            Assert.True(File.Exists(site + "index.html") && !Directory.Exists(temp));
            Assert.Equal(new[] { "已下载网站 1 个文件" }, ClearData.Clear(new ClearModel { Website = true }));
            Assert.NotNull(SettingStore.Load<PanelSetting>("http://a/"));
            Assert.Equal(new[] { "设置 2 项" }, ClearData.Clear(new ClearModel { Setting = true }));
            Assert.Null(SettingStore.Load<PanelSetting>("http://a/"));
        }
    }
}
