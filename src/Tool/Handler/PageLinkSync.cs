/*
 * Extracts links from downloaded pages and stores them. GetAllLinks takes the file records from Da
 * whose page has no PageRecord yet. It parses each type 1 file that still has a copy on disk,
 * bulk-inserts the link collections chosen by the site kind and link settings, and then records
 * the page. After all pages, it re-reads the stored links and lets the CSS parser add stylesheet
 * links. It inserts only the entries whose guids were not already stored, then the file records,
 * then one entry per distinct image URL.
 */
using System;
using System.Linq;
using Tool.Common;
using Tool.DataAccess;
using Tool.Models;
using Tool.Parse;
using Tool.Service;
using DwrUtility.Lists;

namespace Tool.Handler
{
    internal class PageLinkSync
    {
        /// <summary>
        /// These static fields are shared by every call: Da supplies the file records, and DaUrl
        /// receives all results and the page markers.
        /// </summary>
        private static readonly FileDataAccess Da = new FileDataAccess();
        private static readonly DataRepository DaUrl = new DataRepository();

        internal static void GetAllLinks(Action<StatusMessage> report)
        {
            CommonUtil.Msg(report, Messages.AnalysingLinks);
            // A PageRecord is added at the end of each page's processing, so these guids mark
            // pages that are already done, and a rerun skips them.
            var validGuidList = DaUrl.GetList<PageRecord>().Select(p => p.PageGuid).Distinct()
                .ToList();
            var validFileList = Da.GetList<FileRecord>();
            // Anti-join that keeps file records whose PageGuid has no PageRecord; for files with
            // guids g1, g2 and g3, where only g2 is recorded, g1 and g3 remain. When no pages are
            // recorded, every file is kept.
            var validList = validGuidList.Count == 0 ? validFileList : validFileList.GroupJoin(validGuidList,
                    row => row.PageGuid, id => id,
                    (row, temp) => new { row, temp })
                .Where(a => !a.temp.Any()).Select(a => a.row)
                .ToList();
            // Only type 1 files are parsed, and only if the downloaded copy is still on disk under
            // AppConfig.BaseDirectoryWithSlash.
            var fileList = validList
                .Where(p => p.FileCustomType == 1
                    && System.IO.File.Exists($@"{AppConfig.BaseDirectoryWithSlash}{p.TempFilePath}{p.TempFileName}")).ToList();
            // Passed to UrlHelper.ForEachTask along with the file list and a callback that
            // prefixes each progress message with Messages.AnalysingPage.
            var batchSize = 200;
            UrlHelper.ForEachTask(fileList, (obj =>
            {
                var model = PageParser.GetPageUrl(obj);
                model.A1.ForEach(item =>
                {
                    // Clears the parsed HTML references so the stored items carry none of them.
                    item.HtmlNode = null;
                    item.HtmlAttribute = null;
                });
                // Items flagged IsPreFile are dropped here, after clearing, so they never reach
                // the store.
                model.A1.RemoveAll(p => p.IsPreFile);
                model.A2.ForEach(item =>
                {
                    item.HtmlNode = null;
                    item.HtmlAttribute = null;
                });
                // For J8 sites, A2, A5 and A6 are never stored, A1 and A3 are stored only when G17
                // is set, and A4 is always stored.
                if (AppConfig.TaskKind == SiteKind.J8)
                {
                    if (AppConfig.G17)
                    {
                        DaUrl.InsertBulk(model.A1);
                        DaUrl.InsertBulk(model.A3);
                    }
                    DaUrl.InsertBulk(model.A4);
                }
                else
                {
                    DaUrl.InsertBulk(model.A1);
                    DaUrl.InsertBulk(model.A2);
                    DaUrl.InsertBulk(model.A3);
                    // A4 is stored when A23 is unset or true; when it is false, J1 decides.
                    if (!GlobalValues.A23.HasValue)
                    {
                        DaUrl.InsertBulk(model.A4);
                    }
                    else
                    {
                        if (GlobalValues.A23.Value)
                        {
                            DaUrl.InsertBulk(model.A4);
                        }
                        else
                        {
                            // J1 of 3 stores nothing and 0 stores all; 1 stores only pages whose
                            // Depth is not 1, and 2 only pages at Depth 1. Any value outside 0 to
                            // 3 stores nothing, since the switch has no default.
                            switch (RuntimeState.AppConfig.J1)
                            {
                                case 3:

                                    break;
                                case 0:
                                    DaUrl.InsertBulk(model.A4);
                                    break;
                                case 1:
                                    if (obj.Depth == 1)
                                    {

                                    }
                                    else
                                    {
                                        DaUrl.InsertBulk(model.A4);
                                    }
                                    break;
                                case 2:
                                    if (obj.Depth == 1)
                                    {
                                        DaUrl.InsertBulk(model.A4);
                                    }
                                    break;
                            }
                        }
                    }
                    DaUrl.InsertBulk(model.A5);
                    DaUrl.InsertBulk(model.A6);
                }

                // The same selection applies to the second group: A9, A12 and A11 follow the rules
                // of A1, A3 and A4, while A10, A13 and A14 follow those of A2, A5 and A6.
                if (AppConfig.TaskKind == SiteKind.J8)
                {
                    if (AppConfig.G17)
                    {
                        DaUrl.InsertBulk(model.A9);
                        DaUrl.InsertBulk(model.A12);
                    }
                    DaUrl.InsertBulk(model.A11);
                }
                else
                {
                    DaUrl.InsertBulk(model.A9);
                    DaUrl.InsertBulk(model.A10);
                    DaUrl.InsertBulk(model.A12);
                    if (!GlobalValues.A23.HasValue)
                    {
                        DaUrl.InsertBulk(model.A11);
                    }
                    else
                    {
                        if (GlobalValues.A23.Value)
                        {
                            DaUrl.InsertBulk(model.A11);
                        }
                        else
                        {
                            switch (RuntimeState.AppConfig.J1)
                            {
                                case 3:

                                    break;
                                case 0:
                                    DaUrl.InsertBulk(model.A11);
                                    break;
                                case 1:
                                    if (obj.Depth == 1)
                                    {

                                    }
                                    else
                                    {
                                        DaUrl.InsertBulk(model.A11);
                                    }
                                    break;
                                case 2:
                                    if (obj.Depth == 1)
                                    {
                                        DaUrl.InsertBulk(model.A11);
                                    }
                                    break;
                            }
                        }
                    }
                    DaUrl.InsertBulk(model.A13);
                    DaUrl.InsertBulk(model.A14);
                }
                // The page is marked done only after all its inserts, so if an earlier insert
                // throws, no record is added and the file stays in the next run's list.
                DaUrl.Add(new PageRecord { _id = obj._id, PageGuid = obj.PageGuid });
            }), msg => { CommonUtil.Msg(report, Messages.AnalysingPage + " " + msg); }, batchSize);
            var allLinks = DaUrl.GetList<LinkItem>();
            var allCrawLinks = DaUrl.GetList<LinkUrlRecord>();
            // Guids are captured before CSS parsing so that the joins below can tell entries
            // already stored from entries the parser adds.
            var validLinkList = allLinks.Select(p => p.LinkGuid).ToList();
            var validLinkUrlList = allCrawLinks.Select(p => p.LinkUrlGuid).ToList();
            var model1 = new PageContent
            {
                A1 = allLinks,
                A9 = allCrawLinks
            };
            // model1 is passed by ref, so the parser may fill or replace its lists; A3, A5, A12
            // and A13, read below, are not set here and come from the parser or PageContent
            // itself.
            CssDocumentParser.GetCssLinkByDocument(ref model1, HttpService.GetStyleSheet, report);

            // With stored guids g1 to g3 and the parser adding g4, only g4 is inserted. If nothing
            // was stored before, the whole list is inserted.
            var validLinks = validLinkList.Count == 0 ? model1.A1 : model1.A1
                .GroupJoin(validLinkList,
                    l => l.LinkGuid, g => g,
                    (l, ts) => new { l, ts })
                .Where(a => !a.ts.Any()).Select(a => a.l)
                .ToList();
            DaUrl.InsertBulk(validLinks);
            DaUrl.InsertBulk(model1.A3);
            DaUrl.InsertBulk(model1.A5);

            // The same anti-join is applied to the link URL records by LinkUrlGuid.
            var validUrls = validLinkUrlList.Count == 0 ? model1.A9 : model1.A9
                .GroupJoin(validLinkUrlList,
                    l => l.LinkUrlGuid, g => g,
                    (l, ts) => new { l, ts })
                .Where(a => !a.ts.Any()).Select(a => a.l)
                .ToList();
            DaUrl.InsertBulk(validUrls);
            DaUrl.InsertBulk(model1.A12);
            DaUrl.InsertBulk(model1.A13);
            // Stores every file record that had no PageRecord at the start, including those that
            // were not type 1 or had no file on disk.
            DaUrl.InsertBulk(validList);

            // Type 2 files, plus type 3 files when G8 is set, are keyed by ObjectUrl, so each
            // distinct key yields one FileModel with a fresh guid and the current time.
            var images = Da.GetList<FileRecord>().Where(p => p.FileCustomType == 2 || (AppConfig.G8 && p.FileCustomType == 3)).ToDict(p => new UrlKey<string>(p.ObjectUrl),
                p => p, true).Select(
                    m => new FileModel
                    {
                        FileUrlGuid = Guid.NewGuid(),
                        ObjectUrl = m.Value.ObjectUrl,
                        CreateDate = DateTime.Now,
                        ContentType = m.Value.ContentType,
                        FileExtensionName = m.Value.FileExtensionName
                    }).ToList();
            DaUrl.InsertBulk(images);
        }
    }
}
