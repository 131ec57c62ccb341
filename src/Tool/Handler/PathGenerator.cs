/*
 * Assigns a target folder path and file name to each downloaded resource URL. Generate chooses the
 * resource types from the task kind and calls one method per type. Each method loads its URL rows
 * through DaUrl and passes them to GeneratePathName with two delegates: a naming delegate from
 * GeneratePathNameCore and an extension rule. It then saves the rows back. GeneratePathName links
 * each URL to its downloaded temp file, hashes that file, names it, collapses identical content
 * onto one name and renames names that clash. In ZipJpg mode, GenerateImgPath then replaces those
 * names with a flat, MD5-based layout.
 */
using DwrUtility;
using DwrUtility.Lists;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Tool.Common;
using Tool.DataAccess;
using Tool.Models;

namespace Tool.Handler
{
    internal class PathGenerator
    {
        /// <summary>
        /// Source of the per-type download records (URL, temp folder, temp file name) that
        /// GeneratePathName joins against.
        /// </summary>
        private static readonly ErrorUrlRepository Da = new ErrorUrlRepository();
        /// <summary>
        /// Reads and writes the URL tables for every resource type; shared by all the Generate*
        /// methods.
        /// </summary>
        private static readonly DataRepository DaUrl = new DataRepository();

        // 入口：根据发布模式生成对应文件夹的目标路径命名
        internal static void Generate(Action<StatusMessage> report)
        {
            // Built once and handed to every step.
            var error = GetErrorUrlResult();
            // ZipJpg handles only files and pictures, plus background images when G17 is set; the
            // other mode handles all eight types.
            if (AppConfig.TaskKind == SiteKind.ZipJpg)
            {
                GenerateFilePathName(report, error);
                GeneratePicturePathName(report, error);
                if (AppConfig.G17) GenerateBgImgPathName(report, error);
            }
            else
            {
                // Files must come before pages, because GeneratePagePathName copies paths and
                // names from the file table that this step has just saved.
                GenerateFilePathName(report, error);
                GeneratePagePathName(report, error);
                GenerateStyleLinkPathName(report, error);
                GenerateScriptPathName(report, error);
                GeneratePicturePathName(report, error);
                GenerateBgImgPathName(report, error);
                GenerateFontPathName(report, error);
                GenerateFlashPathName(report, error);
            }
        }

        // 获取错误信息
        private static ErrorUrlResult GetErrorUrlResult()
        {
            // Reads every record once and splits the records into eight lists by TypeEnum; a
            // record whose TypeEnum matches none of the eight appears in no list.
            var result = new ErrorUrlRepository().GetList<ErrorUrlRecord>();
            return new ErrorUrlResult
            {
                Page = result.Where(p => p.TypeEnum == (int)ResourceType.Page).ToList(),
                Link = result.Where(p => p.TypeEnum == (int)ResourceType.Css).ToList(),
                Scriipt = result.Where(p => p.TypeEnum == (int)ResourceType.Script).ToList(),
                Picture = result.Where(p => p.TypeEnum == (int)ResourceType.Picture).ToList(),
                BgImg = result.Where(p => p.TypeEnum == (int)ResourceType.BgImg).ToList(),
                Font = result.Where(p => p.TypeEnum == (int)ResourceType.Font).ToList(),
                Flash = result.Where(p => p.TypeEnum == (int)ResourceType.Flash).ToList(),
                File = result.Where(p => p.TypeEnum == (int)ResourceType.File).ToList(),
            };
        }

