using System;
using System.Collections.Generic;
using System.Linq;
using DwrUtility.Lists;
using RestSharp;
using Tool.Common;
using Tool.DataAccess;
using Tool.Models;
using Tool.Service;

namespace Tool.Handler
{
    /// <summary>
    /// Runs the resource download steps one kind at a time. Each step finishes all its batches
    /// before the next step starts.
    /// </summary>
    internal class ResourceDownloader
    {
        private static readonly DataRepository _da = new DataRepository();

        internal static void Download(Action<StatusMessage> report)
        {
            // The batch size is read once and shared by every step.
            var pageSize = ConfigReader.GetBatchSize(AppConfig.G3);
            // File sites fetch only background images (when G17 is set), pictures and files. Other
            // sites fetch every kind, scripts first.
            if (AppConfig.TaskKind == SiteKind.File)
            {
                if (AppConfig.G17)
                {
                    Generate.BgImg(report, pageSize);
                }

                Generate.Picture(report, pageSize);
                Generate.File(report, pageSize);
            }
            else
            {
                Generate.Script(report, pageSize);
                Generate.Picture(report, pageSize);
                Generate.BgImg(report, pageSize);
                Generate.Font(report, pageSize);
                Generate.Flash(report, pageSize);
                Generate.File(report, pageSize);
            }
        }

        /// <summary>
        /// 生成抓取
        /// </summary>
        protected class Generate
        {
            internal static void Script(Action<StatusMessage> report, int pageSize)
            {
                CommonUtil.Msg(report, Constants.StartFetching + AppConstants.ScriptName);
                var dbList = _da.GetList<ScriptItem>();
                // ToDict keys on the URL, so each URL appears only once and keeps the PageUrl of
                // the entry that wins. Each run gets fresh Guids and CreateDate values, so these
                // records are new, not the stored items.
                var repeat = dbList.ToDict(p => p.ScriptUrl, p => p, true, UrlComparers.ScJs).Select(p => new LinkUrlTagRecord()
                {
                    ScriptUrlGuid = Guid.NewGuid(),
                    ObjectUrl = p.Key,
                    PageUrl = p.Value.PageUrl,
                    CreateDate = DateTime.Now
                }).ToList();
                CommonUtil.Msg(report, Constants.StartDownloading + AppConstants.ScriptName);
                Down.Start(repeat, ResourceType.Script, report, pageSize);
            }

            internal static void Picture(Action<StatusMessage> report, int pageSize)
            {

                CommonUtil.Msg(report, Constants.StartFetching + AppConstants.PictureName);
                var dbList = _da.GetList<PictureItem>();
                var repeat = dbList.ToDict(p => p.PictureUrl, p => p, true, UrlComparers.ScPic).Select(p => new PictureModel()
                {
                    PictureUrlGuid = Guid.NewGuid(),
                    ObjectUrl = p.Key,
                    PageUrl = p.Value.PageUrl,
                    CreateDate = DateTime.Now
                }).ToList();
                CommonUtil.Msg(report, Constants.StartDownloading + AppConstants.PictureName);
                Down.Start(repeat, ResourceType.Picture, report, pageSize);
            }

            internal static void BgImg(Action<StatusMessage> report, int pageSize)
            {
                CommonUtil.Msg(report, Constants.StartFetching + AppConstants.BgImgName);
                var dbList = _da.GetList<BgImgItem>();
                var repeat = dbList.ToDict(p => p.BgImgUrl, p => p, true, UrlComparers.ScBgImg).Select(p => new BgImgModel()
                {
                    BgImgUrlGuid = Guid.NewGuid(),
                    ObjectUrl = p.Key,
                    PageUrl = p.Value.PageUrl,
                    CreateDate = DateTime.Now
                }).ToList();
                CommonUtil.Msg(report, Constants.StartDownloading + AppConstants.BgImgName);
                Down.Start(repeat, ResourceType.BgImg, report, pageSize);
            }

