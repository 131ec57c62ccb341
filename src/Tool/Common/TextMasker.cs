using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using DwrUtility;
using Tool.Models;

namespace Tool.Common
{
    internal class TextMasker
    {
        //----------------------------------
        internal static MaskSettings MaskConfig { get; set; }
        //----------------------------------
        internal static string MaskIfEnabled(string s)
        {
            // A null config or A = false means masking is off and the text is returned unchanged.
            if (MaskConfig == null)
            {
                return s;
            }
            if (!MaskConfig.A)
            {
                return s;
            }
            return ContentCleaner.InsertRandomDecoys(s, MaskConfig.B, MaskConfig.C, MaskConfig.D);
        }
        //----------------------------------
        private static List<string> ExclusionCache { get; set; }
        //----------------------------------
        internal static List<string> Exclusions => ExclusionCache ?? (ExclusionCache = TextCatalog.Quota.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).ToList());
        //-------------------------------
        internal static string MaskExcludedTerms(string s)
        {
            if (s.IsWhiteSpace())
            {
                return s;
            }
            var temp = new List<KeyValue>();
            foreach (var p in Exclusions)
            {
                if (!s.Contains(p))
                {
                    continue;
                }
                // Each excluded term becomes a GUID-based placeholder so that HTML decoding cannot
                // change it.
                var k = new KeyValue()
                {
                    Key = p,
                    Value = string.Format("{0}{1:N}", TextCatalog.File, Guid.NewGuid())
                };
                s = s.Replace(p, k.Value);
                temp.Add(k);
            }
            s = HttpUtility.HtmlDecode(s);
            // Placeholders are restored afterwards, putting the terms back exactly as they were.
            if (temp.Count <= 0 || s == null)
            {
                return s;
            }
            foreach (var p in temp)
            {
                s = s.Replace(p.Value, p.Key);
            }
            return s;
        }
    }
}
