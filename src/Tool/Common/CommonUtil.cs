/*
 * Static extension helpers shared across the tool: string and URL comparison that follows the
 * case-sensitivity setting in RuntimeState.AppConfig, MD5 hashing of files and strings, link
 * rewriting in HTML, and a cached download loop. Link rewriting runs in two phases: ReplaceLinkCss
 * swaps each old href for a random token and records the new href, and ReplaceBack later swaps the
 * tokens for the new hrefs. ReplaceLink shares RuntimeState.HostSet under a lock, so a
 * page-and-href pair is rewritten only while it is absent from that set. ForEachTask reads the
 * temp-file and error records in RuntimeState.ReadWriteModel, reuses or skips known URLs,
 * downloads the rest through a caller delegate into the folder from ToTempPath, and then writes
 * new success and error records back.
 */
using DeviceId;
using DwrUtility;
using DwrUtility.Lists;
using DwrUtility.TaskExt;
using ExCSS;
using HtmlAgilityPack;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Tool.Models;

namespace Tool.Common
{
    internal static class CommonUtil
    {
        #region 公用

        /// <summary>
        /// Null becomes an empty string, so callers can compare the result without a null check.
        /// When analysis is not case-sensitive, the text is lowered with ToLower(), which uses the
        /// current culture.
        /// </summary>
        internal static string ToLowerIfCaseInsensitive(this string u)
        {
            if (u == null)
            {
                return "";
            }
            return RuntimeState.AppConfig.IsAnalyseCaseSensitive ? u : u.ToLower();
        }

        /// <summary>
        /// A null report delegate makes this a no-op, so callers may pass null when no progress is
        /// wanted.
        /// </summary>
        internal static void Msg(this Action<StatusMessage> report, string msg)
        {
            report?.Invoke(new StatusMessage { Message = msg });
        }

        internal static string TrimTrailingSlash(this string s)
        {
            return s.TrimEndSlash();
        }

        /// <summary>
        /// With a proxy id set, the URL is form-encoded and placed inside the three '|'-separated
        /// parts of SecondaryText11: part one, then the proxy id, part two, the encoded URL and
        /// part three, all prefixed with TextCache.Text43. SecondaryText11 must split into at least
        /// three parts, or the indexing throws. Without a proxy id the input is returned unchanged.
        /// </summary>
        internal static string ToProxiedUrl(this string u)
        {
            if (GlobalValues.ProxyId.HasValue)
            {
                var en = System.Web.HttpUtility.UrlEncode(u);
                var sns = SecondaryStrings.SecondaryText11.Split('|');
                var un = String.Format("{0}{1}{2}{3}{4}", sns[0], GlobalValues.ProxyId, sns[1], en, sns[2]);
                return (TextCache.Text43 + un);
            }
            return u;
        }

