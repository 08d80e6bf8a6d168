/*
 * Defines a DataGridView button column whose cell template is built with a reference back to the
 * column, plus the event data for button clicks. SplitIconButtonEventArgs fixes column, row and
 * button index at construction and exposes them read-only. RaiseButtonClicked passes a sender and
 * these args on to ButtonClicked subscribers. The column also holds two image lists, one for the
 * enabled and one for the disabled state, both null until assigned.
 */
namespace DataGridViewSplitIconButtonControl
{
    using System;

    using System.Windows.Forms;
    using System.Drawing.Imaging;

    public class SplitIconButtonEventArgs : EventArgs
    {
        private int mColumnIndex;
        private int mRowIndex;
        /// <summary>
        /// No range is checked here; the value is whatever index the caller passes in.
        /// </summary>
        private int mButtonIndex;

        public SplitIconButtonEventArgs(int col, int row, int button)
        {
            mColumnIndex = col;
            mRowIndex = row;
            mButtonIndex = button;
        }

        /// <summary>
        /// Get column index.
        /// </summary>
        public int ColumnIndex
        {
            get { return mColumnIndex; }
        }

        /// <summary>
        /// Get row index.
        /// </summary>
        public int RowIndex
        {
            get { return mRowIndex; }
        }

        /// <summary>
        /// Gets the button index.
        /// </summary>
        public int ButtonIndex
        {
            get { return mButtonIndex; }
        }
    };

    public class DataGridViewSplitIconButtonColumn : DataGridViewButtonColumn
    {
        public delegate void SplitIconButtonEventHandler(object sender, SplitIconButtonEventArgs e);
        public event SplitIconButtonEventHandler ButtonClicked; // indicates that the Split Button was pressed                

        private ImageList mImageListEnabled;
        private ImageList mImageListDisabled;

        public DataGridViewSplitIconButtonColumn() : base()
        {
            // The template receives this column instance before the image lists are cleared.
            this.CellTemplate = new DataGridViewSplitIconButtonCell(this);
            mImageListEnabled = null;
            mImageListDisabled = null;
        }

        public ImageList ImageListEnabled
        {
            get { return (this.mImageListEnabled); }
            set { mImageListEnabled = value; }
        }

        public ImageList ImageListDisabled
        {
            get { return this.mImageListDisabled; }
            set { mImageListDisabled = value; }
        }

        public void RaiseButtonClicked(object sender, SplitIconButtonEventArgs e)
        {
            // With no subscriber this does nothing; otherwise every handler gets the same sender
            // and args.
            if (ButtonClicked != null)
                ButtonClicked(sender, e);
        }
    }
}
