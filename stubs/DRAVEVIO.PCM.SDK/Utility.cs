/*
 * Plain stand-in of the host's logging and tool exception (DRAVEVIO.PCM.Utility.Logging,
 * .Exceptions). The plug-in creates many of these objects without throwing them, so each one
 * records its text in the host's log when it is created: one line per message, appended to the
 * text file PCMToolMessage.LogFile.
 */
using System;
using System.IO;
using DRAVEVIO.PCM.Utility.Logging;

namespace DRAVEVIO.PCM.Utility.Logging
{
    /// <summary>
    /// Category of a logged message.
    /// </summary>
    public enum Category
    {
        Information,
        Inspection,
        Warning,
        Error,
        Exception
    }

    /// <summary>
    /// A message to the host's log, written when it is created.
    /// </summary>
    public class PCMToolMessage
    {
        /// <summary>
        /// The host's log file.
        /// </summary>
        public static string LogFile = Path.Combine(Path.GetTempPath(), "PCM600.log");

        private string _text;
        private Category _category;

        public PCMToolMessage(string text, Category category)
        {
            _text = text;
            _category = category;
            File.AppendAllText(LogFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + category + ": " + text + Environment.NewLine);
        }

        public string Text
        {
            get { return _text; }
        }

        public Category Category
        {
            get { return _category; }
        }
    }
}

namespace DRAVEVIO.PCM.Utility.Exceptions
{
    /// <summary>
    /// Error of a tool or plug-in; its message goes to the host's log when it is created.
    /// </summary>
    public class PCMToolException : Exception
    {
        private Category _category;

        public PCMToolException(string message)
            : this(message, Category.Error)
        {
        }

        public PCMToolException(string message, Category category)
            : base(message)
        {
            _category = category;
            new PCMToolMessage(message, category);
        }

        public PCMToolException(Exception innerException)
            : base(innerException.Message, innerException)
        {
            _category = Category.Exception;
            new PCMToolMessage(innerException.ToString(), _category);
        }

        public Category Category
        {
            get { return _category; }
        }
    }
}
