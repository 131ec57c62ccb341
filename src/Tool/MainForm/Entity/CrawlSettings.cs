/*
 * A mutable set of crawl options plus a ValidationResult; nothing is initialized, so Result, Mode
 * and List start null and the numbers start at zero.
 */
using System.Collections.Generic;

namespace Tool.MainForm.Entity
{
    internal class CrawlSettings
    {
        public int MaxThreads { get; set; }
        public int DelayMs { get; set; }
        public int MaxDepth { get; set; }
        public bool IsEnabled { get; set; }
        public string Mode { get; set; }
        public ValidationResult Result { get; set; }
        public List<string> List { get; set; }
    }
}
