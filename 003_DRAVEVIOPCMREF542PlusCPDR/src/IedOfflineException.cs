/*
 * Exception carrying its own message text and a severity level, thrown by the dispatcher when an
 * FTP error message contains "Unable to connect".
 */
using System;

    namespace DRAVEVIO.PCM.REF542Plus.CP.DR
{
    public class IedOfflineException : ApplicationException
    {
        private SeverityLevel severityLevelOfException;

        private string message;
        /// <summary>
        /// Returns the stored text; it is null after the parameterless constructor.
        /// </summary>
        public override string Message
        {
            get
            {
                return message;
            }
        }

        public IedOfflineException()
        {
        }

        public IedOfflineException(string errorMsg, SeverityLevel severityLevel)
        {
            severityLevelOfException = severityLevel;
            this.message = errorMsg;
        }
    }
}
