// Stand-in for the host's symbol selection dialog (a host part): a modal dialog from which the
// user picks database symbols; Apply hands the current pick on without closing.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Vector.CANalyzer;

namespace Vector.SymbolSelection.Controls
{
    [Flags]
    public enum SymbolTypes
    {
        Message = 1
    }

    public class SymbolSelectionOptions
    {
        public bool MultiSelect { get; set; }
        public bool Hexadecimal { get; set; }
    }

    public class DialogAppliedEventArgs : EventArgs
    {
    }

    public delegate void DialogAppliedEventHandler(object sender, DialogAppliedEventArgs e);

    public class SymbolSelectionDialog : Form
    {
        public event DialogAppliedEventHandler DialogApplied;

        public SymbolSelectionDialog()
        {
            Options = new SymbolSelectionOptions();
            SelectedItems = new List<SymbolSelectionItem>();
        }

        public SymbolTypes SelectableSymbolTypes { get; set; }
        public SymbolSelectionOptions Options { get; private set; }
        public IList<SymbolSelectionItem> SelectedItems { get; private set; }

        protected void OnDialogApplied()
        {
            if (DialogApplied != null)
            {
                DialogApplied(this, new DialogAppliedEventArgs());
            }
        }
    }
}
