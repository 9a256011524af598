using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;

namespace DRAVEVIO.PCM.Common
{
	/// <summary>
	/// Summary description for SystemLog.
	/// </summary>
	public class SystemLog
	{
		#region public definations

		/// <summary>
		/// Indicates to which level to log the messages. Note this does not
		/// determine which level to apply to a specific message.
		/// </summary>
		public enum LogLevel
		{
			/// <summary>
			/// Values are ordered so that a message is written only when its level is less than or
			/// equal to Level; Off (0) therefore discards every message.
			/// </summary>
			Off     = 0,
			Error   = 1,
			Warning = 2,
			Info    = 3,
			Verbose = 4
		}

		/// <summary>
		/// How to store the log message. 
		/// </summary>
		public enum LogMethod
		{
			MicrosoftEventHandler   = 1,
			TextFiles               = 2
		}

		/// <summary>
		/// Which time unit to use when specifying expiring setting
		/// </summary>
		public enum TimeUnits 
		{
			/// <summary>
			/// None switches off the matching check: no file rotation for LogExpireUnit, no
			/// deletion for MaxLifeTimeUnit, no periodic check for LifeTimeCheckUnit.
			/// </summary>
			None		= -1,
			Seconds		=  0,
			Minutes		=  1,
			Hours		=  2,
			Days		=  3,
			Weeks       =  4,
			Months		=  5,
			Years		=  6
		}
		#endregion

		#region private member variables

        /// <summary>
        /// Not used by either constructor; each takes its level from the caller.
        /// </summary>
        private const LogLevel DefaultLevel = LogLevel.Error;      

        private string logName;
        private LogLevel logLevel = LogLevel.Off;
        private string sourceName = "Unknown";
        private LogMethod logType;
        private int stackLevel = 0;
        private string failureMessageText = "Unable to log message!";
        private bool allowFailureMessage = false;

        private DateTime lastLifeTimeCheck;
        private DateTime lastLogTime;

        private EventLog eLog = null;

        // ...Expiring 
        private TimeUnits logExpireUnit = TimeUnits.Days;
        /// <summary>
        /// A value of zero with a unit other than None means any positive age counts as expired.
        /// </summary>
        private int logExpireValue = 0;
        private TimeUnits maxLifeTimeUnit = TimeUnits.Months;
        private int maxLifeTimeValue = 0;
        private TimeUnits lifeTimeCheckUnit = TimeUnits.Months;
        private int lifeTimeCheckValue = 0;

        // ...Text files
        private string logPath = "";
        /// <summary>
        /// Only set by the text file constructor; the event log constructor leaves it null.
        /// </summary>
        private Encoding logEncoding;
        /// <summary>
        /// Kept open between writes and closed only when a new writer is created or the init line
        /// is written.
        /// </summary>
        private StreamWriter swLog = null;
        private string fileExtension = ".txt";

        // ...Message box
        private string fDefaultErrorText = "";
        private string fCaption = "";
        private bool fMaximizedDetails;

		#endregion

		#region public properties
		public EventLogEntryCollection EventLogItems
		{
			// Throws when eLog was never created, as with the text file constructor.
			get {return eLog.Entries;}
		}

		public int StackLevel
		{
			get  {return stackLevel;}
			set  {stackLevel = value;}
		}

		/// <summary>
		/// Returns/sets the current log level.
		/// </summary>
		public LogLevel Level
		{
			get  {return logLevel;}
			set  {logLevel = value;}
		}
		/// <summary>
		/// Returns the current log name. Or path in case of LogType = TextFiles
		/// </summary>
		public string LogName
		{
			get  {return logName;}
		}

		/// <summary>
		/// Returns the current Source name.
		/// </summary>
		public string SourceName
		{
			get  {return sourceName;}
		}

		/// <summary>
		/// Returns the current LogType
		/// </summary>
		public LogMethod LogType
		{
			get  {return logType;}
		}

		/// <summary>
		/// Gets a string that represents the same message that is shown
		/// in failure message box incase the log failes. 
		/// </summary>
		public string FailureMessageText
		{
			get {return failureMessageText;}
			set {failureMessageText = value;}
		}