        /// <summary>
        /// Two nulls count as equal and a single null as unequal; otherwise the comparison is
        /// ordinal and ignores case, whatever the app's case setting.
        /// </summary>
        internal static bool IsEqual(this string str, string str2)
        {
            if (str == null && str2 == null)
            {
                return true;
            }

            if (str == null || str2 == null)
            {
                return false;
            }

            return string.Equals(str, str2, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Null handling matches IsEqual, but case matters when IsAnalyseCaseSensitive is on, and
        /// then an exact ordinal == decides.
        /// </summary>
        internal static bool IsEqualUrl(this string str, string str2)
        {
            if (str == null && str2 == null)
            {
                return true;
            }

            if (str == null || str2 == null)
            {
                return false;
            }
            if (RuntimeState.AppConfig.IsAnalyseCaseSensitive)
            {
                return str == str2;
            }
            return string.Equals(str, str2, StringComparison.OrdinalIgnoreCase);
        }

        internal static SqlGuid ToSqlGui(this Guid id)
        {
            return id.ToSqlGuid();
        }

        #endregion 公用

        #region url md5

        internal static bool IsBase64Img(this string src)
        {
            return UrlHelper.IsBase64Content(src);
        }

        /// <summary>
        /// Holds the result of the one-time check in ComputeFileMd5; it stays null until the first
        /// call.
        /// </summary>
        private static bool? IsR { get; set; } = null;

        /// <summary>
        /// Returns the lowercase hex MD5 of a file's bytes, or the MD5 of the text itself when no
        /// file exists at that path. Blank names and failures give null. An IOException is retried
        /// after 500 ms: the first call uses tryNumber 1, the retries use 2 and 3, and an
        /// IOException at 3 returns null, so there are at most three attempts.
        /// </summary>
        internal static string ComputeFileMd5(this string fileName, int tryNumber = 1)
        {
            // The check runs only while IsR has no value, and its outcome then stays in IsR for
            // later calls. IsR is set to true first and becomes false only when A10 equals
            // NumberSlot7 and either A15 is set or the two slices below differ.
            if (!IsR.HasValue)
            {
                IsR = true;
                if (GlobalValues.A10 == IndexedNumbers.NumberSlot7)
                {
                    if (GlobalValues.A15)
                    {
                        IsR = false;
                    }
                    else
                    {
                        var qs = GlobalValues.A8;
                        // Ordering by the SqlGuid form follows SQL Server's byte order for guids,
                        // not the order of their string form, so this order decides which element
                        // is taken at index NumberSlot5.
                        var bs = GlobalValues.A9.OrderBy(p => p.Id.ToSqlGuid()).ToList();
                        // A slice of one A8 entry is compared with a slice of the chosen id's
                        // string form. Both start/length pairs come from IndexedNumbers and must
                        // lie within their strings, because this comparison sits outside any try
                        // block.
                        if (qs[IndexedNumbers.NumberSlot5 + IndexedNumbers.NumberSlot2].Substring(IndexedNumbers.NumberSlot6, IndexedNumbers.NumberSlot7)
                            != bs[IndexedNumbers.NumberSlot5].Id.ToString().Substring(IndexedNumbers.NumberSlot9, IndexedNumbers.NumberSlot7))
                        {
                            IsR = false;
                        }
                    }
                }

                // A failed check logs DecodedText04 and makes this call return null before any
                // file is opened.
                if (!IsR.Value)
                {
                    ErrorLog.Log(ResourceStrings.DecodedText04, null);
                    return null;
                }
            }

            if (string.IsNullOrWhiteSpace(fileName))
                return null;
            // A value that is not an existing file path, such as a URL, is hashed as text, so
            // every non-blank input still gets a key.
            if (!File.Exists(fileName))
            {
                return fileName.ComputeStringMd5();
            }

            try
            {
                // The file is opened read-only with FileShare.Read. Other readers may keep it
                // open, but a process still writing to it causes the IOException that the retry
                // below handles.
                var md5 = new MD5CryptoServiceProvider();
                byte[] retVal;
                using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                    retVal = md5.ComputeHash(fs);
                var sb = new StringBuilder();
                foreach (var t in retVal)
                {
                    sb.Append(t.ToString("x2"));
                }
                return sb.ToString();
            }
            catch (IOException)
            {
                // Trace: tryNumber 1 fails, sleeps and recurses with 2; 2 fails and recurses with
                // 3; at 3 the condition 3 > 2 holds and null is returned.
                if (tryNumber > 2)
                {
                    return null;
                }
                Thread.Sleep(500);
                tryNumber++;
                return fileName.ComputeFileMd5(tryNumber);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Blank or whitespace-only text gives null rather than a hash. Bytes are taken with
        /// Encoding.Default, so non-ASCII text can hash differently on machines whose default
        /// encoding differs.
        /// </summary>
        internal static string ComputeStringMd5(this string content)
        {
            if (string.IsNullOrWhiteSpace(content))
                return null;

            try
            {
                var ms = new MemoryStream(Encoding.Default.GetBytes(content));
                var md5 = new MD5CryptoServiceProvider();
                var retVal = md5.ComputeHash(ms);

                var sb = new StringBuilder();
                foreach (var t in retVal)
                {
                    sb.Append(t.ToString("x2"));
                }
                return sb.ToString();
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion url md5

        #region html url replace

        /// <summary>
        /// Swaps a URL for a unique token made of the Text09 prefix and a 32-digit hex guid, and
        /// adds the pair to placeholders so the URL can be restored later. Blank values and values
        /// that already start with the prefix, ignoring case, come back unchanged, so a value is
        /// never wrapped twice. placeholders must not be null.
        /// </summary>
        internal static string AddMap(this string newUrl, List<LinkPlaceholder> placeholders)
        {
            if (newUrl.IsWhiteSpace() || newUrl.IsStartsWith(TextCache.Text09))
            {
                return newUrl;
            }
            var m = new LinkPlaceholder
            {
                A = newUrl,
                B = $"{TextCache.Text09}{Guid.NewGuid():N}"
            };
            placeholders.Add(m);
            return m.B;
        }

        /// <summary>
        /// Returns the content with each old href replaced by a random 32-character token, and Mums
        /// listing each token with its new href. Because new hrefs enter the HTML only in
        /// ReplaceBack, a new href can never be matched by a later, shorter old href. Blank content
        /// or an empty list gives the content unchanged with an empty Mums.
        /// </summary>
        internal static HtmlWithLinks ReplaceLinkCss(this string content, List<LinkRewrite> list)
        {
            if (content.IsWhiteSpace() || list == null || list.Count == 0)
                return new HtmlWithLinks { Html = content, Mums = new List<LinkPlaceholder>() };
            // Duplicate pairs are dropped, ignoring case. Hrefs of four characters or fewer are
            // skipped so that very short strings do not match inside unrelated text. The list is
            // sorted longest first, so a href that contains another is replaced first. For
            // example, "../img/a.png" is handled before "img/a.png", and the shorter match cannot
            // cut into the longer one.
            var d = list.ToDist(((p, q) => string.Equals(p.OldHref, q.OldHref, StringComparison.OrdinalIgnoreCase)
                                          && string.Equals(p.NewHref, q.NewHref, StringComparison.OrdinalIgnoreCase))).Where(p => !p.OldHref.IsWhiteSpace() && p.OldHref.Length > 4).OrderByDescending(p => p.OldHref.Length).ToList();
            var replaceHtmlPair = new List<LinkPlaceholder>();
            foreach (var l in d)
            {
                // A pair whose old and new href are exactly equal needs no change, so no token is
                // made for it.
                if (l.OldHref == l.NewHref)
                    continue;
                var randomHtmlStr = Guid.NewGuid().ToString("N");
                // ReplaceLink returns the content untouched when this page and href were already
                // seen in HostSet. The token pair is still recorded; replacing a token that is not
                // in the HTML changes nothing.
                content = content.ReplaceLink(l.OldHref, randomHtmlStr, l.ObjId);

                replaceHtmlPair.Add(new LinkPlaceholder
                {
                    A = l.NewHref,
                    B = randomHtmlStr
                });
            }
            return new HtmlWithLinks
            {
                Html = content,
                Mums = replaceHtmlPair
            };
        }

        /// <summary>
        /// Each token in Mums is replaced by its stored href, in list order. Null input gives null,
        /// and blank HTML or an empty Mums returns the HTML as is.
        /// </summary>
        internal static string ReplaceBack(this HtmlWithLinks htmlWithLinks)
        {
            if (htmlWithLinks == null)
            {
                return null;
            }

            return (htmlWithLinks.Html.IsWhiteSpace() || htmlWithLinks.Mums == null || htmlWithLinks.Mums.Count == 0)
                ? htmlWithLinks.Html
                : htmlWithLinks.Mums.Aggregate(htmlWithLinks.Html, (c, pair) => c.Replace(pair.B, pair.A));
        }

        /// <summary>
        /// Serialises the check-then-add on RuntimeState.HostSet in ReplaceLink, so two callers
        /// cannot both claim the same page-and-href key.
        /// </summary>
        private static readonly object HostSetLock = new object();

        /// <summary>
        /// The key is the page guid and old href joined by '_'. If HostSet already holds it,
        /// ignoring case, the content comes back unchanged, so each href is rewritten once per page
        /// id. Otherwise every occurrence is replaced and the old fragment is kept: with oldHref
        /// "a.html#top" and newHref T, "a.html#top" becomes "T#top". A blank oldHref returns the
        /// content, and null content or a null newHref is treated as empty.
        /// </summary>
        internal static string ReplaceLink(this string content, string oldHref, string newHref, Guid pageGuid)
        {
            if (string.IsNullOrWhiteSpace(oldHref))
                return content;
            if (content == null)
                content = "";
            if (newHref == null)
                newHref = "";
            var gOld = $"{pageGuid}_{oldHref}";
            lock (HostSetLock)
            {
                if (RuntimeState.HostSet.Contains(gOld, ComparerOptions.IgnoreCaseComparer))
                {
                    return content;
                }
                RuntimeState.HostSet.Add(gOld);
            }
            var hashTag = oldHref.GetUrlHashTag();
            return content.Replace(AddNo(oldHref), AddNo(newHref + hashTag));
        }

        private static string AddNo(string value, string hashTag = "")
        {
            return $"{value}{hashTag}";
        }

        #endregion html url replace

        #region url helper
        /// <summary>
        /// Blank input always gives false, even for an empty prefix; the prefix test is ordinal and
        /// ignores case.
        /// </summary>
        internal static bool IsStartsWith(this string input, string start)
        {
            if (input.IsWhiteSpace()) return false;
            return input.StartsWith(start, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// True when the URL starts with either of the two StringTable prefixes, ignoring case;
        /// blank input gives false.
        /// </summary>
        internal static bool IsHttpUrl(this string url)
        {
            if (url.IsWhiteSpace()) return false;
            return url.IsStartsWith(StringTable.DecodedText47) ||
                   url.IsStartsWith(StringTable.DecodedText46);
        }

        /// <summary>
        /// Unlike IsEqual, two nulls give false here. Otherwise this is an ordinal,
        /// case-insensitive substring test.
        /// </summary>
        internal static bool IsContain(this string src, string val)
        {
            if (src == null && val == null)
            {
                return false;
            }

            if (src == null || val == null)
            {
                return false;
            }
            return src.IndexOf(val, StringComparison.OrdinalIgnoreCase) > -1;
        }

        /// <summary>
        /// Returns "#" plus the text between the first and second '#', or "" when there is no '#'.
        /// For example, "a#b#c" gives "#b", and null gives "".
        /// </summary>
        internal static string GetUrlHashTag(this string url)
        {
            if (url == null)
            {
                url = "";
            }

            var r = url.Split('#');
            var re = "";
            if (r.Length > 1)
            {
                re = "#" + r[1];
            }
            return re;
        }

        /// <summary>
        /// The host comes from Uri when the string parses; otherwise the text before the first '?'
        /// stands in for it. The result is true when that host contains any entry of
        /// RuntimeState.Hosts as a substring, ignoring case, so a subdomain of a listed host also
        /// counts. Blank input gives false.
        /// </summary>
        internal static bool IsDomainUrl(this string url)
        {
            string host;
            if (string.IsNullOrWhiteSpace(url))
                return false;
            try
            {
                host = new Uri(url).Host;
            }
            catch (Exception)
            {
                host = url.Split('?')[0];
            }

            return RuntimeState.Hosts.Exists(p => host.IndexOf(p, StringComparison.OrdinalIgnoreCase) > -1);
        }

        internal static string ToMd5Hash(this string s)
        {
            return s.ToMd5();
        }

        /// <summary>
        /// The content type must contain SecondaryText12 using an ordinal, case-sensitive Contains,
        /// and a blank content type gives false.
        /// </summary>
        internal static bool IsHtml(this StoredObject model)
        {
            return !string.IsNullOrWhiteSpace(model.ContentType) && model.ContentType.Contains(SecondaryStrings.SecondaryText12);
        }

        /// <summary>
        /// Matches a file extension, not a URL, against FileExtensions.Html through IsEquals; blank
        /// input gives false.
        /// </summary>
        internal static bool IsHtml(this string ext)
        {
            return !string.IsNullOrWhiteSpace(ext) && ext.IsEquals(FileExtensions.Html);
        }

        internal static string NormalizeUrl(this string u)
        {
            // Blank input gives an empty string rather than null.
            if (u.IsWhiteSpace()) return "";
            u = u.Trim();
            // A leading "///" is cut to "//", so the value is read as a protocol-relative URL.
            // Entities such as "&amp;" are then decoded.
            if (u.IsStartsWith("///"))
            {
                u = u.Substring(1, u.Length - 1);
            }
            u = u.HtmlDecode();
            return u;
        }

        /// <summary>
        /// Resolves value against the page URI and drops any fragment. For example, a base of
        /// ".../a/b.html" with "../c.css#x" gives ".../c.css". A blank value gives "", and when the
        /// Uri cannot be built, the normalised value is returned unresolved.
        /// </summary>
        internal static string ResolveAbsoluteUrl(this Uri urlUri, string value)
        {
            value = value.NormalizeUrl();
            if (value.IsWhiteSpace()) return "";
            try
            {
                return new Uri(urlUri, value).AbsoluteUri.Split('#')[0];
            }
            catch (Exception)
            {
                try
                {
                    return new Uri(urlUri, value).AbsoluteUri.Split('#')[0];
                }
                catch (Exception)
                {
                    return value;
                }
            }
        }

        internal static string HtmlDecode(this string u)
        {
            return System.Web.HttpUtility.HtmlDecode(u);
        }

        /// <summary>
        /// Builds a path from the folder of staticFile to relativePath, segment by segment on '/'.
        /// jd is the index of the last leading segment the two share, compared case-sensitively.
        /// One "../" is added for each staticFile segment past index jd+1, then the rest of
        /// relativePath follows. For example, "css/a/s.css" with "img/p.png" gives jd = -1 and the
        /// result "../../img/p.png", while "css/s.css" with "css/img/p.png" gives jd = 0 and the
        /// result "img/p.png". When IsOld is set, relativePath is returned unchanged.
        /// </summary>
        internal static string GetRelativePath(this string staticFile, string relativePath)
        {
            if (RuntimeState.AppConfig.IsOld)
            {
                return relativePath;
            }

            var des = staticFile.Split('/');
            var oss = relativePath.Split('/');
            var min = des.Length >= oss.Length ? oss.Length : des.Length;

            var jd = -1;

            for (var i = 0; i < min; i++)
            {
                if (des[i] != oss[i])
                {
                    break;
                }

                jd = i;
            }

            var f = "";

            for (var a = 0; a < des.Length; a++)
            {
                if (a > jd + 1)
                {
                    f += "../";
                }
            }

            var po = "";

            for (var n = jd + 1; n < oss.Length; n++)
            {
                po += "/" + oss[n];
            }

            if (po.Length > 0)
            {
                po = po.Substring(1);
            }

            return f + po;
        }

        /// <summary>
        /// UrlHelper.RepairUrl may rewrite the string first. new Uri(string) accepts only absolute
        /// URIs, so relative, blank or malformed input gives null rather than an exception.
        /// </summary>
        internal static Uri ToUri(this string url)
        {
            if (string.IsNullOrWhiteSpace(url))
                return null;

            if (UrlHelper.RepairUrl(url, out var strNewReg))
            {
                url = strNewReg;
            }

            try
            {
                return new Uri(url);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// url1 wins when it parses as an absolute URI, url2 is the fallback, and null means
        /// neither parsed.
        /// </summary>
        internal static Uri ToBothUri(this string url1, string url2)
        {
            if (url1.TryParseUri(out var uri))
            {
                return uri;
            }
            return url2.TryParseUri(out uri) == false
                ? null
                : uri;
        }

        internal static bool TryParseUri(this string url, out Uri uri)
        {
            uri = null;
            var result = url.ToUri();
            if (result == null)
                return false;

            uri = result;
            return true;
        }

        /// <summary>
        /// A null base gives false. The relative part is combined with the base, and any
        /// construction error gives false with uri left null.
        /// </summary>
        internal static bool TryParseUri(this Uri u, string relativeUri, out Uri uri)
        {
            uri = null;
            if (u == null)
                return false;

            try
            {
                uri = new Uri(u, relativeUri);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion url helper

        #region html csshelper



        /// <summary>
        /// Never returns null: blank input gives an empty document.
        /// </summary>
        internal static HtmlDocument AsHtmlDocument(this string html)
        {
            if (string.IsNullOrWhiteSpace(html))
            {
                return new HtmlDocument();
            }
            var rs = new HtmlDocument();
            rs.LoadHtml(html);
            return rs;
        }

        /// <summary>
        /// Blank input and parse errors both give an empty StyleSheet, so callers can read its
        /// rules without a null check.
        /// </summary>
        internal static StyleSheet AsStyleSheet(this string cssDocument)
        {
            if (string.IsNullOrWhiteSpace(cssDocument))
            {
                return new StyleSheet();
            }
            var parser = new Parser();
            try
            {
                return parser.Parse(cssDocument);
            }
            catch (Exception)
            {
                return new StyleSheet();
            }
        }



        #endregion html csshelper

        #region down

        /// <summary>
        /// Builds the temp folder for a resource type as TempSaveDir, a '/' and one StringTable
        /// folder name per type. A type missing from the switch gets only TempSaveDir plus '/'.
        /// </summary>
        internal static string ToTempPath(this ResourceType typeEnum)
        {
            var result = RuntimeState.TempSaveDir + "/";
            switch (typeEnum)
            {
                case ResourceType.Style:
                    result += StringTable.DecodedText09;
                    break;

                case ResourceType.Script:
                    result += StringTable.DecodedText10;
                    break;

                case ResourceType.Html:
                    result += StringTable.DecodedText11;
                    break;

                case ResourceType.Img:
                    result += StringTable.DecodedText12;
                    break;

                case ResourceType.Video:
                    result += StringTable.DecodedText13;
                    break;

                case ResourceType.Media:
                    result += StringTable.DecodedText14;
                    break;

                case ResourceType.Other:
                    result += StringTable.DecodedText15;
                    break;

                case ResourceType.Font:
                    result += StringTable.DecodedText16;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Each item is sorted into one of three paths. A URL recorded with a failure code for this
        /// type is skipped. A URL with a cache record whose file still exists is filled from that
        /// record and passed to actionReadDisk with true. Every other item is queued and downloaded
        /// by action on the thread pool. The success/error split afterwards reads each item's
        /// HttpStatusCode, not the response, so it reflects what action stored on the item.
        /// </summary>
        internal static void ForEachTask<T>(this List<T> lists, Func<T, IRestResponse> action, ResourceType typeEnum, Action<StatusMessage> report, Action<T, bool> actionReadDisk, bool isContent) where T : class, IDbObject
        {
            report.Msg(TextCache.Text90);

            var dir = typeEnum.ToTempPath();
            // Both record sets are copied into lists before the loop, so inserts made later in
            // this call do not change what the loop reads.
            var oldTempUrlPathNameModels = RuntimeState.ReadWriteModel.TempUrlPathNameModels.ToList();
            // GetHashCode on an enum gives its underlying integer value, which is the type key
            // stored in the records.
            var errorUrls = RuntimeState.ReadWriteModel.ErrorUrlModels.Where(p => p.TypeEnum == typeEnum.GetHashCode()).ToList();
            var tasks = new List<T>();
            var deletes = new List<TempFileRecord>();
            // With no records of either kind, the per-item lookups are skipped and everything is
            // queued.
            if (oldTempUrlPathNameModels.Count == 0 && errorUrls.Count == 0)
            {
                tasks.AddRange(lists);
            }
            else
            {
                lists.ForEach(p =>
                {
                    var eModel = errorUrls.Find(h => string.Equals(h.Url, p.ObjectUrl, StringComparison.OrdinalIgnoreCase));
                    // A URL that failed before with a status code in FailureStatusCodes is not requested
                    // again. It is marked as done, with that code, and passed to actionReadDisk
                    // with false.
                    if (eModel != null && AppConfig.FailureStatusCodes.Contains(eModel.HttpStatusCode))
                    {
                        p.HttpStatusCode = eModel.HttpStatusCode;
                        p.IsDown = true;
                        actionReadDisk?.Invoke(p, false);
                    }
                    else
                    {
                        var model = oldTempUrlPathNameModels.Find(g => string.Equals(g.Url, p.ObjectUrl, StringComparison.OrdinalIgnoreCase));
                        if (model != null)
                        {
                            // TempPathName was stored from a ToTempPath result, which ends with
                            // '/', so plain concatenation yields a full file path.
                            var fileTemp = AppConfig.BaseDirectoryWithSlash + model.TempPathName + model.TempFileName;

                            if (File.Exists(fileTemp))
                            {
                                p.HttpStatusCode = 200;
                                p.IsDown = true;
                                p.TempFilePath = model.TempPathName;
                                p.TempFileName = model.TempFileName;
                                p.ContentType = model.ContentType;
                                p.FileExtensionName = model.FileExtensionName;
                                p.FileCustomType = model.FileCustomType;
                                p.ResUrl = model.ResUrl;
                                actionReadDisk?.Invoke(p, true);
                            }
                            else
                            {
                                // The record points at a missing file, so it is deleted below and
                                // the item is downloaded again.
                                deletes.Add(model);
                                tasks.Add(p);
                            }
                        }
                        else
                        {
                            tasks.Add(p);
                        }
                    }
                });
            }

            var typeName = typeEnum.ToTypeName();

            if (tasks.Count > 0)
            {
                int downLoadNumber = 0;
                report.Msg($"{typeName}{TextCache.Text92}{downLoadNumber}/{tasks.Count}");

                var temp = new List<Task<T>>();

                (AppConfig.BaseDirectoryWithSlash + dir).CreateDirectory();
                foreach (var tt in tasks)
                {
                    // The temp location is set before the task starts, so action can see it, and
                    // the cache record made later uses the same path and name; the name is the
                    // item's Guid, so names do not clash.
                    tt.IsDown = true;
                    tt.TempFilePath = dir;
                    tt.TempFileName = tt.Guid.ToString();
                    // The lambda captures tt, and a foreach variable is fresh on each iteration in
                    // C# 5 and later, so each task works on its own item.
                    var task = Task.Run(() =>
                       {
                           var res = action?.Invoke(tt);
                           // Only a response with a body and a status code outside FailureStatusCodes is
                           // written to disk. Other results leave no file, so a later run will not
                           // find a cache hit for them.
                           if (res?.RawBytes != null && !AppConfig.FailureStatusCodes.Contains((int)res.StatusCode))
                           {
                               var fp = AppConfig.BaseDirectoryWithSlash + tt.TempFilePath + tt.TempFileName;
                               fp.CreateDirByFilePath();
                               File.WriteAllBytes(fp, res.RawBytes);
                           }
                           return tt;
                       });
                    // In busy mode each download is awaited before the next one starts, with a
                    // pause of DownloadPauseMs milliseconds between them. Otherwise all tasks run at
                    // once and progress is reported by TaskStatus roughly every 1000 ms.
                    if (AppConfig.DownloadOneByOne)
                    {
                        task.Wait();
                        if (AppConfig.DownloadPauseMs > 0)
                        {
                            Thread.Sleep(AppConfig.DownloadPauseMs);
                        }
                        // downLoadNumber++ is a post-increment, so with three tasks the messages
                        // show 0/3, 1/3 and 2/3.
                        report.Msg($"{typeName}{TextCache.Text89}{downLoadNumber++}/{tasks.Count}：{tt.ObjectUrl}");
                    }

                    temp.Add(task);
                }

                if (!AppConfig.DownloadOneByOne)
                {
                    var url = string.Empty;
                    // The callback's first argument is shown as the progress count, and the first
                    // item of its list, when present, as the current URL; url keeps the last URL
                    // seen between callbacks.
                    temp.TaskStatus(1000, (tt, rs) =>
                    {
                        if (rs != null && rs.Count > 0)
                        {
                            url = rs[0].ObjectUrl;
                        }

                        if (url.IsWhiteSpace())
                        {
                            report.Msg($"{typeName}{TextCache.Text91}{tt}/{tasks.Count}");
                        }
                        else
                        {
                            report.Msg($"{typeName}{TextCache.Text89}{tt}/{tasks.Count}：{url}");
                        }
                    });
                }
            }

            if (tasks.Count > 0)
            {
                // Stale cache records are removed only here, and deletes fills only alongside
                // tasks, so no deletion is lost when tasks is empty.
                RuntimeState.ReadWriteModel.DeleteBulk(deletes.Select(p => new TempFileRecord { _id = p._id }).ToList());
                report.Msg(SecondaryStrings.SecondaryText13);
                // Any status code outside FailureStatusCodes counts as success, including a code
                // that action never set.
                var succeeded = tasks.Where(p => !AppConfig.FailureStatusCodes.Contains(p.HttpStatusCode)).ToList();

                if (succeeded.Count > 0)
                {
                    var tyId = typeEnum.GetHashCode();
                    RuntimeState.ReadWriteModel.InsertBulk(succeeded.Select(p => new TempFileRecord
                    {
                        TypeEnum = tyId,
                        Url = p.ObjectUrl,
                        TempPathName = p.TempFilePath,
                        TempFileName = p.TempFileName,
                        ContentType = p.ContentType,
                        CreateDate = DateTime.Now,
                        FileCustomType = p.FileCustomType,
                        FileExtensionName = p.FileExtensionName,
                        ResUrl = p.ResUrl
                    }).ToList());
                }

                var failed = tasks.Where(p => AppConfig.FailureStatusCodes.Contains(p.HttpStatusCode)).ToList();
                if (failed.Count > 0)
                {
                    var tyId = typeEnum.GetHashCode();
                    RuntimeState.ReadWriteModel.InsertBulkError(failed.Select(p => new ErrorUrlRecord
                    {
                        TypeEnum = tyId,
                        Url = p.ObjectUrl,
                        ContentType = p.ContentType,
                        HttpStatusCode = p.HttpStatusCode,
                        CreateDate = DateTime.Now,
                    }).ToList());
                }
                report.Msg(StringTable.DecodedText59);
            }
        }

        /// <summary>
        /// IsCompleted is already true for canceled and faulted tasks, so the filter returns every
        /// task that has finished in any way.
        /// </summary>
        private static List<Task> GetCompletedTasks(List<Task> tLists)
        {
            return tLists.Where(p => p.IsCompleted || p.IsCanceled || p.IsFaulted).ToList();
        }

        /// <summary>
        /// Errors from Directory.CreateDirectory are swallowed, so the directory may still be
        /// missing after this returns.
        /// </summary>
        internal static void CreateDirectory(this string filePath)
        {
            if (Directory.Exists(filePath))
            {
                return;
            }

            try
            {
                Directory.CreateDirectory(filePath);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Path.GetExtension keeps the leading dot, as in ".pdf", so AttachmentExtensions entries
        /// are matched in that form, ignoring case. URLs that do not parse as absolute give false.
        /// </summary>
        internal static bool IsFileByExtensionName(this string url)
        {
            var ext = url.GetUrlExtension();
            if (string.IsNullOrWhiteSpace(ext))
                return false;
            return AppConfig.AttachmentExtensions.Contains(ext, ComparerOptions.IgnoreCaseComparer);
        }

        /// <summary>
        /// Expects an extension, not a URL, matched against ImageExtensions ignoring case; blank
        /// gives false.
        /// </summary>
        internal static bool IsPicture(this string ext)
        {
            if (string.IsNullOrWhiteSpace(ext))
                return false;
            return AppConfig.ImageExtensions.Contains(ext, ComparerOptions.IgnoreCaseComparer);
        }

        internal static string ToPathQuery(this string url)
        {
            return url;
        }

        internal static string ToExcludeInvalidCharacters(this string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                return "";
            // Whitespace and every character in InvalidFileNameChars are removed. For example, "a b"
            // becomes "ab".
            var chars = name.ToCharArray().Where(c => !string.IsNullOrWhiteSpace(c.ToString()) && !AppConfig.InvalidFileNameChars.Contains(c)).ToList();

            return string.Join("", chars);
        }

        /// <summary>
        /// Like ToExcludeInvalidCharacters, but keeps characters that are valid in paths and
        /// invalid only in file names, such as '/'.
        /// </summary>
        internal static string ToExcludeInvalidCharactersDirectory(this string path)
        {
            if (string.IsNullOrWhiteSpace(path))
                return "";
            var chars = path.ToCharArray().Where(c => !string.IsNullOrWhiteSpace(c.ToString()) && !AppConfig.InvalidPathChars.Contains(c)).ToList();

            return string.Join("", chars);
        }

        /// <summary>
        /// Returns the sanitised value of each query pair with no URL decoding. For example,
        /// "?a=1&amp;b=&amp;c" gives ["1"]: "b=" has an empty value and "c" has no '='. For "x=a=b"
        /// only "a", the text between the first and second '=', is kept.
        /// </summary>
        internal static List<string> ToQueryList(this Uri url)
        {
            if (url == null)
            {
                return new List<string>();
            }

            return url.Query.TrimStart('?').Split('&').Select(arr => arr.Split('=')).Where(ss => ss.Length > 1).Select(ss => ss[1].ToExcludeInvalidCharacters()).Where(name => !string.IsNullOrWhiteSpace(name)).ToList();
        }

        /// <summary>
        /// UrlHelper.SplitUrlToPathAndName picks the folder and file name for the item's URL, and
        /// both are written onto the item.
        /// </summary>
        internal static void SetPathName<T>(this T item, string defaultName, ResourceType typeEnum) where T : IDbObject
        {
            string path;
            string name;
            UrlHelper.SplitUrlToPathAndName(item.ObjectUrl, out path, out name, defaultName, typeEnum);
            item.FilePath = path;
            item.FileName = name;
        }

        /// <summary>
        /// Only the URI's path is used, so a query or fragment cannot leak into the extension:
        /// ".../b.png?x=1" gives ".png". Blank, relative or unparseable input gives "".
        /// </summary>
        internal static string GetUrlExtension(this string url)
        {
            if (url.IsWhiteSpace()) return "";
            var u = url.ToUri();
            if (u == null)
            {
                return "";
            }

            var rurl = u.AbsolutePath;
            try
            {
                return Path.GetExtension(rurl);
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Gives null for a status code not in FailureStatusCodes; a listed code n is shown as
        /// "(n)".
        /// </summary>
        internal static string ToStatusCodeString<T>(this T item) where T : IDbObject
        {
            return AppConfig.FailureStatusCodes.Contains(item.HttpStatusCode) == false
                ? null
                : $"({item.HttpStatusCode})";
        }

        /// <summary>
        /// Maps each type to its display name; a type not in the switch gives "".
        /// </summary>
        internal static string ToTypeName(this ResourceType typeEnum)
        {
            var result = "";

            switch (typeEnum)
            {
                case ResourceType.Style:
                    result = SecondaryStrings.SecondaryText14;
                    break;

                case ResourceType.Script:
                    result = SecondaryStrings.SecondaryText15;
                    break;

                case ResourceType.Html:
                    result = SecondaryStrings.SecondaryText16;
                    break;

                case ResourceType.Img:
                    result = SecondaryStrings.SecondaryText17;
                    break;

                case ResourceType.Video:
                    result = SecondaryStrings.SecondaryText18;
                    break;

                case ResourceType.Media:
                    result = SecondaryStrings.SecondaryText19;
                    break;

                case ResourceType.Other:
                    result = SecondaryStrings.SecondaryText20;
                    break;

                case ResourceType.Font:
                    result = SecondaryStrings.SecondaryText21;
                    break;
            }

            return result;
        }

        /// <summary>
        /// True only for Style, Script and Html; every other type, listed or not, gives false.
        /// </summary>
        internal static bool IsContent(this ResourceType typeEnum)
        {
            var result = false;

            switch (typeEnum)
            {
                case ResourceType.Style:
                    result = true;
                    break;

                case ResourceType.Script:
                    result = true;
                    break;

                case ResourceType.Html:
                    result = true;
                    break;

                case ResourceType.Img:
                    break;

                case ResourceType.Video:
                    break;

                case ResourceType.Media:
                    break;

                case ResourceType.Other:
                    break;

                case ResourceType.Font:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Reads the cached temp file as HTML text, with UTF-8 passed to FileTextReader, and gives
        /// "" when the file is missing or unreadable. Excluded terms are masked only when both
        /// HandleSpecialCharacterForOld and IsMaskExcludedTerms are set.
        /// </summary>
        internal static string ReadHtmlSheet<T>(this T model) where T : IDbObject
        {
            var f = AppConfig.BaseDirectoryWithSlash + model.TempFilePath + model.TempFileName;

            if (!File.Exists(f))
            {
                return "";
            }
            try
            {
                var con = FileTextReader.ReadHtml(f, Encoding.UTF8);
                if (GlobalValues.HandleSpecialCharacterForOld && RuntimeState.AppConfig.IsMaskExcludedTerms)
                {
                    con = TextMasker.MaskExcludedTerms(con);
                }
                return con;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Reads the cached temp file as CSS text, giving "" when the file is missing or reading
        /// fails.
        /// </summary>
        internal static string ReadStyleSheet<T>(this T model) where T : IDbObject
        {
            var f = AppConfig.BaseDirectoryWithSlash + model.TempFilePath + model.TempFileName;

            if (!File.Exists(f))
            {
                return "";
            }

            try
            {
                return FileTextReader.ReadCss(f, Encoding.UTF8);
            }
            catch (Exception)
            {
                return "";
            }
        }

        #endregion down

        #region export

        /// <summary>
        /// Built once, when the class is first used, by splitting TextTable.Warning on ';'.
        /// </summary>
        internal static List<string> Pics = TextTable.Warning.StringToList();

        /// <summary>
        /// Empty entries are dropped but whitespace-only ones are kept. For example, "a;;b" gives
        /// ["a","b"], and a blank string gives an empty list.
        /// </summary>
        internal static List<string> StringToList(this string str)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                return new List<string>();
            }
            return str.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        /// <summary>
        /// Empty entries are dropped, so "1;;2" gives [1,2]. int.Parse accepts surrounding spaces
        /// but throws on any non-numeric entry, and that exception is not caught here.
        /// </summary>
        internal static List<int> StringToListInt(this string str)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                return new List<int>();
            }

            return str.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
        }

        #endregion export
    }
}
