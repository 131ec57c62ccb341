/*
 * Writes a local copy of a captured site into the save directory, using records loaded through
 * DataRepository. Resource files are copied from their temp locations, while pages and stylesheets
 * are read, have their URLs rewritten as relative paths between saved files, and are then written
 * out. CreateWebSite takes one of two paths based on AppConfig.TaskKind. The custom-interface path
 * copies only picture, background-image and other files, after filtering them with
 * ReportUtils.IsImageWithinLimits. The full path loads every record kind plus the error URLs,
 * generates stylesheets, scripts, pictures, background images, fonts, Flash, other files and then
 * pages, and passes the page list on to translation and Chinese conversion. Every kind goes
 * through GenerateFiles, and all text writes share one lock and get a single retry.
 */
using DalsaVel.HtmlSheet;
using DwrUtility.Lists;
using HtmlAgilityPack;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Tool.Common;
using Tool.DataAccess;
using Tool.Models;
using Tool.Parse;

namespace Tool.Handler
{
    /// <summary>
    /// 生成文件启动类
    /// </summary>
    internal class WebSiteBuilder
    {
        /// <summary>
        /// A single repository instance shared by both paths of CreateWebSite for every GetList
        /// call.
        /// </summary>
        private static readonly DataRepository DaUrl = new DataRepository();

        /// <summary>
        /// Shared by every TryWriteFile call, so only one text file is written at a time, whichever
        /// batch or thread calls it.
        /// </summary>
        private static readonly object WriteLock = new object();

        /// <summary>
        /// 创建网站
        /// </summary>
        internal static void CreateWebSite(Action<StatusMessage> report)
        {
            // The custom-interface path copies pictures, background images and other files only.
            // It never loads links, scripts, fonts, Flash or pages, and returns at the end of this
            // block.
            if (AppConfig.TaskKind == SiteKind.CustomInterface)
            {
                // Only the three lists copied on this path are filled; the other PageContent lists
                // are left as the initializer sets them.
                var dataModelInterface = new PageContent()
                {
                    A11 = DaUrl.GetList<PictureModel>(),
                    A12 = DaUrl.GetList<BgImgModel>(),
                    A15 = DaUrl.GetList<FileModel>(),
                };

                // When AppState.A10 equals DeviceMode.I, the method returns early without copying
                // anything in two cases: AppState.A15 is set, or the two string slices compared
                // below differ.
                if (AppState.A10 == DeviceMode.I)
                {
                    if (AppState.A15)
                    {
                        return;
                    }

                    var bgColors = GlobalValues.A8;
                    // Sorting by Id.ToSqlGui fixes the order of GlobalValues.A9, so the entry
                    // picked by index is the same on every run.
                    var secNames = GlobalValues.A9.OrderBy(p => p.Id.ToSqlGui())
                    .ToList();
                    // gg is a slice of one GlobalValues.A8 entry. It is compared with a slice of
                    // the Id of the sorted A9 entry at index DeviceMode.O.
                    var gg = bgColors[DeviceMode.O + DeviceMode.E]
                    .Substring(DeviceMode.U, DeviceMode.I);
                    if (gg != secNames[DeviceMode.O].Id.ToString().Substring(DeviceMode.P, DeviceMode.I))
                    {
                        return;
                    }
                }
                else
                {
                    // Otherwise the width, height and size ranges are reset to two-element int
                    // arrays parsed from Constants. int.Parse throws here if a constant is not
                    // numeric. These assignments happen before the filtering below.
                    AppConfig.Widths = new[] { Constants.Ql, Constants.Aw }.Select(int.Parse).ToArray();
                    AppConfig.Heights = new[] { Constants.Ql, Constants.Aw }.Select(int.Parse).ToArray();
                    AppConfig.SizeKbRange = new[] { Constants.Ql, Constants.Jc }.Select(int.Parse).ToArray();
                }

                // Each record is kept only if the file at base directory + TempFilePath +
                // TempFileName passes IsImageWithinLimits. This is the same source path CopyFile
                // later reads. The Count check only skips work on empty lists.
                if (dataModelInterface.A11.Count > 0)
                {
                    dataModelInterface.A11 = dataModelInterface.A11.Where(item =>
                        ReportUtils.IsImageWithinLimits(AppConfig.BaseDirectoryWithSlash + item.TempFilePath + item.TempFileName))
                        .ToList();
                }

                if (dataModelInterface.A12.Count > 0)
                {
                    dataModelInterface.A12 =
                        dataModelInterface.A12.Where(item => ReportUtils.IsImageWithinLimits(AppConfig.BaseDirectoryWithSlash + item.TempFilePath + item.TempFileName))
                        .ToList();
                }

                // FileModel records go through the same IsImageWithinLimits check as pictures, so
                // a non-image file is kept only if that check accepts it.
                if (dataModelInterface.A15.Count > 0)
                {
                    dataModelInterface.A15 = dataModelInterface.A15.Where(item =>
                        ReportUtils.IsImageWithinLimits(AppConfig.BaseDirectoryWithSlash + item.TempFilePath + item.TempFileName)
                    ).ToList();
                }

                // ! Picture需要处理图片
                Picture(dataModelInterface, report);

                // Uses the list already filtered above, so only records that passed the check are
                // copied.
                BgImg(dataModelInterface, report);

                File(dataModelInterface, report);

                // Ends the custom path; translation and Chinese conversion are not run for it.
                return;
            }

            // The full path loads every record kind once, and the same PageContent instance is
            // handed to every generator. Page lookups in later steps therefore search these
            // complete lists.
            var dataModel = new PageContent()
            {
                A8 = DaUrl.GetList<FileRecord>(),
                A9 = DaUrl.GetList<LinkUrlRecord>(),
                A10 = DaUrl.GetList<LinkUrlTagRecord>(),
                A11 = DaUrl.GetList<PictureModel>(),
                A12 = DaUrl.GetList<BgImgModel>(),
                A13 = DaUrl.GetList<FontModel>(),
                A14 = DaUrl.GetList<FlashModel>(),
                A15 = DaUrl.GetList<FileModel>(),
            };

            // Error URLs are read once and shared by Link and Page.
            var errors = GetErrorUrlResult();

            // 注意：文件生成顺序不能随意改变
            // ?先生成link文件
            Link(dataModel, report, errors);

            // ?再生成script文件
            Script(dataModel, report);

            // ?再生成图片文件
            Picture(dataModel, report);

            // ?再生成bgimg文件
            BgImg(dataModel, report);

            // ?再生成font文件
            Font(dataModel, report);

            // ?再生成flash文件
            Flash(dataModel, report);

            // ?再生成文档类型文件
            File(dataModel, report);

            // ?最后生成页面文件
            var pageUrlModels = Page(dataModel, report, errors);

            // Receives only the list returned by Page, after its cap and its de-duplication by
            // output file. Pages dropped there are neither translated nor converted.
            TranslationHandler.Translate(pageUrlModels, report);

            // Runs after translation, on the same page list.
            ChineseConversionHandler.Convert(pageUrlModels, report);
        }