		/// <summary>
		/// If log method is set to TextFiles set this to the extension any 
		/// file should have. Deafault is ".txt".
		/// </summary>
		public string FileExtension
		{
			get {return fileExtension;}
			set {fileExtension = value;}
		}

		/// <summary>
		/// Set this property to true to show failure message (MessageBox.Show) when logging 
		/// fails. If set to false then the logging class will only do a Debug.Assert with the error. 
		/// Failure message text can be set to what this message shows.
		/// See property <see cref="FailureMessageText"/>.
		/// Note that is Level = LogLevel.Off then no message is shown uneveryway.
		/// </summary>
		public bool AllowFailureMessage
		{
			get {return allowFailureMessage;}
			set {allowFailureMessage = value;}
		}

		/// <summary>
		/// Returns/sets the Log Expiring time unit. With this and LogExpireValue 
		/// combined log expire time can be specified. After expired any current log file
		/// will be closed and a new will be created.
		/// </summary>
		public TimeUnits LogExpireUnit
		{
			get {return logExpireUnit;}
			set {logExpireUnit = value;}
		}

		/// <summary>
		/// Sets/retuens the Log Expiring time value. With this and LogExpireUnit 
		/// combined log expire time can be specified. After expired any current log file
		/// will be closed and a new will be created.
		/// </summary>
		public int LogExpireValue
		{
			get {return logExpireValue;}
			set {logExpireValue = value;}
		}

		/// <summary>
		/// Returns/sets the Maximum log file life time unit. Works not for EventLog log.
		/// </summary>
		public TimeUnits MaxLifeTimeUnit
		{
			get {return maxLifeTimeUnit;}
			set {maxLifeTimeUnit = value;}
		}

		/// <summary>
		/// Sets/tetuens the Maximum log file life time value. Works not for EventLog log.
		/// </summary>
		public int MaxLifeTimeValue
		{
			get {return maxLifeTimeValue;}
			set {maxLifeTimeValue = value;}
		}

		/// <summary>
		///  Returns/sets the Log file life time check unit
		/// </summary>
		public TimeUnits LifeTimeCheckUnit
		{
			get {return lifeTimeCheckUnit;}
			set {lifeTimeCheckUnit = value;}
		}

		/// <summary>
		/// Sets/returns the Log file life time check value
		/// </summary>
		public int LifeTimeCheckValue
		{
			get {return lifeTimeCheckValue;}
			set {lifeTimeCheckValue = value;}
		}

		/// <summary>
		/// Use this to setr the log path for Text Log file type.
		/// </summary>
		public string LogPath
		{
			get {return logPath;}
			set {logPath = value;}
		}

		#endregion

		#region public methods

		#region constructor
		/// <summary>
		/// Initiates the logging class. Note that calling this
		/// does not start the log action.
		/// </summary>
		/// <param name="sourceName">Name of source for log. Usually the application name.</param>
		/// <param name="logName">Name of the log. Or path in case of log type Text Files.</param>
		/// <param name="level">The log level</param>
		/// <param name="defaultCaption">The caption to be shown in the message box (handled over to MainUserMessageBox).</param>
		/// <param name="defaultErrorText">The default text to be shown in the message box (handled over to MainUserMessageBox).</param>
		/// <param name="maximizedDetails">The value shown in the checkbox about detail show/hide.</param>
		public SystemLog(string sourceName, string logName, LogLevel level, string defaultCaption, string defaultErrorText, bool maximizedDetails)            
		{
			this.sourceName = sourceName;
            // The case-insensitive "Default" becomes an empty name, so CreateEventLog uses an
            // EventLog without a log name. A null logName throws here.
            if (logName.ToUpper() == "Default".ToUpper())
                this.logName = "";
            else
			    this.logName = logName;
			this.logType = LogMethod.MicrosoftEventHandler;
			this.logLevel = level;
            this.fDefaultErrorText = defaultErrorText;
            this.fCaption = defaultCaption;
            this.fMaximizedDetails = maximizedDetails;

			try 
			{
				this.CreateEventLog();
			} 
			catch (Exception ex) 
			{
				Assert(true, "Unable to create event log: " + ex.Message);
                // Rethrowing with "throw ex" restarts the stack trace at this constructor; the
                // inner ApplicationException still carries the original cause.
                throw ex;
			}
		}


