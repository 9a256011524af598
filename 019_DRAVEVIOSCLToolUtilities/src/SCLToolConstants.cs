using System;

namespace DRAVEVIO.SCLTool.Utilities
{
    /// <summary>
    /// Limits, names and state shared by the modules of the SCL tool.
    /// </summary>
    public class SCLToolConstants
    {
        #region Limits
        /// <summary>
        /// Most FCDA entries (data attributes) one DataSet may hold.
        /// </summary>
        public static int MaxAttribute = 31;

        /// <summary>
        /// Most DataSets one LLN0 may hold.
        /// </summary>
        public static int MaxDataSet = 10;
        #endregion Limits

        #region Names
        /// <summary>
        /// Names of the predefined status/urgent DataSets; entries 1 to 5 take what does not fit into the first.
        /// </summary>
        public static string[] StatUrgDataSets = new string[] { "StatUrg", "StatUrgA", "StatUrgB", "StatUrgC", "StatUrgD", "StatUrgE" };

        /// <summary>
        /// Key of the ECM file's service password encoding. The product's own value, chosen here:
        /// the ECM file writer encodes with it and the ECM import decodes with it.
        /// </summary>
        public static string CryptKey = "REF542plusECM";
        #endregion Names

        #region State
        /// <summary>
        /// Event-code messages collected while DOI properties are built.
        /// </summary>
        public static string EventNumberMessage = string.Empty;

        /// <summary>
        /// Header id of the imported CID file.
        /// </summary>
        public static string ImportedCIDID = string.Empty;

        /// <summary>
        /// Header id of the imported SCD file.
        /// </summary>
        public static string ImportedSCDID = string.Empty;

        /// <summary>
        /// Header version of the imported SCD file ("1", as in the generated CIDs, where it has none).
        /// </summary>
        public static string ImportedSCDVersion = "1";

        /// <summary>
        /// Device reference (LD0 description) of the imported CID file.
        /// </summary>
        public static string DeviceReferenceInCID = string.Empty;

        /// <summary>
        /// True when the SCL is made from a DDEF file.
        /// </summary>
        public static bool IsDDEF = false;

        /// <summary>
        /// True when the ECM dialogs are handed settings from outside (an imported ECM file, or the SCL tool's
        /// ECM tab): they then count the addresses they show.
        /// </summary>
        public static bool IsECMImport = false;

        /// <summary>
        /// Authorized IP addresses in the Modbus-TCP dialog.
        /// </summary>
        public static int RowCountModbus = 0;

        /// <summary>
        /// Filled priority slots in the Modbus-TCP dialog.
        /// </summary>
        public static int RowCountPriorityModbus = 0;

        /// <summary>
        /// Filled addresses in the SPA-TCP dialog.
        /// </summary>
        public static int RowCountSpa = 0;
        #endregion State
    }
}
