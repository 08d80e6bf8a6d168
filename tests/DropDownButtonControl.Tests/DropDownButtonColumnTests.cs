/*
 * Drives a DataGridViewDropDownButtonColumn in a shown form through xUnit tests. ClickableGrid
 * feeds mouse and key input straight into the grid's protected handlers. xUnit builds a new class
 * instance for each test, so every test starts from a fresh form holding a two-row grid whose
 * column offers Send, Stop and Once. The column's ItemClicked and ButtonClicked events are logged
 * as strings for the tests to compare, and test points come from each cell's display rectangle,
 * split into a button part and an arrow part at the right edge. Painting is checked by rendering
 * the grid to a bitmap and searching cell areas for system colours, and the assembly attribute
 * runs the tests one after another.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DataGridViewDropDownButtonControl;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DropDownButtonControl.Tests
{
    /// <summary>A grid whose mouse handling a test can drive at a pixel position.</summary>
    public class ClickableGrid : DataGridView
    {
        /// <summary>
        /// Calls the protected OnMouseDown directly, so the grid handles a left press at p, given
        /// in grid client coordinates, without any real mouse input; Release does the same for the
        /// button going up.
        /// </summary>
        public void Press(Point p)
        {
            OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
        }

        /// <summary>
        /// Sends a key down and then a key up, as a real key press would, to whatever cell is
        /// current at the time.
        /// </summary>
        public void PressSpace()
        {
            OnKeyDown(new KeyEventArgs(Keys.Space));
            OnKeyUp(new KeyEventArgs(Keys.Space));
        }

        public void Release(Point p)
        {
            OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
        }
    }

    /// <summary>
    /// Every test depends on the constructor having shown the form, because GetCellDisplayRectangle
    /// returns an empty rectangle for cells that are not displayed, and every computed point would
    /// then collapse to the grid's corner.
    /// </summary>
    public class DropDownButtonColumnTests : IDisposable
    {
        private readonly Form mForm = new Form();
        private readonly ClickableGrid mGrid = new ClickableGrid();
        private readonly DataGridViewDropDownButtonColumn mColumn = new DataGridViewDropDownButtonColumn();
        /// <summary>
        /// Each event becomes one line, such as "item Stop row 1" or "button row 0", so a test can
        /// check both the order and the number of events with a single list comparison.
        /// </summary>
        private readonly List<string> mEvents = new List<string>();

        public DropDownButtonColumnTests()
        {
            mGrid.Dock = DockStyle.Fill;
            // Without this the grid would add a new-row placeholder after the two rows, and that
            // row would take part in the loop over rows 0 and 1.
            mGrid.AllowUserToAddRows = false;
            mColumn.Width = 100;
            // The items go onto the column before any row exists; the first test checks that the
            // cells created afterwards still receive them.
            mColumn.Add("Send");
            mColumn.Add("Stop");
            mColumn.Add("Once");
            // The handlers cast the sender to DataGridViewCell, so they assume the column raises
            // its events with the clicked cell as sender, and they log that cell's row.
            mColumn.ItemClicked += (s, e) => mEvents.Add("item " + e.ClickedItem.Text + " row " + ((DataGridViewCell)s).RowIndex);
            mColumn.ButtonClicked += (s, e) => mEvents.Add("button row " + ((DataGridViewCell)s).RowIndex);
            mGrid.Columns.Add(mColumn);
            mGrid.Rows.Add();
            mGrid.Rows.Add();
            mForm.Controls.Add(mGrid);
            mForm.Show();
            // DoEvents runs the queued show and layout messages, and Refresh paints the grid
            // before any cell rectangle is read.
            Application.DoEvents();
            mGrid.Refresh();
        }

        public void Dispose()
        {
            mForm.Dispose();
        }

        private DataGridViewDropDownButtonCell Cell(int row)
        {
            return (DataGridViewDropDownButtonCell)mGrid.Rows[row].Cells[0];
        }

        /// <summary>
        /// Returns a point one third of the way across the cell, at mid height. For a cell 100
        /// pixels wide starting at x, this gives x + 33, far from the arrow at the right edge.
        /// </summary>
        private Point ButtonPart(int row)
        {
            Rectangle r = mGrid.GetCellDisplayRectangle(0, row, false);
            return new Point(r.X + r.Width / 3, r.Y + r.Height / 2);
        }

        /// <summary>
        /// Returns a point 4 pixels inside the cell's right edge, at mid height, which falls inside
        /// the area HasArrow searches.
        /// </summary>
        private Point ArrowPart(int row)
        {
            Rectangle r = mGrid.GetCellDisplayRectangle(0, row, false);
            return new Point(r.Right - 4, r.Y + r.Height / 2);
        }

        /// <summary>
        /// Presses and releases at the same point, then lets queued messages run so that any menu
        /// the click opens or closes has updated its Visible state.
        /// </summary>
        private void Click(Point p)
        {
            mGrid.Press(p);
            mGrid.Release(p);
            Application.DoEvents();
        }

        /// <summary>
        /// Every cell lists the column's items in the order they were added, and its value starts
        /// out as the text of the first item.
        /// </summary>
        [Fact]
        public void ItemsAddedToTheColumnReachEveryCell()
        {
            for (int row = 0; row < 2; row++)
            {
                List<string> texts = new List<string>();
                foreach (ToolStripItem item in Cell(row).ContextMenuStrip.Items)
                    texts.Add(item.Text);
                Assert.Equal(new[] { "Send", "Stop", "Once" }, texts);
                Assert.Equal("Send", Cell(row).Value);
            }
        }

        [Fact]
        public void ArrowPressOpensTheMenuBelowTheCellAndPickingRaisesItemClicked()
        {
            // Only the press is sent here, so the test asserts that the menu is already open
            // before any release and that opening it raised no event.
            Point arrow = ArrowPart(1);
            mGrid.Press(arrow);
            Application.DoEvents();
            ContextMenuStrip menu = Cell(1).ContextMenuStrip;
            Assert.True(menu.Visible);
            Rectangle r = mGrid.GetCellDisplayRectangle(0, 1, false);
            // The menu's screen position must equal the screen point of the cell's lower-left
            // corner, r.X and r.Bottom.
            Assert.Equal(mGrid.PointToScreen(new Point(r.X, r.Bottom)), menu.Location);
            Assert.Empty(mEvents);

            // Item 1 is "Stop". Move, down and up are invoked on the menu through reflection, at a
            // point 5 pixels inside the item's bounds; the move comes first so that the item is
            // hot when it is pressed.
            Rectangle item = menu.Items[1].Bounds;
            MouseEventArgs onItem = new MouseEventArgs(MouseButtons.Left, 1, item.X + 5, item.Y + 5, 0);
            foreach (string handler in new[] { "OnMouseMove", "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, new object[] { onItem });
            Application.DoEvents();
            // The grid receives the release of the original press only after the menu has closed,
            // and the final assertion shows that this release raises no ButtonClicked of its own.
            mGrid.Release(arrow);
            Application.DoEvents();

            Assert.False(menu.Visible);
            Assert.Equal(new[] { "item Stop row 1" }, mEvents);
        }

        [Fact]
        public void ButtonPartRaisesButtonClickedUnlessTheCellIsDisabled()
        {
            // The space key acts on the current cell, row 1 here. Afterwards the log is cleared so
            // that the following assertions see only clicks.
            mGrid.CurrentCell = mGrid[0, 1];
            mGrid.PressSpace();
            Assert.Contains("button row 1", mEvents);
            mEvents.Clear();

            Click(ButtonPart(0));
            Assert.Equal(new[] { "button row 0" }, mEvents);
            Assert.False(Cell(0).ContextMenuStrip.Visible);

            // Once row 1 is disabled, clicks on both its button part and its arrow part must leave
            // the log unchanged and the menu closed.
            Cell(1).Enabled = false;
            Click(ButtonPart(1));
            Click(ArrowPart(1));
            Assert.Equal(new[] { "button row 0" }, mEvents);
            Assert.False(Cell(1).ContextMenuStrip.Visible);
        }

        [Fact]
        public void WithoutTheDropDownMenuTheArrowPartIsAPlainButton()
        {
            // With the drop-down menu off, row 0 shows no arrow, and a click where the arrow would
            // be raises ButtonClicked instead of opening the menu.
            Cell(0).ShowDropDownMenu = false;
            using (Bitmap shot = new Bitmap(mGrid.Width, mGrid.Height))
            {
                mGrid.DrawToBitmap(shot, new Rectangle(Point.Empty, shot.Size));
                Assert.False(HasArrow(shot, 0));
            }
            Click(ArrowPart(0));
            Assert.False(Cell(0).ContextMenuStrip.Visible);
            Assert.Equal(new[] { "button row 0" }, mEvents);
        }

        [Fact]
        public void DisabledCellPaintsAsAGreyButtonWithoutArrow()
        {
            Cell(1).Enabled = false;
            using (Bitmap shot = new Bitmap(mGrid.Width, mGrid.Height))
            {
                mGrid.DrawToBitmap(shot, new Rectangle(Point.Empty, shot.Size));
                // Row 0, which stays enabled, must still show its arrow; that shows HasArrow can
                // find an arrow, so its false result for row 1 means something.
                Assert.True(HasArrow(shot, 0));
                Assert.False(HasArrow(shot, 1));
                Assert.False(HasColour(shot, 1, SystemColors.ControlText));
                Assert.True(HasColour(shot, 1, SystemColors.GrayText));
            }
        }

        /// <summary>
        /// Searches from 85 percent of the cell width plus one pixel to 2 pixels inside the right,
        /// top and bottom edges. For a cell with X 40 and width 100, that is x from 126 up to 138.
        /// </summary>
        private bool HasArrow(Bitmap shot, int row)
        {
            Rectangle r = mGrid.GetCellDisplayRectangle(0, row, false);
            Rectangle arrow = Rectangle.FromLTRB(r.X + r.Width * 85 / 100 + 1, r.Y + 2, r.Right - 2, r.Bottom - 2);
            return HasColour(shot, arrow, SystemColors.ControlText);
        }

        private bool HasColour(Bitmap shot, int row, Color colour)
        {
            return HasColour(shot, mGrid.GetCellDisplayRectangle(0, row, false), colour);
        }

        /// <summary>
        /// Compares ToArgb values, because Color equality also compares names, and a pixel read
        /// from a bitmap never equals a named system colour. Returns at the first matching pixel,
        /// and an empty area gives false.
        /// </summary>
        private static bool HasColour(Bitmap shot, Rectangle area, Color colour)
        {
            for (int x = area.Left; x < area.Right; x++)
                for (int y = area.Top; y < area.Bottom; y++)
                    if (shot.GetPixel(x, y).ToArgb() == colour.ToArgb())
                        return true;
            return false;
        }
    }
}
