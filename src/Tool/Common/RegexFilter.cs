using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DwrUtility;
using Tool.Models;

namespace Tool.Common
{
    internal class RegexFilter
    {
        //-------------------------------------------
        private static List<Regex> Rules { get; set; }
        //-------------------------------------------
        private static void ClearRules()
        {
            Rules = null;
        }
        //-------------------------------------------
        internal static void LoadRules(SpecialTagSet r)
        {
            if (!GlobalValues.A19)
            {
                ClearRules();
                return;
            }
            // r must not be null here, unlike in the loaders of the other classes.
            if (r.G1.IsWhiteSpace())
            {
                ClearRules();
                return;
            }
            // Only CRLF separates rules; with bare LF the whole text is read as a single pattern.
            var lines = r.G1.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)
                .Where(p => !p.IsWhiteSpace())
                .Select(p => p.Trim())
                .ToList();
            if (lines.Count == 0)
            {
                ClearRules();
                return;
            }
            var rules = new List<Regex>();
            try
            {
                // One invalid pattern throws here, and Rules then keeps its previous value.
                rules.AddRange(lines.Select(l => new Regex(l, ComparerOptions.IgnoreCaseSinglelineOptions)));
                Rules = rules;
            }
            catch (Exception)
            {
                ErrorLog.Log(TextCache.Text01, null);
            }
        }
        //-------------------------------------------
        internal static string ApplyRules(string s)
        {
            if (Rules == null || Rules.Count == 0)
            {
                return s;
            }
            // Each rule deletes its matches, in order.
            return Rules.Aggregate(s, (current, rule) => rule.Replace(current, ""));
        }
    }
}
