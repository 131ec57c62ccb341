/*
 * Carries a validation outcome: the parameterless constructor means success, and the message
 * constructor means failure with that message. Ok and Msg stay settable, and either input control
 * can point to the field involved.
 */
using System.Windows.Forms;

namespace Tool.MainForm.Entity
{
    internal class ValidationResult
    {
        public ValidationResult()
        {
            Ok = true;
            Msg = null;
        }

        public ValidationResult(string msg)
        {
            Ok = false;
            Msg = msg;
        }

        public bool Ok { get; set; }

        public string Msg { get; set; }

        public TextBox InputTextBox { get; set; }

        public ComboBox InputComboBox { get; set; }
    }
}
