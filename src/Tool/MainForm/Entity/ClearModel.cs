/*
 * Holds four independent on/off flags with no logic; each starts false.
 */
namespace Tool.MainForm.Entity
{
    internal class ClearModel
    {
        public bool Logs { get; set; }
        public bool Temp { get; set; }
        public bool Website { get; set; }
        public bool Setting { get; set; }
    }
}
