using System;

namespace ActivationKeyCode.Event
{
    /// <summary>
    /// Parameters for the event to be handled when the software is activated
    /// </summary>
    public class SoftwareActivationEventArgs : System.EventArgs
    {
        /// <summary>
        /// Constructor of the class that initialize the parameters
        /// </summary>
        /// <param name="bSuccess">True software activated</param>
        public SoftwareActivationEventArgs(bool bSuccess)
        {
            // The result is fixed here and no public member can change it, so every handler of one
            // activation event sees the same outcome.
            m_bSuccess = bSuccess;
        }

        private bool m_bSuccess;
        /// <summary>
        /// Gets if the software activation is success or not
        /// </summary>
        public bool Success
        {
            get
            {
                return m_bSuccess;
            }
            // Private, so Success stays what the constructor was given.
            private set
            {
                m_bSuccess = value;
            }
        }

        /// <summary>
        /// Delegate declaration for software activation process is done
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">Result for the software activation</param>
        public delegate void SoftwareActivationEventHandler(object sender, SoftwareActivationEventArgs e);
    }
}
