/*
 * Turns one stored file into a PageContent filled with the URLs its HTML refers to. The file is
 * skipped unless it is HTML and its text is non-blank. Its text is then parsed and a shared
 * HtmlParseContext is built. The FileParseHelper passes for links, scripts, pictures, srcset and
 * embeds run in that order and all fill the same PageContent. A one-time check, cached in a static
 * property, runs next. When it fails on the call that first sets it, the method returns before CSS
 * URLs are gathered.
 */
using DwrUtility;
using System;
using System.Collections.Generic;
using System.Linq;
using HtmlAgilityPack;

namespace Tool.Parse
{
    using Models;
    using Common;

    /// <summary>
    /// It holds only static members. IsR here is separate from the property of the same name in
    /// FileParseHelper.
    /// </summary>
    internal abstract class PageParser
    {
        /// <summary>
        /// 是否可用
        /// </summary>
        private static bool? IsR { get; set; }

        /// <summary>
        /// Returns an empty PageContent, not null, for non-HTML or empty files.
        /// </summary>
        internal static PageContent GetPageUrl(FileRecord model)
        {
            PageContent dataModel = new();

            //只解析html文件
            if (!model.IsHtml())
            {
                // Non-HTML files return an empty result without being read.
                return dataModel;
            }

            string dataReadString = model.ReadHtmlSheet();

            if (string.IsNullOrWhiteSpace(dataReadString))
            {
                // A blank file gives the same empty result as a non-HTML one.
                return dataModel;
            }

            // ResUri combines the requested ResUrl with the normalized ObjectUrl. The five passes
            // that follow share this param, and each one calls SetBaseHref on its own.
            HtmlParseContext param = new()
            {
                Doc = dataReadString.AsHtmlDocument(),
                Guid = model.PageGuid,
                Url = model.ObjectUrl,
                ResUri = model.ResUrl.ToBothUri(model.ObjectUrl) //url是原标准化链接,resUrl是请求的链接
            };

            //获取link的href
            FileParseHelper.GetLinkUrl(param, ref dataModel);

            //获取js的src
            FileParseHelper.GetScriptUrl(param, ref dataModel);

            //获取图片src
            FileParseHelper.GetPictureUrl(param, ref dataModel);

            //获取图片脚本定义的srcset
            FileParseHelper.GetPictureUrlSrcset(param, ref dataModel);

            //获取flash
            FileParseHelper.GetFlashUrl(param, ref dataModel);

            //可用性验证            
            if (!IsR.HasValue)
            {
                // This check runs only while IsR is null. Its result is kept for later calls.
                IsR = true;

                //数据库机器码
                if (Gv.A10 == Ns.I)
                {
                    // When Gv.A15 is set, the result is false without any decryption.
                    if (Gv.A15)
                    {
                        IsR = false;
                    }
                    else
                    {
                        Ckx ckx = new()
                        {
                            McId = Gv.A7,
                            Ticks = Gv.A11
                        };

                        string[] key = GlobalValues.A8;
                        // Sorting by the converted Id makes the index picks below independent of
                        // the source order.
                        List<ItemRecord> value = GlobalValues.A9.OrderBy(p => p.Id.ToSqlGui()).ToList();
                        string data = value[Ns.O].A;
                        string signature = key[Ns.T] + value[Ns.T].B;

                        // 解密并验证签名
                        Rif rifd = new Dej(new Fg(ckx.McId.ToMd5()[Ns.R] % (Ns.I + Ns.W)), new F6()).GetModel<Rif>(data, signature);

                        // McId must match and End must exceed Ticks. Otherwise IsR becomes false.
                        if (!(rifd.McId == ckx.McId && rifd.End > ckx.Ticks))
                        {
                            IsR = false;
                        }
                    }
                }

                //禁用
                if (!IsR.Value)
                {
                    ErrorLog.Log(Sg.Hw, null);
                    // Only the call that first sets IsR false stops here: links, scripts, pictures
                    // and embeds are already in dataModel, but CSS URLs are not. Later calls skip
                    // this block and reach the CSS pass.
                    return dataModel;
                }
            }

            //获取css的href
            FileParseHelper.GetCssDocUrl(param, ref dataModel);

            // dataModel carries every list filled by the passes above.
            return dataModel;
        }
    }
}