		/// <summary>
		/// Initiates the logging class. Note that calling this
		/// does not start the log action.
		/// </summary>
		/// <param name="sourceName">Name of source for log. Usually the application name.</param>
		/// <param name="logName">Name of the log.</param>
		/// <param name="level">The log level</param>
		/// <param name="logExpireUnit">With LogExpireValue form a logfile expire time.</param>
		/// <param name="logExpireValue">With LogExpireUnit form a logfile expire time.</param>
		/// <param name="maxLifeTimeUnit">With MaxLifeTimeValue form maximum logfile life time.</param>
		/// <param name="maxLifeTimeValue">With MaxLifeTimeUnit form maximum logfile life time.</param>
		/// <param name="lifeTimeCheckUnit">With LifeTimeCheckValue form the logfile life time checking period.</param>
		/// <param name="lifeTimeCheckValue">With LifeTimeCheckUnit form the logfile life time checking period.</param>
		/// <param name="logPath">The log file path.</param>
		public SystemLog(string sourceName, string logName, LogLevel level, 
			TimeUnits logExpireUnit, int logExpireValue, 
			TimeUnits maxLifeTimeUnit, int maxLifeTimeValue, 
			TimeUnits lifeTimeCheckUnit, int lifeTimeCheckValue, 
			string logPath)            
			{
				this.sourceName = sourceName;
				this.logName = logName;
				this.logType = LogMethod.TextFiles;
				this.logLevel = level;
				this.LogExpireUnit = logExpireUnit;
				this.LogExpireValue = logExpireValue;
				this.MaxLifeTimeUnit = maxLifeTimeUnit;
				this.MaxLifeTimeValue = maxLifeTimeValue;
				this.LifeTimeCheckUnit = lifeTimeCheckUnit;
				this.LifeTimeCheckValue = lifeTimeCheckValue;
				this.logPath = logPath;
				this.logEncoding = Encoding.UTF8;
				// The life time check interval is measured from construction, so the first
				// periodic cleanup waits one full check period.
				this.lastLifeTimeCheck = DateTime.Now;
			}
		#endregion

		/// <summary>
		/// Creates the event log and registers the source if needed.
		/// </summary>
		private void CreateEventLog()
		{
			try
			{
				// The event source is registered only for a named log. Registering needs rights to
				// create sources, and failure surfaces as ApplicationException.
				if (LogName != null && LogName.Length > 0)
				{
					if (!EventLog.SourceExists(SourceName))
						EventLog.CreateEventSource(SourceName, LogName);
					eLog = new EventLog(LogName);
				}
				else
				{
					eLog = new EventLog();
				}
				eLog.Source = SourceName;
				// Gives CheckLogFile a reference time. Only this event log path sets it, so text
				// logging otherwise compares against DateTime.MinValue.
				lastLogTime = DateTime.Now;
			}
			catch (Exception ex)
			{
				throw new ApplicationException("Unable to create system log", ex);
			}
		}


		#region Log message types

		/// <summary>
		/// Tell the logging class how to log the message/exception.
		/// </summary>
		/// <param name="level">The level of the message. If
		/// the message level is lower or equal to the actual 
		/// log level threshold then message / exception is
		/// logged.
		/// </param>
		/// <param name="msg">The message to log</param>
		public void Message(LogLevel level, string msg)
		{
			string function = "";

			// Frame 0 is this method, so StackLevel + 1 is the caller when StackLevel is 0.
			// Wrappers that add frames raise StackLevel to skip them.
			StackTrace stackTrace = new StackTrace();
			if (stackTrace.FrameCount > 0)
				function = stackTrace.GetFrame(this.StackLevel + 1).GetMethod().Name;
			
			function = sourceName + "." + function;

			this.WriteMessage(level, msg, function, null);
		}

		private string BuildErrorString(Exception ex)
		{
			string resultString = "";  

			// Stack trace
			resultString = "STACK TRACE:\n\n";
			resultString += this.ConcatStackTrace(ex);

			// Exception trace
			resultString += "\n\nEXCEPTION TRACE:\n\n";
			resultString += this.ConcatMessage(ex);
   
			return resultString;
		}

