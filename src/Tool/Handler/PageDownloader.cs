/*
 * Crawls a site into local storage in rounds, using a record store as the download queue. Download
 * seeds the queue with the start URLs and then calls DownloadBatch until a round finds nothing
 * left to fetch. Each round fetches a batch and classifies every response, and GetPageHyperLink
 * pulls links out of HTML pages and caches them as JSON. ProcessBatch then queues same-domain
 * links that are new and have not failed before, within depth and page limits, and logs finished
 * and failed URLs in a second store.
 */
using DalsaVel;
using DalsaVel.HtmlSheet;
using DwrUtility;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Tool.Common;
using Tool.DataAccess;
using Tool.Models;
using Tool.Parse;
using Tool.Service;

namespace Tool.Handler
{
    /// <summary>
    /// 保存网站处理程序
    /// </summary>
    internal class PageDownloader
    {
        /// <summary>
        /// 下载处理逻辑
        /// </summary>
        /// <param name="urls"></param>
        /// <param name="report"></param>
        /// <returns></returns>
        internal static void Download(List<string> urls, Action<StatusMessage> report)
        {

            #region 是否加密
            // In archive download mode, two gates can end the call before any URL is queued or
            // fetched.
            if (AppConfig.TaskKind == SiteKind.ArchiveDownload)
            {
                #region 私有存档下载
                // When AppState.A19 is set, a token is decoded with a key built from a value in
                // GlobalValues.A8 and a field of one stored record. The call stops if the decoded
                // Smt is below DeviceMode.Y while AppState.A22 is greater than 1.
                if (AppState.A19)
                {
                    var hs = GlobalValues.A8;
                    // Ordering by the SqlGuid form of Id sorts the GUIDs by SQL Server's byte
                    // order, not by Guid's own comparison, so the record picked at index
                    // DeviceMode.Y depends on that order.
                    var docs = GlobalValues.A9.OrderBy(p => p.Id.ToSqlGuid()).ToList();
                    var str = docs[DeviceMode.Y].A;
                    var pwd = hs[DeviceMode.R + DeviceMode.T] + docs[DeviceMode.Y].B;
                    var str2 = new JwtDecoder(new JsonSerializerAdapter(), new Base64UrlEncoder()).GetModel<TokenPayload>(str, pwd);
                    if (str2.Smt < DeviceMode.Y && AppState.A22 > 1) { return; }
                }
                #endregion

                #region 存档加密后，共享版限制层级下载
                else
                {
                    // Without AppState.A19, any GlobalValues.A22 above 1 ends the call at once.
                    if (GlobalValues.A22 > 1) { return; }
                }
                #endregion
            }
            #endregion

            CommonUtil.Msg(report, Messages2.DownloadingPages);
            // Each start URL becomes its own queued depth-1 page record, so the first round picks
            // these records before any deeper ones.
            urls.ForEach(AddUrl);

            var batchSize = ConfigReader.GetBatchSize(AppConfig.G3);

            //下载流程
            while (true)
            {
                // A false result means the round found no eligible record; with AppConfig.E1 set,
                // only one round runs whatever the result.
                var goOn = DownloadBatch(batchSize, report);
                if (AppConfig.E1 || goOn == false) { break; }
            }
        }
        /// <summary>
        /// 添加Url
        /// </summary>
        /// <param name="url"></param>
        private static void AddUrl(string url)
        {
            // One GUID serves as both the page identity and the temp file name, so the cached file
            // can be traced back to its record.
            var g = Guid.NewGuid();
            var model = new FileRecord()
            {
                PageGuid = g,//使用全局guid
                ObjectUrl = url,
                CreateDate = DateTime.Now,
                TempFilePath = CommonUtil.ToTempPath(ResourceType.AsBackups),
                TempFileName = g.ToString(),
                IsDown = false,
                ContentType = null,
                HttpStatusCode = 0,
                Depth = 1,
                FileCustomType = 1,
                FileExtensionName = FileExtensions.Uk
            };
            // The record starts as an undownloaded type-1 page, so DownloadBatch picks it up.
            Da.Insert(model);

        }
        /// <summary>
        /// 处理程序
        /// </summary>
        /// <param name="batchSize"></param>
        /// <param name="report"></param>
        internal static bool DownloadBatch(int batchSize, Action<StatusMessage> report)
        {
            #region 提取符合下载条件的记录
            // The whole store is reloaded every round, so records inserted by the previous round's
            // ProcessBatch take part here.
            var allLists = Da.GetList<FileRecord>();
            // Picks only unfinished pages (type 1) or unclassified links (type 4), shallowest
            // first and then oldest, capped at batchSize per round, so each depth level is drained before
            // the next one starts.
            var ds = allLists.Where(p => p.IsDown == false && (p.FileCustomType == 1 || p.FileCustomType == 4)).OrderBy(p => p.Depth).ThenBy(t => t.CreateDate).Take(batchSize).ToList();
            //不为子层级时，只取深度为1的资源
            if (AppConfig.TaskKind == SiteKind.ChildArchiveDownload) { ds = ds.Where(p => p.Depth == 1).ToList(); }
            // Returning false is what ends the loop in Download.
            if (ds.Count == 0) { CommonUtil.Msg(report, Messages2.PagesDownloaded); return false; }
            // Only used as the offset in progress messages, e.g. 40 done before plus 3 this round
            // prints 43.
            var downTotal = allLists.Count(p => p.IsDown);//之前已下载总数
            #endregion

            var tpath = CommonUtil.ToTempPath(ResourceType.AsBackups);
            var isContent = CommonUtil.IsContent(ResourceType.AsBackups);

            #region 下载资源
            // Counter shared by both callbacks below, used only for the progress count.
            var number = 0;
            CommonUtil.ForEachTask(ds, item =>
            {
                // The status code is kept even for failures, because ProcessBatch later sorts
                // records into the failure log by AppConfig.FailureStatusCodes.
                var res = HttpService.GetPage(item.ObjectUrl, 0);
                item.HttpStatusCode = (int)res.StatusCode;
                item.TempFilePath = tpath;
                item.TempFileName = item.Guid.ToString();
                // Failed responses skip classification and become type 0 with empty type fields.
                if (!AppConfig.FailureStatusCodes.Contains((int)res.StatusCode))
                {
                    switch (res.GetFileType())
                    {
                        case FileTypeEnum.Html:
                            {
                                // 页面按自身编码解码，缓存为UTF-8（与样式表下载相同）
                                try { res.Content = Encoding.GetEncoding(res.GetResponseEncodingThenGuess()).GetString(res.RawBytes); } catch (Exception e) { ErrorLog.Log(item.ObjectUrl, e); }
                                // The raw bytes are replaced with the UTF-8 encoding of the
                                // decoded text, so every cached page is stored in UTF-8 whatever
                                // its source charset was.
                                res.RawBytes = Encoding.UTF8.GetBytes(res.Content);
                                item.ContentType = AppConstants.HtmlContentType;
                                item.FileCustomType = 1;
                                // The final response address is stored, so links are resolved
                                // against it and not only against the requested URL.
                                item.ResUrl = res.ResponseUri.ToString();
                                //获取超链接
                                GetPageHyperLink(ref item, res.Content);
                            }
                            break;
                        case FileTypeEnum.Image:
                            {
                                item.ContentType = Constants.ImageType;
                                item.FileCustomType = 2;
                            }
                            break;
                        default:
                            {
                                // Both generic binary types are stored as one content type string,
                                // and any other type is stored as sent.
                                if (res.ContentType.IsContains(Constants.OctetStream) || res.ContentType.IsContains(Constants.ForceDownload))
                                { item.ContentType = Messages2.OctetStreamType; }
                                else
                                { item.ContentType = res.ContentType; }

                                item.FileCustomType = 3;
                            }
                            break;
                    }
                    // A null or throwing extension lookup both leave an empty extension.
                    try { item.FileExtensionName = res.GetExtensionName() ?? ""; } catch (Exception) { item.FileExtensionName = ""; }
                }
                else
                {
                    item.FileCustomType = 0; item.ContentType = ""; item.FileExtensionName = "";
                }
                number++;
                return res;
            }, ResourceType.AsBackups, report, (model, flag) =>
            {
                // This callback gets a record and a flag. When the flag is set and the record is a
                // non-failed HTML page, its links come from the stored sheet instead of a fresh
                // response.
                if (flag && !AppConfig.FailureStatusCodes.Contains(model.HttpStatusCode) && model.IsHtml())
                {
                    GetPageHyperLink(ref model, model.ReadHtmlSheet());
                }

                number++;
                // The total is the store size loaded at the start of the round, so links queued by
                // this round are not counted until the next one.
                CommonUtil.Msg(report, $"{Messages2.Downloaded}{downTotal + number}/{allLists.Count}：{model.ObjectUrl.ToPathQuery()}");

            }, isContent);


            #endregion

            // The depth limit and page cap pass through DelayPolicy. That returns GlobalValues.A13
            // and A14 only under the custom configuration it checks; otherwise it returns
            // RandomDelay defaults, and the page cap is re-randomized on every call.
            var taskMaxDepth = DelayPolicy.PageCountSelector(GlobalValues.A13);
            var taskMaxNumber = DelayPolicy.WaitTimeSelector(GlobalValues.A14);

            //深度判断及筛选
            ProcessBatch(ds, allLists, report, taskMaxDepth, taskMaxNumber);

            CommonUtil.Msg(report, Messages2.RoundDone + "\r\n");

            // True keeps Download looping, even when no new links were queued; the next round then
            // finds nothing and stops.
            return true;
        }
        /// <summary>
        /// 获取超链接地址及深度
        /// </summary>
        /// <param name="item"></param>
        /// <param name="content"></param>
        internal static void GetPageHyperLink(ref FileRecord item, string content)
        {
            // The cache file is named after the page's temp file name, so each page has at most
            // one link list.
            string tempPath = AppConfig.BaseDirectoryWithSlash + RuntimeState.TempSaveDir + Messages2.LinksDir + item.TempFileName;

            // A cached list is reused with its stored depths, so a page's links are never parsed
            // twice.
            if (File.Exists(tempPath))
            {
                var json = File.ReadAllText(tempPath, Encoding.UTF8);
                var ds = JsonConvert.DeserializeObject<List<PageLinkDto>>(json);
                item.PageHyperLinks = ds.Select(p => new HyperLinkItem()
                {
                    PageHyperLinkToUrl = p.A1,
                    Depth = p.A2
                }).ToList();
                return;
            }

            var ds2 = new List<PageLinkDto>();

            // When ObjectUrl does not parse as a URI, PageHyperLinks is left as it was and an
            // empty list is cached.
            if (item.ObjectUrl.ToUri() != null)
            {
                item.PageHyperLinks = FileParseHelper.GetHyperLinkUrl(
                    false,
                    new HtmlParseContext()
                    {
                        Doc = content.AsHtmlDocument(),
                        Guid = item.PageGuid,
                        Url = item.ObjectUrl,
                        ResUri = item.ResUrl.ToBothUri(item.ObjectUrl)
                    }, true, true);
                // Children sit one level below the parent, e.g. links on a depth-1 page get depth
                // 2.
                var depth = item.Depth + 1;
                item.PageHyperLinks.ForEach(p => p.Depth = depth);
                ds2 = item.PageHyperLinks.Select(p => new PageLinkDto()
                {
                    A1 = p.PageHyperLinkToUrl,
                    A2 = p.Depth
                }).ToList();
            }
            var json2 = JsonConvert.SerializeObject(ds2);
            // The links directory is created on first use before writing.
            tempPath.CreateDirByFilePath();
            File.WriteAllText(tempPath, json2, Encoding.UTF8);
        }

