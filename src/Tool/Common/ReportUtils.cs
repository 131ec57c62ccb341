using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using DwrUtility;
using DwrUtility.Randoms;
using Tool.Models;

namespace Tool.Common
{
    internal class ReportUtils
    {
        //------------------------------
        internal static string ShowResultMessage(string title, List<Res> list)
        {
            // No results, or a single failed result, both give the same message; only a batch of
            // several writes a report file.
            string outText;
            var succ = list.Count(p => p.IsSuccess);
            if (list.Count == 0)
            {
                outText = StringTable.DecodedText38;
            }
            else if (list.Count == 1)
            {
                if (succ == 1)
                {
                    var tt = TextDecoderE.DecodedWpText.Split('|');
                    var dir = list[0].Dir;
                    // Assumes the decoded text holds at least one '|', otherwise tt[1] throws.
                    outText = tt[0] + Environment.NewLine + tt[1] + dir;
                    if (Directory.Exists(dir))
                    {
                        Shell.Open(dir);
                    }
                }
                else
                {
                    outText = StringTable.DecodedText38;
                }
            }
            else
            {

                var tt = TextDecoderE.DecodedWpText.Split('|');

                outText = tt[0] + Environment.NewLine + tt[1] + PathBuilder.BasePath;
                var gip = PathBuilder.FullPath;
                // Written as UTF-8 without a BOM, overwriting any earlier report at the same path.
                File.WriteAllText(gip, BuildReportText(title, list), new UTF8Encoding(false));
                if (File.Exists(gip))
                {
                    Shell.Open(gip);
                }
            }
            return outText;
        }
        //------------------------------
        internal static string BuildReportText(string title, List<Res> list)
        {
            var str = new StringBuilder();
            for (var i = 0; i < list.Count; i++)
            {
                var p = list[i];
                // Each site URL is used twice in its fragment, and the fragments are joined with
                // the closing text.
                var t = string.Join(TextCatalog.Closing, p.SiteUrls.Select(x => TextCatalog.Signature + x + TextCatalog.Salutation + x + TextCatalog.Reference).ToList());
                // Links to the file under Dir when it exists, otherwise to the folder itself.
                var gh = File.Exists(p.Dir + TextCatalog.Remark) ? p.Dir + TextCatalog.Remark : p.Dir;
                var xx = string.Empty;
                if (p.IsSuccess)
                {
                    xx = TextCatalog.Tagline + p.Dir + TextCatalog.Detail + gh + TextCatalog.Box;
                }
                // Rows are numbered from 1; failed rows get an extra marker and a different status
                // text.
                str.Append(
                    $"{TextCatalog.Keyword}{(p.IsSuccess ? "" : TextCatalog.Verdict)}{TextCatalog.Attribute}{i + 1}{TextCatalog.Umbrella}{t}{TextCatalog.Era}{xx}{TextCatalog.Kernel}{(p.IsSuccess ? TextCatalog.Layer : TextCatalog.Glossary)}{TextCatalog.Token}{p.Reason}{TextCatalog.Function}{p.CreateDate:yyyy/MM/dd HH:mm:ss}{TextCatalog.Unit}");
            }
            var ex = TextCatalog.Note;
            var succ = list.Count(p => p.IsSuccess);
            // The template placeholders take the title, the rows and the success and failure
            // counts, e.g. 7 results with 5 successes give 5 and 2.
            return ex.Replace(TextCatalog.Xref, title).Replace(TextCatalog.Form, str.ToString())
                .Replace(TextCatalog.Target, $"{TextCatalog.Queue}{succ}{TextCatalog.Context}{list.Count - succ}{TextCatalog.Journal}");
        }
        //------------------------------
        internal static string GetOutputPath()
        {
            return AppConfig.BaseDirectory + "\\" + StringTable.DecodedText22;
        }
        //------------------------------
        internal static int GetFileSizeKb(string p)
        {
            var finfo = new FileInfo(p);
            // The cast applies before the division, so files of 2 GB or more overflow; sizes round
            // down, e.g. 1500 bytes gives 1.
            return (int)finfo.Length / 1024;
        }
        //------------------------------
        internal static bool IsImageWithinLimits(string p)
        {
            if (p.IsWhiteSpace() || !File.Exists(p))
            {
                return false;
            }
            // Unreadable or non-image files throw from Bitmap and count as outside limits.
            try
            {
                // Read through managed IO, which maps backslash paths under MONO_IOMAP; GDI+ opens the path as given.
                var bitmap = new Bitmap(new MemoryStream(File.ReadAllBytes(p)));
                var ww = bitmap.Width;
                var hh = bitmap.Height;
                var ds = GetFileSizeKb(p);
                return IsImageWithinLimits(AppConfig.Widths, AppConfig.Heights, AppConfig.SizeKbRange, new[] { ww, hh, ds });
            }
            catch (Exception)
            {
                return false;
            }
        }
        //------------------------------
        internal static bool IsImageWithinLimits(int[] w, int[] h, int[] s, int[] whs)
        {
            // Each limit pair is an inclusive [min, max]; whs holds width, height and size in KB
            // in that order.
            if (w.Length != 2 || h.Length != 2 || s.Length != 2 || whs.Length != 3)
            {
                return false;
            }
            if (whs[0] < w[0] || whs[0] > w[1])
            {
                return false;
            }
            if (whs[1] < h[0] || whs[1] > h[1])
            {
                return false;
            }
            if (whs[2] < s[0] || whs[2] > s[1])
            {
                return false;
            }
            return true;
        }
        //------------------------------
        internal static int GetPercent(int v, int total)
        {
            if (v == 0 || total == 0)
            {
                return 0;
            }
            // Decimal division rounds to the nearest integer, e.g. 1 of 3 gives 33 and 2 of 3
            // gives 67.
            return Convert.ToInt32(v * 100m / total);
        }
        //------------------------------
        internal static List<UrlBatch> GetUrlBatches(List<string> urls, string batType)
        {
            var list = new List<UrlBatch>();
            // The first mode keeps all URLs in one batch, the second groups them by host, the
            // third makes one batch per URL; an unknown mode returns no batches.
            if (batType.IsEquals(PathConstants.FirstPath))
            {
                list.Add(new UrlBatch()
                {
                    Bu = urls
                });
            }
            else if (batType.IsEquals(PathConstants.SecondPath))
            {
                // new Uri throws on a relative or malformed URL.
                var batches = urls.Select(p => new KeyValue() { Key = p, Value = new Uri(p).Host })
                    .ToList().GroupBy(p => p.Value, (p, q) => new { p, q })
                    .Select(m => new UrlBatch() { Bu = m.q.Select(g => g.Key).ToList() }).ToList();
                list.AddRange(batches);
            }
            else if (batType.IsEquals(PathConstants.ThirdPath))
            {
                var batches = urls.Select(m => new UrlBatch() { Bu = new List<string>() { m } }).ToList();

                list.AddRange(batches);
            }
            return list;
        }
        //------------------------------
        internal static string GetConfigValue(string key)
        {
            return ConfigurationManager.AppSettings[key] ?? "";
        }
        //------------------------------
        internal static void SetConfigValue(string key, string value)
        {
            var config = ConfigurationManager.OpenExeConfiguration(Assembly.GetEntryAssembly()?.Location); ;
            var appSettings = (AppSettingsSection)config.GetSection(SecondaryStrings.SecondaryText01);
            // Remove then Add overwrites an existing key instead of throwing on a duplicate.
            appSettings.Settings.Remove(key);
            appSettings.Settings.Add(key, value);
            config.Save();
        }
        //------------------------------
        internal static string GetSiteDomain(string u)
        {
            var o = new Uri(u);
            var host = o.Host;
            var s = GetTopDomain(host);
            if (!s.IsWhiteSpace())
            {
                return s;
            }
            return ExtractTrailingDomain(host);
        }
        //------------------------------
        private static readonly List<string> TopDomainSuffixes = TextCatalog.Index.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        //------------------------------
        private static string GetTopDomain(string h)
        {
            foreach (var td in TopDomainSuffixes)
            {
                var p = h.LastIndexOf(td, StringComparison.OrdinalIgnoreCase);
                if (p <= -1)
                {
                    continue;
                }
                var labels = h.Split('.').ToList();
                // The suffix must equal one of the last two labels, so a match in the middle of
                // the host is ignored.
                var isOneOfLastTwoLabels = labels.Skip(labels.Count - 2).Take(2).ToList().Exists(q => ("." + q).IsEquals(td));
                if (!isOneOfLastTwoLabels)
                {
                    continue;
                }
                var h1 = h.Substring(0, p);
                var h2 = h.Substring(p, h.Length - p);
                // Keeps one label before the suffix, e.g. a.b.example.co with suffix ".co" gives
                // "example.co".
                return h1?.Split('.').LastOrDefault() + h2;
            }
            // Null tells GetSiteDomain to use the label-count fallback.
            return null;
        }
        //------------------------------
        internal static string ExtractTrailingDomain(string u)
        {
            var labels = u.Split('.').ToList();
            // With three labels, a short middle label such as "com" in x.com.cn keeps the whole
            // host.
            if (labels.Count <= 2)
            {
                return u;
            }
            if (labels.Count == 3)
            {
                if (labels[1].Length <= 3)
                {
                    return u;
                }
                return string.Join(".", labels.Skip(1).Take(2));
            }
            labels.Reverse();
            // With four or more labels, only the first label is dropped, e.g. a.b.c.d gives b.c.d.
            return string.Join(".", labels.Take(labels.Count - 1).Reverse());
        }
    }
}
