using System.Windows.Forms;

namespace Vector.CANalyzer.FlexRay.FramePanel
{
    /// <summary>
    /// Class representing the static signal view: the dynamic view bound to the static frame.
    /// </summary>
    internal class VStaticSignalView : VDynamicSignalView
    {
        public VStaticSignalView(IProvider provider, DataGridView control, VMainApplication main)
            : base(provider, control, main)
        {
        }

        protected override FrFrame GetFrame()
        {
            return mMain.GetStaticFrame();
        }

        protected override bool UpdatePayload(int iMaxPayload, int iPayloadByteNr, byte iValue)
        {
            return mMain.UpdateStaticPayload(iMaxPayload, iPayloadByteNr, iValue);
        }
    }
}