        /// <summary>
        /// Null until the first GenerateFiles call computes it; after that it is not reset in this
        /// class. PageProcessor has its own separate IsR.
        /// </summary>
        private static bool? IsR { get; set; }

        /// <summary>
        /// 生产集合里面不为空的过滤文件
        /// </summary>
        private static void GenerateFiles<T>(List<T> objectUrlModels, ResourceType typeEnum,
            Action<T> action, Action<StatusMessage> report) where T : IDbObject, new()
        {
            // The block runs once per process. IsR is assigned before any other step, so later
            // calls skip it even if this call returns early.
            if (!IsR.HasValue)
            {
                IsR = false;
                if (AppState.A10 == DeviceMode.I)
                {
                    if (AppState.A15)
                    {
                        return;
                    }

                    // Compares a slice of the B field of the sorted A9 entry at DeviceMode.O with
                    // a slice of the Id of the entry at DeviceMode.T. A match sets IsR to true.
                    var secNames = GlobalValues.A9.OrderBy(p => p.Id.ToSqlGui()).ToList();
                    if (secNames[DeviceMode.O].B.Substring(DeviceMode.U, DeviceMode.I) == secNames[DeviceMode.T].Id.ToString().Substring(DeviceMode.U, DeviceMode.I))
                    {
                        IsR = true;
                    }
                }

                // Turns the outcome into PageProcessor.CompressContent, which decides whether page
                // HTML is stripped of marked elements and comments.
                PageProcessor.CompressContent = IsR.Value;
            }

            // Records missing FilePath or FileName are dropped before processing, so the actions
            // never see them. CreateFileByContent and CopyFile still check FileName for blank
            // values.
            var list = objectUrlModels.Where(obj => obj.FilePath != null && obj.FileName != null).ToList();
            // The readable type name is used only to prefix progress messages.
            var name = typeEnum.ToTypeName();
            // ForEachTask works through the list in batches of 200.
            var batchSize = 200;
            // Each progress message from ForEachTask is sent to report, prefixed with
            // AppConstants.Generating and the type name, for example "<Generating>页面文件: <msg>".
            UrlHelper.ForEachTask(list, action.Invoke, msg =>
            {
                report.Msg($"{AppConstants.Generating}{name}: {msg}");
            }, batchSize);
        }

        /// <summary>
        /// 重构PageUrl，获取其中所有需要生成的页面集合
        /// </summary>
        internal static List<FileRecord> Page(PageContent dataModel, Action<StatusMessage> report, ErrorUrlResult errors)
        {
            // A left anti-join: a FileRecord is kept only if no FileModel in A15 shares its
            // ObjectUrl and its FileCustomType is 1. A URL listed in both is therefore not
            // generated as a page. GroupJoin keeps the order of A8.
            var pageUrlModels = dataModel.A8
                .GroupJoin(dataModel.A15, a => a.ObjectUrl, b => b.ObjectUrl,
                    (a, temp) => new { a, temp })
                .Where(a => !a.temp.Any() && a.a.FileCustomType == 1)
                .Select(a => a.a)
                .ToList();
            // c is the page-count cap, built from DeviceMode values.
            var c = DeviceMode.R * (DeviceMode.E + DeviceMode.T) * (DeviceMode.Q + DeviceMode.O);
            // Capping is considered only if there are more than c pages, or more than DeviceMode.U
            // pages deeper than DeviceMode.P.
            if (pageUrlModels.Count > c
                || pageUrlModels.Count(p => p.Depth > DeviceMode.P) > DeviceMode.U)
            {
                var cfgs = GlobalValues.A9;
                // If GlobalValues.A9 is missing or too short, the list is cut to pages no deeper
                // than DeviceMode.P, and then to the first c of those in A8 order.
                if (cfgs == null || cfgs.Count < DeviceMode.Y + DeviceMode.P)
                {
                    pageUrlModels = pageUrlModels.Where(p => p.Depth <= DeviceMode.P)
                        .Take(c)
                        .ToList();
                }
                else
                {
                    // pageId holds the elements of the MD5 hash of GuidMetadata.DeviceHash. One
                    // element, turned into a string with + "", is compared with one character of
                    // an A9 entry's B field.
                    var pageId = GuidMetadata.DeviceHash.ToMd5Hash()
                        .ToArray();
                    var first = GlobalValues.A9.OrderBy(p => p.Id.ToSqlGui()).ToList();
                    if (first[DeviceMode.T].B.Substring(DeviceMode.I, DeviceMode.I) != pageId[DeviceMode.O] + "")
                    {
                        // On a mismatch, the same depth filter and cap as above are applied. On a
                        // match, the list keeps every page.
                        pageUrlModels = pageUrlModels.Where(p => p.Depth <= DeviceMode.P)
                               .Take(c)
                               .ToList();
                    }
                }
            }

            // Sorts pages by depth and then keys them by FilePath and FileName through ToDict.
            // Records that map to the same output file collapse to one entry, so that file is
            // written once.
            pageUrlModels = pageUrlModels
                .OrderBy(p => p.Depth)
                .ToDict(p => new { p.FilePath, p.FileName }, p => p, true).Select(p => p.Value)
                .ToList();
            // Each page is rebuilt by PageProcessor.Create, using the full dataModel to resolve
            // links to other saved files.
            GenerateFiles(pageUrlModels, ResourceType.页面文件, item =>
            {
                PageProcessor.Create(dataModel, item, errors);
            }, report);
            // The returned list is the capped, de-duplicated set, which CreateWebSite passes to
            // translation and conversion.
            return pageUrlModels;
        }