        internal static void GeneratePagePathName(Action<StatusMessage> report, ErrorUrlResult error)
        {
            var items = DaUrl.GetList<FileRecord>();
            // The page name is the generated file name plus the C5 setting.
            GeneratePathName(ref items, GeneratePathNameCore.Page, ResourceType.Page, p => p.FileName + AppConfig.C5, report);
            var pages2 = DaUrl.GetList<FileModel>();
            // A page URL that also appears in the file table takes the file row's temp location
            // and target path and name, so both tables point at the same output. The lambda runs
            // for its side effects; ToList only forces it.
            items.Join(
                pages2,
                p => p.ObjectUrl,
                q => q.ObjectUrl,
                (p, q) =>
                {
                    p.TempFilePath = q.TempFilePath;
                    p.TempFileName = q.TempFileName;
                    p.FilePath = q.FilePath;
                    p.FileName = q.FileName;
                    return p;
                }
                ).ToList();

            CommonUtil.Msg(report, Messages.PagePathsDone);
            // 将首页文件名设为默认首页文件名
            if (AppConfig.TaskKind == SiteKind.DownloadKeepNameAndReplace || AppConfig.TaskKind == SiteKind.Download || AppConfig.TaskKind == SiteKind.Downloadkqi)
            {
                // Only when B3 is on is the first page renamed to the default index name Fns.Idn.
                if (RuntimeState.AppConfig.B3)
                {
                    var first = items.FirstOrDefault();
                    if (first != null)
                    {
                        // The rename is skipped if some row in the first page's folder already
                        // carries that name, so an existing index page is never shadowed.
                        if (!items.Exists(p => p.FilePath.IsEquals(first.FilePath) && p.FileName.IsEquals(Tool.Common.Fns.Idn)))
                        {
                            first.FileName = Tool.Common.Fns.Idn;
                            // Every row whose MD5 equals the first page's MD5 follows it to the
                            // same folder and name, which keeps identical content on a single
                            // output file.
                            foreach (var e in items)
                            {
                                if (e.Md5Value == first.Md5Value)
                                {
                                    e.FileName = Tool.Common.Fns.Idn;
                                    e.FilePath = first.FilePath;
                                }
                            }
                        }
                    }
                }
            }
            // Upserts rather than truncates, so page rows keep their identities.
            DaUrl.Upserts(items);
        }

        internal static void GenerateStyleLinkPathName(Action<StatusMessage> report, ErrorUrlResult error)
        {
            var items = DaUrl.GetList<LinkUrlRecord>();
            if (items.Count == 0) return;

            // Only rows whose content type contains text/css get CSS names; other link rows are
            // neither renamed nor saved here.
            var items_css = items.Where(p => p.ContentType.IsContains("text/css")).ToList();
            GeneratePathName(ref items_css, GeneratePathNameCore.Css, ResourceType.Css, p => p.FileName + Tool.Common.ImageExtensions.Uy, report);

            CommonUtil.Msg(report, Messages.CssPathsDone);
            DaUrl.Upserts(items_css);
        }

        internal static void GenerateScriptPathName(Action<StatusMessage> report, ErrorUrlResult error)
        {
            // Script URLs are de-duplicated with ComparerOptions.IgnoreCaseComparer. Each survivor gets a new Guid row, and the
            // table is truncated and rebuilt afterwards, so earlier records of this type are
            // replaced rather than merged.
            var items = DaUrl.GetList<ScriptItem>()
                .Select(p => p.ScriptUrl)
                .Distinct(ComparerOptions.IgnoreCaseComparer)
                .Select(url => new LinkUrlTagRecord
                {
                    ScriptUrlGuid = Guid.NewGuid(),
                    ObjectUrl = url,
                    CreateDate = DateTime.Now
                }).ToList();

            // Scripts always take the fixed Nq extension, whatever the URL ends with.
            GeneratePathName(ref items, GeneratePathNameCore.Script, ResourceType.Script, p => p.FileName + Tool.Common.ImageExtensions.Nq, report);

            CommonUtil.Msg(report, Messages.ScriptPathsDone);
            // Truncate must come before InsertBulk, otherwise the fresh Guid rows would sit beside
            // the old ones.
            DaUrl.Truncate<LinkUrlTagRecord>();
            DaUrl.InsertBulk(items);
        }

        internal static void GeneratePicturePathName(Action<StatusMessage> report, ErrorUrlResult error)
        {
            var items = DaUrl.GetList<PictureItem>()
                .Select(p => p.PictureUrl)
                .Distinct(ComparerOptions.IgnoreCaseComparer)
                .Select(url => new PictureModel
                {
                    PictureUrlGuid = Guid.NewGuid(),
                    ObjectUrl = url,
                    CreateDate = DateTime.Now
                }).ToList();

            // The URL's own extension is kept only when IsPicture accepts it; anything else,
            // including no extension, becomes Ey.
            GeneratePathName(ref items, GeneratePathNameCore.Picture, ResourceType.Picture, p =>
            {
                var ext = CommonUtil.GetUrlExtension(p.ObjectUrl);
                if (CommonUtil.IsPicture(ext)) return p.FileName + ext;
                else return p.FileName + Tool.Common.ImageExtensions.Ey;
            }, report);

            // 生成 FilePath
            if (AppConfig.TaskKind == SiteKind.ZipJpg)
            {
                // ZipJpg discards the folder naming above and places every picture at the root
                // under its MD5.
                GenerateImgPath(ref items);
            }

            CommonUtil.Msg(report, Messages.PicturePathsDone);
            DaUrl.Truncate<PictureModel>();
            DaUrl.InsertBulk(items);
        }

