/*
 * Walks a parsed HTML page and collects each URL it refers to: hyperlinks, images, srcset
 * candidates, scripts, stylesheet links, embeds and URLs inside CSS text. Each public entry point
 * first calls SetBaseHref, so relative values resolve against the page's base tag when one parses,
 * and against the response URI otherwise. It then runs configured tag selectors or fixed tag
 * names, filters the attribute values and resolves them to absolute URLs. Hyperlinks come back in
 * a new list. Every other kind is appended to a list on the caller's PageContent. Comment nodes
 * are also scanned through HtmlCommentParser for script and link tags.
 */
namespace Tool.Parse
{
    using HtmlAgilityPack;
    using Models;
    using Common;
    using DwrUtility;
    using System;
    using System.Collections.Generic;
    using System.Data.SqlTypes;
    using System.Linq;
    using System.Text.RegularExpressions;
    using ExCSS;

    /// <summary>
    /// Collects the URLs a page refers to, resolving relative ones against the page's base address.
    /// All methods are static and work on the HtmlDocument inside HtmlParseContext. Results go either into a
    /// returned list or into the lists of the shared PageContent.
    /// </summary>
    internal abstract class FileParseHelper
    {
        /// <summary>
        /// 为相对路径设置基础路径.base节点的href属性,base节点文本的路径/文件夹.response中的uri
        /// </summary>
        private static void SetBaseHref(ref HtmlParseContext param)
        {
            // Only the first node matching FormatNames.BaseTag is used. If several are present, later ones are
            // ignored.
            HtmlNode baseNode = param.Doc.QuerySelector(FormatNames.BaseTag);
            // The attribute name is lower-cased before the comparison, so HREF and Href on the
            // base tag also match.
            HtmlAttribute attBaseHref = baseNode?.Attributes.FirstOrDefault(attr => attr.Name.ToLower() == FormatNames.HrefAttribute);
            // The base href is parsed against the response URI, so a relative base such as "/sub/"
            // still yields an absolute BaseUrl. If there is no base tag, no response URI, or the
            // value does not parse, BaseUrl keeps its earlier value and resolution later falls
            // back to ResUri.
            if (attBaseHref?.Value != null && param.ResUri != null && param.ResUri.TryParseUri(attBaseHref.Value, out var uri))
            {
                // This writes to the param passed in by the caller. Each public method calls
                // SetBaseHref before any ResolveAbsoluteUrl call, so BaseUrl is ready when
                // resolution starts.
                param.BaseUrl = uri;
            }
        }

        /// <summary>
        /// 去除base节点
        /// </summary>
        internal static void RemovePageBaseTag(ref HtmlDocument doc)
        {
            // Removes only the first node matching FormatNames.BaseTag. Once it is gone, SetBaseHref finds
            // nothing and keeps the BaseUrl it already set.
            doc.QuerySelector(FormatNames.BaseTag)?.Remove();
        }

        /// <summary>
        /// 是否可用
        /// </summary>
        private static bool? IsR { get; set; }

