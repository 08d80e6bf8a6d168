using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using HostProgram;
using Vector.CANalyzer.FlexRay.FramePanel;
using Vector.SymbolSelection.Controls;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FramePanel.Tests
{
    /// <summary>
    /// Opens the host program's window with the frame panel and works its controls as a user does.
    /// </summary>
    public class PanelDriver : IDisposable
    {
        public PanelDriver()
        {
            Form = new HostForm();
            Form.StartPosition = FormStartPosition.Manual;
            Form.Location = new Point(20, 20);
            Form.Show();
            Application.DoEvents();
        }

        public HostForm Form { get; private set; }
        public HostApplication App { get { return Form.Application; } }
        public Vector.CANalyzer.FlexRay.FramePanel.FramePanel Panel { get { return Form.Panel; } }
        public DataGridView StaticGrid { get { return Find<DataGridView>("mGridStatic"); } }
        public DataGridView DynamicGrid { get { return Find<DataGridView>("mGridDynamic"); } }

        public List<string> Log
        {
            get
            {
                List<string> lines = new List<string>();
                foreach (object item in Form.Log.Items)
                {
                    lines.Add(item.ToString());
                }
                return lines;
            }
        }

        /// <summary>How often the panel has told the host that its configuration changed.</summary>
        public int Modifications
        {
            get { return Log.FindAll(line => line == "Configuration modified").Count; }
        }

        public void Dispose()
        {
            Form.Dispose();
        }

        public T Find<T>(string name) where T : class
        {
            Control[] found = Panel.Control.Controls.Find(name, true);
            Assert.Single(found);
            return (T)(object)found[0];
        }

        public ToolStripItem FindItem(string toolStrip, string name)
        {
            return Find<ToolStrip>(toolStrip).Items[name];
        }

        /// <summary>
        /// Brings the control's tab pages to the front, as a user does before using it.
        /// </summary>
        public void Show(Control control)
        {
            for (Control parent = control.Parent; parent != null; parent = parent.Parent)
            {
                TabPage page = parent as TabPage;
                if (page != null)
                {
                    ((TabControl)page.Parent).SelectedTab = page;
                }
            }
            Application.DoEvents();
        }

        public void Click(string button)
        {
            Button control = Find<Button>(button);
            Show(control);
            control.PerformClick();
            Application.DoEvents();
        }

        public void Select(DataGridView grid, int col, int row)
        {
            Show(grid);
            grid.CurrentCell = grid[col, row];
            Application.DoEvents();
        }

        /// <summary>
        /// Types text into a text cell and leaves it.
        /// </summary>
        public void Type(DataGridView grid, int col, int row, string text)
        {
            Select(grid, col, row);
            grid.BeginEdit(false);
            grid.EditingControl.Text = text;
            grid.EndEdit();
            Application.DoEvents();
        }

        /// <summary>
        /// Picks an item of a combo box cell and leaves it.
        /// </summary>
        public void Pick(DataGridView grid, int col, int row, string item)
        {
            Select(grid, col, row);
            grid.BeginEdit(false);
            ((ComboBox)grid.EditingControl).SelectedItem = item;
            grid.EndEdit();
            Application.DoEvents();
        }

        /// <summary>
        /// Sets a check box cell as a click on it does, and leaves it.
        /// </summary>
        public void Check(DataGridView grid, int col, int row, bool value)
        {
            Select(grid, col, row);
            IDataGridViewEditingCell cell = (IDataGridViewEditingCell)grid[col, row];
            cell.EditingCellFormattedValue = value;
            cell.EditingCellValueChanged = true;
            grid.EndEdit();
            Application.DoEvents();
        }

        /// <summary>
        /// Clicks the point of the control with the real mouse and presses the key on the real
        /// keyboard (xdotool), then lets the window handle them.
        /// </summary>
        public void PressKey(Control target, Point point, string key)
        {
            Point screen = target.PointToScreen(point);
            XDoTool(String.Format("mousemove {0} {1} click 1", screen.X, screen.Y));
            XDoTool("key " + key);
        }

        /// <summary>
        /// Drags with the real mouse from a point of one control to a point of another.
        /// </summary>
        public void Drag(Control from, Point start, Control to, Point end)
        {
            Point a = from.PointToScreen(start);
            Point b = to.PointToScreen(end);
            string moves = String.Format("mousemove {0} {1} mousedown 1 sleep 0.3 mousemove {2} {3} sleep 0.3", a.X, a.Y, a.X + 10, a.Y + 5);
            for (int step = 1; step <= 8; step++)
            {
                moves += String.Format(" mousemove {0} {1} sleep 0.2", a.X + (b.X - a.X) * step / 8, a.Y + (b.Y - a.Y) * step / 8);
            }
            XDoTool(moves + " sleep 0.5 mouseup 1");

        }

        /// <summary>
        /// Runs xdotool while the window goes on handling events, and a little after it ends.
        /// </summary>
        private static void XDoTool(string arguments)
        {
            using (Process tool = Process.Start(new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false }))
            {
                while (!tool.HasExited)
                {
                    Application.DoEvents();
                }
            }
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < 300)
            {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Clicks the action cell of the row with the mouse: on its left half (button 0) or its
        /// right half (button 1).
        /// </summary>
        public void ClickAction(DataGridView grid, int row, int button)
        {
            Show(grid);
            grid.Refresh();
            Rectangle cell = grid.GetCellDisplayRectangle(0, row, false);
            MouseEventArgs mouse = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width * (1 + 2 * button) / 4, cell.Y + cell.Height / 2, 0);
            foreach (string handler in new[] { "OnMouseDown", "OnMouseUp" })
            {
                typeof(DataGridView).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { mouse });
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Clicks the Database button and, in the symbol selection dialog it opens, picks the
        /// named messages (several split by commas) and presses the dialog's buttons ("apply",
        /// "ok", "cancel") in turn; an empty name clears the pick.
        /// </summary>
        public void ImportFromDatabase(string button, params string[] steps)
        {
            EventHandler idle = null;
            idle = delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    SymbolSelectionDialog dialog = form as SymbolSelectionDialog;
                    if (dialog != null && dialog.Visible)
                    {
                        Application.Idle -= idle;
                        UseDialog(dialog, steps);
                        return;
                    }
                }
            };
            Application.Idle += idle;
            Click(button);
        }

        private static void UseDialog(SymbolSelectionDialog dialog, string[] steps)
        {
            ListView symbols = (ListView)dialog.Controls.Find("symbols", true)[0];
            foreach (string step in steps)
            {
                Control[] buttons = dialog.Controls.Find(step, true);
                if (buttons.Length == 1)
                {
                    ((Button)buttons[0]).PerformClick();
                    continue;
                }
                foreach (ListViewItem row in symbols.Items)
                {
                    row.Selected = Array.IndexOf(step.Split(','), row.Text) >= 0;
                }
            }
        }

        public FrFrame Frame(DataGridView grid, int row)
        {
            return (FrFrame)grid.Rows[row].Tag;
        }
    }
}