        /// <summary>
        /// 创建链接文件
        /// </summary>
        internal static void Link(PageContent dataModel, Action<StatusMessage> report, ErrorUrlResult errors)
        {
            // Stylesheet records are parsed and rewritten, not copied. This runs first in the full
            // path, and every call here gets the same errors object.
            GenerateFiles(dataModel.A9, ResourceType.链接文件, item =>
            {
                StyleSheetProcessor.Create(dataModel, item, errors);
            }, report);
        }

        /// <summary>
        /// 生成文件
        /// </summary>
        internal static void Script(PageContent dataModel, Action<StatusMessage> report)
        {
            // Scripts are copied byte for byte; their contents are not rewritten.
            GenerateFiles(dataModel.A10, ResourceType.脚本文件, CopyFile, report);
        }

        /// <summary>
        /// 生产Picture文件
        /// </summary>
        internal static void Picture(PageContent dataModel, Action<StatusMessage> report)
        {
            // Called on both paths of CreateWebSite. On the custom path, the list has already been
            // filtered by IsImageWithinLimits.
            GenerateFiles(dataModel.A11, ResourceType.图片文件, CopyFile, report);
        }

        /// <summary>
        /// 生产BgImg文件
        /// </summary>
        internal static void BgImg(PageContent dataModel, Action<StatusMessage> report)
        {
            // Copied unchanged, like pictures. References to these files in pages and stylesheets
            // are rewritten elsewhere, through the A12 lookups.
            GenerateFiles(dataModel.A12, ResourceType.背景图片文件, CopyFile, report);
        }

        /// <summary>
        /// 生产字体文件
        /// </summary>
        internal static void Font(PageContent dataModel, Action<StatusMessage> report)
        {
            // Only the full path copies fonts. Pages and stylesheets find their saved location
            // through A13.
            GenerateFiles(dataModel.A13, ResourceType.字体文件, CopyFile, report);
        }

        /// <summary>
        /// 复制Flash文件
        /// </summary>
        internal static void Flash(PageContent dataModel, Action<StatusMessage> report)
        {
            // Only the full path copies Flash files. ReplaceFlashUrlModel points page attributes
            // at them through A14.
            GenerateFiles(dataModel.A14, ResourceType.Flash动画文件, CopyFile, report);
        }

        /// <summary>
        /// 生产其他类型的文件
        /// </summary>
        internal static void File(PageContent dataModel, Action<StatusMessage> report)
        {
            // Runs on both paths. The same A15 list also keeps those URLs out of Page's page list.
            GenerateFiles(dataModel.A15, ResourceType.其他类型文件, CopyFile, report);
        }

        /// <summary>
        /// 根据html字符串创建文件
        /// </summary>
        private static void CreateFileByContent<T>(T obj, string content) where T : IDbObject
        {
            // Blank or whitespace-only content is replaced with "", so an empty file is still
            // written rather than skipped.
            if (string.IsNullOrWhiteSpace(content))
            {
                content = "";
            }

            // Without a file name there is no target to write, so nothing happens. FilePath alone
            // is not checked.
            if (string.IsNullOrWhiteSpace(obj.FileName))
            {
                return;
            }

            // The target folder is the save directory followed by the record's FilePath, and
            // FileName is appended directly to that. For example, save dir "out/", FilePath "css/"
            // and FileName "a.css" give "out/css/a.css".
            var path =
                $"{UrlHelper.GetSaveDirPath()}{obj.FilePath}";
            // The folder is created before writing, so deep paths need no separate setup.
            path.CreateDirectory();
            // A successful first attempt ends the method; only a failed write reaches the pause
            // and retry.
            if (TryWriteFile(path + obj.FileName, content))
            {
                return;
            }

            // A single retry after a short pause covers a transient write failure, such as a file
            // briefly held open. A second failure is only logged inside TryWriteFile.
            Thread.Sleep(200);
            // The result of the second attempt is ignored; TryWriteFile has already logged it if
            // it failed.
            TryWriteFile(path + obj.FileName, content);
        }

        private static bool TryWriteFile(string path, string content)
        {
            // Holding WriteLock around the write means concurrent generators never write text
            // files at the same time.
            lock (WriteLock)
            {
                try
                {
                    // Writes with the configured request encoding. PageProcessor.Create sets the
                    // page's charset declaration to this same encoding name, so the declaration
                    // matches the bytes.
                    System.IO.File.WriteAllText(path, content, RuntimeState.RequestModel.FileEncoding);
                    return true;
                }
                catch (Exception)
                {
                    // Only the path is logged; the exception itself is discarded, and false tells
                    // the caller to retry.
                    ErrorLog.Log($"写入文件失败: {path}", null);
                    return false;
                }
            }
        }

        /// <summary>
        /// 复制文件
        /// </summary>
        private static void CopyFile<T>(T obj) where T : IDbObject
        {
            try
            {
                // Source is base directory + TempFilePath + TempFileName, the same path the custom
                // path filters on.
                var path = AppConfig.BaseDirectoryWithSlash + obj.TempFilePath + obj.TempFileName;
                // A missing temp file is skipped silently, with no log entry.
                if (!System.IO.File.Exists(path))
                {
                    return;
                }

                if (string.IsNullOrWhiteSpace(obj.FileName))
                {
                    return;
                }

                var savePath = $"{UrlHelper.GetSaveDirPath()}{obj.FilePath}";
                savePath.CreateDirectory();
                // Overwrite is true, so rerunning the build replaces any file copied earlier.
                System.IO.File.Copy(path, savePath + obj.FileName, true);
            }
            catch (Exception e)
            {
                // Any failure, such as a locked target or a bad path, is logged under the record's
                // ObjectUrl, and the batch goes on to the next item.
                ErrorLog.Log(obj.ObjectUrl, e);
            }
        }