        internal static void GenerateBgImgPathName(Action<StatusMessage> report, ErrorUrlResult error)
        {
            var items = DaUrl.GetList<BgImgItem>()
            .Select(p => p.BgImgUrl)
            .Distinct(ComparerOptions.IgnoreCaseComparer)
            .Select(url => new BgImgModel
            {
                BgImgUrlGuid = Guid.NewGuid(),
                ObjectUrl = url,
                CreateDate = DateTime.Now
            }).ToList();

            // Same extension rule as pictures: keep a picture extension from the URL, otherwise
            // use Ey.
            GeneratePathName(ref items, GeneratePathNameCore.BgImg, ResourceType.BgImg, p =>
            {
                var ext = CommonUtil.GetUrlExtension(p.ObjectUrl);
                if (CommonUtil.IsPicture(ext)) return p.FileName + ext;
                else return p.FileName + Tool.Common.ImageExtensions.Ey;
            }, report);

            // 生成 FilePath
            if (AppConfig.TaskKind == SiteKind.ZipJpg)
            {
                GenerateImgPath(ref items);
            }

            CommonUtil.Msg(report, Messages.BgImgPathsDone);
            DaUrl.Truncate<BgImgModel>();
            DaUrl.InsertBulk(items);
        }

        internal static void GenerateFontPathName(Action<StatusMessage> report, ErrorUrlResult error)
        {
            var items = DaUrl.GetList<FontItem>()
            .Select(p => p.FontUrl)
            .Distinct(ComparerOptions.IgnoreCaseComparer)
            .Select(url => new FontModel
            {
                FontUrlGuid = Guid.NewGuid(),
                ObjectUrl = url,
                CreateDate = DateTime.Now
            }).ToList();

            // A font with no URL extension gets none; a null name becomes an empty string.
            GeneratePathName(ref items, GeneratePathNameCore.Font, ResourceType.Font, p => 
            {
                var ext = CommonUtil.GetUrlExtension(p.ObjectUrl);
                if (!string.IsNullOrWhiteSpace(ext)) return p.FileName + ext;
                else return p.FileName ?? "";
            }, report);

            CommonUtil.Msg(report, Messages.FontPathsDone);
            DaUrl.Truncate<FontModel>();
            DaUrl.InsertBulk(items);
        }

        internal static void GenerateFlashPathName(Action<StatusMessage> report, ErrorUrlResult error)
        {
            var items = DaUrl.GetList<FlashItem>()
            .Select(p => p.FlashUrl)
            .Distinct(ComparerOptions.IgnoreCaseComparer)
            .Select(url => new FlashModel
            {
                FlashUrlGuid = Guid.NewGuid(),
                ObjectUrl = url,
                CreateDate = DateTime.Now
            }).ToList();

            // Flash falls back to the Ce extension when the URL has none.
            GeneratePathName(ref items, GeneratePathNameCore.Flash, ResourceType.Flash, p =>
            {
                var ext = CommonUtil.GetUrlExtension(p.ObjectUrl);
                if (!string.IsNullOrWhiteSpace(ext)) return p.FileName + ext;
                else return p.FileName + Tool.Common.ImageExtensions.Ce;
            }, report);

            CommonUtil.Msg(report, Messages.FlashPathsDone);
            DaUrl.Truncate<FlashModel>();
            DaUrl.InsertBulk(items);
        }

        internal static void GenerateFilePathName(Action<StatusMessage> report, ErrorUrlResult error)
        {
            var items = DaUrl.GetList<FileModel>();
            if (items.Count == 0) return;

            // The extension stored on the row wins over the one parsed from the URL.
            GeneratePathName(ref items, GeneratePathNameCore.File, ResourceType.File, p =>
            {
                var ext = !string.IsNullOrWhiteSpace(p.FileExtensionName) ? p.FileExtensionName : CommonUtil.GetUrlExtension(p.ObjectUrl);
                if (!string.IsNullOrWhiteSpace(ext)) return p.FileName + ext;
                else return p.FileName ?? "";
            }, report);

            // 生成 FilePath
            if (AppConfig.TaskKind == SiteKind.ZipJpg)
            {
                GenerateImgPath(ref items);
            }

            CommonUtil.Msg(report, Messages.FilePathsDone);
            // Upserts rather than truncates, unlike the rebuilt tables, so file rows stay in place
            // for the page join.
            DaUrl.Upserts(items);
        }

