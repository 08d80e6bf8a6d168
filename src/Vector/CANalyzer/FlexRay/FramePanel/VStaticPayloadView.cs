using System.Windows.Forms;

namespace Vector.CANalyzer.FlexRay.FramePanel
{
    /// <summary>
    /// Class representing the static frame data view: the dynamic view bound to the static frame.
    /// </summary>
    internal class VStaticPayloadView : VDynamicPayloadView
    {
        public VStaticPayloadView(IProvider provider, DataGridView grid, VMainApplication main)
            : base(provider, grid, main)
        {
        }

        protected override ToolStripLabel ByteNrLabel
        {
            get { return mMain.lblStaticByteNr; }
        }

        protected override FrFrame GetFrame()
        {
            return mMain.GetStaticFrame();
        }
    }
}