		/// <summary>
		/// Recursion puts the innermost exception first, so the output reads from root cause
		/// outward.
		/// </summary>
		private string ConcatStackTrace(Exception ex)
		{
			string repMessage = "";

			// Use recursion to get all the messages because some are buried inside!
			if (ex.InnerException != null)
				repMessage = this.ConcatStackTrace(ex.InnerException);

			repMessage = repMessage + "Exception: " + ex.Source + "\n";
			repMessage += String.Format("{0}\n\n", ex.StackTrace);
      
			return repMessage;
		}

		private string ConcatMessage(Exception ex)
		{
			string repMessage = "";

			// Use recursion to get all the messages because some are buried inside!
			if (ex.InnerException != null)
				repMessage = this.ConcatMessage(ex.InnerException);

			// Example line: "mscorlib.IOException:\n    File not found\n\n".
			repMessage += String.Format("{0}.{1}:\n    {2}\n\n", ex.Source, ex.GetType().Name, ex.Message);
      
			return repMessage;

		}

		/// <summary>
		/// Use this to log the exception as a Error log level message
		/// </summary>
		/// <param name="topEx">Exception to log</param>
		public void Message(Exception topEx)
		{
			LogLevel level = LogLevel.Error;

			this.Message(level, topEx);
		}




		/// <summary>
		/// Use this to log an exception as an message with the given log level.
		/// </summary>
		/// <param name="level">The level of the message. If
		/// the message level is lower or equal to the actual 
		/// log level threshold then message / exception is
		/// logged.
		/// </param>
		/// <param name="topEx">Exception to log</param>
		public void Message(LogLevel level, Exception topEx)
		{
			// Overwritten at 445 before it is read.
			StackTrace st = new StackTrace(topEx);
			
			Exception ex;
          
			string function = "";
          
			ex = topEx;
			st = new StackTrace(ex);

			// Walks inward until an exception with frames is found, because exceptions that were
			// never thrown carry no stack trace. If none has frames, function stays empty.
			while (st.FrameCount <= 0 && ex.InnerException != null)
			{
				ex = ex.InnerException;
				st = new StackTrace(ex);
			}

			if (st.FrameCount > 0)
			{
				function = sourceName + ".";
				function = function + st.GetFrame(0).GetMethod().Name + ".";
				// The name uses the outer exception type but the method from the first frame of
				// the first exception that has frames, e.g. "App.Load.ApplicationException".
				function += topEx.GetType().Name.ToString();
			}

			string message = "";

			message = "STACK TRACE:\n\n";
			message += this.ConcatStackTrace(topEx);

			string errorString = this.ConcatMessage(topEx);

			// Passes only the message and stack traces; BuildErrorString is not used here.
			this.WriteMessage(level, errorString + "\n\n" + message, function, null);
		}



        public void ShowDialog(Exception ex, bool autoTranslationCheck)
        {
            // A new dialog is built on every call from the caption and default text fixed at
            // construction.
            MainUserMessageBox um = new MainUserMessageBox(fCaption, fDefaultErrorText);
            um.ShowDialog(ex, autoTranslationCheck, fMaximizedDetails);

        }

		#endregion


        /// <summary>
		/// Handles writing of a message/exception to the
		/// correct format.
		/// </summary>
		/// <param name="level">The level of the message. If
		/// the message level is lower or equal to the actual 
		/// log level threshold then message / exception is
		/// logged.
		/// </param>
		/// <param name="msg">Message to log</param>
		/// <param name="function">Function name - Used for event logging</param>
		/// <param name="data">Array of data to log - Used for event logging</param>
		/// 
        private void WriteMessage(LogLevel level, string msg, string function, byte[] data)
        {
            // Throw away levels below the threshold
            if (level > Level)
                return;

            // Any write failure is swallowed here so logging never throws to the caller; the only
            // signals are the optional box and a debug assert.
            try
            {
                switch (LogType)
                {
                    case LogMethod.MicrosoftEventHandler:
                        WriteEventHandlerMessage(level, msg, function, data);
                        break;
                    case LogMethod.TextFiles:
                        WriteTextFilesMessage(level, msg, function);
                        break;
                    default:
                        return;
                }
            }
            catch (Exception ex)
            {
                // Both branches run in debug builds: the box first if allowed, then the assert
                // dialog.
                if (AllowFailureMessage)
                    MessageBox.Show("Function: " + function + "\nMessage: " + msg + "\nError: " + ex.Message, FailureMessageText);
                // Assert(true) never fires, so in practice only the message box reports the
                // failure.
                Assert(true, "Function: " + function + "\nMessage: " + msg + "\nError: " + ex.Message);
            }
        }


