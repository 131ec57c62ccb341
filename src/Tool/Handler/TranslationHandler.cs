using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json;
using Tool.Common;
using Tool.Models;

namespace Tool.Handler
{
    /// <summary>
    /// 英中翻译：按选项 H2 的版本（1/2/3 每秒翻译 1/10/100 个）翻译已生成的网页并写回
    /// </summary>
    internal static class TranslationHandler
    {
        /// <summary>
        /// 翻译服务地址（程序配置 appSettings 的 TranslateUrl）
        /// </summary>
        internal static string Url { get; set; } = ReportUtils.GetConfigValue("TranslateUrl");

        /// <summary>
        /// 每秒送翻译的文字个数，0 为不翻译
        /// </summary>
        internal static int Rate(int tier) => tier >= 1 && tier <= 3 ? (int)Math.Pow(10, tier - 1) : 0;

        private static DateTime _next = DateTime.MinValue;

        internal static void Translate(List<FileRecord> pages, Action<StatusMessage> report)
        {
            // 标准版[免费] 每秒 1 个；高级版、尊享版的速度要注册
            var tier = RuntimeState.AppConfig?.H2 ?? 0;
            var rate = Rate(AppState.A19 ? tier : Math.Min(tier, 1));
            if (rate == 0 || pages == null)
            {
                return;
            }
            var enc = RuntimeState.RequestModel.FileEncoding;
            var n = 0;
            foreach (var p in pages)
            {
                n++;
                var f = UrlHelper.GetSaveDirPath() + p.FilePath + p.FileName;
                if (!File.Exists(f))
                {
                    continue;
                }
                try
                {
                    // The file is written only after every text came back, so a failure keeps it as it was.
                    var html = TranslatePage(File.ReadAllText(f, enc), rate);
                    File.WriteAllText(f, html, enc);
                    report.Msg($"翻译页面 {n}/{pages.Count}: {p.FileName}");
                }
                catch (Exception e)
                {
                    ErrorLog.Log($"翻译失败: {f}", e);
                    report.Msg($"翻译失败 {n}/{pages.Count}: {p.FileName}");
                }
            }
        }

        private static string TranslatePage(string html, int rate)
        {
            var metas = TextTranslator.ExtractAttributeTexts(html);
            var texts = TextTranslator.ExtractTexts(ref html, out var map);
            var todo = TextTranslator.FilterUntranslated(texts);
            var src = todo.Select(p => p.DealText).Concat(metas.Select(p => HttpUtility.HtmlDecode(p.Cv))).ToList();
            var translated = Send(src, rate);
            var dict = new Dictionary<string, string>();
            for (var i = 0; i < todo.Count; i++)
            {
                dict[todo[i].DealText] = translated[i];
            }
            TextTranslator.ReplaceTexts(ref html, texts, map, v =>
                v.DealText != null && dict.TryGetValue(v.DealText, out var t)
                    ? v.RepText.Replace(v.OriginalText, HttpUtility.HtmlEncode(t))
                    : v.RepText);
            for (var i = 0; i < metas.Count; i++)
            {
                html = html.Replace(metas[i].Meta, metas[i].TranMeta.Replace("{0}", HttpUtility.HtmlAttributeEncode(translated[todo.Count + i])));
            }
            return html;
        }

        /// <summary>
        /// 按每秒 rate 个分批发送：POST 文字的 JSON 数组，回答同样长度的 JSON 数组
        /// </summary>
        private static List<string> Send(List<string> texts, int rate)
        {
            var results = new List<string>();
            for (var i = 0; i < texts.Count; i += rate)
            {
                var wait = _next - DateTime.Now;
                if (wait > TimeSpan.Zero)
                {
                    Thread.Sleep(wait);
                }
                _next = DateTime.Now.AddSeconds(1);
                var batch = texts.Skip(i).Take(rate).ToList();
                var req = (HttpWebRequest)WebRequest.Create(Url);
                req.Method = "POST";
                req.ContentType = "application/json; charset=utf-8";
                req.Timeout = req.ReadWriteTimeout = 30000;
                var body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(batch));
                using (var s = req.GetRequestStream())
                {
                    s.Write(body, 0, body.Length);
                }
                using (var res = req.GetResponse())
                using (var r = new StreamReader(res.GetResponseStream(), Encoding.UTF8))
                {
                    var got = JsonConvert.DeserializeObject<List<string>>(r.ReadToEnd());
                    if (got == null || got.Count != batch.Count)
                    {
                        throw new InvalidDataException("翻译服务的回答与所送文字数不符");
                    }
                    results.AddRange(got);
                }
            }
            return results;
        }
    }
}
