using System;
using System.Windows.Forms;
using System.Globalization;
using System.Resources;

namespace DRAVEVIO.PCM.Common
{
	/// <summary>
	/// This class uses the SystemLog class and the Translator class to support logging,
	/// translating as well as exception handling.
	/// </summary>
	public class Resources
	{
        #region Language listing
        /// <summary>
        /// Passed to Translator to pick which translation folders are loaded.
        /// </summary>
        public enum LanguageFolders {
            ConfigurationWizard,
            DataProvider,
            DisturbanceHandler,
            ReportFramework
        }
        #endregion Language listing

        // Logging for this class
        private SystemLog fSysLog = null;

        // Language class for this class
        private Translator fLang = null;
 
		// Cuilture info
        private CultureInfo fCurrentPCMCulture;
		
        #region Constructors

        /// <summary>
		/// This constructor sets up support for logging traslations as well
		/// as exception handling !
		/// </summary>
		/// <param name="currentPCMculture">The culture to translate to</param>
		/// <param name="sourceName">Name of themodule using this class</param>
		/// <param name="messageBoxCaption">Code of the caption for the error message box</param>
		/// <param name="maximizedDetails">Show the error details expanded or not</param>
		/// <param name="langResXfolders">The language folders to load translations from</param>
		public Resources(CultureInfo currentPCMculture, String sourceName, String messageBoxCaption, bool maximizedDetails, params LanguageFolders[] langResXfolders)
		{
			// Translation must exist before the log is built, because the dialog caption and
			// default text are translated at that point.
			Init(currentPCMculture, sourceName, messageBoxCaption, maximizedDetails, langResXfolders);
		}

		private void Init(CultureInfo currentPCMculture, string sourceName, string messageBoxCaption, bool maximizedDetails, LanguageFolders[] langResXfolders)
		{
			// First initilaize language for other inits, and set the current culture as well
			InitLanguage(currentPCMculture.Name, langResXfolders);
			// Inits the system logging
			InitSystemLog(sourceName, messageBoxCaption, maximizedDetails);
            // And Current culture
			CurrentCulture = currentPCMculture;
		}

		private void InitSystemLog(string sourceName, string messageBoxCaption, bool maximizedDetails)
		{
			try
			{
				// "Default" makes SystemLog use an unnamed event log; Info drops only Verbose
				// messages.
				fSysLog = new SystemLog(sourceName, "Default", SystemLog.LogLevel.Info, Translate(messageBoxCaption), Translate("GENERAL_NoTranslationAvailable"), maximizedDetails);
			}
			catch (Exception ex)
			{
				throw new ApplicationException("Error while initalizing system log support", ex);
			}
		}

		private void InitLanguage(String localization, LanguageFolders[] langResXfolders)
		{
			try
			{
                fLang = new Translator(localization, langResXfolders);
            }
			catch (Exception ex)
			{
				throw new ApplicationException("Error while initializing language support", ex);
			}
		}
        #endregion Constructors

        #region Language functions

		/// <summary>
		/// Use this function to translate any code defined message to the
		/// propper language depending on the initialization done with the
		/// constructor.
		/// </summary>
		/// <param name="msg">Code to be translated to a spesific languge</param>
		/// <returns>The translated text represented by the code</returns>
		/// 

		public string Translate(string msg)
        {
            String msgTrans = "";
            try
			{
                if (fLang == null)
				{
					// Returns a marker string instead of throwing, so a missing translator shows
					// up in the UI.
					return "## Lang null ##"; // This should not be able to happen incase everything is initiated 
												// in the right order
				}

                msgTrans = fLang.Fetch(msg);

                if ((msgTrans == null) || (msgTrans.Length == 0))
				{
                    // Codes without a translation come back as "# CODE #", so they are easy to see
                    // on screen.
                    return "# " + msg + " #";
				}
			}
			catch
			{
				return "# " + msg + " #";
			}

            return msgTrans;
		}


		/// <summary>
		/// Use this function to translate any code defined message to the
		/// propper language depending on the initialization done with the
		/// constructor.
		/// </summary>
		/// <param name="msg">Code to be translated to a spesific languge</param>
		/// <param name="translateParameters">Array of strings that will be inserted as paramenters in the string.</param>
		/// <returns>The translated text represented by the code</returns>
		/// 
        public string TranslateWP(string msg, params string[] translateParameters)
        {
            String msgTrans = "";
            msgTrans = Translate(msg);
            // String.Format throws FormatException when the text has more placeholders than
            // parameters, including placeholders inside an untranslated "# CODE #" result.
            msgTrans = String.Format(msgTrans, translateParameters);

            return msgTrans;
        }




