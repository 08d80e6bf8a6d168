using System.Collections.Generic;

namespace DataGridViewDropDownButtonControl
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Holds the item list shared by every cell of the column and forwards cell events to
    /// column-level subscribers.
    /// </summary>
    public class DataGridViewDropDownButtonColumn : DataGridViewButtonColumn, IToolStripItemsContainer
    {
        public delegate void ToolStripItemClickedEventHandler(Object sender, ToolStripItemClickedEventArgs e);
        public event ToolStripItemClickedEventHandler ItemClicked;                          // events of the ToolStripItems

        public delegate void EventHandler(Object sender, EventArgs e);
        public event EventHandler ButtonClicked;                                            // events of the Buttons

        private List<string> mToolStripItems;
        private List<IToolStripItemsObserver> mToolStripItemsObservers;

        public DataGridViewDropDownButtonColumn() : base()
        {
            this.mToolStripItems = new List<string>();
            this.mToolStripItemsObservers = new List<IToolStripItemsObserver>();
            // The template registers itself as an observer, so Add reaches it; cells made by
            // cloning the template are not registered.
            this.CellTemplate = new DataGridViewDropDownButtonCell(this);
        }

        public void Add(String ToolStripItem)
        {
            // Each observer gets a fresh array holding all items so far, not just the new one, so
            // with three Add calls the last Update carries three entries.
            mToolStripItems.Add(ToolStripItem);
            foreach (IToolStripItemsObserver observer in mToolStripItemsObservers)
            {
                observer.Update(mToolStripItems.ToArray());
            }
        }

        /// <summary>
        /// Duplicates are not filtered, so registering the same observer twice makes it receive
        /// every Update twice.
        /// </summary>
        public void Register(IToolStripItemsObserver observer)
        {
            mToolStripItemsObservers.Add(observer);
        }

        //
        // This Method is used because the ToolStripItemClick events shoud be availabe at the DataGridViewDropDownButtonColumn. 
        // Using Delegates in the DataGridViewDropDownButtonCell the Events are raised and catched here. 
        //
        public void RaiseItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // With no subscribers the click is dropped silently.
            if (ItemClicked != null)
                ItemClicked(sender, e);
        }


        //
        // This Method is used because the Button Click events shoud be availabe at the DataGridViewDropDownButtonColumn. 
        // Using Delegates in the DataGridViewDropDownButtonCell the Events are raised and catched here. 
        //
        public void RaiseButtonClicked(object sender, EventArgs e)
        {
            if (ButtonClicked != null)
                ButtonClicked(sender, e);
        }
    }
}
