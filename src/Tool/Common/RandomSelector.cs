using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Tool.Models;
using DwrUtility;

namespace Tool.Common
{
    /// <summary>
    /// Holds one shared selection for the whole process; LoadSelection replaces it and
    /// ReplaceWithRandomItems reads it.
    /// </summary>
    internal class RandomSelector
    {
        //-------------------------------------------
        private static RandomSelection Selection { get; set; }
        //-------------------------------------------
        private static void ResetSelection()
        {
            Selection = new RandomSelection()
            {
                A = false,
                B = new List<string>(),
                C = 0,
                D = true
            };
        }
        //-------------------------------------------
        internal static void LoadSelection(SpecialTagSet a)
        {
            // Any failed precondition leaves an inactive selection, so later replacement calls
            // return their input unchanged.
            if (!GlobalValues.A19)
            {
                ResetSelection();
                return;
            }
            if (a == null)
            {
                ResetSelection();
                return;
            }
            if (a.F1.IsWhiteSpace() || !File.Exists(a.F1))
            {
                ResetSelection();
                return;
            }
            // Each line is split on '|' with empty parts dropped; a line without '|' uses its only
            // part in both slots of the format.
            List<string> line = FileTextReader.ReadLines(a.F1).Select((string p) =>
            {
                string[] p1 = p.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                string vi = a.F3 ? " " + TextCache.Text02 : "";
                string p2 = p1[p1.Length > 1 ? 1 : 0];
                return string.Format(TextCache.Text03, p1[0], vi, p2);
            }).ToList();
            // A zero or negative count would pick nothing, so it is treated the same as an empty
            // list.
            if (line.Count == 0 || a.F2 <= 0)
            {
                ResetSelection();
                return;
            }
            Selection = new RandomSelection()
            {
                A = true,
                B = line,
                C = a.F2,
                D = a.F3
            };
        }
        //-------------------------------------------
        internal static string ReplaceWithRandomItems(string s)
        {
            if (Selection == null || !Selection.A)
            {
                return s;
            }
            // Ordering by fresh GUIDs shuffles the list; Take returns every item when C exceeds
            // the list length.
            var tt = Selection.B.OrderBy(p => Guid.NewGuid()).Take(Selection.C).ToList();
            var txt = string.Join(" ", tt);
            // The picked text is placed just before each occurrence of the marker, which stays in
            // place so later calls can insert again.
            return s.Replace(TextCache.Text04, txt + TextCache.Text04);
        }
    }
}
