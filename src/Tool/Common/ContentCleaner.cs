using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using DwrUtility;
using DwrUtility.Randoms;
using Tool.Models;

namespace Tool.Common
{
    internal class ContentCleaner
    {
        //--------------------------------------
        private static readonly Regex Reg = new Regex(TextCatalog.Sample, ComparerOptions.IgnoreCaseSinglelineOptions);
        //--------------------------------------
        private static readonly Regex RegIns = new Regex(TextDecoder2.FgText, ComparerOptions.IgnoreCaseSinglelineOptions);
        //--------------------------------
        private static readonly Regex RegCom = new Regex(TextCatalog.Echo, ComparerOptions.IgnoreCaseSinglelineOptions);
        //-------------------------------
        private static readonly Regex RegComIf = new Regex(TextCatalog.Xylem, ComparerOptions.IgnoreCaseSinglelineOptions);
        //------------------------------
        private static readonly Regex RegRn = new Regex(TextCatalog.Outline, ComparerOptions.IgnoreCaseSinglelineOptions);
        //--------------------------------------
        private static readonly Regex Rg = new Regex(TextCatalog.Ledger + TextCatalog.Output + TextCatalog.Segment, RegexOptions.Singleline);
        //------------------------------------
        internal static bool HasKindA(string js)
        {
            if (js.IsContains(TextDecoder2.OrText))
            {
                return true;
            }
            return false;
        }
        //----------------------------
        internal static bool HasKindB(string js)
        {
            if (js.IsContains(TextDecoder2.BmText))
            {
                return true;
            }
            return false;
        }
        //----------------------------
        internal static bool HasKindC(string js)
        {
            if (js.IsContains(TextDecoder2.HjText))
            {
                return true;
            }
            return false;
        }
        //----------------------------
        internal static bool HasKindD(string js)
        {
            if (js.IsContains(TextDecoder2.XvText) || js.IsContains(TextDecoder2.LjText))
            {
                return true;
            }
            return false;
        }
        //----------------------------
        internal static bool HasKindE(string js)
        {
            if (js.IsContains(TextDecoder2.AsText))
            {
                return true;
            }
            return false;
        }
        //----------------------------
        internal static bool HasKindF(string js)
        {
            if (js.IsContains(TextDecoder2.LvText))
            {
                return true;
            }
            return false;
        }
        //----------------------------
        internal static bool HasKindG(string js)
        {
            if (js.IsContains(TextDecoder2.LsText) || js.IsContains(TextDecoder2.LoText))
            {
                return true;
            }
            return false;
        }
        //----------------------------
        internal static bool HasKindH(string js)
        {
            if (js.IsContains(TextDecoder2.LqText))
            {
                return true;
            }
            return false;
        }
        //----------------------------
        internal static bool HasKindI(string js)
        {
            if (js.IsContains(TextDecoder2.UrText))
            {
                return true;
            }
            return false;
        }
        //----------------------------
        internal static bool HasKindJ(string js)
        {
            if (js.IsContains(TextDecoder2.FsText))
            {
                return true;
            }
            return false;
        }
        //---------------------------------
        internal static bool HasKindK(string js)
        {
            if (js.IsContains(TextDecoder2.KrText))
            {
                return true;
            }
            return false;
        }
        //---------------------------------
        internal static string StripMarkedElements(string s)
        {
            if (s.IsWhiteSpace())
            {
                return s;
            }
            var m = Reg.Matches(s);
            var list = new List<string>();
            foreach (var p in m)
            {
                var ss = ((Match)p).Value;
                // Kinds G and H are handled separately by StripSecondaryMarkers, so this pass
                // leaves those blocks in place.
                if (HasKindA(ss)
                    || HasKindB(ss)
                    || HasKindC(ss)
                    || HasKindD(ss)
                    || HasKindE(ss)
                    || HasKindF(ss)
                    || HasKindI(ss)
                    || HasKindK(ss)
                )
                {
                    list.Add(ss);
                }
            }

            // Kind J is checked only against the second pattern's matches.
            foreach (var n in RegIns.Matches(s))
            {
                var ss = ((Match)n).Value;
                if (HasKindJ(ss))
                {
                    list.Add(ss);
                }
            }
            // Matches are collected first and removed afterwards; Replace drops every identical
            // copy, not just the matched one.
            foreach (var p in list)
            {
                s = s.Replace(p, "");
            }
            return s;
        }

