/*
 * Pairs a Regex object with a text string; both are settable and start null.
 */
using System.Text.RegularExpressions;

namespace Tool.MainForm.Entity
{
    internal class RegexPattern
    {
        public Regex Regex { get; set; }
        public string Text { get; set; }
    }
}
