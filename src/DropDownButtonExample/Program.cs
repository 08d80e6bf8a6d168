/*
 * Builds a form with a three-row grid whose second column is a drop-down button column offering
 * three items, and reports that column's ButtonClicked and ItemClicked events, with the clicked
 * cell's row and the button value or the picked item text, both in a label at the bottom and on
 * the console. The third row's button cell is disabled, and Application.Run blocks until the form
 * closes.
 */
using System;
using System.Windows.Forms;
using DataGridViewDropDownButtonControl;

namespace DropDownButtonExample
{
    /// <summary>
    /// Shows a grid with a drop-down button column and reports the column's events in a label.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            // Visual styles are switched on before any control is created, as WinForms requires
            // for them to take effect.
            Application.EnableVisualStyles();
            Form form = new Form();
            form.Text = "Drop-down button column";
            form.Width = 420;
            form.Height = 260;

            Label status = new Label();
            status.Dock = DockStyle.Bottom;
            status.Text = "Click a button, or its arrow to pick an item.";

            DataGridView grid = new DataGridView();
            grid.Dock = DockStyle.Fill;
            // Without the new-row placeholder the grid holds exactly the three rows added below.
            grid.AllowUserToAddRows = false;
            grid.Columns.Add("Name", "Name");
            DataGridViewDropDownButtonColumn column = new DataGridViewDropDownButtonColumn();
            column.HeaderText = "Action";
            column.Width = 160;
            column.Add("Send");
            column.Add("Stop");
            column.Add("Send once");
            column.ItemClicked += delegate(object sender, ToolStripItemClickedEventArgs e)
            {
                // Both handlers treat sender as the clicked cell, so its RowIndex names the row
                // that raised the event.
                DataGridViewCell cell = (DataGridViewCell)sender;
                status.Text = "Row " + cell.RowIndex + ": item '" + e.ClickedItem.Text + "' clicked";
                Console.WriteLine(status.Text);
            };
            column.ButtonClicked += delegate(object sender, EventArgs e)
            {
                DataGridViewCell cell = (DataGridViewCell)sender;
                status.Text = "Row " + cell.RowIndex + ": button '" + cell.Value + "' clicked";
                Console.WriteLine(status.Text);
            };
            grid.Columns.Add(column);
            // Each row gets a value only for the Name column, so the button cell is left to its
            // own default value.
            grid.Rows.Add("Frame 1");
            grid.Rows.Add("Frame 2");
            grid.Rows.Add("Frame 3");
            ((DataGridViewDropDownButtonCell)grid.Rows[2].Cells[1]).Enabled = false;

            // The Fill grid is added before the Bottom label because WinForms docks controls in
            // reverse collection order, so the label claims the bottom strip first and the grid
            // fills the rest; in the other order the grid would extend under the label.
            form.Controls.Add(grid);
            form.Controls.Add(status);
            Application.Run(form);
        }
    }
}
