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
            var rules = FileTextReader.ReadLines(a.E1).Select((string p) =>
            {
                var parts = p.Split('|');
                return parts.Length <= 1 ? null : new KeyValue() { Key = parts[0].Trim(), Value = parts[1].Trim() };
            }).Where(p => p != null).ToList();
            if (rules.Count == 0)
            {
                Replacements = null;
                return;
            }
            Replacements = rules;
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
