/*
 * A named handler with settable delegates: InitData takes the handler, a SpecialTagSet and a flag;
 * SetValue takes the first two and returns a ValidationResult.
 */
using Tool.Models;
using System;
using System.Windows.Forms;

namespace Tool.MainForm.Entity
{
    internal interface IUrlHandler
    {
        Action<IUrlHandler, SpecialTagSet, bool> InitData { get; set; }
        Func<IUrlHandler, SpecialTagSet, ValidationResult> SetValue { get; set; }
        string Name { get; set; }
    }
}
