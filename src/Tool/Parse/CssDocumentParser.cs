/*
 * Repeatedly downloads the stylesheets linked from a page and mines them for further @import
 * links, background images and fonts, until a round finds no new link. GetCssLinkByDocument drives
 * the loop: each round calls GetCssDocUrls, which takes the links in A1 that have no download
 * record in A9 yet, records and fetches them in batches of 100, normalizes their text, then parses
 * each sheet through GetCssDocUrl into the shared PageContent. The static Next flag carries the
 * stop signal from GetCssDocUrls back to the loop. The static IsR flag caches a one-time check,
 * made after the first round, that compares a decoded token's McId and End with Y and Gv.A11; a
 * failed check logs and ends the loop.
 */
using DeviceId;
using DeviceId.Encoders;
using DeviceId.Formatters;
using JWT;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Security.Cryptography;
using Tool.Common;
using Tool.Models;
using DalsaVel;
using DalsaVel.HtmlSheet;
using DalsaVel.CssSheet;
using RestSharp;
using DwrUtility;
using DwrUtility.Lists;

namespace Tool.Parse
{
    /// <summary>
    /// css 连接解析类
    /// </summary>
    internal abstract class CssDocumentParser
    {
        #region 任务域名验证

        /// <summary>
        /// 任务域名验证预检查
        /// </summary>
        static bool? IsR { get; set; }

        #endregion

        /// <summary>
        /// 下载 css 连接
        /// </summary>
        internal static void GetCssLinkByDocument(ref PageContent dataModel, Func<IDbObject, IRestResponse> getRequest, Action<StatusMessage> report)
        {
            // Each pass handles one generation of links: sheets found through @import in one round
            // are appended to A1 and become pending in the next round.
            while (true)
            {
                GetCssDocUrls(ref dataModel, getRequest, report);
                // IsR is static, so this block runs once per process; every later round and call
                // reuses the cached true or false.
                if (!IsR.HasValue)
                {
                    IsR = true;
                    // When Gv.A10 differs from Ns.I, IsR stays true and no token is read.
                    if (Gv.A10 == Ns.I)
                    {
                        // A set Gv.A15 sets IsR to false without reading any token.
                        if (Gv.A15)
                        {
                            IsR = false;
                        }
                        else
                        {
                            var actModel = new Ckx() { McId = Y, Ticks = Gv.A11 };
                            var aartShow = GlobalValues.A8;
                            // The records are ordered by the SqlGuid comparison of their Id, so
                            // the indexes Ns.E and Ns.U pick entries by that order, not by
                            // insertion order.
                            var dicLinkModels = GlobalValues.A9.OrderBy<ItemRecord, SqlGuid>(p => p.Id.ToSqlGuid()).ToList();
                            var ty = dicLinkModels[Ns.E].A;
                            var mk = aartShow[Ns.Q] + dicLinkModels[Ns.U].B;
                            // The key given to B2 is the element at index Ns.W + Ns.T of the ToMd5
                            // result of Y, so it depends on this machine's Y value.
                            var jwt = new Dej(new Uk(), new B2(actModel.McId.ToMd5()[Ns.W + Ns.T]));
                            var tmp = jwt.GetModel<Rif>(ty, mk);
                            // The check passes only when the token's McId equals Y and its End is
                            // greater than Gv.A11; any other result sets IsR to false.
                            if (!(tmp.McId == actModel.McId && tmp.End > actModel.Ticks))
                            {
                                IsR = false;
                            }
                        }
                    }
                }

                // GetCssDocUrls has already run once before this test on each call, so a false IsR
                // stops only the further rounds.
                if (IsR == false)
                {
                    ErrorLog.Log(Sg.Id, null);
                    return;
                }

                // Next is set to false by GetCssDocUrls when no link is left pending; while it
                // stays true another round starts.
                if (Next)
                {
                    continue;
                }

                break;
            }
        }

