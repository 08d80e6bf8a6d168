namespace Vector.CANalyzer.FlexRay.FramePanel
{
    /// <summary>
    /// The bus hardware part of the panel: each call is handed on to the host's FlexRay hardware
    /// layer. The controller argument is the frame's cluster, that is its application channel.
    /// </summary>
    public partial class FramePanel
    {
        public ClusterParameter GetClusterParameter(uint appChannel)
        {
            return mApp.FlexRayHardware.GetClusterParameter(appChannel);
        }

        public void SendFrame(uint frameId, uint channelMask, uint controller, uint len, uint cycleStart, uint cycleRepetition, uint flags, byte[] dataBytes)
        {
            mApp.FlexRayHardware.SendFrame(frameId, channelMask, controller, len, cycleStart, cycleRepetition, flags, dataBytes);
        }

        public void StopFrame(uint frameId, uint channelMask, uint controller, uint len, uint cycleStart, uint cycleRepetition, uint flags, byte[] dataBytes)
        {
            mApp.FlexRayHardware.StopFrame(frameId, channelMask, controller, len, cycleStart, cycleRepetition, flags, dataBytes);
        }

        public void RegisterFrame(uint frameId, uint channelMask, uint controller, uint len, uint cycleStart, uint cycleRepetition, uint flags)
        {
            mApp.FlexRayHardware.RegisterFrame(frameId, channelMask, controller, len, cycleStart, cycleRepetition, flags);
        }
    }
}