        private void WriteEventHandlerMessage(LogLevel level, string msg, string function, byte[] data)
        {
            switch (level)
            {
                case LogLevel.Error:
                    // Only errors carry the raw data bytes; event id and category are both 0.
                    eLog.WriteEntry("Error." + function + ":\n" + msg, EventLogEntryType.Error, 0, 0, data);
                    break;
                case LogLevel.Warning:
                    eLog.WriteEntry("Warning." + function + ":\n" + msg, EventLogEntryType.Warning);
                    break;
                case LogLevel.Info:
                    eLog.WriteEntry("Info." + function + ":\n" + msg, EventLogEntryType.Information);
                    break;
                case LogLevel.Verbose:
                    // The event log has no verbose entry type, so verbose messages are stored as
                    // Information and told apart only by the "Verbose." prefix.
                    eLog.WriteEntry("Verbose." + function + ":\n" + msg, EventLogEntryType.Information);
                    break;
            }
        }

        private void CreateTextLog()
        {
            string suffix = "";
            if (!LogPath.EndsWith("\\"))
                LogPath += "\\";
            DateTime thisTime = DateTime.Now;
            suffix = GetFileNameLogTime(thisTime);
            CreateStreamWriter(thisTime, suffix, Encoding.UTF8);
            // Both times are equal, so the zero-seconds branch in CheckLogFile reopens the writer
            // at once.
            this.CheckLogFile(thisTime, thisTime);
            swLog.WriteLine(GetLogTime(thisTime) + " - Ini - SystemLog init: " + this.SourceName + ".");
            // The writer is left closed after the init line, so a later WriteLine fails unless
            // CheckLogFile reopens it first.
            swLog.Close();
            // Forces an immediate cleanup of old files, skipping the check interval.
            CheckLifeTime(true);

        }

        private string GetLogTime()
        {
            return DateTime.Now.ToString("yyyy\\-MM\\-dd HH:mm:ss");
        }

        private string GetLogTime(DateTime userDateTime)
        {
            return userDateTime.ToString("yyyy\\-MM\\-dd HH:mm:ss");
        }

        private string GetFileNameLogTime(DateTime userDateTime)
        {
            // Dots replace colons because ':' is not allowed in Windows file names;
            // GetDateFromFileName turns them back. Example: "2020-05-01 13.45.07".
            return userDateTime.ToString("yyyy\\-MM\\-dd HH\\.mm\\.ss");
        }

        private string GetLogType(LogLevel level)
        {
            switch (level)
            {
                case LogLevel.Error:
                    return "Err";
                case LogLevel.Warning:
                    return "Wrn";
                case LogLevel.Info:
                    return "Inf";
                case LogLevel.Verbose:
                    return "Vbs";
            }

            return "Def";
        }

        private void WriteTextFilesMessage(LogLevel level, string msg, string function)
        {
            DateTime thisTime = DateTime.Now;
            string ltime = GetLogTime(thisTime);
            string logRow = "";
            logRow = logRow + ltime + " - ";
            logRow = logRow + GetLogType(level) + " - ";
            logRow = logRow + function + " - ";
            logRow += msg;

            // Compared against lastLogTime, which is not updated in this method, so rotation is
            // measured from the time set at creation and not from the previous write.
            this.CheckLogFile(thisTime, lastLogTime);
            swLog.WriteLine(logRow);
            swLog.Flush();
            CheckLifeTime();
        }

