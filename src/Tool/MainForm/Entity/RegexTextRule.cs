/*
 * Pairs a pattern string with a list of texts; both start null.
 */
using System.Collections.Generic;

namespace Tool.MainForm.Entity
{
    internal class RegexTextRule
    {
        public string Regex { get; set; }
        public List<string> Text { get; set; }
    }
}
