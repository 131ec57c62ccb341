/*
 * Pulls translatable text out of an HTML string and puts translations back. ExtractTexts first
 * replaces tags matched by four patterns with unique placeholder ids, then collects display-text
 * matches. FilterUntranslated marks trivial or already-translated items as done and returns the
 * rest. ReplaceTexts substitutes the translations and restores the tags, so it needs the map that
 * ExtractTexts produced. ExtractAttributeTexts separately makes {0} templates for selected
 * attribute values.
 */
using System;
using DwrUtility.Lists;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DwrUtility;
using HtmlAgilityPack;
using Tool.Models;
using System.Web;
using static Tool.Common.TextCache;
using static Tool.Common.ComparerOptions;

namespace Tool.Common
{
    internal class TextTranslator
    {
        private static readonly Regex RegDsp = new Regex(Text12, IgnoreCaseSinglelineOptions);
        private static readonly Regex RegDspt = new Regex(Text13, IgnoreCaseSinglelineOptions);
        private static readonly Regex RegDspRn = new Regex(Text14, IgnoreCaseSinglelineOptions);

        internal static List<TextItem> FilterUntranslated(List<TextItem> rs)
        {
            foreach (TextItem v in rs)
            {

                // Blank originals are copied through unchanged and count as translated.
                if (v.OriginalText.IsWhiteSpace())
                {
                    v.TranText = v.OriginalText;
                    v.IsTran = true;
                    continue;
                }

                if (!v.TranText.IsWhiteSpace())
                {
                    v.IsTran = true;
                    continue;
                }

                // Text is HTML-decoded before the length test. For example, "&amp;" becomes "&", a
                // single character, so it is kept as is.
                v.DealText = HttpUtility.HtmlDecode(v.OriginalText);
                if (string.IsNullOrWhiteSpace(v.DealText) || v.DealText.Length == 1)
                {
                    v.TranText = v.OriginalText;
                    v.IsTran = true;
                }
            }
            // Untranslated items are reduced with ToDist on DealText and copied into new TextItem
            // objects. Later changes to the returned list therefore do not touch the items in rs.
            return rs.Where(p => !p.IsTran).ToDist((p, q) => p.DealText.IsEquals(q.DealText)).Select(p => new TextItem
            {
                RepText = p.RepText,
                OriginalText = p.OriginalText,
                DealText = p.DealText,
                IsTran = false,
            }).ToList();
        }

        internal static void ReplaceTexts(ref string html, List<TextItem> texts, List<TagMapping> map, Func<TextItem, string> translate)
        {
            foreach (var v in texts) html = html.Replace(v.RepText, translate(v));
            // Tags are restored last because each RepText was captured from the protected html and
            // may contain ids rather than tags.
            foreach (var v in map) html = html.Replace(v.Id, v.Tag);
        }

        /// <summary>
        /// ProtectTags must run first so that text inside protected tags is hidden from the
        /// display-text pattern.
        /// </summary>
        internal static List<TextItem> ExtractTexts(ref string html, out List<TagMapping> map)
        {
            map = ProtectTags(ref html);
            return ExtractDisplayTexts(ref html);
        }

        private static List<TextItem> ExtractDisplayTexts(ref string s)
        {
            var rs = new List<TextItem>();
            var ms = RegDsp.Matches(s);
            foreach (Match m in ms)
            {
                var x = m.Value;
                Match q = RegDspt.Match(x);
                // Only matches whose inner capture has non-blank content become items. RepText
                // keeps the whole outer match so ReplaceTexts swaps the full span.
                if (q.Success && !q.Value.Trim().IsWhiteSpace())
                {
                    var r = RegDspRn.Replace(q.Value, "");
                    rs.Add(new TextItem
                    {
                        RepText = x,
                        OriginalText = r.Trim(' ', '　')
                    });
                }
            }
            return rs.ToDist((p, q) => p.RepText == q.RepText).ToList();
        }

        private static List<TagMapping> ProtectTags(ref string s)
        {
            var ls = new List<TagMapping>();
            // Patterns are applied in order, each to html that earlier patterns have already
            // rewritten.
            ls.AddRange(ProtectTagsMatching(ref s, Text15));
            ls.AddRange(ProtectTagsMatching(ref s, Text16));
            ls.AddRange(ProtectTagsMatching(ref s, Text17));
            ls.AddRange(ProtectTagsMatching(ref s, Text18));
            return ls;
        }

        private static List<TagMapping> ProtectTagsMatching(ref string s, string pattern)
        {
            Regex reg = new Regex(pattern, IgnoreCaseSinglelineOptions);

            MatchCollection ms = reg.Matches(s);
            var rs = new List<string>();
            foreach (Match m in ms) rs.Add(m.Value);

            var ls = rs.Distinct().Select(p => new TagMapping
            {
                Tag = p,
                Id = $"{Text11}{Guid.NewGuid():N}{Text10}"
            }).ToList();

            // Each distinct tag text gets one new 32-hex-digit Guid id. Replacing every occurrence
            // means repeated tags share that id.
            foreach (var v in ls) s = s.Replace(v.Tag, v.Id);
            return ls;
        }

        internal static List<MetaTranslation> ExtractAttributeTexts(string s)
        {
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(s);
            var alll = doc.QuerySelectorAll(Text19);
            var rls = new List<MetaTranslation>();
            foreach (var v in alll)
            {

                var attrTp = v.Attributes[Text20];
                if (attrTp == null) continue;
                // Elements are kept only if their Text20 attribute equals Text21 or Text22 under
                // IsEquals, and their Text23 value is not blank.
                if (!attrTp.Value.IsEquals(Text21) && !attrTp.Value.IsEquals(Text22)) continue;

                var attrV = v.Attributes[Text23];
                if (attrV == null || attrV.Value.IsWhiteSpace()) continue;

                var meta = v.OuterHtml;
                var cv = attrV.Value;
                // Setting the value to {0} and reading OuterHtml again gives a template with the
                // same markup. The translated value can be formatted into it to replace Meta.
                attrV.Value = "{0}";
                var tm = v.OuterHtml;
                rls.Add(new MetaTranslation()
                {
                    Meta = meta,
                    Cv = cv,
                    TranMeta = tm
                });
            }
            return rls;
        }
    }
}