        /// <summary>
        /// a 标签的url
        /// </summary>
        internal static List<HyperLinkItem> GetHyperLinkUrl(bool isAllDomain, HtmlParseContext param, Boolean useExclusion, Boolean userInclude)
        {
            // Runs before any selector so every resolution below can use the base tag.
            SetBaseHref(ref param);
            // A single list is shared by all selectors. Duplicate URLs from different selectors or
            // nodes are not merged.
            List<HyperLinkItem> haLists = new();

            // When E.B3 is null or empty, no check below runs and an empty list is returned.
            if (E.B3 != null)
            {
                if (E.B3.Count > 0)
                {
                    // Selectors run in list order, and each one appends its matches to haLists.
                    foreach (D4 querySelector in E.B3)
                    {
                        // The check below runs after the first selector has filled haLists. Its
                        // results stay in the list even if the check fails.
                        GetHyperLinkUrlDetail(isAllDomain, param, querySelector, ref haLists, useExclusion, userInclude);

                        //可用性验证            
                        if (!IsR.HasValue)
                        {
                            // IsR is cached in a static property for the life of the process. This
                            // block therefore runs only while IsR is still null, and it starts
                            // from true.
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
                                    // Pairs the two Gv values that are compared with the decrypted
                                    // model further down.
                                    Ckx ckx = new()
                                    {
                                        McId = Gv.A7,
                                        Ticks = Gv.A11
                                    };

                                    string[] key = GlobalValues.A8;
                                    // Sorting by the converted Id fixes the order, so the index
                                    // picks below do not depend on how GlobalValues.A9 was filled.
                                    List<ItemRecord> value = GlobalValues.A9.OrderBy(p => p.Id.ToSqlGui()).ToList();
                                    string data = value[Ns.Q].A;
                                    // The signature joins an entry of GlobalValues.A8 with field B
                                    // of another sorted record.
                                    string signature = key[Ns.E + Ns.Q] + value[Ns.I].B;

                                    // 解密并验证签名
                                    Rif rifd = new Dej(new En(), new C3()).GetModel<Rif>(data, signature);

                                    // Both conditions must hold: McId must equal the local value,
                                    // and End must be greater than Ticks. Otherwise IsR becomes
                                    // false.
                                    if (!(rifd.McId == ckx.McId && rifd.End > ckx.Ticks))
                                    {
                                        IsR = false;
                                    }
                                }
                            }

                            //禁用
                            if (!IsR.Value)
                            {
                                // The log and the break happen only on the call that first sets
                                // IsR. On later calls IsR already has a value, so this block is
                                // skipped and every selector runs.
                                ErrorLog.Log(Sg.Em, null);
                                break;
                            }
                        }
                    }
                }
            }

