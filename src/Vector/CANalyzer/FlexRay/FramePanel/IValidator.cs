using System.Collections;

namespace Vector.CANalyzer.FlexRay.FramePanel
{
    /// <summary>
    /// This interface shall be used to communicate with the FramePanel for the validation of the manually created frames and pdus. 
    /// </summary>
    public interface IValidator
    {
        /// <summary>
        /// Validates the frames of the given FrameList.
        /// </summary>
        /// <param name="frameList">Either static or dynamic FrameList.</param>
        void Validate(FrameList frameList);

        /// <summary>
        /// This function allows to get the frames from a FrameList that shall be registered in hardware.
        /// </summary>
        /// <param name="frameList">Either the static or the dynamic FrameList.</param>
        ArrayList GetRegisterFrameList(FrameList frameList);
    }
}
