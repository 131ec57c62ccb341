using System.Net;
using RestSharp;
using Tool.Common;
using Tool.Models;

namespace Tool.Service
{
    /// <summary>
    /// HTTP 请求：UserAgent、Cookie、超时（秒），设置了代理时经代理地址请求
    /// </summary>
    internal static class HttpService
    {
        /// <summary>
        /// 超时（秒），由 ConcurrencyHandler.ApplySetting 按本次设置写入
        /// </summary>
        internal static int Timeout { get; set; } = 30;

        /// <summary>
        /// 按本次请求设置的 UserAgent 与 Cookie 获取页面
        /// </summary>
        internal static IRestResponse GetPage(string url, int retry)
        {
            return GetPage(url, RuntimeState.RequestModel?.UserAgent, RuntimeState.RequestModel?.Cookies, retry);
        }

        internal static IRestResponse GetPage(string url, string userAgent, string cookies, int retry)
        {
            var client = new RestClient(url.ToProxiedUrl()) { Timeout = Timeout * 1000 };
            if (!string.IsNullOrWhiteSpace(userAgent))
            {
                client.UserAgent = userAgent;
            }

            var request = new RestRequest(Method.GET);
            // RestSharp 会丢掉手设的 Cookie 头，按 "名=值; 名2=值2" 逐个加入请求的 Cookie
            foreach (var pair in (cookies ?? "").Split(';'))
            {
                var i = pair.IndexOf('=');
                if (i > 0)
                {
                    request.AddCookie(pair.Substring(0, i).Trim(), pair.Substring(i + 1).Trim());
                }
            }

            var res = client.Execute(request);
            // 只在未得到响应时重试
            if (res.ResponseStatus != ResponseStatus.Completed && retry > 0)
            {
                return GetPage(url, userAgent, cookies, retry - 1);
            }

            return res;
        }

        /// <summary>
        /// 下载脚本
        /// </summary>
        internal static IRestResponse GetScript(IDbObject item, int retry) => Get(item, retry);

        /// <summary>
        /// 下载图片、字体等文件
        /// </summary>
        internal static IRestResponse GetFile(IDbObject item, int retry) => Get(item, retry);

        /// <summary>
        /// 下载样式表
        /// </summary>
        internal static IRestResponse GetStyleSheet(IDbObject item) => Get(item, 0);

        /// <summary>
        /// 响应的状态码与类型记到下载项上，供记录失败与按类型命名
        /// </summary>
        private static IRestResponse Get(IDbObject item, int retry)
        {
            var res = GetPage(item.ObjectUrl, retry);
            item.HttpStatusCode = (int)res.StatusCode;
            item.ContentType = res.ContentType;
            return res;
        }
    }
}
