/*
 * Immutable pair of display text and bound value; ComboBoxExtensions binds lists of it through
 * these property names.
 */
namespace Tool.MainForm.Entity
{
    internal class ComboxItem
    {
        public string DisplayText { get; }
        public string RealValue { get;}

        public ComboxItem(string showText, string realVal)
        {
            DisplayText = showText;
            RealValue = realVal;
        }
    }
}