        private void CheckLogFile(DateTime thisTime, DateTime lastTime)
        {
            // Seconds is only the seconds component (0-59), not the total, so any gap that is a
            // whole number of minutes also counts as zero.
            TimeSpan ts = thisTime.Subtract(lastTime);
            // A zero seconds component reopens the writer, which may open a file and then reopen
            // it in the switch below.
            if (ts.Seconds == 0)
                this.CreateStreamWriter(thisTime, this.CreateNewTimeSuffix(thisTime), logEncoding);
		
            switch(this.LogExpireUnit)
            {
                case TimeUnits.None:
                {
                    // A log that never expires opens its file at the first write.
                    if (this.swLog == null)
                        this.CreateStreamWriter(thisTime, this.CreateNewTimeSuffix(thisTime), logEncoding);
                    break;
                }
                case TimeUnits.Seconds:
                {
                    if (ts.TotalSeconds > 1)
                        this.CreateStreamWriter(thisTime, this.CreateNewTimeSuffix(thisTime), logEncoding);
                    break;
                }
                case TimeUnits.Minutes:
                {
                    if (ts.TotalMinutes > 1)
                        this.CreateStreamWriter(thisTime, this.CreateNewTimeSuffix(thisTime), logEncoding);
                    break;
                }
                case TimeUnits.Hours:
                {
                    if (ts.TotalHours > 1)
                        this.CreateStreamWriter(thisTime, this.CreateNewTimeSuffix(thisTime), logEncoding);
                    break;
                }
                case TimeUnits.Days:
                {
                    if (ts.TotalDays > 1)
                        this.CreateStreamWriter(thisTime, this.CreateNewTimeSuffix(thisTime), logEncoding);
                    break;
                }
                case TimeUnits.Weeks:
                {
                    if (ts.TotalDays > 7)
                        this.CreateStreamWriter(thisTime, this.CreateNewTimeSuffix(thisTime), logEncoding);
                    break;
                }
                case TimeUnits.Months:
                {
                    // Compares month numbers only, so December to January is not a change, while
                    // the same month a year later is.
                    if (thisTime.Month > lastTime.Month)
                        this.CreateStreamWriter(thisTime, this.CreateNewTimeSuffix(thisTime), logEncoding);
                    break;
                }
                case TimeUnits.Years:
                {
                    if (thisTime.Year > lastTime.Year)
                        this.CreateStreamWriter(thisTime, this.CreateNewTimeSuffix(thisTime), logEncoding);
                    break;
                }
            }
        }

        /// <summary>
        /// With None the suffix is empty, so CreateStreamWriter writes to the plain "LogName +
        /// extension" file.
        /// </summary>
        private string CreateNewTimeSuffix(DateTime newTime)
        {
            string suffixStr = "";
            switch(this.LogExpireUnit)
            {
                case TimeUnits.None:
                {
                    break;
                }
	
                default:    
                {
                    suffixStr = GetFileNameLogTime(newTime);
                    break;
                }
            }
            return suffixStr;
        }

        private void CreateStreamWriter(DateTime newDate, string suffix, Encoding enc)
        {
            //check if filename e.g. *yyyy-MM-dd is already open == use it
            if (this.swLog != null)
                this.swLog.Close();		

            this.swLog = null;

            DirectoryInfo logFi = new DirectoryInfo(this.LogPath);
            // The pattern is "LogName*ext", so files from another log whose name starts with this
            // one also match.
            FileInfo[] logFiArr = logFi.GetFiles(this.LogName + "*" + this.FileExtension);
            
            foreach(FileInfo fi in logFiArr)
            {
                if (fi.Name.StartsWith(this.LogName) && CheckLogFileDate(fi, newDate))
                {
                    // Reuses an existing file that is still within the expire period, so writes
                    // continue in that file and no new one is made. The suffix is cut after
                    // "LogName - " (3 characters for " - ").
                    suffix = fi.Name.Replace(this.FileExtension, "");
                    // The plain file "LogName + extension" gives an empty suffix.
                    suffix = suffix.Substring(Math.Min(suffix.Length, this.LogName.Length + 3));
                    break;
                }
            } 
            
            // An empty suffix writes to "<path><LogName><ext>"; otherwise "<path><LogName> -
            // <suffix><ext>". Files are opened in append mode.
            if (suffix.Length > 0)
                this.swLog = new StreamWriter(this.LogPath + this.LogName + " - " + suffix + this.FileExtension, true, enc);
            else 
                this.swLog = new StreamWriter(this.LogPath + this.LogName + this.FileExtension, true, enc);
        }

