using System;
using System.Windows.Forms;

namespace DRAVEVIO.SCLTool.Utilities
{
    /// <summary>
    /// Message-box helper of the SCL tool: shows error, warning and information messages.
    /// It is not an exception; the modules create it and call its methods.
    /// </summary>
    public class SCLToolException
    {
        #region Constants
        /// <summary>
        /// Caption of every message box of the SCL tool.
        /// </summary>
        private const string MessageCaption = "SCL Tool";
        #endregion Constants

        #region Public methods
        /// <summary>
        /// Shows an error message.
        /// </summary>
        /// <param name="message">text of the message</param>
        public void SCLToolErrorMessage(string message)
        {
            MessageBox.Show(message, MessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Shows a warning message.
        /// </summary>
        /// <param name="message">text of the message</param>
        public void SCLToolWarningMessage(string message)
        {
            MessageBox.Show(message, MessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Shows an information message.
        /// </summary>
        /// <param name="message">text of the message</param>
        public void SCLToolInformationMessage(string message)
        {
            MessageBox.Show(message, MessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion Public methods
    }
}
