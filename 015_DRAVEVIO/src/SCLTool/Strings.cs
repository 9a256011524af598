using System;
using System.IO;

namespace SCLTool
{
    /// <summary>
    /// Paths of the log files that Files writes.
    /// </summary>
    public class Strings
    {
        #region public static members

        /// <summary>
        /// Log file.
        /// </summary>
        public static string LOG = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "REF542plus\\3.0\\SCLTool.log");

        /// <summary>
        /// Time check file.
        /// </summary>
        public static string TIMECHECK = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "REF542plus\\3.0\\TimeCheck.log");

        #endregion public static members
    }
}