        private bool IsTimeToCheckLifeTime()
        {
            // The 500-day default applies only if the unit matches no case below.
            TimeSpan tsIn = new TimeSpan(500, 0,0,0); // = 500 days check life span later anyway
            DateTime dtNow = DateTime.Now;
            TimeSpan ts;

            ts = dtNow.Subtract(this.lastLifeTimeCheck);

            switch (this.LifeTimeCheckUnit)
            {
                case TimeUnits.None:
                    return false;
                case TimeUnits.Seconds :
                {
                    tsIn = new TimeSpan(0, 0, 0, this.LifeTimeCheckValue);
                    break;
                }
                case TimeUnits.Minutes :
                {
                    tsIn = new TimeSpan(0, 0, this.LifeTimeCheckValue, 0);
                    break;
                }
                case TimeUnits.Hours :
                {
                    tsIn = new TimeSpan(0, this.LifeTimeCheckValue, 0, 0);
                    break;
                }
                case TimeUnits.Days :
                {
                    tsIn = new TimeSpan(this.LifeTimeCheckValue, 0, 0, 0);
                    break;
                }
                case TimeUnits.Weeks :
                {
                    tsIn = new TimeSpan(this.LifeTimeCheckValue * 7, 0, 0, 0);
                    break;
                }
                case TimeUnits.Months :
                {
                    // Months and years are taken as 30 and 365 days; e.g. a value of 2 months
                    // means a check after 60 days.
                    tsIn = new TimeSpan(this.LifeTimeCheckValue * 30, 0, 0, 0);
                    break;
                }
                case TimeUnits.Years :
                {
                    tsIn = new TimeSpan(this.LifeTimeCheckValue * 365, 0, 0, 0);
                    break;
                }
            }

            // lastLifeTimeCheck is never updated, so once the interval has passed, every later
            // write scans the folder again.
            if (ts > tsIn)
                return true;

            return false;
        }

        public void CheckLifeTime(bool forceAttemt)
        {
            if (!forceAttemt)
            {
                if (!IsTimeToCheckLifeTime())
                    return;
            }

            DirectoryInfo logFi = new DirectoryInfo(this.LogPath);
            FileInfo[] logFiArr = logFi.GetFiles(this.LogName + "*" + this.FileExtension);
      
            foreach(FileInfo fi in logFiArr)
            {
                // Deletes every matching file older than the maximum life time, the file now being
                // written included.
                if (fi.Name.StartsWith(this.LogName) && CheckLifeTimeFileDate(fi))
                    fi.Delete();
            } 
        }

        public void CheckLifeTime()
        {
            CheckLifeTime(false);
        }

