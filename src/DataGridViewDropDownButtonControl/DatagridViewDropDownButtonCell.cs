using System;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace DataGridViewDropDownButtonControl
{
    /// <summary>
    /// A button cell whose right 15 percent shows an arrow that opens the column's items as a
    /// drop-down menu.
    /// </summary>
    public class DataGridViewDropDownButtonCell : DataGridViewButtonCell, IToolStripItemsObserver
    {
        private bool mEnabled;
        private bool mShowMenu;
        private IToolStripItemsContainer mContainer;
        private Boolean mMenuActive;
        /// <summary>
        /// Kept so that OnClick and the menu handlers can tell which mouse button and position
        /// started the click.
        /// </summary>
        private DataGridViewCellMouseEventArgs mLastMouseDown;
        /// <summary>
        /// Set during painting; the hit test uses it, so a cell that has not been painted yet has
        /// an empty drop-down area.
        /// </summary>
        private Rectangle mDropDownRectangle;

        public bool Enabled  // turns the functionality of the ButtonCell on or off
        {
            get
            {
                return mEnabled;
            }
            set
            {
                mEnabled = value;
            }
        }

        public bool ShowDropDownMenu // turns the functionality of the dropdown on or off
        {
            get
            {
                return mShowMenu;
            }
            set
            {
                mShowMenu = value;
            }
        }

        public DataGridViewDropDownButtonCell(IToolStripItemsContainer container) : base()
        {
            mMenuActive = false;     
            mEnabled = true;
            ShowDropDownMenu = true;
            // AutoSize is off because OnMouseDown sizes the menu and its items by hand.
            ContextMenuStrip = new ContextMenuStrip();
            ContextMenuStrip.AutoSize = false;
            mDropDownRectangle = new Rectangle();
            mContainer = container;
            // Registration needs a non-null container; it happens only for cells built through
            // this constructor.
            mContainer.Register(this);
        }

        //
        // The Clone methode for a DataGridView Cell should ne a shallow copy, so all that is needed are the new field definitions and don't assign from the base class.
        //
        public DataGridViewDropDownButtonCell() : base()
        {
            mContainer = null;
            mMenuActive = false; // is used from the DataGridView, that there isn't a ContextMenu active
            mEnabled = true;
            ShowDropDownMenu = true;
            ContextMenuStrip = new ContextMenuStrip();
            ContextMenuStrip.AutoSize = false;
            mDropDownRectangle = new Rectangle();
        }

        //
        // Clone items from the base clases and the local variables
        // All regarding functions must be overloaded, so the
        // cloned cell make the same action as the original one
        // because DataGridViews only hold one instance 
        // of a DataGridViewCell, but cloned it several times
        // (depending on the amount of cells in the column)
        //
        public override object Clone()
        {
            DataGridViewDropDownButtonCell cell = (DataGridViewDropDownButtonCell)base.Clone();
            cell.mMenuActive = this.mMenuActive;
            cell.Enabled = this.Enabled;
            cell.ShowDropDownMenu = this.ShowDropDownMenu;
            // The menu instance is shared with the clone, so every cell of a column shows and
            // rebuilds the same menu.
            cell.ContextMenuStrip = this.ContextMenuStrip;
            cell.mMenuActive = this.mMenuActive;
            cell.mLastMouseDown = this.mLastMouseDown;
            cell.mDropDownRectangle = this.mDropDownRectangle;
            // Clones keep the container so their clicks still reach the column's events.
            cell.mContainer = this.mContainer;
            return cell;
        }

        public void Update(String[] ToolStripItems)
        {
            ContextMenuStrip.Items.Clear();
            foreach (string item in ToolStripItems)
                ContextMenuStrip.Items.Add(item);
            // Freezes the menu's current size as its minimum after the items are rebuilt.
            Size MinSize = ContextMenuStrip.MinimumSize;
            MinSize.Width = ContextMenuStrip.Size.Width;
            MinSize.Height = ContextMenuStrip.Size.Height;
            ContextMenuStrip.MinimumSize = MinSize;
            // Throws if the array is empty, because item 0 is read unconditionally.
            Value = ContextMenuStrip.Items[0].Text;                 // the cells initial value is the first item of an toolstrip 
        }

        protected void ContextMenuStrip_Click(Object sender, ToolStripItemClickedEventArgs args)
        {
            mContainer.RaiseItemClicked(this, args);                    // raise event to inform about an toolstrip item click
        }

        //
        // This methode is overloaded, so that it is possible to hide the ContextMenu
        // by toggeling the DropDown part of the Cell. I added a Event Handler 
        // called ButtonClicked to the DataGridViewDropDownButtonColumn class
        //
        protected override void OnClick(DataGridViewCellEventArgs e)
        {
            // A disabled cell swallows clicks without raising any event.
            if (!Enabled) return;

            // if the DropDown menu is disabled, or no mouse press came first (Space key), the click should be treated as a normal button click
            if (!ShowDropDownMenu || mLastMouseDown == null)
            {
                base.OnClick(e);
                // Raised after the base handling, with this cell as the sender.
                mContainer.RaiseButtonClicked(this, e);
                return;
            }

            if (mLastMouseDown.Button == MouseButtons.Right) // right = context menu, left = drop down menu
                return;

            Rectangle r = DataGridView.GetCellDisplayRectangle(mLastMouseDown.ColumnIndex, mLastMouseDown.RowIndex, false);
            // mDropDownRectangle is stored in grid coordinates while the mouse location is
            // relative to the cell, so the cell's X is subtracted. For a cell at X 200 and width
            // 100, the arrow area at 285 becomes 85 to 100 inside the cell.
            Rectangle dropDownRect = new Rectangle(this.mDropDownRectangle.X - r.X, 0, this.mDropDownRectangle.Width, this.mDropDownRectangle.Height);
            bool dropDown = dropDownRect.Contains(mLastMouseDown.Location);

            if (!dropDown)  // a click to the normal button should raise click event
            {
                base.OnClick(e);
                mContainer.RaiseButtonClicked(this, e);
            }
        }

        //
        // This overload used to open a dropdown menu, when necessary
        //
        protected override void OnMouseDown(DataGridViewCellMouseEventArgs e)
        {
            mLastMouseDown = e;

            if (!ShowDropDownMenu) // call base function, if the DropDown functionality is disabled
            {
                base.OnMouseDown(e);
                return;
            }

            if (e.Button == MouseButtons.Right)
            {
                // A one-shot handler that cancels the shared menu's next opening, so a right-click
                // does not pop the item list up as a context menu.
                ContextMenuStrip.Opening += ContextMenuStrip_BlockOpening;
                return;
            }

            // Ignores presses while the menu is open; Closing resets the flag.
            if (mMenuActive) return;

            if (Enabled)
            {
                base.OnMouseDown(e);

                Rectangle r = DataGridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
                Rectangle dropDownRect = new Rectangle(this.mDropDownRectangle.X - r.X, 0, this.mDropDownRectangle.Width, this.mDropDownRectangle.Height);
                bool dropDown = dropDownRect.Contains(e.Location);

                if (dropDown) // show dropdown menu
                {
                    // Opening and Closing handlers are attached per open and detach themselves, so
                    // handlers do not pile up on the shared menu.
                    ContextMenuStrip.Opening += ContextMenuStrip_Opening;
                    mMenuActive = true;
                    ContextMenuStrip.Closing += ContextMenuStrip_Closing;

                    Size size = ContextMenuStrip.Size;         // This value is used to calculate the size of the toolstrip dropdown menu
                    size.Width = r.Size.Width;                  // minimal width ist the same as the DataGridView.Cell width
                    size.Height = 0;                            // the Menu has no initial height  
                    Size mins = ContextMenuStrip.MinimumSize;   // a given minimum size is scanned
                    foreach (var item in ContextMenuStrip.Items)  // calculate the hight of the dropdown menu based on current toolstrip items
                    {
                        ToolStripItem tsi = (ToolStripItem)item;
                        tsi.AutoSize = false;
                        Size tmps = tsi.Size;
                        // Each item adds its own height plus 2 pixels; three items of 22 give 72.
                        size.Height = size.Height + tmps.Height + 2;
                        // Items are widened to whichever is larger, the cell width or the stored
                        // minimum width.
                        if (size.Width < mins.Width)
                            tmps.Width = mins.Width;
                        else
                            tmps.Width = size.Width;                        
                        tsi.Size = tmps;
                    }
                    // The minimum only grows, so a menu that once held more items keeps that
                    // taller height.
                    if (mins.Height < size.Height)
                    {
                        mins.Height = size.Height;
                        ContextMenuStrip.MinimumSize = mins;
                    }
                    if (size.Width < mins.Width)
                        ContextMenuStrip.Size = mins;
                    else
                        ContextMenuStrip.Size = size;
                    // The menu opens just below the cell, aligned with its left edge.
                    ContextMenuStrip.Show(DataGridView, r.X, r.Bottom);
                }
            }
        }

        protected void ContextMenuStrip_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            mMenuActive = false;
            ContextMenuStrip.Closing -= ContextMenuStrip_Closing;           // remove Event Handler of context menu closing
            ContextMenuStrip.ItemClicked -= ContextMenuStrip_Click;         // remove Event Handler of context menu styrip item click

            // Replays the original mouse-down as a mouse-up now that mMenuActive is false, which
            // lets the base button finish its press and run OnClick.
            OnMouseUp(this.mLastMouseDown);    // calls onClick!
        }

        protected override void OnMouseUp(DataGridViewCellMouseEventArgs e)
        {
            if (!ShowDropDownMenu)  // call base function, if the DropDown functionality is disabled
            {
                base.OnMouseUp(e);
                return;
            }

            if (e.Button == MouseButtons.Right)
                return;

            if (Enabled && !mMenuActive)
            {
                base.OnMouseUp(e);
            }
        }

        protected void ContextMenuStrip_Opening(Object sender, CancelEventArgs e)
        {
            ContextMenuStrip.Opening -= ContextMenuStrip_Opening;

            // Cancels the menu when the cell is not in a grid row, such as the shared template.
            if (ColumnIndex < 0 || RowIndex < 0)
            {
                e.Cancel = true;
                return;
            }

            // Item clicks are wired only after an allowed opening and are removed again in
            // Closing.
            ContextMenuStrip.ItemClicked += new ToolStripItemClickedEventHandler(ContextMenuStrip_Click);
        }

        //
        // This event Handler should block the opening of a context menu following a 
        // right-click.
        //
        protected void ContextMenuStrip_BlockOpening(Object sender, CancelEventArgs e)
        {
            ContextMenuStrip.Opening -= ContextMenuStrip_BlockOpening;
            if (mLastMouseDown.Button == MouseButtons.Right)
            {
                e.Cancel = true;
            }
        }

        private void PaintDropDownStyle(Graphics graphics, Rectangle r)
        {
            // The arrow area is the right 15 percent of the cell; for a width of 100 that is X
            // plus 85, 15 wide.
            int x = (int) (r.X + r.Width * 0.85);
            int y = r.Y;
            int w = (int) (r.Width * 0.15);
            int h = r.Height;
            this.mDropDownRectangle.X = x;
            this.mDropDownRectangle.Y = y;
            this.mDropDownRectangle.Width = w;
            this.mDropDownRectangle.Height = h;

            PaintArrow(graphics, mDropDownRectangle);
        }

        private void PaintArrow(Graphics g, Rectangle dropDownRect)
        {
            Point p = new Point(Convert.ToInt32(dropDownRect.Left + dropDownRect.Width / 2),
                                Convert.ToInt32(dropDownRect.Top + dropDownRect.Height / 2));
            // Shifts the tip one pixel right on odd widths to centre it better.
            p.X = p.X + (dropDownRect.Width % 2);

            // draw a small filled arrow         
            Point[] points = new Point[] { new Point(p.X - 2, p.Y - 1), new Point(p.X + 3, p.Y - 1), new Point(p.X, p.Y + 2) };
            g.FillPolygon(SystemBrushes.ControlText, points);
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Disabled cells are drawn by hand as a grey disabled button with no arrow.
            if (!Enabled)
            {
                if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
                {
                    SolidBrush cellBackground = new SolidBrush(cellStyle.BackColor);
                    graphics.FillRectangle(cellBackground, cellBounds);
                    // The brush is disposed at once because this runs on every repaint.
                    cellBackground.Dispose();
                }
                if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
                {
                    PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
                }
                Rectangle ButtonArea = cellBounds;
                // BorderWidths returns border thickness, so the button is drawn inside the
                // borders.
                Rectangle ButtonAdjustment = this.BorderWidths(advancedBorderStyle);
                ButtonArea.X += ButtonAdjustment.X;
                ButtonArea.Y += ButtonAdjustment.Y;
                ButtonArea.Height -= ButtonAdjustment.Height;
                ButtonArea.Width -= ButtonAdjustment.Width;
                ButtonRenderer.DrawButton(graphics, ButtonArea, PushButtonState.Disabled);
                if (formattedValue is String)
                    TextRenderer.DrawText(graphics, 
                        (string)formattedValue,
                        this.DataGridView.Font, 
                        ButtonArea, 
                        SystemColors.GrayText);
            }
            else
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
                if (ShowDropDownMenu)
                    PaintDropDownStyle(graphics, cellBounds);
            }
        }
    }
}
