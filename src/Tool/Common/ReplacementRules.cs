using System.Collections.Generic;
using System.IO;
using System.Linq;
using DwrUtility;
using Tool.Models;

namespace Tool.Common
{
    internal class ReplacementRules
    {
        //-------------------------------------------
        internal static List<KeyValue> Replacements { get; set; }
        //-------------------------------------------
        internal static void LoadReplacements(SpecialTagSet a)
        {
            if (a == null || a.E1.IsWhiteSpace() || !File.Exists(a.E1))
            {
                Replacements = null;
                return;
            }
            if (!GlobalValues.A19)
            {
                Replacements = null;
                return;
            }
            // Lines without '|' are skipped; text after a second '|' is ignored, and keys and
            // values are trimmed.
            var line = FileTextReader.ReadLines(a.E1).Select((string p) =>
            {
                var p1 = p.Split('|');
                return p1.Length <= 1 ? null : new KeyValue() { Key = p1[0].Trim(), Value = p1[1].Trim() };
            }).Where(p => p != null).ToList();
            if (line.Count == 0)
            {
                Replacements = null;
                return;
            }
            Replacements = line;
        }
        //-------------------------------------------
        internal static string ApplyReplacements(string s)
        {
            if (s.IsWhiteSpace())
            {
                return s;
            }
            if (Replacements == null || Replacements.Count == 0)
            {
                return s;
            }
            // Rules run in file order, so an earlier replacement can create text that a later rule
            // then matches.
            return Replacements.Aggregate(s, (current, r) => current.Replace(r.Key, r.Value));
        }
    }
}