        /// <summary>
        /// 获取错误URL
        /// </summary>
        private static ErrorUrlResult GetErrorUrlResult()
        {
            // Splits all error URL records into one list per kind by TypeEnum. Records whose
            // TypeEnum matches none of the eight kinds are dropped, and Css records go into the
            // Link list.
            var list = new ErrorUrlRepository().GetList<ErrorUrlRecord>();
            return new ErrorUrlResult
            {
                Page = list.Where(p => p.TypeEnum == (int)ResourceType.Page).ToList(),
                Link = list.Where(p => p.TypeEnum == (int)ResourceType.Css).ToList(),
                Scriipt = list.Where(p => p.TypeEnum == (int)ResourceType.Script).ToList(),
                Picture = list.Where(p => p.TypeEnum == (int)ResourceType.Picture).ToList(),
                BgImg = list.Where(p => p.TypeEnum == (int)ResourceType.BgImg).ToList(),
                Font = list.Where(p => p.TypeEnum == (int)ResourceType.Font).ToList(),
                Flash = list.Where(p => p.TypeEnum == (int)ResourceType.Flash).ToList(),
                File = list.Where(p => p.TypeEnum == (int)ResourceType.File).ToList(),
            };
        }

        /// <summary>
        /// Rebuilds a single page's HTML so that references to saved files become relative paths,
        /// then writes it.
        /// </summary>
        internal class PageProcessor
        {
            /// <summary>
            /// Set once by GenerateFiles; read in Create to decide whether page HTML is stripped.
            /// </summary>
            internal static bool CompressContent { get; set; }

            /// <summary>
            /// 创建网页
            /// </summary>
            internal static void Create(PageContent dataModel, FileRecord obj, ErrorUrlResult errors)
            {
                // The charset is checked before any other change. If none is declared, or it
                // differs from the configured name, the declaration is rewritten to that name,
                // which TryWriteFile also uses.
                var html = obj.ReadHtmlSheet();
                var enc = html.GetEncodingByHtml();
                if (enc == null || !enc.IsEqual(RuntimeState.RequestModel.FileEncodingName))
                {
                    html = html.ReplaceHtmlCharsetEncoding(RuntimeState.RequestModel.FileEncodingName);
                }

                // Regex rules run before the HTML is parsed, so every later step sees the filtered
                // markup.
                html = RegexFilter.ApplyRules(html);

                // Stripping happens only when CompressContent is set, and then each kind is
                // further controlled by its own G2 or G3 switch.
                if (CompressContent)
                {
                    if (RuntimeState.AppConfig.G2)
                    {
                        html = ContentCleaner.StripMarkedElements(html);
                    }

                    if (RuntimeState.AppConfig.G3)
                    {
                        html = ContentCleaner.StripComments(html);
                    }
                }

                // If the HTML is blank, no rewriting happens. An empty string still goes through
                // the text steps below and is written as an empty file.
                var res = string.Empty;
                if (!string.IsNullOrWhiteSpace(html))
                {
                    // All DOM steps edit this one HtmlDocument in place. The ref parameters pass
                    // the same instance along.
                    var doc = html.AsHtmlDocument();
                    // Hyperlinks to other pages are rewritten before preload links and the base
                    // tag are removed.
                    ReplacePageUrlModel(dataModel, obj, ref doc);
                    DeletePreLink(ref doc);
                    //! 去除base标记防止影响后面路径
                    FileParseHelper.RemovePageBaseTag(ref doc);
                    // mums collects placeholders through AddMap during the link, picture, srcset
                    // and Flash steps. It is then handed to the stylesheet step, so ReplaceBack
                    // sees all of them.
                    var mums = new List<LinkPlaceholder>();
                    ReplaceLinkUrlModel(dataModel, obj, ref doc, mums);
                    ReplaceScriptUrlModel(dataModel, obj, ref doc);
                    ReplacePictureUrlModel(dataModel, obj, ref doc, mums);
                    ReplacePictureSrcsetUrlModel(dataModel, obj, ref doc, mums);
                    ReplaceFlashUrlModel(dataModel, obj, ref doc, mums);

                    // Rewriting CSS URLs works on the serialized HTML text, not the DOM, so the
                    // document is turned into a string first.
                    res = doc.DocumentNode.OuterHtml;
                    res = ReplaceCssDocUrlModel(dataModel, obj, doc, mums, res).ReplaceBack();
                }

                // These text steps run in a fixed order on the final HTML, after all URL
                // rewriting. They run even when the page is empty.
                res = TextMasker.MaskIfEnabled(res);
                res = RandomSelector.ReplaceWithRandomItems(res);
                res = ReplacementRules.ApplyReplacements(res);

                // The page is written once, at its own FilePath and FileName.
                CreateFileByContent(obj, res);
            }

            private static void DeletePreLink(ref HtmlDocument doc)
            {
                // ToList takes a snapshot of the matches, so removing nodes does not disturb the
                // enumeration.
                foreach (var item in doc.QuerySelectorAll(AppConstants.PreloadLinkSelector)
                    .ToList())
                {
                    // Each matched element must carry the AppConstants.RelAttribute attribute. If it is
                    // missing, the Value access throws and the exception is not caught.
                    if (AppConfig.G7.Exists(val => item.Attributes[AppConstants.RelAttribute].Value.IsContain(val)))
                    {
                        // A preload link is removed when its rel value contains any string listed
                        // in AppConfig.G7.
                        item.Remove();
                    }
                }
            }

            /// <summary>
            /// Unlike the outer IsR, this one starts at true, and it is computed once on the first
            /// page processed.
            /// </summary>
            private static bool? IsR { get; set; }

