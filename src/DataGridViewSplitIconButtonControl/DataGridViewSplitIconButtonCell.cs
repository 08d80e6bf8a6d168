/*
 * Draws a grid cell as one push button or, in split mode, as two side-by-side buttons, each
 * showing an icon from the owning column's enabled or disabled image list. Clicks are reported to
 * the parent column with a side index: 0 for left and 1 for right. Painting computes the button
 * rectangles and stores them in the cell, and the mouse handlers later hit-test against those
 * stored rectangles, so a click is resolved against the layout of the last paint. The mouse
 * handlers move each side between Normal and Pressed, while Enabled and Enable pin a side to
 * Disabled. Every state change in the handlers first checks that its side is enabled, so a
 * disabled side stays Disabled until it is enabled again.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Vector.CANalyzer.FlexRay;


namespace DataGridViewSplitIconButtonControl
{
    /// <summary>
    /// Index 0 of the per-side flags, states and click events is the left button, which is also the
    /// only button in standard mode; index 1 is the right button.
    /// </summary>
    public class DataGridViewSplitIconButtonCell : DataGridViewButtonCell
    {
        #region member variables

        /// <summary>
        /// Per-side enable flags, index 0 left and 1 right; IsEnabled reads them, and PaintImage
        /// uses them to choose between the enabled and disabled image lists.
        /// </summary>
        private bool[] mEnabled; // user settable for custom formatting
        bool mSplitMode;// is the button "spit" in the middle?
        /// <summary>
        /// Kept by OnMouseDown because the arguments OnClick receives carry no mouse button or
        /// location; OnClick uses it to skip right clicks and to decide which side was hit where
        /// the press happened.
        /// </summary>
        DataGridViewCellMouseEventArgs mLastMouseDown;
        // the rectangles for the two clickable areas
        Rectangle mRightRectangle;
        /// <summary>
        /// Grid-coordinate rectangles written during painting, inflated by one pixel on every side
        /// under visual styles, and reused by the mouse handlers for hit testing.
        /// </summary>
        Rectangle mLeftRectangle;
        // the visual states of the two clickable areas
        PushButtonState mRightState;
        /// <summary>
        /// Each side is Normal, Pressed or Disabled; the state chooses how ButtonRenderer draws the
        /// face and whether the icon is shifted as pushed in.
        /// </summary>
        PushButtonState mLeftState;

        /// <summary>
        /// Column whose RaiseButtonClicked receives the click events; it is null after the
        /// parameterless constructor, and Clone copies it into each copy.
        /// </summary>
        private DataGridViewSplitIconButtonColumn mParent;
        #endregion

        #region constructor

        /// <summary>
        /// Starts unsplit with both sides enabled and Normal, bound to the column that raises its
        /// click events.
        /// </summary>
        public DataGridViewSplitIconButtonCell(DataGridViewSplitIconButtonColumn parent)
            : base()
        {
            this.mSplitMode = false;
            this.mRightRectangle = new System.Drawing.Rectangle();
            this.mLeftRectangle = new System.Drawing.Rectangle();
            this.mRightState = System.Windows.Forms.VisualStyles.PushButtonState.Normal;
            this.mLeftState = System.Windows.Forms.VisualStyles.PushButtonState.Normal;
            mEnabled = new bool[2];
            this.mEnabled[0] = true;
            this.mEnabled[1] = true;
            this.mParent = parent;
            this.Value = "";
        }

        /// <summary>
        /// Same start state but with no column; Clone sets mParent on the copy after base.Clone
        /// creates it.
        /// </summary>
        public DataGridViewSplitIconButtonCell()
            : base()
        {
            this.mSplitMode = false;
            this.mRightRectangle = new System.Drawing.Rectangle();
            this.mLeftRectangle = new System.Drawing.Rectangle();
            this.mRightState = System.Windows.Forms.VisualStyles.PushButtonState.Normal;
            this.mLeftState = System.Windows.Forms.VisualStyles.PushButtonState.Normal;
            mEnabled = new bool[2];
            this.mEnabled[0] = true;
            this.mEnabled[1] = true;
            this.mParent = null;
            this.Value = "";

        }

        #endregion

        #region overridden members relating to cloning

        /// <summary>
        /// Carries all custom state across the copy. The enable flags go into a new two-element
        /// array, so enabling a side on the copy never changes the source cell.
        /// </summary>
        public override object Clone()
        {
            DataGridViewSplitIconButtonCell cell =
                (DataGridViewSplitIconButtonCell)base.Clone();
            cell.SplitMode = this.SplitMode;
            cell.mLastMouseDown = this.mLastMouseDown;
            cell.mRightRectangle = this.mRightRectangle;
            cell.mLeftRectangle = this.mLeftRectangle;
            cell.mRightState = this.mRightState;
            cell.mLeftState = this.mLeftState;
            cell.mEnabled = new bool[2];
            cell.mEnabled[0] = this.mEnabled[0];
            cell.mEnabled[1] = this.mEnabled[1];
            cell.mParent = this.mParent;
            return cell;
        }
        #endregion

        #region  custom instance members

        /// <summary>
        /// Enables or disables both sides at once, setting both states to Normal or Disabled, which
        /// also drops any Pressed state. There is no getter; read each side with IsEnabled.
        /// </summary>
        public bool Enabled
        {
            set
            {
                this.mEnabled[0] = value;
                this.mEnabled[1] = value;
                if (value)
                {
                    this.mRightState = PushButtonState.Normal;
                    this.mLeftState = PushButtonState.Normal;
                }
                else
                {
                    this.mRightState = PushButtonState.Disabled;
                    this.mLeftState = PushButtonState.Disabled;
                }
                // Invalidation schedules a repaint so the new face and icon list show. A cell not
                // yet in a grid skips it and shows the change on its first paint.
                if (this.DataGridView != null)
                {
                    this.DataGridView.InvalidateCell(this);
                }
            }
        }

        /// <summary>
        /// Switches between one full-width button and two half-width buttons. The rectangles are
        /// recomputed on the next paint, which the invalidation below requests when the cell is in
        /// a grid.
        /// </summary>
        public bool SplitMode
        {
            set
            {
                this.mSplitMode = value;
                if (this.DataGridView != null)
                {
                    this.DataGridView.InvalidateCell(this);
                }
            }
            get
            {
                return this.mSplitMode;
            }
        }

        /// <summary>
        /// Enables or disables one side. Index 0 is the left button and any other index the right
        /// one, but only 0 and 1 are usable: mEnabled has two elements, so other values throw
        /// IndexOutOfRangeException.
        /// </summary>
        public void Enable(int iIndex, bool bEnable)
        {
            this.mEnabled[iIndex] = bEnable;
            if (iIndex == 0)
            {
                if (bEnable)
                {
                    this.mLeftState = PushButtonState.Normal;
                }
                else
                {
                    this.mLeftState = PushButtonState.Disabled;
                }
            }
            else
            {
                if (bEnable)
                {
                    this.mRightState = PushButtonState.Normal;
                }
                else
                {
                    this.mRightState = PushButtonState.Disabled;
                }
            }
            if (this.DataGridView != null)
            {
                this.DataGridView.InvalidateCell(this);
            }
        }

        /// <summary>
        /// Reads one side's flag; the index must be 0 or 1, as for Enable.
        /// </summary>
        public bool IsEnabled(int iIndex)
        {
            return this.mEnabled[iIndex];
        }
        #endregion


        #region overridden members relating to events
        /// <summary>
        /// Raises ButtonClicked on the parent column for the side that was pressed. The base click
        /// handler runs only when the hit side is enabled or when the press hit neither side.
        /// </summary>
        protected override void OnClick(DataGridViewCellEventArgs e)
        {
            // make sure it wasn't a right click
            if (mLastMouseDown.Button == MouseButtons.Right)
            {
                return;
            }

            // In standard mode the whole cell is side 0, and a disabled cell neither raises the
            // event nor calls the base handler.
            if (!this.SplitMode)
            {
                if (IsEnabled(0))
                {
                    mLeftState = PushButtonState.Normal;
                    mParent.RaiseButtonClicked(this,
                                          new SplitIconButtonEventArgs(
                                          e.ColumnIndex,
                                          e.RowIndex,
                                          0));
                    base.OnClick(e);
                }
                return;
            }

            // leave the state of the button in normal state
            if (IsEnabled(0))
            {
                mLeftState = PushButtonState.Normal;
            }
            if (IsEnabled(1))
            {
                mRightState = PushButtonState.Normal;
            }

            // get the rectangle of the cell
            Rectangle cellRect =
                this.DataGridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);

            // translate the location of each button rectangle from grid coordinates
            // to cell coordinates to make them easier to work with
            Rectangle translatedRightRect =
                new Rectangle(mRightRectangle.X - cellRect.X, 0,
                mRightRectangle.Width, mRightRectangle.Height);

            // Example: a cell at X 100, width 50, with visual styles on. The stored right
            // rectangle starts at 124 and is 27 wide, so in cell terms it covers X 24 to 50. Y is
            // 0 because cell mouse locations are measured from the cell's top-left corner.
            Rectangle translatedLeftRect =
                new Rectangle(mLeftRectangle.X - cellRect.X, 0,
                mLeftRectangle.Width, mLeftRectangle.Height);

            // check to see which button was clicked and raise the appropriate event
            if (translatedRightRect.Contains(mLastMouseDown.Location))
            {
                if (IsEnabled(1))
                {
                    mParent.RaiseButtonClicked(this,
                                                      new SplitIconButtonEventArgs(
                                                      e.ColumnIndex,
                                                      e.RowIndex,
                                                      1));
                }
                else
                {
                    // A click on a disabled side ends here without the base click handler.
                    return;
                }
			}
            else if (translatedLeftRect.Contains(mLastMouseDown.Location))
            {
                if (IsEnabled(0))
                {
                    mParent.RaiseButtonClicked(this,
                                      new SplitIconButtonEventArgs(
                                      e.ColumnIndex,
                                      e.RowIndex,
                                      0));
                }
                else
                {
                    return;
                }
            }
            base.OnClick(e);
        }

        /// <summary>
        /// Records the press for OnClick, then marks the hit side Pressed and returns the other
        /// enabled side to Normal, so at most one side looks pressed.
        /// </summary>
        protected override void OnMouseDown(DataGridViewCellMouseEventArgs e)
        {
            // Stored before the right-click test so that OnClick also sees right presses and can
            // ignore them.
            this.mLastMouseDown = e;

            // make sure it wasn't a right click
            if (e.Button == MouseButtons.Right)
            {
                return;
            }

            // A disabled standard-mode cell ignores the press entirely, including the base
            // handler, so it never shows pressed.
            if (!this.SplitMode)
            {
                if (IsEnabled(0))
                {
                     mLeftState = PushButtonState.Pressed;
                      base.OnMouseDown(e);
                }
                return;
            }

            // get the rectangle of the cell
            Rectangle cellRect =
                this.DataGridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);

            // translate the location of each button rectangle from grid coordinates
            // to cell coordinates to make them easier to work with
            Rectangle translatedRightRect =
                new Rectangle(mRightRectangle.X - cellRect.X, 0,
                mRightRectangle.Width, mRightRectangle.Height);

            Rectangle translatedLeftRect =
                new Rectangle(mLeftRectangle.X - cellRect.X, 0,
                mLeftRectangle.Width, mLeftRectangle.Height);

            // check to see which button_up event was clicked and set its state to pushed
            if (translatedRightRect.Contains(e.Location))
            {
                if (IsEnabled(1))
                {
                    if (IsEnabled(0))
                    {
                        mLeftState = PushButtonState.Normal;
                    }
                    mRightState = PushButtonState.Pressed;
                }
                else
                {
                    // A press on a disabled side returns without the base handler and leaves both
                    // states unchanged.
                    return;
                }
            }
            else if (translatedLeftRect.Contains(e.Location))
            {
                if(IsEnabled(0))
                {
                    if(IsEnabled(1))
                    {
                        mRightState = PushButtonState.Normal;
                    }
                    mLeftState = PushButtonState.Pressed;
                }
                else
                {
                    return;
                }
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Any release other than the right button returns every enabled side to Normal; Disabled
        /// sides keep their state.
        /// </summary>
        protected override void OnMouseUp(DataGridViewCellMouseEventArgs e)
        {
            // make sure it wasn't a right click
            if (e.Button == MouseButtons.Right)
            {
                return;
            }

            if (!this.SplitMode)
            {
                if (IsEnabled(0))
                {
                    this.mLeftState = PushButtonState.Normal;
                    base.OnMouseUp(e);
                }
                return;
            }
                // leave both button_up events in their normal state
            if (IsEnabled(0))
            {
                this.mLeftState = PushButtonState.Normal;
            }
            if (IsEnabled(1))
            {
                this.mRightState = PushButtonState.Normal;
            }

            base.OnMouseUp(e);
        }

        /// <summary>
        /// Runs when the cell stops being the current cell and clears Pressed on every enabled
        /// side, so no button stays down after focus moves.
        /// </summary>
        protected override void OnLeave(int RowIndex, bool throughMouseClick)
        {
            if (!this.SplitMode)
            {
                if (this.IsEnabled(0))
                {
                    this.mLeftState = PushButtonState.Normal;
                    base.OnLeave(RowIndex, throughMouseClick);
                }
                return;
            }
            // reset both button_up events when the cell loses focus
            if (this.IsEnabled(1))
            {
                this.mRightState = PushButtonState.Normal;
            }
            if (this.IsEnabled(0))
            {
                this.mLeftState = PushButtonState.Normal;
            }
            base.OnLeave(RowIndex, throughMouseClick);
        }
        protected override void OnKeyDown(KeyEventArgs e, int rowIndex)
        {
            // This method has to be overriden to prevent the base class's default
            // response to the key.
        }
        /// <summary>
        /// Clears a Pressed look once the pointer comes within one pixel of the button's edge, so
        /// dragging out of a pressed button shows it released.
        /// </summary>
        protected override void OnMouseMove(DataGridViewCellMouseEventArgs e)
        {
            if (!this.SplitMode)
            {
                // Example with visual styles and an 80 by 22 cell: the left rectangle becomes X
                // -1, width 82 and height 24 in cell terms. The state resets at e.X >= 80, e.X <=
                // 0, e.Y <= 1 or e.Y >= 23.
                if (IsEnabled(0))
                {
                    // get the rectangle of the cell
                    Rectangle cellRect =
                            this.DataGridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);

                    // translate the location of each button rectangle from grid coordinates
                    // to cell coordinates to make them easier to work with
                    Rectangle translatedLeftRect =
                            new Rectangle(mLeftRectangle.X - cellRect.X, 0,
                            mLeftRectangle.Width, mLeftRectangle.Height);

                    // if the mouse cursor is leaving a button_up's area, reset the button_up's state
                    // to Normal
                    if (e.X >= translatedLeftRect.X + translatedLeftRect.Width - 1)
                    {
                        this.mLeftState = System.Windows.Forms.VisualStyles.PushButtonState.Normal;
                    }
                    else if (e.X <= translatedLeftRect.X + 1)
                    {
                        this.mLeftState = System.Windows.Forms.VisualStyles.PushButtonState.Normal;
                    }
                    else if (e.Y <= translatedLeftRect.Y + 1)
                    {
                        this.mLeftState = System.Windows.Forms.VisualStyles.PushButtonState.Normal;
                    }
                    else if (e.Y >= translatedLeftRect.Y + translatedLeftRect.Height - 1)
                    {
                        this.mLeftState = System.Windows.Forms.VisualStyles.PushButtonState.Normal;
                    }
                    base.OnMouseMove(e);
                }
                return;
            }
            // get the rectangle of the cell
            Rectangle cellRectangle =
                this.DataGridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);

            // translate the location of each button rectangle from grid coordinates
            // to cell coordinates to make them easier to work with
            Rectangle translatedRightRectangle =
                new Rectangle(mRightRectangle.X - cellRectangle.X, 0,
                mRightRectangle.Width, mRightRectangle.Height);

            // Only the outer edges of the pair are tested: the right edge of the right button, the
            // left edge of the left button, and the top and bottom taken from the left button.
            // Moving across the middle from one half to the other resets nothing, while leaving by
            // any outer edge clears both enabled sides.
            Rectangle translatedLeftRectangle =
                new Rectangle(mLeftRectangle.X - cellRectangle.X, 0,
                mLeftRectangle.Width, mLeftRectangle.Height);

            // if the mouse cursor is leaving a button_up's area, reset the button_up's state
            // to Normal
            if (e.X >= translatedRightRectangle.X + translatedRightRectangle.Width - 1)
            {
                if (IsEnabled(1))
                {
                    this.mRightState = System.Windows.Forms.VisualStyles.PushButtonState.Normal;
                }
                if (IsEnabled(0))
                {
                    this.mLeftState = System.Windows.Forms.VisualStyles.PushButtonState.Normal;
                }
            }
            else if (e.X <= translatedLeftRectangle.X + 1)
            {
                if (IsEnabled(1))
                {
                    this.mRightState = System.Windows.Forms.VisualStyles.PushButtonState.Normal;
                }
                if (IsEnabled(0))
                {
                    this.mLeftState = System.Windows.Forms.VisualStyles.PushButtonState.Normal;
                }
            }
            else if (e.Y <= translatedLeftRectangle.Y + 1)
            {
                if (IsEnabled(1))
                {
                    this.mRightState = System.Windows.Forms.VisualStyles.PushButtonState.Normal;
                }
                if (IsEnabled(0))
                {
                    this.mLeftState = System.Windows.Forms.VisualStyles.PushButtonState.Normal;
                }
            }
            else if (e.Y >= translatedLeftRectangle.Y + translatedLeftRectangle.Height - 1)
            {
                if (IsEnabled(1))
                {
                    this.mRightState = System.Windows.Forms.VisualStyles.PushButtonState.Normal;
                }
                if (IsEnabled(0))
                {
                    this.mLeftState = System.Windows.Forms.VisualStyles.PushButtonState.Normal;
                }
            }

            base.OnMouseMove(e);
        }

        /// <summary>
        /// When the pointer leaves the cell, every enabled side returns to Normal, so a button
        /// pressed and dragged off the cell shows released.
        /// </summary>
        protected override void OnMouseLeave(int RowIndex)
        {

            if (!this.SplitMode)
            {
                if (IsEnabled(0))
                {
                    this.mLeftState = System.Windows.Forms.VisualStyles.PushButtonState.Normal;
                    base.OnMouseLeave(RowIndex);
                }
                return;
            }
            // reset the state of the two button_up's when the mouse leaves the cell

            if (IsEnabled(1))
            {
                this.mRightState = System.Windows.Forms.VisualStyles.PushButtonState.Normal;
            }
            if (IsEnabled(0))
            {
                this.mLeftState = System.Windows.Forms.VisualStyles.PushButtonState.Normal;
            }

            base.OnMouseLeave(RowIndex);
        }

        /// <summary>
        /// In split mode, entering the cell also resets the enabled sides to Normal. Standard mode
        /// changes no state and forwards to the base handler only when side 0 is enabled.
        /// </summary>
        protected override void OnMouseEnter(int RowIndex)
        {
            if (!this.SplitMode)
            {
                if (IsEnabled(0))
                {
                    base.OnMouseEnter(RowIndex);
                }
                return;
            }
            if (IsEnabled(1))
            {
                this.mRightState = System.Windows.Forms.VisualStyles.PushButtonState.Normal;
            }
            if (IsEnabled(0))
            {
                this.mLeftState = System.Windows.Forms.VisualStyles.PushButtonState.Normal;
            }
            base.OnMouseEnter(RowIndex);
        }
        #endregion


        #region overridden members relating to painting

        /// <summary>
        /// Data cells are drawn only by the custom painters. These ignore the passed bounds, style
        /// and value, place the buttons from GetCellDisplayRectangle, and draw just button faces
        /// and icons. Cells with a negative row or column index fall through to the base painter.
        /// </summary>
        protected override void Paint(System.Drawing.Graphics graphics,
                                       System.Drawing.Rectangle clipBounds,
                                       System.Drawing.Rectangle cellBounds,
                                       int rowIndex,
                                       DataGridViewElementStates elementState,
                                       object value,
                                       object formattedValue,
                                       string errorText,
                                       DataGridViewCellStyle cellStyle,
                                       DataGridViewAdvancedBorderStyle advancedBorderStyle,
                                       DataGridViewPaintParts paintParts)
        {
            if (!this.SplitMode 
                && this.ColumnIndex >= 0 &&
                this.RowIndex >= 0)
            {
                this.PaintStandardStyle(graphics);
                return;
            }
            else if (this.ColumnIndex >= 0 &&
                this.RowIndex >= 0)
            {
                this.PaintSplitStyle(graphics);
                return;
            }
            base.Paint(graphics, clipBounds, cellBounds, rowIndex,
                    elementState, value, formattedValue,
                    errorText, cellStyle,
                    advancedBorderStyle, paintParts);
        }


        /// <summary>
        /// Draws one button over the whole displayed cell. The icon rectangle is copied before the
        /// one-pixel inflation, so the icon keeps its place relative to the cell, and it is moved 2
        /// pixels right and down while pressed to follow the pushed-in face.
        /// </summary>
        private void PaintStandardStyle(Graphics graphics)
        {
            // calculate the button_up's rectangle
            this.mLeftRectangle =
                this.DataGridView.GetCellDisplayRectangle(this.ColumnIndex, this.RowIndex, false);
            Rectangle imgRectangle = this.mLeftRectangle;
            
            // the rendered button_up is one pixel larger on all sides than the
            // reported value of the button_up's rectange
            if (Application.RenderWithVisualStyles)
            {
                this.mLeftRectangle.X -= 1;
                this.mLeftRectangle.Width += 2;
                this.mLeftRectangle.Y -= 1;
                this.mLeftRectangle.Height += 2;
            }
            // draw the button_up
            ButtonRenderer.DrawButton(graphics,
                                                      this.mLeftRectangle,
                                                      mLeftState);
            if (mLeftState == PushButtonState.Pressed)
            {
                imgRectangle.X += 2;
                imgRectangle.Y += 2;
            }
            this.PaintImage(graphics, imgRectangle, 0);
        }

        /// <summary>
        /// Splits the displayed cell into halves and draws both buttons. Example: for a cell at X
        /// 100, width 51, the left half is X 100, width (int)25.5 = 25, and the right half is X
        /// (int)125.5 = 125, width (int)26.0 = 26. The odd pixel goes to the right, and the halves
        /// add up to the cell width.
        /// </summary>
        private void PaintSplitStyle(Graphics graphics)
        {
            // calculate the button_up's rectangle
            Rectangle cellRect =
                this.DataGridView.GetCellDisplayRectangle(this.ColumnIndex, this.RowIndex, false);

            mLeftRectangle.X = cellRect.X;
            mLeftRectangle.Y = cellRect.Y;
            mLeftRectangle.Width = (int)(cellRect.Width * 0.5);
            mLeftRectangle.Height = cellRect.Height;


            mRightRectangle.X = (int)(cellRect.X + cellRect.Width * 0.5);
            mRightRectangle.Y = cellRect.Y;
            mRightRectangle.Width = (int)(cellRect.Width * 0.5 + 0.5);
            mRightRectangle.Height = cellRect.Height;

            // The icon rectangles are taken before the inflation below, so each icon stays placed
            // within its un-inflated half.
            Rectangle imgLeftRect = mLeftRectangle;
            Rectangle imgRightRect = mRightRectangle;
            // the rendered button_up is one pixel larger on all sides than the
            // reported value of the button_up's rectange
            if (Application.RenderWithVisualStyles)
            {
                this.mLeftRectangle.X -= 1;
                this.mLeftRectangle.Width += 2;
                this.mLeftRectangle.Y -= 1;
                this.mLeftRectangle.Height += 2;
                this.mRightRectangle.X -= 1;
                this.mRightRectangle.Width += 2;
                this.mRightRectangle.Y -= 1;
                this.mRightRectangle.Height += 2;
            }
            // draw the button_up's
            ButtonRenderer.DrawButton(graphics,
                                                      this.mRightRectangle,
                                                      mRightState);
            // Drawn after the right button, so under visual styles the left face covers the two
            // overlapping pixel columns.
            ButtonRenderer.DrawButton(graphics,
                                                    this.mLeftRectangle,
                                                    mLeftState);

            if (mLeftState == PushButtonState.Pressed)
            {
                imgLeftRect.X += 2;
                imgLeftRect.Y += 2;
            }
            if (mRightState == PushButtonState.Pressed)
            {
                imgRightRect.X += 2;
                imgRightRect.Y += 2;
            }

            // Icons are drawn after both faces so that neither face covers them; side 0 uses image
            // index 0 and side 1 image index 1.
            PaintImage(graphics, imgLeftRect, 0);
            PaintImage(graphics, imgRightRect, 1);
        }

        /// <summary>
        /// Takes icon number index from the enabled or disabled image list of the owning column;
        /// both lists need an image at that index. The icon is centered horizontally and aligned to
        /// the top of the rectangle. The image list hands out a new copy on every call, so each is
        /// disposed after drawing.
        /// </summary>
        private void PaintImage(Graphics g, Rectangle rect, int index)
        {
            if (IsEnabled(index))
            {
                using (Image icon = ((DataGridViewSplitIconButtonColumn)this.OwningColumn).ImageListEnabled.Images[index])
                {
                    // Example: for a rectangle at X 100, width 50, and a 16-pixel-wide icon, the
                    // icon's X is 100 + 25 - 8 = 117.
                    Point iconLocation = new Point(rect.X + rect.Width / 2 - icon.Width / 2, rect.Y);
                    g.DrawImage(icon, iconLocation);
                }
            }
            else
            {
                using (Image icon = ((DataGridViewSplitIconButtonColumn)this.OwningColumn).ImageListDisabled.Images[index])
                {
                    Point iconLocation = new Point(rect.X + rect.Width / 2 - icon.Width / 2, rect.Y);
                    g.DrawImage(icon, iconLocation);
                }
            }
        }
        #endregion
    }


}
