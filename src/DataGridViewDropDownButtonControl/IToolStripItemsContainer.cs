/*
 * Declares how a drop-down button control registers observers, receives item texts, and raises
 * item-click and button-click events.
 */
using System;
using System.Windows.Forms;

namespace DataGridViewDropDownButtonControl
{
    public interface IToolStripItemsContainer
    {
        void Register(IToolStripItemsObserver observer);

       void Add(string ToolStripItem);

        void RaiseItemClicked(object sender, ToolStripItemClickedEventArgs args);
        void RaiseButtonClicked(object sender, EventArgs e);
    }
}
