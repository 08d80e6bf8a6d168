/*
 * Callback through which a container can hand an observer its item texts.
 */
namespace DataGridViewDropDownButtonControl
{
    public interface IToolStripItemsObserver
    {
        void Update(string[] ToolStripItems);
    }
}