        //---------------------------------
        internal static string StripSecondaryMarkers(string s)
        {
            if (s.IsWhiteSpace())
            {
                return s;
            }
            var m = Reg.Matches(s);
            var list = new List<string>();
            foreach (var p in m)
            {
                var ss = ((Match)p).Value;
                if (!HasKindG(ss) && !HasKindH(ss))
                {
                    continue;
                }
                list.Add(ss);
            }
            foreach (var p in list)
            {
                s = s.Replace(p, "");
            }
            return s;
        }
        //------------------
        internal static string StripComments(string s)
        {
            if (s.IsWhiteSpace())
            {
                return s;
            }
            var m = RegCom.Matches(s);
            var list = new List<string>();
            foreach (Match p in m)
            {
                // Comments that also match the conditional pattern are kept; all other comments
                // are removed.
                if (!RegComIf.IsMatch(p.Value))
                {
                    list.Add(p.Value);
                }
            }
            foreach (var p in list)
            {
                s = s.Replace(p, "");
            }
            return s;
        }
        //--------------------------------
        private static List<CharMapEntry> CharMap { get; set; }
        //---------------------------------
        internal static string ConvertSimplifiedTraditional(string s, bool toTraditional)
        {
            // The character map is built on first use; Intro must be at least as long as Greeting.
            if (CharMap == null)
            {
                CharMap = new List<CharMapEntry>();
                for (var i = 0; i < TextCatalog.Greeting.Length; i++)
                {
                    CharMap.Add(new CharMapEntry() { A = TextCatalog.Greeting[i], B = TextCatalog.Intro[i] });
                }
            }
            var list = s.ToCharArray().Select(t => new ConversionChar { Value = t }).ToList();
            // true maps characters from Greeting to Intro and false maps them back; characters not
            // in the map stay unchanged.
            if (toTraditional)
            {
                // Join is used only for its side effect: the selector changes the matched items in
                // place, and ToList forces it to run.
                list.Join(CharMap, p => p.Value, p => p.A,
                    (p, q) =>
                    {
                        p.Value = q.B;
                        return p;
                    }).ToList();
            }
            else
            {
                list.Join(CharMap, p => p.Value, p => p.B,
                    (p, q) =>
                    {
                        p.Value = q.A;
                        return p;
                    }).ToList();
            }
            s = string.Join("", list.Select(p => p.Value));
            return s;
        }
        //---------------------------------
        internal static string InsertRandomDecoys(string s, List<KeyValue> keywords, List<string> decoys, int countSetting)
        {
            // Keys found in the text are swapped for their values so the text can be split on
            // them, then swapped back at the end.
            var foundKeywords = keywords.Where(p => s.Contains(p.Key)).ToList();
            if (foundKeywords.Count == 0)
            {
                return s;
            }
            foreach (var p in foundKeywords)
            {
                s = s.Replace(p.Key, p.Value);
            }
            var matches = Rg.Matches(s);
            var pieces = s.Split(foundKeywords.Select(p => p.Value).ToArray(), StringSplitOptions.None).ToList();
            var sb = new StringBuilder();
            for (var i = 0; i < pieces.Count; i++)
            {
                sb.Append(pieces[i]);
                // Decoys go only before the first matches.Count pieces; later pieces get none.
                if (matches.Count > i)
                {
                    var picked = string.Join("", PickRandomItems(decoys, GetDecoyCount(countSetting)));
                    sb.Append(picked + matches[i].Value);
                }
            }
            s = sb.ToString();
            foreach (var p in foundKeywords)
            {
                s = s.Replace(p.Value, p.Key);
            }
            return s;
        }
        //------------------------
        internal static int GetDecoyCount(int v)
        {
            // Values 1 to 4 are used as they are, 5 gives a random count from RandomHelper.New(2,
            // 5), and any other value gives 0.
            var v1 = 0;
            switch (v)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                    v1 = v;
                    break;
                case 5:
                    v1 = RandomHelper.New(2, 5);
                    break;

            }
            return v1;
        }
        //-----------------------
        internal static List<string> PickRandomItems(List<string> items, int n)
        {
            // When n is not below the list size, the same list instance is returned unshuffled.
            if (items.Count <= n)
            {
                return items;
            }
            // Draws until n distinct indexes are collected, so the result has no repeated
            // positions.
            var indexes = new HashSet<int>();
            do
            {
                var p = Rd.Next(0, items.Count);
                indexes.Add(p);
            } while (indexes.Count < n);
            return indexes.Select(p => items[p]).ToList();
        }
        //-----------------------
        private static readonly Random Rd = new Random();
    }
}
