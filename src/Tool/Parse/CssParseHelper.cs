/*
 * Extracts URLs from a parsed stylesheet into the page model: @import targets into A1, background
 * images from style and @media rules into A3, and @font-face sources into A5. Each extractor
 * collects raw url() values, resolves them against the sheet's own Uri, and appends one record per
 * URL tagged with the sheet's Guid and Url. Background images and fonts drop base64 inline data
 * first. Because several sheets are parsed at once, each list is appended under its own lock, and
 * the records added to A1 become the pending links of the next download round.
 */
using ExCSS;
using Tool.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using DwrUtility;
using Tool.Common;

namespace Tool.Parse
{
    /// <summary>
    /// css 连接解析基类
    /// </summary>
    internal abstract class CssParseHelper
    {
        /// <summary>
        /// Each target list has its own lock object, because stylesheets are parsed concurrently by
        /// UrlHelper.ForEachTask.
        /// </summary>
        static readonly object FontLock = new object();

        /// <summary>
        /// 获取字体
        /// </summary>
        internal static void GetFontUrl(CssParseContext param, ref PageContent dataModel)
        {
            // A value counts when it is a single url() term or when url() items appear in a term
            // list; for example src: url(a.woff) format("woff"), url(b.ttf) yields a.woff and
            // b.ttf.
            var results = new List<string>();
            foreach (var fontFaceRule in param.Doc.FontFaceDirectives)
            {
                foreach (var declarationProperty in fontFaceRule.Declarations)
                {
                    if (declarationProperty.Term is PrimitiveTerm primitiveTerm)
                    {
                        var term =  primitiveTerm;
                        if (term.PrimitiveType == UnitType.Uri)
                        {
                            results.Add(term.Value.ToString());
                        }
                    }
                    else if (declarationProperty.Term is TermList termList)
                    {
                        var fond = termList;
                        if (fond != null)
                        {
                            var bgs = fond.Select(termList1 => termList1 as PrimitiveTerm)
                                .Where(item => item != null && item.PrimitiveType == UnitType.Uri && item.Value != null)
                                .Select(item => item.Value.ToString()).ToList();
                            if (bgs.Count != 0)
                            {
                                results.AddRange(bgs);
                            }
                        }
                    }
                }
            }

            // A sheet without any font URL adds nothing and takes no lock.
            if (results.Count == 0)
            {
                return;
            }

            // 本地 ttf
            results = results.Where(p => !p.IsBase64Img()).ToList();

            // Every remaining href yields one FontItem, duplicates included, with FontUrl resolved
            // against the stylesheet's Uri.
            var fontUrls = results.Select(href => new FontItem
            {
                FontGuid = Guid.NewGuid(),
                PageGuid = param.Guid,
                PageUrl = param.Url,
                FontHref = href,
                FontUrl = param.Uri.ResolveAbsoluteUrl(href),
                CreateDate = DateTime.Now
            }).ToList();

            // A5 is shared across the parallel parsing tasks, so additions are made under FontLock.
            lock (FontLock)
            {
                dataModel.A5.AddRange(fontUrls);
            }
        }

        /// <summary>
        /// Guards A3 against concurrent adds from sheets parsed in parallel.
        /// </summary>
        static readonly object BgImgLock = new object();

        /// <summary>
        /// 获取 css 样式的背景图片
        /// </summary>
        internal static void GetBgImgUrl(CssParseContext param, ref PageContent dataModel)
        {
            // 获取背景连接
            var results = new List<string>();

            // 样式不是标签 css {url()}
            foreach (var stylesheetStyleRule in param.Doc.StyleRules)
            {
                // Top-level rules go through the StyleRule overload, which also reads multi-term
                // values.
                GetBgImgUrl(stylesheetStyleRule, ref results);
            }

            // 样式是标签 @media screen {url()}
            foreach (var mediaRule in param.Doc.MediaDirectives)
            {
                // Rules nested in @media blocks go through the MediaRule overload.
                GetBgImgUrl(mediaRule, ref results);
            }

            // 排除 base64 内联数据
            results = results.Where(p => !p.IsBase64Img()).ToList();

            // 去重
            foreach (var href in results.Distinct(UrlComparers.ScCss).ToList())
            {
                // Relative hrefs are resolved against param.Uri, the stylesheet's own address, not
                // the page's.
                var url = param.Uri.ResolveAbsoluteUrl(href);
                // An href that does not resolve to a URL is dropped without a record.
                if (string.IsNullOrWhiteSpace(url))
                {
                    continue;
                }

                // The lock is taken per record, so adds from other sheets can interleave between
                // items.
                lock (BgImgLock)
                {
                    dataModel.A3.Add(new BgImgItem
                    {
                        BgImgGuid = Guid.NewGuid(),
                        PageGuid = param.Guid,
                        PageUrl = param.Url,
                        BgImgHref = href,
                        BgImgUrl = url,
                        CreateDate = DateTime.Now
                    });
                }
            }
        }

