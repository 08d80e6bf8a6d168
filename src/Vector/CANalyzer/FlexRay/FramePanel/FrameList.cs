using System.Collections;
using System.Windows.Forms;

namespace Vector.CANalyzer.FlexRay.FramePanel
{
    /// <summary>
    /// Class representing a list of flexray frames.
    /// </summary>
    public class FrameList : System.Collections.ArrayList
    {
        IValidator mValidator;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="validator">Validator to use.</param>
        public FrameList(IValidator validator)
            : base()
        {
            mValidator = validator;
        }

        /// <summary>
        /// Validate.
        /// </summary>
        public void Validate()
        {
            // Passes the whole list, so the validator sees the current contents as they are.
            mValidator.Validate(this);
        }

        /// <summary>
        /// Returns a register frame list.
        /// </summary>
        /// <returns>The register frame list</returns>
        public ArrayList GetRegisterFrameList()
        {
            return mValidator.GetRegisterFrameList(this);
        }
    }
}