            internal static void Font(Action<StatusMessage> report, int pageSize)
            {
                CommonUtil.Msg(report, Constants.StartFetching + AppConstants.FontName);
                var dbList = _da.GetList<FontItem>();
                var repeat = dbList.ToDict(p => p.FontUrl, p => p, true, UrlComparers.ScFont).Select(p => new FontModel()
                {
                    FontUrlGuid = Guid.NewGuid(),
                    ObjectUrl = p.Key,
                    PageUrl = p.Value.PageUrl,
                    CreateDate = DateTime.Now
                }).ToList();
                CommonUtil.Msg(report, Constants.StartDownloading + AppConstants.FontName);
                Down.Start(repeat, ResourceType.Font, report, pageSize);
            }

            internal static void Flash(Action<StatusMessage> report, int pageSize)
            {
                CommonUtil.Msg(report, Constants.StartFetching + AppConstants.FlashName);
                var dbList = _da.GetList<FlashItem>();
                var repeat = dbList.ToDict(p => p.FlashUrl, p => p, true, UrlComparers.ScFlash).Select(p => new FlashModel()
                {
                    FlashUrlGuid = Guid.NewGuid(),
                    ObjectUrl = p.Key,
                    PageUrl = p.Value.PageUrl,
                    CreateDate = DateTime.Now
                }).ToList();
                CommonUtil.Msg(report, Constants.StartDownloading + AppConstants.FlashName);
                Down.Start(repeat, ResourceType.Flash, report, pageSize);
            }

            internal static void File(Action<StatusMessage> report, int pageSize)
            {
                CommonUtil.Msg(report, Constants.StartFetching + AppConstants.FileName);
                // Files are passed as stored, with no merging of duplicates, so any IsDown flags
                // already stored decide what gets skipped.
                var dbList = _da.GetList<FileModel>();
                CommonUtil.Msg(report, Constants.StartDownloading + AppConstants.FileName);
                Down.Start(dbList, ResourceType.File, report, pageSize);
            }
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        protected class Down
        {
            /// <summary>
            /// Downloads in batches of pageSize until no item is left with IsDown other than true.
            /// A pageSize of zero or less makes Take return nothing, so the loop ends at once.
            /// </summary>
            internal static void Start<T>(List<T> lists, ResourceType typeEnum, Action<StatusMessage> report, int pageSize) where T : class, IDbObject
            {
                var isContent = CommonUtil.IsContent(typeEnum);
                while (true)
                {
                    var total = lists.Count;
                    // Counted again on every pass, so progress starts from what earlier batches
                    // already finished.
                    var downTotal = lists.Count(p => p.IsDown == true);
                    var downingList = lists.Where(p => p.IsDown != true).Take(pageSize).ToList();
                    if (downingList.Count == 0) break;
                    DownLoad(downingList, typeEnum, downTotal, total, report, isContent);
                    // Items are marked done after the batch whatever the responses were, so failed
                    // downloads are not retried. Without this flag the loop would never end.
                    downingList.ForEach(item => item.IsDown = true);
                    _da.Updates<T>(downingList);
                }
            }

            /// <summary>
            /// number is shared by the fetch callback and the progress callback without locking. If
            /// ForEachTask runs items in parallel, the counts shown may skip or repeat.
            /// </summary>
            internal static void DownLoad<T>(List<T> lists, ResourceType typeEnum, int downTotal, int total, Action<StatusMessage> report, bool isContent) where T : class, IDbObject
            {
                var number = 0;
                CommonUtil.ForEachTask(lists, item =>
                {
                    IRestResponse response = null;
                    if (typeEnum == ResourceType.Script)
                    {
                        // Scripts go through GetScript and every other kind through GetFile.
                        response = HttpService.GetScript(item, 0);
                    }
                    else
                    {
                        response = HttpService.GetFile(item, 0);
                    }
                    number++;
                    return response;
                }, typeEnum, report,
                (model, isParse) =>
                {
                    number++;
                    // Example: with 40 of 100 done and the third report of this batch, this shows
                    // 43/100 and the URL's path and query.
                    CommonUtil.Msg(report, $"{Messages.Downloading}{downTotal + number}/{total}：{CommonUtil.ToPathQuery(model.ObjectUrl)}");
                }, isContent);
            }
        }
    }
}
