using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Tool.Common;
using Tool.Handler;
using Tool.MainForm;
using Tool.Models;
using Xunit;

namespace Tool.Tests
{
    public class UpdateCheckerTests
    {
        [Fact]
        public void A3SendsTheRecordAndAppliesTheRefusalOfTheStandIn()
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            UpdateChecker.Url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            var server = UpdateServer.Start(UpdateChecker.Url);
            try
            {
                GlobalValues.A19 = true;
                GlobalValues.A8 = new[] { "seed" };
                GlobalValues.A9 = new List<ItemRecord>();
                new UpdateChecker().A3("http://example.com/", 1);
                for (var i = 0; i < 100 && GlobalValues.A8 != null; i++) Thread.Sleep(100);
                // 此前已授权而答复说不再有效：授权种子与列表被清掉
                Assert.Null(GlobalValues.A8);
                Assert.Null(GlobalValues.A9);
            }
            finally
            {
                server.Close();
                GlobalValues.A19 = false;
            }
        }

        [Fact]
        public void ARevokedLicenceSetsTheFlagThatThePanelsAndTheEngineRead()
        {
            try
            {
                // 此前已注册，服务器答复不再有效
                new ReportResult { B = false }.ApplyState(new StatusSnapshot { B = true });
                Assert.True(GlobalValues.A15);
            }
            finally
            {
                GlobalValues.A15 = false;
            }
        }
    }
}