        /// <summary>
        /// 深度逻辑处理
        /// </summary>
        /// <param name="lists"></param>
        /// <param name="allLists"></param>
        /// <returns></returns>
        private static void ProcessBatch(List<FileRecord> lists, List<FileRecord> allLists, Action<StatusMessage> report, int maxDepth, int maxPages)
        {
            //获取页面连接
            Task<List<ErrorUrlRecord>> tasks = Task.Run(() =>
            {
                // Both lookups run in the background while links are gathered, and are waited on
                // just before their results are needed.
                return DaTemp.GetList<ErrorUrlRecord>();
            });
            Task<List<TempFileRecord>> tasks2 = Task.Run(() =>
            {
                return DaTemp.GetList<TempFileRecord>();
            });

            CommonUtil.Msg(report, Messages2.CollectingLinks ?? "");
            var allPageHyperLinks = new List<HyperLinkItem>();
            lists.ForEach(item =>
            {
                // Links from all pages of the batch are pooled so duplicates across pages can be
                // merged.
                allPageHyperLinks.AddRange(item.PageHyperLinks);
            });

            CommonUtil.Msg(report, Messages2.FilteringSiteLinks ?? "");

            //获取本域的超链接
            var domainLinks = allPageHyperLinks.GroupBy(p => new { PageHyperLinkToUrl = p.PageHyperLinkToUrl.ToLowerIfCaseInsensitive() }).Select(m => new { m.Key.PageHyperLinkToUrl, MinDepth = m.Min(p => p.Depth) }).Where(m => m.PageHyperLinkToUrl.IsDomainUrl()).ToList();

            CommonUtil.Msg(report, Messages2.FilteringNewLinks ?? "");

            //获取本域未入队的url
            var unqueuedLinks = domainLinks.GroupJoin(allLists, a => a.PageHyperLinkToUrl.ToLowerIfCaseInsensitive(), b => b.ObjectUrl.ToLowerIfCaseInsensitive(), (a, ts) => new { a, ts }).Where(a => !a.ts.Any()).Select(a => a.a).ToList();

            tasks.Wait();

            //获取下载失败的url
            var errors = tasks.Result;

            CommonUtil.Msg(report, Messages2.DroppingFailedLinks ?? "");

            //组合未入队的url
            var s = unqueuedLinks.GroupJoin(errors, depth => depth.PageHyperLinkToUrl.ToLowerIfCaseInsensitive(), error => error.Url.ToLowerIfCaseInsensitive(), (depth, ts) => new { depth, ts }).Where(a => !a.ts.Any()).Select(a => a.depth).Select(p => new FileRecord()
            {
                PageGuid = Guid.NewGuid(),
                ObjectUrl = p.PageHyperLinkToUrl,
                CreateDate = DateTime.Now,
                IsDown = false,
                Depth = p.MinDepth,
                FileCustomType = 0
            }).ToList();

            //关联之前的数据
            var adds = new ErrorUrlRepository().GetList<TempFileRecord>();
            // The join is run only for its side effect: matching new records take the content
            // type, file type and extension stored earlier for the same URL.
            adds.Join(s, a => a.Url.ToLowerIfCaseInsensitive(), b => b.ObjectUrl.ToLowerIfCaseInsensitive(), (a, b) =>
            {
                b.ContentType = a.ContentType;
                b.FileCustomType = a.FileCustomType;
                b.FileExtensionName = a.FileExtensionName;
                return b;
            }).ToList();

            // Records still at type 0 are classified by URL extension. Unknown ones become type 4,
            // which DownloadBatch fetches and then classifies from the response.
            foreach (var item in s)
            {
                if (item.FileCustomType == 0)
                {
                    var ex = item.ObjectUrl.GetUrlExtension();
                    if (ex.IsHtml())
                    {
                        item.ContentType = Messages2.HtmlType;
                        item.FileCustomType = 1;
                        item.FileExtensionName = FileExtensions.Uk;
                    }
                    else if (ex.IsPicture())
                    {
                        item.ContentType = Constants.ImageType;
                        item.FileCustomType = 2;
                        item.FileExtensionName = ImageExtensions.Ey;
                    }
                    else if (item.ObjectUrl.IsFileByExtensionName())
                    {
                        item.ContentType = Messages2.OctetStreamType;
                        item.FileCustomType = 3;
                        item.FileExtensionName = "";
                    }
                    else
                    {
                        item.ContentType = "";
                        item.FileCustomType = 4;
                        item.FileExtensionName = "";
                    }
                }
            }


            CommonUtil.Msg(report, StepMessages.CountingQueue ?? "");
            //查询出入库数量
            var add = SelectBatchToSave(allLists, maxDepth, maxPages, s);

            // Excluded URLs are removed before the bulk insert.
            Da.InsertBulk(ExcludeFilter.RemoveExcluded(add));

            //清除超链
            CommonUtil.Msg(report, StepMessages.ClearingLinks ?? "");
            lists.ForEach(item =>
            {
                item.PageHyperLinks = null;
            });
            // Clearing the link lists before the update keeps them out of the stored records.
            if (lists.Count > 0) { Da.Update(lists); }


            #region 记录已下载数据
            CommonUtil.Msg(report, StepMessages.RecordingDownloads ?? "");
            tasks2.Wait();

            var temps = tasks2.Result;
            CommonUtil.Msg(report, StepMessages.SavingRecords ?? "");
            // Successful downloads not yet present in the temp records are added, matched by URL.
            var alist = lists.Where(p => !AppConfig.FailureStatusCodes.Contains(p.HttpStatusCode) && !temps.Exists(g => g.Url.IsEqual(p.ObjectUrl))).Select(m => new TempFileRecord()
            {
                ContentType = m.ContentType,
                FileExtensionName = m.FileExtensionName,
                FileCustomType = m.FileCustomType,
                CreateDate = DateTime.Now,
                TempFileName = m.TempFileName,
                TempPathName = m.TempFilePath,
                TypeEnum = 1,
                Url = m.ObjectUrl,
                ResUrl = m.ResUrl
            });

            //已下载文件入库
            DaTemp.InsertBulk(alist.ToList());

            CommonUtil.Msg(report, StepMessages.SavingFailures ?? "");

            // Failed URLs are logged once each; an earlier failure entry for the same URL blocks a
            // duplicate.
            var alist2 = lists.Where(p => AppConfig.FailureStatusCodes.Contains(p.HttpStatusCode) && !errors.Exists(g => g.Url.IsEqual(p.ObjectUrl))).Select(m => new ErrorUrlRecord()
            {
                ContentType = m.ContentType,
                CreateDate = DateTime.Now,
                HttpStatusCode = m.HttpStatusCode,
                TypeEnum = 1,
                Url = m.ObjectUrl
            });

            //下载失败链接
            DaTemp.InsertBulk(alist2.ToList());


            #endregion
        }