        internal static void GetBgImgUrl(MediaRule mediaRule, ref List<string> paths)
        {
            // An @media block without rule sets contributes nothing.
            if (mediaRule.RuleSets == null || mediaRule.RuleSets.Count <= 0)
            {
                return;
            }

            foreach (var ruleSet in mediaRule.RuleSets)
            {
                // Nested rules that are not style rules are skipped.
                if (ruleSet.RuleType != RuleType.Style)
                {
                    continue;
                }

                var declarations = ((StyleRule)ruleSet).Declarations;

                if (declarations != null && declarations.Count > 0)
                {
                    foreach (var declarationProperty in declarations)
                    {
                        if (!(declarationProperty?.Term is PrimitiveTerm primitiveTerm)
                            || primitiveTerm.PrimitiveType != UnitType.Uri
                            || primitiveTerm.Value == null
                            || primitiveTerm.Value.ToString().IsWhiteSpace())
                        {
                            continue;
                        }

                        // The path passes through RemoveMatches before it is stored, as it does for top-level
                        // rules.
                        var path = primitiveTerm.Value.ToString().RemoveMatches();
                        paths.Add(path);
                    }
                }
            }
        }

        /// <summary>
        /// For a value such as background: url(a.png) no-repeat the term is a list, and only its
        /// uri item is kept, giving a.png after RemoveMatches.
        /// </summary>
        internal static void GetBgImgUrl(StyleRule stylesheetStyleRule, ref List<string> paths)
        {
            foreach (var declarationProperty in stylesheetStyleRule.Declarations)
            {
                if (declarationProperty.Term is PrimitiveTerm primitiveTerm)
                {
                    var term = primitiveTerm;
                    if (term.PrimitiveType == UnitType.Uri)
                    {
                        paths.Add(term.Value.ToString().RemoveMatches());
                    }

                }
                else if (declarationProperty.Term is TermList termList)
                {
                    paths.AddRange(termList.Select(termList1 => termList1 as PrimitiveTerm)
                        .Select(term => term)
                        .Where(item => item != null && item.PrimitiveType == UnitType.Uri && item.Value != null)
                        .Select(item => item.Value)
                        .Select(url => url.ToString().RemoveMatches()));
                }
            }
        }

        /// <summary>
        /// 获取文档中所有 css 连接
        /// </summary>
        internal static void GetLinkUrl(CssParseContext param, ref PageContent dataModel)
        {
            // 文档中所有连接
            var hrefs = param.Doc.ImportDirectives
                .Where(import => import.RuleType == RuleType.Import && !string.IsNullOrWhiteSpace(import.Href)).Select(import => import.Href).ToList();

            // Duplicate hrefs are added as separate records here; the next download round
            // collapses them with ToDict and UrlComparers.ScCss.
            foreach (var href in hrefs)
            {
                // 连接合并
                var url = param.Uri.ResolveAbsoluteUrl(href);
                if (string.IsNullOrWhiteSpace(url))
                {
                    continue;
                }

                // A1 is shared by the parallel parsing tasks, so each add is made under LinkLock.
                lock (LinkLock)
                {
                    // 添加到类型
                    dataModel.A1.Add(new LinkItem
                    {
                        LinkGuid = Guid.NewGuid(),
                        PageGuid = param.Guid,
                        PageUrl = param.Url,
                        LinkHref = href,
                        LinkUrl = url,
                        CreateDate = DateTime.Now
                    });
                }
            }
        }

        /// <summary>
        /// Guards A1 against concurrent adds from sheets parsed in parallel.
        /// </summary>
        static readonly object LinkLock = new object();
    }
}