        /// <summary>
        /// Overwrites names with a flat layout: folder "/" and the name MD5 plus extension. Two
        /// URLs with identical content therefore land on one file. Null entries are skipped.
        /// </summary>
        private static void GenerateImgPath<T>(ref List<T> items) where T : class, IDbObject
        {
            foreach (var item in items)
            {
                if (item == null) continue;

                item.FilePath = "/";
                var ext = CommonUtil.GetUrlExtension(item.ObjectUrl);
                // A URL without an extension gets Ey, so every file written here has one.
                if (ext.IsWhiteSpace()) ext = ImageExtensions.Ey;
                item.FileName = item.Md5Value + ext;
            }
        }

        // 生成目标路径命名
        private static void GeneratePathName<T>(ref List<T> urls, Action<T> generatePathName, ResourceType typeEnum, Func<T, string> setNameExt, Action<StatusMessage> report) where T : class, IDbObject, new()
        {
            // Shared core for every type. The order of its steps matters: it links temp files,
            // hashes them, names them, collapses equal MD5s, resolves name clashes and finally
            // appends extensions.
            var typeEnumName = CommonUtil.ToTypeName(typeEnum);

            // 获取文件信息，文件MD5
            var files = Da.GetListByTypeEnum(typeEnum);
            // Captured before any change; used only in progress messages.
            var total = urls.Count;

            // Work is reported in slices of 2000 rows so progress appears during long hashing
            // runs.
            var batchSize = 2000;
            CommonUtil.Msg(report, Constants.StartGenerating + typeEnumName + Constants.PathWord);

            // 对相同文件，写入临时路径与文件名
            urls.Join(
                files,
                p => p.ObjectUrl,
                q => q.Url,
                (p, q) =>
                {
                    // Join matches ObjectUrl to Url with default string equality, so the match is
                    // case-sensitive. A matched row whose temp file is absent on disk is left
                    // untouched. If a URL matches several records, the last one in files order
                    // wins.
                    if (!File.Exists(AppConfig.BaseDirectoryWithSlash + q.TempPathName + q.TempFileName)) return default(T);
                    p.TempFilePath = q.TempPathName;
                    p.TempFileName = q.TempFileName;
                    p.FileExtensionName = setNameExt(p);
                    return p;
                }
                ).ToList();

            // ForBatch supplies each slice with its start and end indexes for the progress text.
            urls.ForBatch(batchSize, (rs, start, end) =>
            {
                CommonUtil.Msg(report, Messages.ComputingMd5 + typeEnumName + ImageExtensions.Rd + ": " + start + "-" + end + "/" + total);

                // 重组 Md5、文件与文件路径
                foreach (var item in rs)
                {
                    // Only rows linked to a temp file are hashed and named; all other rows keep a
                    // null MD5 and are ignored by the MD5 grouping below.
                    if (!item.TempFilePath.IsWhiteSpace() && !item.TempFileName.IsWhiteSpace())
                    {
                        // The MD5 is set before generatePathName runs, so it is already present on
                        // the row when the naming delegate is called.
                        item.Md5Value = (AppConfig.BaseDirectoryWithSlash + item.TempFilePath + item.TempFileName).ComputeFileMd5();
                        generatePathName(item);

                        // Characters that are invalid in a path are removed. A name that ends up
                        // blank gets the first 12 of the 32 hex characters of a new Guid.
                        item.FileName = DirectoryNamer.StripInvalidChars(item.FileName); // 过滤不规范字符
                        if (item.FileName.IsWhiteSpace()) item.FileName = Guid.NewGuid().ToString("N").Substring(0, 12);
                    }
                }
            });

            // 对于md5相同的文件，重置调整为第一条MD5的路径与文件名
            urls.Where(p => p.Md5Value != null)
            .GroupBy(
                p => new { Md5Value = p.Md5Value },
                (p, q) => new { key = p, list = q.ToList() }
            )
            .Select(m =>
            {
                // Within each MD5 group the first row in list order is the canonical one, and
                // every later row copies its FilePath and FileName. Rows with a null MD5 (never
                // hashed) keep their own.
                if (m.list.Count <= 1) return m.list;
                else for (var i = 1; i < m.list.Count; i++) { m.list[i].FilePath = m.list[0].FilePath; m.list[i].FileName = m.list[0].FileName; }
                // Select runs only for these side effects; ToList forces it and the result is
                // dropped.
                return m.list;
            }).ToList();

            // 【同一格式下 FilePath FileName 重复】，FileName相同但MD5不同的处理：循环现象的处理：重新改名并且反复执行直至不存在现象停止
            CommonUtil.Msg(report, ImageExtensions.Hj + typeEnumName + ImageExtensions.Ds);
            // Counts passes so the loop below stops after at most ten renaming rounds.
            var totalRepeat = 0;
            // A rename only checks names within its own clash group, so a new name can collide
            // with a name in another group. The whole check is therefore repeated.
            while (true)
            {
                // ToDist first drops rows that share the same full target and the same MD5.
                // Grouping case-insensitively on path, name and extension then leaves only targets
                // shared by different content.
                var repeats = urls.Where(p => p.FilePath != null && p.FileName != null)
                    .ToDist((p, q) => (p.FilePath + p.FileName + p.FileExtensionName).IsEquals(q.FilePath + q.FileName + q.FileExtensionName) && p.Md5Value.IsEquals(q.Md5Value))
                    .GroupBy(p => new { FilePath = p.FilePath.ToLower(), FileName = p.FileName.ToLower(), FileExtensionName = p.FileExtensionName?.ToLower() ?? "" },
                    (p, q) => new { FilePath = p.FilePath, FileName = p.FileName, FileExtensionName = p.FileExtensionName, Total = q.Count() }
                    ).Where(g => g.Total > 1).ToList();
                // Counted before the test, so passes 1 to 10 rename and the eleventh check stops;
                // remaining clashes are left as they are.
                totalRepeat++;
                if (repeats.Count == 0 || totalRepeat > 10) break;

                // 重设路径与文件名
                var rows = urls.Join(
                        repeats,
                        p => new { FilePath = p.FilePath?.ToLower(), FileName = p.FileName?.ToLower() },
                        q => new { FilePath = q.FilePath?.ToLower(), FileName = q.FileName?.ToLower() },
                        (p, q) => p
                        ).ToList();

                // Rows were picked by lowercased path and name only; the extension is matched per
                // group below.
                var num = 0;
                foreach (var row in repeats)
                {
                    CommonUtil.Msg(report, ImageExtensions.Bn + typeEnumName + ImageExtensions.Ds + ": " + (++num) + "/" + repeats.Count);

                    // Ordering by Depth and then by _id decides which row keeps the name: the
                    // shallowest, then the earliest.
                    var samepath = rows.Where(p => CommonUtil.IsEqual(p.FilePath, row.FilePath) && CommonUtil.IsEqual(p.FileName, row.FileName) && p.FileExtensionName.IsEquals(row.FileExtensionName))
                        .OrderBy(p => p.Depth)
                        .ThenBy(p => ((IDb)p)._id)
                        .ToList();

                    var result = new List<T>();
                    foreach (var item in samepath)
                    {
                        // The first row keeps its name unchanged.
                        if (result.Count == 0)
                        {
                            result.Add(item);
                        }
                        else
                        {
                            // A later row whose content matches a kept row takes that row's path
                            // and name instead of a new one.
                            var same = result.Find(p => CommonUtil.IsEqual(item.Md5Value, p.Md5Value));
                            // FilePath Md5Value 相同
                            if (same != null)
                            {
                                item.FilePath = same.FilePath;
                                item.FileName = same.FileName;
                            }
                            else
                            {
                                // Otherwise a number is added to the original name until it is
                                // unique in the group. For example, logo becomes logo1, or logo2
                                // if logo1 is taken.
                                var next = 1;
                                var nexttag = item.FileName;
                                while (result.Exists(path => CommonUtil.IsEqual(item.FileName, path.FileName)))
                                {
                                    item.FileName = nexttag + next;
                                    next++;
                                    // After 100 tries the name becomes the first 10 hex characters
                                    // of a new Guid.
                                    if (next > 100) item.FileName = Guid.NewGuid().ToString("N").Substring(0, 10);
                                }
                                result.Add(item);
                            }
                        }
                    }
                }
            }

            //【同一格式下 FilePath FileName 相同，MD5也相同 的问题】
            if (AppConfig.D3)
            {
                // With D3 on, rows with identical content are collapsed even across different
                // folders. Groups are keyed on MD5 alone.
                var repeats = urls.Where(p => p.FilePath != null && p.FileName != null && p.Md5Value != null)
                    .GroupBy(p => new { Md5Value = p.Md5Value }, (p, q) => new { Md5Value = p.Md5Value, Total = q.Count() }
                    ).Where(g => g.Total > 1).ToList();

                // Rows are joined back on MD5 so each group can be handled as a whole.
                if (repeats.Count > 0)
                {
                    var rows = urls.Join(
                            repeats,
                            p => new { Md5Value = p.Md5Value },
                            q => new { Md5Value = q.Md5Value },
                            (p, q) => p
                            ).ToList();

                    var num2 = 0;
                    foreach (var row in repeats)
                    {
                        if (num2++ % 10 == 0) CommonUtil.Msg(report, ImageExtensions.Bn + typeEnumName + ImageExtensions.Ds + ": " + num2 + "/" + repeats.Count);

                        // Each group is ordered by Depth and then by _id, so the shallowest and
                        // earliest row is kept first.
                        var samepath = rows.Where(p => CommonUtil.IsEqual(p.Md5Value, row.Md5Value))
                            .OrderBy(p => p.Depth)
                            .ThenBy(p => ((IDb)p)._id)
                            .ToList();

                        var result = new List<T>();
                        foreach (var item in samepath)
                        {
                            if (result.Count == 0)
                            {
                                result.Add(item);
                            }
                            else
                            {
                                // Each later row is tested by MD5, the same test that selected it.
                                // It therefore takes the kept row's path and name; the suffix
                                // branch handles only rows that fail that match.
                                var same = result.Find(p => CommonUtil.IsEqual(item.Md5Value, p.Md5Value));
                                // FilePath Md5Value 相同
                                if (same != null)
                                {
                                    item.FilePath = same.FilePath;
                                    item.FileName = same.FileName;
                                }
                                else
                                {
                                    var next = 1;
                                    var nexttag = item.FileName;
                                    while (result.Exists(path => CommonUtil.IsEqual(item.FileName, path.FileName)))
                                    {
                                        item.FileName = nexttag + next;
                                        next++;
                                        // Here the fallback is the full Guid string, not a
                                        // shortened prefix.
                                        if (next > 100) item.FileName = Guid.NewGuid().ToString();
                                    }
                                    result.Add(item);
                                }
                            }
                        }

                    }
                }
            }

            // Extensions are appended last. Every comparison and rename above works on the bare
            // name, so a suffix lands before the extension, as in logo1 plus the extension.
            urls.ForBatch(batchSize, (items, start, end) =>
            {
                CommonUtil.Msg(report, ImageExtensions.Qw + typeEnumName + ImageExtensions.Na + ": " + start + "-" + end + "/" + total);
                foreach (var item in items)
                {
                    // A blank name gets no extension.
                    if (!item.FileName.IsWhiteSpace()) item.FileName = item.FileName + item.FileExtensionName;
                }
            });
        }