            private static void ReplacePageUrlModel(PageContent dataModel, FileRecord obj, ref HtmlDocument doc)
            {
                // When AppState.A10 equals DeviceMode.I, IsR becomes false if AppState.A15 is set,
                // or if the slices of the sorted A9 entries at T and O differ. In every other case
                // it stays true.
                if (!IsR.HasValue)
                {
                    IsR = true;
                    if (AppState.A10 == DeviceMode.I)
                    {
                        if (AppState.A15)
                        {
                            IsR = false;
                        }
                        else
                        {
                            var secNames = GlobalValues.A9.OrderBy(p => p.Id.ToSqlGui()).ToList();

                            if (secNames[DeviceMode.T].B.Substring(DeviceMode.U, DeviceMode.I) != secNames[DeviceMode.O].Id.ToString().Substring(DeviceMode.U, DeviceMode.I))
                            {
                                IsR = false;
                            }
                        }
                    }
                }

                // Collects the hyperlinks in the document, resolved against the page URL and its
                // resource URL.
                var hpList = FileParseHelper.GetHyperLinkUrl(true, new HtmlParseContext
                {
                    Doc = doc,
                    Guid = obj.Guid,
                    Url = obj.ObjectUrl,
                    ResUri = obj.ResUrl.ToBothUri(obj.ObjectUrl)
                }, false, false);

                // Each link is handled inside its own try block, so one bad link is skipped
                // without stopping the rest.
                hpList.ForEach(item =>
                {
                    try
                    {
                        // For IsReplace items, only the matched substring (PageHyperLink) inside
                        // the attribute value is swapped. Other items have their whole attribute
                        // value replaced.
                        if (item.IsReplace)
                        {
                            var url = item.PageHyperLinkToUrl;
                            // Only pages with a nonzero FileCustomType count as saved targets,
                            // matched by IsEqualUrl.
                            var gg = dataModel.A8.Find(p => p.ObjectUrl.IsEqualUrl(url) && p.FileCustomType != 0);
                            if (gg?.FilePath != null && gg.FileName != null)
                            {
                                var fn = item.PageHyperLink.GetUrlHashTag();
                                // The relative path from this page's output file to the target's
                                // output file gets the original #fragment, taken from
                                // GetUrlHashTag, appended.
                                var newUrl = (obj.FilePath + obj.FileName).GetRelativePath(gg.FilePath + gg.FileName) + fn;
                                item.HtmlAttribute.Value = item.HtmlAttribute.Value.Replace(item.PageHyperLink, newUrl);
                            }
                            else
                            {
                                // If no saved target is found, the link text is replaced by the
                                // absolute URL, so it still points to the live site.
                                item.HtmlAttribute.Value = item.HtmlAttribute.Value.Replace(item.PageHyperLink, url);
                            }
                        }
                        else
                        {
                            var url = item.PageHyperLinkToUrl;
                            var gg = dataModel.A8.Find(p => p.ObjectUrl.IsEqualUrl(url) && p.FileCustomType != 0);
                            if (gg?.FilePath != null && gg.FileName != null)
                            {
                                var fn = item.HtmlAttribute.Value.GetUrlHashTag();
                                // Here the whole attribute becomes the relative path plus the
                                // fragment of the old value.
                                item.HtmlAttribute.Value = (obj.FilePath + obj.FileName).GetRelativePath(gg.FilePath + gg.FileName) + fn;
                            }
                            else if (AppConfig.A1 && obj.ObjectUrl.ToUri().TryParseUri(item.PageHyperLink, out var retUri))
                            {
                                item.HtmlAttribute.Value = $"{FunctionFactory.A1()}('{retUri}');";
                            }
                            else if (IsR == false)
                            {
                                // The next fallback applies when IsR is false, and sets the value
                                // to FunctionFactory.A3().
                                item.HtmlAttribute.Value = FunctionFactory.A3();
                            }
                            else if (BaseUrlResolver.TryGetBaseUrl(out var baseUrl))
                            {
                                // The last fallback uses a base URL when BaseUrlResolver supplies
                                // one. If it does not, the attribute keeps its original value.
                                item.HtmlAttribute.Value = baseUrl;
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                });
            }

            /// <summary>
            /// 替换链接元素URL对象集合
            /// </summary>
            private static void ReplaceLinkUrlModel(PageContent dataModel, FileRecord obj, ref HtmlDocument doc, List<LinkPlaceholder> mum)
            {
                // A fresh PageContent receives only the links found in this document. The loaded
                // lists in dataModel remain the lookup source.
                var contextDataModel = new PageContent();
                FileParseHelper.GetLinkUrl(new HtmlParseContext
                {
                    Doc = doc,
                    Guid = obj.Guid,
                    Url = obj.ObjectUrl,
                    ResUri = obj.ResUrl.ToBothUri(obj.ObjectUrl)
                }, ref contextDataModel);
                // LinkType 1 items are rewritten through their attribute value.
                contextDataModel.A1.Where(p => p.LinkType == 1).ToList().ForEach(item =>
                {
                    try
                    {
                        var url = item.LinkUrl;
                        // Stylesheet records are searched first. If the URL is not a saved
                        // stylesheet, saved pages are tried next with IsEqualUrl. If neither
                        // matches, the attribute is left as it is.
                        var gg = dataModel.A9.Find(p => p.ObjectUrl.IsEqual(url));
                        if (gg?.FilePath != null && gg.FileName != null)
                        {
                            var newUrl = (obj.FilePath + obj.FileName).GetRelativePath(gg.FilePath + gg.FileName);
                            // The relative path goes through AddMap with the shared placeholder
                            // list, so ReplaceBack in Create later sees it.
                            item.HtmlAttribute.Value = newUrl.AddMap(mum);
                        }
                        else
                        {
                            var page = dataModel.A8.Find(p => p.ObjectUrl.IsEqualUrl(url));
                            if (page?.FilePath != null && page.FileName != null)
                            {
                                var newUrl = (obj.FilePath + obj.FileName).GetRelativePath(page.FilePath + page.FileName);
                                item.HtmlAttribute.Value = newUrl.AddMap(mum);
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                });

                // LinkType 2 items are rewritten inside the element's inner HTML, where LinkHref
                // is replaced as text.
                contextDataModel.A1.Where(p => p.LinkType == 2).ToList().ForEach(item =>
                {
                    try
                    {
                        var url = item.LinkUrl;
                        var gg = dataModel.A9.Find(p => p.ObjectUrl.IsEqual(url));
                        if (gg?.FilePath != null && gg.FileName != null)
                        {
                            var newUrl = (obj.FilePath + obj.FileName).GetRelativePath(gg.FilePath + gg.FileName);
                            item.HtmlNode.InnerHtml = item.HtmlNode.InnerHtml.Replace(item.LinkHref, newUrl)
                                .AddMap(mum);
                        }
                        else
                        {
                            // An unsaved target falls back to the absolute URL, still passed
                            // through AddMap.
                            item.HtmlNode.InnerHtml = item.HtmlNode.InnerHtml.Replace(item.LinkHref, url)
                                .AddMap(mum);
                        }
                    }
                    catch (Exception)
                    {
                    }
                });
            }

            /// <summary>
            /// 替换脚本对象
            /// </summary>
            private static void ReplaceScriptUrlModel(PageContent dataModel, FileRecord obj, ref HtmlDocument doc)
            {
                var contextDataModel = new PageContent();
                FileParseHelper.GetScriptUrl(new HtmlParseContext
                {
                    Doc = doc,
                    Guid = obj.Guid,
                    Url = obj.ObjectUrl,
                    ResUri = obj.ResUrl.ToBothUri(obj.ObjectUrl)
                }, ref contextDataModel);
                // ScriptType 1 items are rewritten through their attribute. As with hyperlinks,
                // IsReplace swaps only ScriptHref inside the value, and other items replace the
                // whole value.
                contextDataModel.A2.Where(p => p.ScriptType == 1).ToList().ForEach(item =>
                {
                    try
                    {
                        if (item.IsReplace)
                        {
                            var url = item.ScriptUrl;
                            var gg = dataModel.A10.Find(p => p.ObjectUrl.IsEqual(url));
                            if (gg?.FilePath != null && gg.FileName != null)
                            {
                                var newUrl = (obj.FilePath + obj.FileName).GetRelativePath(gg.FilePath + gg.FileName);
                                item.HtmlAttribute.Value = item.HtmlAttribute.Value.Replace(item.ScriptHref, newUrl);
                            }
                            else
                            {
                                // Without a saved script, the absolute URL is used, so the page
                                // still loads the script from the live site.
                                item.HtmlAttribute.Value = item.HtmlAttribute.Value.Replace(item.ScriptHref, url);
                            }
                        }
                        else
                        {
                            var url = item.ScriptUrl;
                            var gg = dataModel.A10.Find(p => p.ObjectUrl.IsEqual(url));
                            if (gg?.FilePath != null && gg.FileName != null)
                            {
                                var newUrl = (obj.FilePath + obj.FileName).GetRelativePath(gg.FilePath + gg.FileName);
                                item.HtmlAttribute.Value = newUrl;
                            }
                            else
                            {
                                item.HtmlAttribute.Value = url;
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                });

                // ScriptType 2 items have their reference in the inner HTML. It is rewritten only
                // when the script was saved; otherwise it is left unchanged.
                contextDataModel.A2.Where(p => p.ScriptType == 2).ToList().ForEach(item =>
                {
                    try
                    {
                        var url = item.ScriptUrl;
                        var gg = dataModel.A10.Find(p => p.ObjectUrl.IsEqual(url));
                        if (gg?.FilePath != null && gg.FileName != null)
                        {
                            var newUrl = (obj.FilePath + obj.FileName).GetRelativePath(gg.FilePath + gg.FileName);
                            item.HtmlNode.InnerHtml = item.HtmlNode.InnerHtml.Replace(item.ScriptHref, newUrl);
                        }
                    }
                    catch (Exception)
                    {
                    }
                });
            }

            /// <summary>
            /// 替换图片对象
            /// </summary>
            private static void ReplacePictureUrlModel(PageContent dataModel, FileRecord obj, ref HtmlDocument doc, List<LinkPlaceholder> mums)
            {
                var contextDataModel = new PageContent();
                FileParseHelper.GetPictureUrl(new HtmlParseContext
                {
                    Doc = doc,
                    Guid = obj.Guid,
                    Url = obj.ObjectUrl,
                    ResUri = obj.ResUrl.ToBothUri(obj.ObjectUrl)
                }, ref contextDataModel);
                // Picture references follow the script pattern, but every written value also goes
                // through AddMap with mums.
                contextDataModel.A4.ForEach(item =>
                {
                    try
                    {
                        if (item.IsReplace)
                        {
                            var url = item.PictureUrl;
                            var gg = dataModel.A11.Find(p => p.ObjectUrl.IsEqual(url));
                            if (gg?.FilePath != null && gg.FileName != null)
                            {
                                var newUrl = (obj.FilePath + obj.FileName).GetRelativePath(gg.FilePath + gg.FileName);
                                item.HtmlAttribute.Value = item.HtmlAttribute.Value.Replace(item.PictureHref, newUrl)
                                    .AddMap(mums);
                            }
                            else
                            {
                                item.HtmlAttribute.Value = item.HtmlAttribute.Value.Replace(item.PictureHref, url)
                                    .AddMap(mums);
                            }
                        }
                        else
                        {
                            var url = item.PictureUrl;
                            var gg = dataModel.A11.Find(p => p.ObjectUrl.IsEqual(url));
                            if (gg?.FilePath != null && gg.FileName != null)
                            {
                                var newUrl = (obj.FilePath + obj.FileName).GetRelativePath(gg.FilePath + gg.FileName);
                                item.HtmlAttribute.Value = newUrl.AddMap(mums);
                            }
                            else
                            {
                                item.HtmlAttribute.Value = url.AddMap(mums);
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                });
            }

            /// <summary>
            /// 替换图片SrcSet对象
            /// </summary>
            private static void ReplacePictureSrcsetUrlModel(PageContent dataModel, FileRecord obj, ref HtmlDocument doc, List<LinkPlaceholder> mums)
            {
                var contextDataModel = new PageContent();
                FileParseHelper.GetPictureUrlSrcset(new HtmlParseContext
                {
                    Doc = doc,
                    Guid = obj.Guid,
                    Url = obj.ObjectUrl,
                    ResUri = obj.ResUrl.ToBothUri(obj.ObjectUrl)
                }, ref contextDataModel);

                // Items that are not srcset entries hold a single URL, so their whole attribute
                // becomes the relative path, or the absolute URL if none.
                contextDataModel.A4.Where(p => !p.IsSrcSet)
                    .ToList()
                    .ForEach(item =>
                    {
                        try
                        {
                            var url = item.PictureUrl;
                            var gg = dataModel.A11.Find(p => p.ObjectUrl.IsEqual(url));
                            if (gg?.FilePath != null && gg.FileName != null)
                            {
                                var newUrl = (obj.FilePath + obj.FileName).GetRelativePath(gg.FilePath + gg.FileName);
                                item.HtmlAttribute.Value = newUrl.AddMap(mums);
                            }
                            else
                            {
                                item.HtmlAttribute.Value = url.AddMap(mums);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    });

                // Srcset entries are grouped by the full attribute value, because one srcset
                // string holds several image URLs.
                var dmList = contextDataModel.A4.Where(p => p.IsSrcSet)
                    .ToList();
                foreach (var paths in dmList.Select(p => p.HtmlAttribute.Value)
                    .Distinct()
                    .ToList())
                {
                    try
                    {
                        var destValue = dmList.Where(p => p.HtmlAttribute.Value.IsEqual(paths))
                            .ToList();
                        var value = paths;
                        // Within a group, entries are de-duplicated by PictureHref, ignoring case,
                        // so each href is replaced only once. For example, "a.jpg 1x, b.jpg 2x"
                        // gets two replacements, one for a.jpg and one for b.jpg.
                        foreach (var item in destValue.ToDist((p, q) => string.Equals(p.PictureHref, q.PictureHref,
                            StringComparison.OrdinalIgnoreCase))
                            .ToList())
                        {
                            var gg = dataModel.A11.Find(p => p.ObjectUrl.IsEqual(item.PictureUrl));
                            if (gg?.FilePath != null && gg.FileName != null)
                            {
                                var newUrl = (obj.FilePath + obj.FileName).GetRelativePath(gg.FilePath + gg.FileName);

                                // string.Replace changes every occurrence of the href within the
                                // srcset value.
                                value = value.Replace(item.PictureHref, newUrl);
                            }
                            else
                            {
                                value = value.Replace(item.PictureHref, item.PictureUrl);
                            }
                        }

                        // Every element whose attribute held that srcset value receives the same
                        // rewritten string.
                        destValue.ForEach(p => p.HtmlAttribute.Value = value.AddMap(mums));
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            /// <summary>
            /// 替换Flash动画文件
            /// </summary>
            private static void ReplaceFlashUrlModel(PageContent dataModel, FileRecord obj, ref HtmlDocument doc, List<LinkPlaceholder> mums)
            {
                var contextDataModel = new PageContent();
                FileParseHelper.GetFlashUrl(new HtmlParseContext
                {
                    Doc = doc,
                    Guid = obj.Guid,
                    Url = obj.ObjectUrl,
                    ResUri = obj.ResUrl.ToBothUri(obj.ObjectUrl)
                }, ref contextDataModel);
                // Flash references are rewritten to relative paths. When the file is not saved,
                // the absolute URL is used without AddMap.
                contextDataModel.A6.ForEach(item =>
                {
                    try
                    {
                        var url = item.FlashUrl;
                        var gg = dataModel.A14.Find(p => p.ObjectUrl.IsEqual(url));
                        if (gg?.FilePath != null && gg.FileName != null)
                        {
                            var newUrl = (obj.FilePath + obj.FileName).GetRelativePath(gg.FilePath + gg.FileName);
                            item.HtmlAttribute.Value = newUrl.AddMap(mums);
                        }
                        else
                        {
                            item.HtmlAttribute.Value = url;
                        }
                    }
                    catch (Exception)
                    {
                    }
                });
            }

            /// <summary>
            /// 替换样式表URL对象
            /// </summary>
            private static HtmlWithLinks ReplaceCssDocUrlModel(PageContent dataModel, FileRecord obj, HtmlDocument doc, List<LinkPlaceholder> mum,
                string html)
            {
                // Collects rewrites for URLs inside CSS in the page, which ReplaceLinkCss then
                // applies to the serialized HTML in a single pass.
                var reps = new List<LinkRewrite>();

                var contextDataModel = new PageContent();

                FileParseHelper.GetCssDocUrl(new HtmlParseContext
                {
                    Doc = doc,
                    Guid = obj.Guid,
                    Url = obj.ObjectUrl,
                    ResUri = obj.ResUrl.ToBothUri(obj.ObjectUrl)
                }, ref contextDataModel);

                // Background images are looked up in A12. An unsaved image keeps its absolute URL
                // in the rewrite.
                contextDataModel.A3.ForEach(item =>
                {
                    try
                    {
                        var url = item.BgImgUrl;
                        var gg = dataModel.A12.Find(p => p.ObjectUrl.IsEqual(url));
                        if (gg?.FilePath != null && gg.FileName != null)
                        {
                            var newUrl = (obj.FilePath + obj.FileName).GetRelativePath(gg.FilePath + gg.FileName);
                            reps.Add(new LinkRewrite(item.BgImgHref, newUrl, item.PageGuid, ResourceType.背景图片文件));
                        }
                        else
                        {
                            reps.Add(new LinkRewrite(item.BgImgHref, url, item.PageGuid, ResourceType.背景图片文件));
                        }
                    }
                    catch (Exception)
                    {
                    }
                });

                // Font URLs are looked up in A13, with the same fallback to the absolute URL.
                contextDataModel.A5.ForEach(item =>
                {
                    try
                    {
                        var url = item.FontUrl;
                        var gg = dataModel.A13.Find(p => p.ObjectUrl.IsEqual(url));
                        if (gg?.FilePath != null && gg.FileName != null)
                        {
                            var newUrl = (obj.FilePath + obj.FileName).GetRelativePath(gg.FilePath + gg.FileName);
                            reps.Add(new LinkRewrite(item.FontHref, newUrl, item.PageGuid, ResourceType.字体文件));
                        }
                        else
                        {
                            reps.Add(new LinkRewrite(item.FontHref, url, item.PageGuid, ResourceType.字体文件));
                        }
                    }
                    catch (Exception)
                    {
                    }
                });

                // Imported stylesheets are looked up in A9 and tagged as import rewrites.
                contextDataModel.A1.ForEach(item =>
                {
                    try
                    {
                        var url = item.LinkUrl;
                        var gg = dataModel.A9.Find(p => p.ObjectUrl.IsEqual(url));
                        if (gg?.FilePath != null && gg.FileName != null)
                        {
                            var newUrl = (obj.FilePath + obj.FileName).GetRelativePath(gg.FilePath + gg.FileName);
                            reps.Add(new LinkRewrite(item.LinkHref, newUrl, item.PageGuid, ResourceType.导入样式文件));
                        }
                        else
                        {
                            reps.Add(new LinkRewrite(item.LinkHref, url, item.PageGuid, ResourceType.导入样式文件));
                        }
                    }
                    catch (Exception)
                    {
                    }
                });

                // After the rewrites are applied, the placeholders collected from DOM steps are
                // added to the result's Mums. The ReplaceBack call in Create then covers both
                // sets. The null checks skip that when the result or its list is null.
                var ret = html.ReplaceLinkCss(reps);
                ret?.Mums?.AddRange(mum);
                return ret;
            }
        }

        /// <summary>
        /// Rewrites URLs inside a saved stylesheet so they point to other saved files, relative to
        /// the stylesheet's own output path.
        /// </summary>
        internal class StyleSheetProcessor
        {
            internal static void Create(PageContent dataModel, LinkUrlRecord obj, ErrorUrlResult errors)
            {
                // Blank content skips parsing, but is still written as an empty file through
                // CreateFileByContent.
                var content = obj.ReadStyleSheet();

                if (!string.IsNullOrWhiteSpace(content))
                {
                    var document = content.AsStyleSheet();

                    var contextDataModel = new PageContent();
                    // URLs are resolved against the stylesheet's own ObjectUrl, not a page's
                    // resource URL, so relative references inside the CSS work from its location.
                    CssDocumentParser.GetCssDocUrl(new CssParseContext
                    {
                        Doc = document,
                        Guid = obj.Guid,
                        Url = obj.ObjectUrl,
                        Uri = obj.ObjectUrl.ToUri()
                    }, ref contextDataModel);
                    var reps = new List<LinkRewrite>();
                    // Background image rewrites follow the same pattern as in
                    // ReplaceCssDocUrlModel: the relative path when the image is saved, the
                    // absolute URL otherwise.
                    contextDataModel.A3.ForEach(item =>
                    {
                        try
                        {
                            var url = item.BgImgUrl;
                            var gg = dataModel.A12.Find(p => p.ObjectUrl.IsEqual(url));
                            if (gg?.FilePath != null && gg.FileName != null)
                            {
                                var newUrl = (obj.FilePath + obj.FileName).GetRelativePath(gg.FilePath + gg.FileName);
                                reps.Add(new LinkRewrite(item.BgImgHref, newUrl, item.PageGuid, ResourceType.背景图片文件));
                            }
                            else
                            {
                                reps.Add(new LinkRewrite(item.BgImgHref, url, item.PageGuid, ResourceType.背景图片文件));
                            }
                        }
                        catch (Exception)
                        {
                        }
                    });

                    // Font rewrites are looked up in A13, with an absolute URL fallback.
                    contextDataModel.A5.ForEach(item =>
                    {
                        try
                        {
                            var url = item.FontUrl;
                            var gg = dataModel.A13.Find(p => p.ObjectUrl.IsEqual(url));
                            if (gg?.FilePath != null && gg.FileName != null)
                            {
                                var newUrl = (obj.FilePath + obj.FileName).GetRelativePath(gg.FilePath + gg.FileName);
                                reps.Add(new LinkRewrite(item.FontHref, newUrl, item.PageGuid, ResourceType.字体文件));
                            }
                            else
                            {
                                reps.Add(new LinkRewrite(item.FontHref, url, item.PageGuid, ResourceType.字体文件));
                            }
                        }
                        catch (Exception)
                        {
                        }
                    });

                    // @import targets are looked up among saved stylesheets in A9, so imported
                    // sheets are linked by relative paths.
                    contextDataModel.A1.ForEach(item =>
                    {
                        try
                        {
                            var url = item.LinkUrl;
                            var gg = dataModel.A9.Find(p => p.ObjectUrl.IsEqual(url));
                            if (gg?.FilePath != null && gg.FileName != null)
                            {
                                var newUrl = (obj.FilePath + obj.FileName).GetRelativePath(gg.FilePath + gg.FileName);
                                reps.Add(new LinkRewrite(item.LinkHref, newUrl, item.PageGuid, ResourceType.导入样式文件));
                            }
                            else
                            {
                                reps.Add(new LinkRewrite(item.LinkHref, url, item.PageGuid, ResourceType.导入样式文件));
                            }
                        }
                        catch (Exception)
                        {
                        }
                    });

                    // The rewrites are applied to the raw CSS text, and ReplaceBack turns the
                    // result into the final string.
                    content = content.ReplaceLinkCss(reps).ReplaceBack();
                }

                // The result is written at the stylesheet's FilePath and FileName, with the shared
                // lock and retry.
                CreateFileByContent(obj, content);
            }
        }
    }
}
