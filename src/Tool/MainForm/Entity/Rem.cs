/*
 * Pairs a flag with content text; Enabled starts false and Content starts null.
 */
namespace Tool.MainForm.Entity
{
    internal class Rem
    {
        internal bool Enabled { get; set; }
        internal string Content { get; set; }
    }
}