        /// <summary>
        /// Naming delegates handed to GeneratePathName. Each one calls SetPathName with its type's
        /// AppConfig folder setting (F1 to F8) and its ResourceType. They are called only for rows
        /// linked to a temp file, after the MD5 has been computed.
        /// </summary>
        internal class GeneratePathNameCore
        {
            internal static void Page(FileRecord item)
            {
                CommonUtil.SetPathName(item, AppConfig.F1, ResourceType.Page);
            }

            internal static void Css(LinkUrlRecord item)
            {
                CommonUtil.SetPathName(item, AppConfig.F3, ResourceType.Css);
            }

            internal static void Script(LinkUrlTagRecord item)
            {
                CommonUtil.SetPathName(item, AppConfig.F2, ResourceType.Script);
            }

            internal static void Picture(PictureModel item)
            {
                CommonUtil.SetPathName(item, AppConfig.F4, ResourceType.Picture);
            }

            internal static void BgImg(BgImgModel item)
            {
                CommonUtil.SetPathName(item, AppConfig.F5, ResourceType.BgImg);
            }

            internal static void Font(FontModel item)
            {
                CommonUtil.SetPathName(item, AppConfig.F6, ResourceType.Font);
            }

            internal static void Flash(FlashModel item)
            {
                CommonUtil.SetPathName(item, AppConfig.F7, ResourceType.Flash);
            }

            internal static void File(FileModel item)
            {
                CommonUtil.SetPathName(item, AppConfig.F8, ResourceType.File);
            }
        }
    }
}