		#endregion Language functions

		#region Message functions

		/// <summary>
		/// Use this call to log an exception with the logging support.
		/// Remember to use the ThrowUp to present the exception to the 
		/// user aswell if correct <see cref="ThrowUp"/>.
		/// </summary>
		/// <param name="ex">Exception to log</param>
		public void Message(Exception ex)
		{
            fSysLog.Message(ex);
		}

		/// <summary>
		/// Use this function to log a message to log handling module
		/// depending on the incomming message log level.
		/// </summary>
		/// <param name="level">The level of the message. If
		/// the message level is lower or equal to the actual 
        /// log level threshold then message / exception is logged.</param>
		/// <param name="message">The message to be logged.</param>
		public void Message(SystemLog.LogLevel level, string message)
		{
            fSysLog.Message(level, message);
		}


        /// <summary>
		/// Use this function to log a message to log handling module
		/// with the warning log level.
		/// </summary>
        /// <param name="message">The message to be logged.</param>
		public void Message(string message)
		{
            fSysLog.Message(SystemLog.LogLevel.Warning, message);
		}

        /// <summary>
        /// Logs a message
        /// </summary>
        /// <param name="message">The message to log (will be translated first regardless of whether it's already translated or not)</param>
        public void MessageTranslated (string message)
        {
            // The text is translated as a code, so already translated text falls back to "# text
            // #" when it is not itself a key.
            fSysLog.Message(SystemLog.LogLevel.Warning, Translate(message));
        }
		    
        public void MessageTranslatedWP(string message, params string[] paramList)
        {
            fSysLog.Message(SystemLog.LogLevel.Warning, TranslateWP(message, paramList));
        }

		#endregion 

        #region Exception functions

        /// <summary>
		/// Use this function to handle a exception. This does two things.
		/// First it logs the exception using logging module and this dll available functions.
		/// After that it presents the users ysing the error dialogue with only an alert message
		/// and a option to view the whole exception/error massage.
		/// </summary>
		/// <param name="ex">Exception always!</param>
		public void ThrowUp(Exception ex)
		{
            try
            {
                // finally makes the dialog appear even when logging throws; SystemLog.Message
                // already swallows write failures.
                fSysLog.Message(ex);
            }
            finally 
            {
                fSysLog.ShowDialog(ex, false);
            }
        }




		/// <summary>
		/// Use this function to handle a exception. This only presents the users
		/// the error dialogue with only an alert message and a option to view 
		/// the whole exception/error massage. Note that the exception message can 
		/// aswell be translated into any language belonging to the error handling module. 
		/// </summary>
		/// <param name="ex">Exception to show</param>
		public void ShowMessageBox(Exception ex)
		{
            fSysLog.ShowDialog(ex, true);
		}



        /// <summary>
        /// Use this function to handle a exception. This only presents the users
        /// the error dialogue with only an alert message and a option to view 
        /// the whole exception/error massage, without checking for translations.
        /// </summary>
        /// <param name="ex">Exception to show</param>
        public void ShowMessageBoxNoLanguageCheck(Exception ex)
        {
            fSysLog.ShowDialog(ex, false);
        }
        #endregion

		public void ShowMessageBoxWarning(string text)
		{
			MessageBox.Show(text, Translate("GENERAL_Resources_MessageBoxWarningCaption"), 
				MessageBoxButtons.OK, MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
		}



		//<summary>
		//Wraps the DateTime.ToString() method to run using current cuilture info!
		//</summary>
		public String ToDate(DateTime dt)
		{
            // Uses the culture's default (general) date and time format.
            return dt.ToString(fCurrentPCMCulture);
		}

        #region Properties

        // Gets and sets the current culture
		public CultureInfo CurrentCulture
		{
            get { return fCurrentPCMCulture; }
            set 
            {
                // Null is ignored so the culture and language never become null.
                if (value != null)
                {
                    fCurrentPCMCulture = value;

					// Throws if fLang is null; Init sets fLang before this setter runs.
					fLang.ChangeLanguage(fCurrentPCMCulture.Name);
                }
            }
		}

        #endregion Properties

    }
}
