using System;
using System.Windows.Forms;
using System.Globalization;

namespace DRAVEVIO.PCM.Common
{
	/// <summary>
	/// Provides information for appropriate date/time to protocol text conversion class
	/// </summary>
	public class DateTimePatterns
	{
		private DateTimePatterns(){}

		private static string _extendedFullDateTimeFormat = string.Empty;
		private static string _extendedFullTimeFormat = string.Empty;
		private static string _shortdate = string.Empty;
		/// <summary>
		/// Day comes before month here; keep this order regardless of the current culture, since it
		/// is a fixed file format and not a display pattern.
		/// </summary>
		private static string _comtradeFormat1999 = "dd/MM/yyyy,HH:mm:ss.fff"; // NOTE: The day and date are inverted according to the Comtrade'1999 standard

		/// <summary>
		/// Runs once per process, so later changes to the thread culture are not reflected in these
		/// cached patterns.
		/// </summary>
		static DateTimePatterns()
		{
			string longTime = DateTimeFormatInfo.CurrentInfo.LongTimePattern;
			_shortdate = DateTimeFormatInfo.CurrentInfo.ShortDatePattern;
			// add milliseconds in long time pattern
			int cutPos = longTime.LastIndexOf("s");

			// Inserts right after the last 's' of the seconds field, e.g. "h:mm:ss tt" becomes
			// "h:mm:ss.fff tt". If the pattern has no 's', LastIndexOf gives -1 and ".fff" ends up
			// at the start.
			_extendedFullTimeFormat = longTime.Insert(cutPos+1, ".fff");
			_extendedFullDateTimeFormat = _shortdate + " " + _extendedFullTimeFormat;
		}

        /// <summary>
        /// Requests full time format for current culture info
        /// </summary>
		public static string ExtendedFullTime
		{
			get{ return _extendedFullTimeFormat;}
		}

        /// <summary>
        /// Requests short date format for current culture info
        /// </summary>
		public static string ShortDate
		{
			get{ return _shortdate;}
		}

        /// <summary>
        /// Requests full date and time format for current culture info
        /// </summary>
		public static string ExtendedFullDateTime
		{
			get{ return _extendedFullDateTimeFormat;}
		}

        /// <summary>
        /// Requests 1999 version of common date and time readout (for comtrade data files)
        /// </summary>
		public static string Comtrade1999
		{
			get { return _comtradeFormat1999; }
		}
	}
}