        private bool CheckLifeTimeFileDate(System.IO.FileInfo fi)
        {
            DateTime dtFile;
            DateTime dtNow = DateTime.Now;
            TimeSpan ts;
            bool shouldDelete = false;
            try 
            {
                if (MaxLifeTimeUnit == TimeUnits.None)
                    return shouldDelete;

                try 
                {
                    // Files whose names do not parse as a date are kept and never deleted.
                    dtFile = this.GetDateFromFileName(fi.Name);
                }
                catch 
                {
                    return false;
                }

                ts = dtNow.Subtract(dtFile);

                switch (MaxLifeTimeUnit)
                {
                    case TimeUnits.Seconds :
                    {
                        if (ts.TotalSeconds > this.MaxLifeTimeValue)
                            shouldDelete = true;
                        break;
                    }
                    case TimeUnits.Minutes:
                    {
                        if (ts.TotalMinutes > this.MaxLifeTimeValue)
                            shouldDelete = true;
                        break;
                    }
                    case TimeUnits.Hours:
                    {
                        if (ts.TotalHours > this.MaxLifeTimeValue)
                            shouldDelete = true;
                        break;
                    }
                    case TimeUnits.Days:
                    {
                        if (ts.TotalDays > this.MaxLifeTimeValue)
                            shouldDelete = true;
                        break;
                    }
                    case TimeUnits.Weeks:
                    {
                        if (ts.TotalDays / 7 > this.MaxLifeTimeValue)
                            shouldDelete = true;
                        break;
                    }
                    case TimeUnits.Months:
                    {
                        int months = 0;
                        // Uses month numbers only and ignores the year: a file from March of an
                        // earlier year counts as 0 months old in March. Example: file November,
                        // now February gives 12 - 11 + 2 = 3.
                        if (dtNow.Month >= dtFile.Month)
                            months = dtNow.Month - dtFile.Month;
                        else 
                            months = 12 - dtFile.Month + dtNow.Month;
                        if (months > this.MaxLifeTimeValue)
                            shouldDelete = true;
                        break;
                    }
                    case TimeUnits.Years:
                    {
                        // Years compare calendar years: a file from 31 December is one year old on
                        // 1 January.
                        if (dtNow.Year - dtFile.Year > this.MaxLifeTimeValue)
                            shouldDelete = true;
                        break;
                    }
                }
            }
            catch 
            {
                shouldDelete = false;
            }

            return shouldDelete;
        }

        private DateTime GetDateFromFileName(string fileName)
        {
            // Example: "Log - 2020-05-01 13.45.07.txt" becomes "2020-05-01 13:45:07".
            // Convert.ToDateTime parses with the current culture. Replace removes the extension
            // anywhere in the name, not only at the end.
            string sDate = fileName.Replace(this.FileExtension, "").Remove(0, this.LogName.Length + 3).Replace(".", ":");
            return Convert.ToDateTime(sDate);
        }

        private bool CheckLogFileDate(System.IO.FileInfo fi, DateTime newDate)
        {
            DateTime dtFile;
            TimeSpan ts;
            bool sameDate = true;
            try 
            {
                // With no expiry every matching file counts as current, so the first one found is
                // reused for ever.
                if (this.LogExpireUnit == TimeUnits.None)
                    return sameDate;

                try 
                {
                    dtFile = this.GetDateFromFileName(fi.Name);
                }
                catch 
                {
                    // Unparsable names count as expired, so they are never reused.
                    return false;
                }

                ts = newDate.Subtract(dtFile);

                switch(LogExpireUnit)
                {
                    case TimeUnits.Seconds :
                    {
                        if (ts.TotalSeconds > this.LogExpireValue)
                            sameDate = false;
                        break;
                    }
                    case TimeUnits.Minutes:
                    {
                        if (ts.TotalMinutes > this.LogExpireValue)
                            sameDate = false;
                        break;
                    }
                    case TimeUnits.Hours:
                    {
                        if (ts.TotalHours > this.LogExpireValue)
                            sameDate = false;
                        break;
                    }
                    case TimeUnits.Days:
                    {
                        if (ts.TotalDays > this.LogExpireValue)
                            sameDate = false;
                        break;
                    }
                    case TimeUnits.Weeks:
                    {
                        if (ts.TotalDays / 7 > this.LogExpireValue)
                            sameDate = false;
                        break;
                    }
                    case TimeUnits.Months:
                    {
                        int months = 0;
                        // Same year-blind month count as in CheckLifeTimeFileDate.
                        if (newDate.Month >= dtFile.Month)
                            months = newDate.Month - dtFile.Month;
                        else 
                            months = 12 - dtFile.Month + newDate.Month;
                        if (months > this.LogExpireValue)
                            sameDate = false;
                        break;
                    }
                    case TimeUnits.Years:
                    {
                        if (newDate.Year - dtFile.Year > this.LogExpireValue)
                            sameDate = false;
                        break;
                    }
                }
            }
            catch 
            {
                sameDate = false;
            }

            return sameDate;
        }

        public void Assert(bool expression, string msg)
        {
            // Compiled only in debug builds through Debug.Assert. It fires only when expression is
            // false.
            Debug.Assert(expression, msg);
        }

		#endregion
    }
}
