using System;
using System.Globalization;

namespace DRAVEVIO.SCLTool.Utilities
{
    /// <summary>
    /// Language handling of the SCL tool: the culture whose resources the modules load, and one
    /// delegate per module that relabels its window when the culture changes.
    /// </summary>
    public class LHClass
    {
        /// <summary>
        /// Relabels a module's window for the given culture.
        /// </summary>
        public delegate void ChangeCulture(CultureInfo cul);

        #region Static fields
        /// <summary>
        /// Culture of the resources the modules load ("en-US" or "it-IT").
        /// </summary>
        public static CultureInfo cul = new CultureInfo("en-US");

        /// <summary>
        /// Culture handler of the CID export window.
        /// </summary>
        public static ChangeCulture delCIDExport;

        /// <summary>
        /// Culture handler of the CID import window.
        /// </summary>
        public static ChangeCulture delDongleCIDImport;

        /// <summary>
        /// Culture handler of the SCD import window.
        /// </summary>
        public static ChangeCulture delDongleSCDImport;

        /// <summary>
        /// Culture handler of the Modbus-TCP dialog.
        /// </summary>
        public static ChangeCulture delMODBUS;

        /// <summary>
        /// Culture handler of the SPA-TCP dialog.
        /// </summary>
        public static ChangeCulture delSPA;

        /// <summary>
        /// Culture handler of the IP address input dialog.
        /// </summary>
        public static ChangeCulture delIPInput;

        /// <summary>
        /// Culture handler of the authorized IP list.
        /// </summary>
        public static ChangeCulture delAuthorized;
        #endregion Static fields
    }
}