            return haLists;
        }
        /// <summary>
        /// Adds one HyperLinkItem for each node whose configured attribute passes the regex, prefix, domain,
        /// exclusion and inclusion filters, in that order.
        /// </summary>
        private static void GetHyperLinkUrlDetail(bool isAllDomain, HtmlParseContext param, TagSelector querySelector, ref List<HyperLinkItem> haLists, Boolean useExclusion, Boolean userInclude)
        {
            // 根据querySelector条件查询符合条件的HtmlNode集合
            var nodes = param.Doc.QuerySelectorAll(querySelector.Selector);

            // QuerySelectorAll returns nodes in document order, so links are added in the order
            // they appear on the page.
            foreach (HtmlNode node in nodes)
            {
                // Only the first attribute whose name matches the selector's Attribute is used.
                // Nodes without it add nothing.
                HtmlAttribute val = node
                    .Attributes
                    .FirstOrDefault(attr => attr.Name.IsEqual(querySelector.Attribute));

                if (val != null)
                {
                    string hrefValue = val.Value;

                    Boolean isRegexExtracted = false;

                    //找到匹配
                    if (!string.IsNullOrWhiteSpace(querySelector.Regex))
                    {
                        // An invalid pattern throws from the Regex constructor. The empty catch
                        // then keeps the raw value, with isRegexExtracted still false.
                        try
                        {
                            // The pattern is compiled again for each node.
                            Regex regex = new(querySelector.Regex);

                            // 在文本中搜索匹配
                            MatchCollection matches = regex.Matches(hrefValue);

                            if (matches.Count > 0)
                            {
                                hrefValue = matches[0].Value.Trim();

                                isRegexExtracted = true;
                            }
                            else
                            {
                                //跳过不是base的匹配
                                if (!val.Name.IsEqual(FormatNames.HrefAttribute) && !val.Name.IsEqual(FormatNames.SrcAttribute))
                                {
                                    // When nothing matches, nodes are skipped unless the attribute
                                    // is href or src. Those two fall through with their raw value.
                                    continue;
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }

                    // A regex-extracted value skips the AppConfig.G4 prefix filter. Raw values that start
                    // with any listed prefix are dropped.
                    if (isRegexExtracted || !AppConfig.G4.Exists(p => hrefValue.IsStartsWith(p)))
                    {
                        //拼接标准化,href默认 /a/b/c/d/  /d/a/b/c/ /d/a/b/c/ ./d/a/b/ ../d/a/b/  a/b/  ./a/b   ../a/b
                        //格式转换为   http(s)://ad.co/
                        string toUrl = (param.BaseUrl ?? param.ResUri).ResolveAbsoluteUrl(hrefValue);

                        // Values that resolve to an empty or blank string are dropped.
                        if (!string.IsNullOrWhiteSpace(toUrl))
                        {
                            //跳过非同域
                            if (isAllDomain || toUrl.IsDomainUrl())
                            {
                                // Exclusion is a substring test. A URL containing any AppConfig.E5
                                // fragment is skipped, but only when useExclusion is true.
                                if (useExclusion && AppConfig.E5.Exists(p => toUrl.IsContain(p))) { continue; }

                                // Inclusion applies only when userInclude is true and AppConfig.A2
                                // has entries. The URL must then contain at least one listed
                                // fragment.
                                if (userInclude && AppConfig.A2.Count > 0 && !AppConfig.A2.Exists(p => toUrl.IsContain(p))) { continue; }

                                // PageHyperLink keeps the value as found (after regex extraction),
                                // and PageHyperLinkToUrl holds the absolute form. IsReplace
                                // records that the URL is only part of the attribute's value.
                                haLists.Add(new HyperLinkItem()
                                {
                                    PageHyperLinkGuid = Guid.NewGuid(),
                                    PageGuid = param.Guid,
                                    PageUrl = param.Url,
                                    PageHyperLink = hrefValue,
                                    PageHyperLinkToUrl = toUrl,
                                    CreateDate = DateTime.Now,
                                    HtmlAttribute = val,
                                    IsReplace = isRegexExtracted
                                });
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 获取img的src或href
        /// </summary>
        internal static void GetPictureUrl(HtmlParseContext param, ref PageContent dataModel)
        {
            // Sets BaseUrl before the selectors resolve anything.
            SetBaseHref(ref param);

            // With no picture selectors configured, nothing is added to dataModel.
            if (AppConfig.B4 != null && AppConfig.B4.Count > 0)
            {
                foreach (TagSelector querySelector in AppConfig.B4)
                {
                    // Each selector appends its own matches to dataModel.A4, so one image can be
                    // added once per matching selector.
                    GetPictureUrlDetail(param, querySelector, ref dataModel);
                }
            }
        }
        /// <summary>
        /// Adds one PictureItem for each image attribute that passes the regex. Inline base64 images and
        /// URLs containing any AppConfig.A3 fragment are not added.
        /// </summary>
        private static void GetPictureUrlDetail(HtmlParseContext param, TagSelector querySelector, ref PageContent dataModel)
        {
            // Nodes come back in document order, as in the hyperlink pass.
            var nodes = param.Doc.QuerySelectorAll(querySelector.Selector);

            foreach (HtmlNode node in nodes)
            {
                HtmlAttribute val = node
                    .Attributes
                    .FirstOrDefault(attr => attr.Name.IsEqual(querySelector.Attribute));

                if (val != null)
                {
                    string hrefValue = val.Value;

                    // This flag ends up in IsReplace.
                    Boolean isRegexExtracted = false;

                    //截取部分字符
                    if (!string.IsNullOrWhiteSpace(querySelector.Regex))
                    {
                        // A bad pattern is swallowed, and the raw attribute value is used
                        // unchanged.
                        try
                        {
                            Regex regex = new(querySelector.Regex);

                            // 在文本中搜索匹配
                            MatchCollection matches = regex.Matches(hrefValue);

                            if (matches.Count > 0)
                            {
                                // The first match, trimmed, replaces the attribute value for
                                // resolution and for PictureHref.
                                hrefValue = matches[0].Value.Trim();

                                isRegexExtracted = true;
                            }
                            else
                            {
                                //跳过不是base的匹配
                                if (!val.Name.IsEqual(FormatNames.SrcAttribute))
                                {
                                    // Unlike the hyperlink pass, only src falls through when
                                    // nothing matches. A non-matching href or data attribute is
                                    // skipped here.
                                    continue;
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }

                    //拼接标准化,href默认 /a/b/c/d/  /d/a/b/c/ /d/a/b/c/ ./d/a/b/ ../d/a/b/  a/b/  ./a/b   ../a/b
                    //格式转换为   http(s)://ad.co/
                    if (!hrefValue.IsBase64Img())
                    {
                        // Base64 data images never reach this point, so they get no PictureItem.
                        string toUrl = (param.BaseUrl ?? param.ResUri).ResolveAbsoluteUrl(hrefValue);

                        if (!string.IsNullOrWhiteSpace(toUrl))
                        {
                            // AppConfig.A3 is an exclusion list. When it is empty, every resolved URL is
                            // kept.
                            if (AppConfig.A3.Count <= 0 || !AppConfig.A3.Exists(p => toUrl.IsContain(p)))
                            {
                                // IsSrcSet is false here, which tells these entries apart from
                                // those added by GetPictureUrlDetailSrcset.
                                dataModel.A4.Add(new PictureItem()
                                {
                                    PictureGuid = Guid.NewGuid(),
                                    PageGuid = param.Guid,
                                    PageUrl = param.Url,
                                    PictureHref = hrefValue,
                                    PictureUrl = toUrl,
                                    CreateDate = DateTime.Now,
                                    IsSrcSet = false,
                                    HtmlAttribute = val,
                                    IsReplace = isRegexExtracted
                                });
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds srcset candidates as images, in the same way GetPictureUrl adds single-URL
        /// attributes, using the AppConfig.B5 selectors.
        /// </summary>
        internal static void GetPictureUrlSrcset(HtmlParseContext param, ref PageContent dataModel)
        {
            SetBaseHref(ref param);

            // With B5 null or empty, no srcset entries are added.
            if (AppConfig.B5 != null && AppConfig.B5.Count > 0)
            {
                foreach (TagSelector querySelector in AppConfig.B5)
                {
                    GetPictureUrlDetailSrcset(param, querySelector, ref dataModel);
                }
            }
        }
        /// <summary>
        /// Each srcset candidate becomes its own PictureItem with IsSrcSet set. All candidates share the
        /// same HtmlAttribute, and IsReplace is never set.
        /// </summary>
        private static void GetPictureUrlDetailSrcset(HtmlParseContext param, TagSelector querySelector, ref PageContent dataModel)
        {
            // Nodes come back in document order, and each is checked for the selector's attribute.
            var nodes = param.Doc.QuerySelectorAll(querySelector.Selector);

            foreach (HtmlNode node in nodes)
            {
                HtmlAttribute val = node
                    .Attributes
                    .FirstOrDefault(attr => attr.Name.IsEqual(querySelector.Attribute));

                if (val != null)
                {
                    //srcset分解为图片地址
                    List<string> imgs = val.Value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();

                    if (imgs.Count > 0)
                    {
                        foreach (string img in imgs)
                        {
                            // Each candidate is then split on spaces with empties removed, so "
                            // b.jpg 2x" becomes "b.jpg" and "2x". Only the first part, the URL, is
                            // used.
                            List<string> parts = img.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();

                            if (parts.Count > 0)
                            {
                                string hrefValue = parts[0];

                                if (!string.IsNullOrWhiteSpace(hrefValue))
                                {
                                    //拼接标准化,href默认 /a/b/c/d/  /d/a/b/c/ /d/a/b/c/ ./d/a/b/ ../d/a/b/  a/b/  ./a/b   ../a/b
                                    //格式转换为   http(s)://ad.co/
                                    string toUrl = (param.BaseUrl ?? param.ResUri).ResolveAbsoluteUrl(hrefValue);

                                    if (!string.IsNullOrWhiteSpace(toUrl))
                                    {
                                        // Uses the same AppConfig.A3 substring exclusion as
                                        // GetPictureUrlDetail. When the list is empty, nothing is
                                        // excluded.
                                        if (AppConfig.A3.Count <= 0 || !AppConfig.A3.Exists(p => toUrl.IsContain(p)))
                                        {
                                            // No regex step exists for srcset, and no base64 test
                                            // is made on the candidates.
                                            dataModel.A4.Add(new PictureItem()
                                            {
                                                PictureGuid = Guid.NewGuid(),
                                                PageGuid = param.Guid,
                                                PageUrl = param.Url,
                                                PictureHref = hrefValue,
                                                PictureUrl = toUrl,
                                                CreateDate = DateTime.Now,
                                                IsSrcSet = true,
                                                HtmlAttribute = val
                                            });
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 获取css的href
        /// </summary>
        internal static List<string> GetCssDocUrl(HtmlParseContext param, ref PageContent dataModel)
        {
            // The returned list holds CSS text, not URLs: the contents of style elements followed
            // by the values of inline style attributes.
            List<string> cssDocUris = new();

            // The base URL set here becomes the Uri that CssDocumentParser resolves against.
            SetBaseHref(ref param);

            //获取自定义
            List<string> cssStyles = param.Doc.QuerySelectorAll(HtmlNames.Style).Select(p => p.InnerText).Where(p => !p.IsWhiteSpace()).Distinct(StringComparer.OrdinalIgnoreCase).ToList();

            cssDocUris.AddRange(cssStyles);

            //获取style连接
            List<string> links = param.Doc.QuerySelectorAll("[" + HtmlNames.Style + "]").Select(p => p.Attributes.FirstOrDefault(g => g.Name == HtmlNames.Style)?.Value).Where(p => !p.IsWhiteSpace()).Distinct(StringComparer.OrdinalIgnoreCase).ToList();

            cssDocUris.AddRange(links);

            //组合style文本块
            string cssStyle = "." + HtmlNames.InlineStyleClass + "{" + string.Join(";", links) + "}";

            List<string> mixStyle = new();
            mixStyle.AddRange(cssStyles);
            mixStyle.Add(cssStyle);

            // Style blocks and the wrapped inline rule are joined with ";" and parsed as one
            // stylesheet.
            StyleSheet css = string.Join(";", mixStyle).AsStyleSheet();
            // CssDocumentParser appends the URLs it finds to dataModel. The URLs are not part of
            // the returned list.
            CssDocumentParser.GetCssDocUrl(new CssParseContext
            {
                Doc = css,
                Guid = param.Guid,
                Url = param.Url,
                Uri = param.BaseUrl ?? param.ResUri
            }, ref dataModel);

            return cssDocUris;
        }

        /// <summary>
        /// 获取js的src
        /// </summary>
        internal static void GetScriptUrl(HtmlParseContext param, ref PageContent dataModel)
        {
            // Sets BaseUrl for both the selector pass and the comment pass below.
            SetBaseHref(ref param);

            // When E.C1 is null or empty, only the selector pass is skipped. Script tags inside
            // comments are still scanned afterwards.
            if (E.C1 != null && E.C1.Count > 0)
            {
                foreach (D4 querySelector in E.C1)
                {
                    GetScriptUrlDetail(param, querySelector, ref dataModel);
                }
            }

            //注释
            GetCommentScriptUrlDetail(param, dataModel);
        }
        /// <summary>
        /// Adds one ScriptItem with ScriptType 1 for each node whose configured attribute passes
        /// the regex step and resolves to a non-blank URL. Unlike the other passes, no prefix,
        /// domain or exclusion filters apply.
        /// </summary>
        private static void GetScriptUrlDetail(HtmlParseContext param, TagSelector querySelector, ref PageContent dataModel)
        {
            var nodes = param.Doc.QuerySelectorAll(querySelector.Selector);

            foreach (HtmlNode node in nodes)
            {
                HtmlAttribute val = node
                    .Attributes
                    .FirstOrDefault(attr => attr.Name.IsEqual(querySelector.Attribute));

                if (val != null)
                {
                    string hrefValue = val.Value;

                    Boolean isRegexExtracted = false;

                    //截取部分字符
                    if (!string.IsNullOrWhiteSpace(querySelector.Regex))
                    {
                        // An invalid pattern leaves the raw value in use with isRegexExtracted
                        // false.
                        try
                        {
                            Regex regex = new(querySelector.Regex);

                            // 在文本中搜索匹配
                            MatchCollection matches = regex.Matches(hrefValue);

                            if (matches.Count > 0)
                            {
                                hrefValue = matches[0].Value.Trim();

                                isRegexExtracted = true;
                            }
                            else
                            {
                                //跳过不是Wh的匹配
                                if (!val.Name.IsEqual(FormatNames.SrcAttribute))
                                {
                                    // When nothing matches, only a src attribute falls through
                                    // with its raw value. Other attributes are skipped.
                                    continue;
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }


                    //拼接标准化,href默认 /a/b/c/d/  /d/a/b/c/ /d/a/b/c/ ./d/a/b/ ../d/a/b/  a/b/  ./a/b   ../a/b
                    //格式转换为   http(s)://ad.co/
                    string toUrl = (param.BaseUrl ?? param.ResUri).ResolveAbsoluteUrl(hrefValue);

                    if (!string.IsNullOrWhiteSpace(toUrl))
                    {
                        // ScriptType 1 marks a script found in a real attribute. HtmlAttribute
                        // points at that attribute.
                        dataModel.A2.Add(new ScriptItem()
                        {
                            ScriptGuid = Guid.NewGuid(),
                            PageGuid = param.Guid,
                            PageUrl = param.Url,
                            ScriptHref = hrefValue,
                            ScriptUrl = toUrl,
                            CreateDate = DateTime.Now,
                            HtmlAttribute = val,
                            ScriptType = 1, //正常src
                            IsReplace = isRegexExtracted
                        });
                    }
                }
            }
        }
        /// <summary>
        /// Adds one ScriptItem with ScriptType 2 for each script src found inside an HTML comment.
        /// HtmlNode holds the comment itself, because no attribute object exists in the parsed
        /// document.
        /// </summary>
        private static void GetCommentScriptUrlDetail(HtmlParseContext param, PageContent dataModel)
        {
            // Comments are collected from the whole document tree, in depth-first order.
            List<HtmlNode> comments = HtmlCommentParser.GetComments(param.Doc);

            foreach (HtmlNode comment in comments)
            {
                List<string> valueSrcs = HtmlCommentParser.GetCommentScriptSrc(comment.InnerHtml);

                foreach (string hrefValue in valueSrcs)
                {
                    //拼接标准化,href默认 /a/b/c/d/  /d/a/b/c/ /d/a/b/c/ ./d/a/b/ ../d/a/b/  a/b/  ./a/b   ../a/b
                    //格式转换为   http(s)://ad.co/
                    string toUrl = (param.BaseUrl ?? param.ResUri).ResolveAbsoluteUrl(hrefValue);

                    // Blank resolutions are dropped. No exclusion list is applied to comment
                    // scripts.
                    if (!string.IsNullOrWhiteSpace(toUrl))
                    {
                        dataModel.A2.Add(new ScriptItem()
                        {
                            ScriptGuid = Guid.NewGuid(),
                            PageGuid = param.Guid,
                            PageUrl = param.Url,
                            ScriptHref = hrefValue,
                            ScriptUrl = toUrl,
                            CreateDate = DateTime.Now,
                            HtmlNode = comment,
                            ScriptType = 2
                        });
                    }
                }
            }
        }

        /// <summary>
        /// 获取link的href
        /// </summary>
        internal static void GetLinkUrl(HtmlParseContext param, ref PageContent dataModel)
        {
            // Sets BaseUrl before the link tags are resolved.
            SetBaseHref(ref param);

            // Uses the fixed HtmlNames.LinkTag selector, not a configured list.
            var nodes = param.Doc.QuerySelectorAll(HtmlNames.LinkTag);

            foreach (HtmlNode node in nodes)
            {
                // The attribute name must match FormatNames.HrefAttribute exactly, including case,
                // unlike the IsEqual lookups in the selector-driven passes.
                HtmlAttribute val = node
                    .Attributes
                    .FirstOrDefault(attr => attr.Name == FormatNames.HrefAttribute);

                if (val != null)
                {
                    // Only the first rel attribute counts, and a link without rel keeps IsPreFile
                    // false.
                    HtmlAttribute expLinks;
                    Boolean isPrePart = false;
                    if ((expLinks = node
                        .Attributes
                        .FirstOrDefault(attr => attr.Name == HtmlNames.RelAttribute)) != null)
                    {
                        // IsPreFile is set when the HtmlNames.RelAttribute attribute contains any fragment from
                        // AppConfig.G7.
                        if (AppConfig.G7.Exists(p => expLinks.Value.IsContain(p)))
                        {
                            isPrePart = true;
                        }
                    }

                    // Link hrefs go through no regex, prefix or exclusion filtering, only
                    // resolution.
                    string hrefValue = val.Value;

                    //拼接标准化,href默认 /a/b/c/d/  /d/a/b/c/ /d/a/b/c/ ./d/a/b/ ../d/a/b/  a/b/  ./a/b   ../a/b
                    //格式转换为   http(s)://ad.co/
                    string toUrl = (param.BaseUrl ?? param.ResUri).ResolveAbsoluteUrl(hrefValue);

                    if (!string.IsNullOrWhiteSpace(toUrl))
                    {
                        // LinkType 1 marks a link from a real tag. Comment links added later use
                        // 2.
                        dataModel.A1.Add(new LinkItem()
                        {
                            LinkGuid = Guid.NewGuid(),
                            PageGuid = param.Guid,
                            PageUrl = param.Url,
                            LinkHref = hrefValue,
                            LinkUrl = toUrl,
                            CreateDate = DateTime.Now,
                            HtmlAttribute = val,
                            LinkType = 1,
                            IsPreFile = isPrePart
                        });
                    }
                }
            }

            //获取注释中的url
            GetCommentLinkUrl(param, dataModel);
        }
        /// <summary>
        /// Adds one LinkItem with LinkType 2 for each href found by HtmlCommentParser inside a
        /// comment. HtmlNode holds the comment node.
        /// </summary>
        private static void GetCommentLinkUrl(HtmlParseContext param, PageContent dataModel)
        {
            List<HtmlNode> comments = HtmlCommentParser.GetComments(param.Doc);

            foreach (HtmlNode comment in comments)
            {
                // The comment's inner HTML is matched by the link regex, and only exact-case href
                // attributes are returned.
                List<string> valueHrefs = HtmlCommentParser.GetCommentLinkHref(comment.InnerHtml);

                foreach (string hrefValue in valueHrefs)
                {
                    //拼接标准化,href默认 /a/b/c/d/  /d/a/b/c/ /d/a/b/c/ ./d/a/b/ ../d/a/b/  a/b/  ./a/b   ../a/b
                    //格式转换为   http(s)://ad.co/
                    string toUrl = (param.BaseUrl ?? param.ResUri).ResolveAbsoluteUrl(hrefValue);

                    // Blank resolutions are skipped. No rel check is made, so IsPreFile stays at
                    // its default.
                    if (!string.IsNullOrWhiteSpace(toUrl))
                    {
                        dataModel.A1.Add(new LinkItem()
                        {
                            LinkGuid = Guid.NewGuid(),
                            PageGuid = param.Guid,
                            PageUrl = param.Url,
                            LinkHref = hrefValue,
                            LinkUrl = toUrl,
                            CreateDate = DateTime.Now,
                            HtmlNode = comment,
                            LinkType = 2
                        });
                    }
                }
            }
        }

        /// <summary>
        /// 获取flash
        /// </summary>
        internal static void GetFlashUrl(HtmlParseContext param, ref PageContent dataModel)
        {
            // Sets BaseUrl before the embed tags are resolved.
            SetBaseHref(ref param);

            // Only HtmlNames.EmbedTag elements are searched. Other embedding tags are not read
            // here.
            var nodes = param.Doc.QuerySelectorAll(HtmlNames.EmbedTag);

            foreach (HtmlNode node in nodes)
            {
                // The src name must match exactly, including case.
                HtmlAttribute val = node
                    .Attributes
                    .FirstOrDefault(attr => attr.Name == FormatNames.SrcAttribute);

                if (val != null)
                {
                    string hrefValue = val.Value;

                    //拼接标准化,href默认 /a/b/c/d/  /d/a/b/c/ /d/a/b/c/ ./d/a/b/ ../d/a/b/  a/b/  ./a/b   ../a/b
                    //格式转换为   http(s)://ad.co/
                    string toUrl = (param.BaseUrl ?? param.ResUri).ResolveAbsoluteUrl(hrefValue);

                    if (!string.IsNullOrWhiteSpace(toUrl))
                    {
                        // Each resolved src adds one FlashItem, with no filtering beyond the blank
                        // check.
                        dataModel.A6.Add(new FlashItem()
                        {
                            FlashGuid = Guid.NewGuid(),
                            PageGuid = param.Guid,
                            PageUrl = param.Url,
                            FlashHref = hrefValue,
                            FlashUrl = toUrl,
                            CreateDate = DateTime.Now,
                            HtmlAttribute = val
                        });
                    }
                }
            }
        }
    }
}