        #region 工具
        /// <summary>
        /// 处理add逻辑
        /// </summary>
        /// <returns></returns>
        internal static List<FileRecord> SelectBatchToSave(List<FileRecord> allLists, int maxDepth, int maxPages, List<FileRecord> temp)
        {
            // The page quota counts type-1 records across the whole store. With maxPages = 100 and 80
            // pages stored, at most 20 new pages or unknown links are added. A zero or negative
            // remainder makes Take add none.
            var number = allLists.Count(model => model.FileCustomType == 1);
            // Sorting by type puts pages (1) ahead of unknown links (4), so pages claim the quota
            // first. The depth limit and quota apply only to these two types; images and other
            // files (2, 3) are always added.
            var add = temp.Where(p => p.FileCustomType == 1 || p.FileCustomType == 4).OrderBy(p => p.FileCustomType).Where(p => p.Depth <= maxDepth).Take(maxPages - number).
                Union(temp.Where(p => p.FileCustomType == 2 || p.FileCustomType == 3)).
                Select(p =>
                {
                    // New records carry no link lists; links are only filled in when a page is
                    // downloaded.
                    p.PageHyperLinks = null;//添加不需要获取超链接
                    return p;
                }).ToList();
            return add;
        }

        /// <summary>
        /// 数据操作
        /// </summary>
        private static readonly FileDataAccess Da = new FileDataAccess();
        /// <summary>
        /// 临时数据操作
        /// </summary>
        private static readonly ErrorUrlRepository DaTemp = new ErrorUrlRepository();
        #endregion
    }
}
