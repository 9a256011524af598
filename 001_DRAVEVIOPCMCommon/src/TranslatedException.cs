/*
 * An application exception whose constructors pass the message and any inner exception straight to
 * ApplicationException.
 */
using System;
using System.Windows.Forms;

namespace DRAVEVIO.PCM.Common
{
    public class TranslatedException : System.ApplicationException
    {
        public TranslatedException(string msg, Exception ex, params string[] parameterList) : base(msg, ex) { }

        public TranslatedException(string msg, Exception ex) : base(msg, ex) { }

        public TranslatedException(string msg) : base(msg) { }

        /// <summary>
        /// Leaves Message to the base class's default text.
        /// </summary>
        public TranslatedException() { }
    }
}