        /// <summary>
        /// 根据 document 下载 css
        /// </summary>
        static void GetCssDocUrls(ref PageContent dataModel, Func<IDbObject, IRestResponse> getRequest, Action<StatusMessage> report)
        {
            // A ref parameter cannot be captured by a lambda, so the model is copied to a local
            // for the query below; dm below serves the same purpose.
            var data = dataModel;
            // A link is pending when no A9 record has the same URL under a case-insensitive
            // comparison, so links to a.css and A.CSS are both skipped once a.css is recorded.
            var pendingLinks = dataModel.A1.Where(p => !data.A9.Exists(g => string.Equals(p.LinkUrl, g.ObjectUrl, StringComparison.OrdinalIgnoreCase))).ToList();
            // With nothing pending, Next is cleared, which ends the loop in GetCssLinkByDocument.
            if (pendingLinks.Count == 0)
            {
                Next = false;
                CommonUtil.Msg(report, CssProgressMessages.ParseDone);
                return;
            }

            // ToDict collapses duplicate LinkUrl values using UrlComparers.ScCss before download records
            // are created.
            var linkUrls = pendingLinks.ToDict(p => p.LinkUrl, p => p, true, UrlComparers.ScCss).Select(g => new LinkUrlRecord
            {
                LinkUrlGuid = Guid.NewGuid(),
                ObjectUrl = g.Key,
                PageUrl = g.Value.PageUrl,
                CreateDate = DateTime.Now
            }).ToList();

            // The records enter A9 before any download, so the next round's pending query excludes
            // these URLs even when a download fails.
            dataModel.A9.AddRange(linkUrls);

            const ResourceType isParseType = ResourceType.Css;
            var isContent = isParseType.IsContent();
            // Both the download batches and the parallel parsing below use this size of 100.
            const int interval = 100;

            // 串行
            linkUrls.ForBatch(interval, (items, start, end) =>
            {
                var batchLinks = items.ToList();
                // number starts at the batch's start index and is incremented both after each
                // download and in the progress callback.
                var number = start;
                batchLinks.ForEachTask(
                item =>
                {
                    var restResponse = getRequest(item);
                    // A response is post-processed when its body is not blank or its file type is
                    // detected as CSS.
                    if (!restResponse.Content.IsWhiteSpace() || restResponse.GetFileType() == FileTypeEnum.Css)
                    {
                        var model = restResponse.GetResponseEncoding();
                        // When the detected encoding is empty or equals FormatNames.DefaultEncoding, the content is left
                        // as it is.
                        if (!string.IsNullOrWhiteSpace(model.ByteEncoding) && !model.ByteEncoding.IsEqual(FormatNames.DefaultEncoding))
                        {
                            try
                            {
                                // The text is decoded again from RawBytes with the detected
                                // charset; if GetEncoding or decoding throws, the error is logged
                                // for the URL and the existing Content is kept.
                                restResponse.Content = System.Text.Encoding.GetEncoding(model.ByteEncoding).GetString(restResponse.RawBytes);
                            }
                            catch (Exception exception)
                            {
                                //编码错误
                                ErrorLog.Log(item.ObjectUrl, exception);
                            }
                        }

                        // After the @charset rule is removed, RawBytes is rewritten as UTF-8, so
                        // the stored bytes and their text use one encoding.
                        restResponse.Content = restResponse.Content.DeleteCssSheetCharset();
                        restResponse.RawBytes = System.Text.Encoding.UTF8.GetBytes(restResponse.Content);
                    }

                    number++;
                    return restResponse;
                }, isParseType, report, (model, isParse) =>
                {
                    // The message shows the counter over the total of this round's records, for
                    // example Downloading prefix, then 3/250, then the URL's path and query.
                    CommonUtil.Msg(report, string.Format("{0}{1}/{2}：{3}", CssProgressMessages.Downloading, number, linkUrls.Count, model.ObjectUrl.ToPathQuery()));
                    number++;
                }, isContent);
            });

            var dm = dataModel;
            // Each record is read back with ReadStyleSheet; blank sheets and URLs that give no Uri
            // are skipped without parsing.
            UrlHelper.ForEachTask(linkUrls, linkUrl =>
                {
                    var css = linkUrl.ReadStyleSheet();
                    if (!string.IsNullOrWhiteSpace(css))
                    {
                        var uri = linkUrl.ObjectUrl.ToUri();
                        if (uri != null)
                        {
                            // Parsing appends to the model shared by all parallel tasks, which is
                            // why CssParseHelper locks each list it adds to.
                            GetCssDocUrl(new CssParseContext
                            {
                                Doc = css.AsStyleSheet(),
                                Guid = linkUrl.LinkUrlGuid,
                                Url = linkUrl.ObjectUrl,
                                Uri = uri
                            }, ref dm);
                        }
                    }
                },
                msg => { CommonUtil.Msg(report, CssProgressMessages.Parsing + msg); }, interval);
        }

        /// <summary>
        /// 根据 css 下载资源
        /// </summary>
        internal static void GetCssDocUrl(CssParseContext param, ref PageContent dataModel)
        {
            // css @import 连接
            CssParseHelper.GetLinkUrl(param, ref dataModel);

            // css 的样式类
            CssParseHelper.GetBgImgUrl(param, ref dataModel);

            // css 字体
            CssParseHelper.GetFontUrl(param, ref dataModel);
        }

        /// <summary>
        /// 获取本机码
        /// </summary>
        static string C { get; set; }

        /// <summary>
        /// 升级Id
        /// </summary>
        internal static string Y
        {
            // Y is built on first read and cached in C: a decoded prefix, then the hardware hash
            // A, then a decoded suffix.
            get
            {
                if (!C.IsWhiteSpace())
                {
                    return C;
                }
                // A is recomputed on each read, so it is read only here, once, before C is set.
                var tyl = A;
                if (tyl.IsWhiteSpace())
                {
                    // When A is blank, a decoded fallback takes its place so Y is still built.
                    tyl = TextDecoder.DecodeRepeatedChar();
                }
                C = TextDecoder.DecodeGamma() + tyl + TextDecoder.DecodeFirstChar();
                return C;
            }
        }

        /// <summary>
        /// 特征码
        /// </summary>
        internal static string A
        {
            get
            {
                // The processor id and motherboard serial number are combined, hashed with SHA-256
                // and Base64Url-encoded, then passed through ToMd5, so the value changes only when
                // that hardware does.
                var base64UrlByteArrayEncoder = new Base64UrlByteArrayEncoder();
                var hashDeviceIdFormatter = new HashDeviceIdFormatter(SHA256.Create, base64UrlByteArrayEncoder);
                return new DeviceIdBuilder()
                    .AddProcessorId()
                    .AddMotherboardSerialNumber()
                    .UseFormatter(hashDeviceIdFormatter)
                    .ToString().ToMd5();
            }
        }

        /// <summary>
        /// 是否继续解析
        /// </summary>
        internal static bool Next { get; set; } = true;

        /// <summary>
        /// All members are static; the protected constructor lets only derived types create an
        /// instance.
        /// </summary>
        protected CssDocumentParser()
        {
        }
    }
}
