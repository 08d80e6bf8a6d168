using System.Drawing;

namespace Vector.CANalyzer.FlexRay.FramePanel
{
    /// <summary>
    /// Images of the frame panel; the art is not available, so each is a blank placeholder.
    /// </summary>
    internal static class Images
    {
        internal static Bitmap PayloadView
        {
            get
            {
                return new Bitmap(16, 16);
            }
        }
    }
}
