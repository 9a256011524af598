using System;

namespace DRAVEVIO.SCLTool.Utilities
{
    /// <summary>
    /// Codes of the IEC 61850 common data classes that the SCL tool maps to SPA addresses. Each value is
    /// the class code as it stands in a DOType's cdc attribute and at the head of a DAI's sAddr.
    /// </summary>
    public class SAConstants
    {
        #region Common data classes
        /// <summary>Protection activation information</summary>
        public const string DO_ACT = "ACT";
        /// <summary>Directional protection activation information</summary>
        public const string ACD = "ACD";
        /// <summary>Single point status</summary>
        public const string SPS = "SPS";
        /// <summary>Integer status</summary>
        public const string INS = "INS";
        /// <summary>Logical node name plate</summary>
        public const string LPL = "LPL";
        /// <summary>Device name plate</summary>
        public const string DPL = "DPL";
        /// <summary>Measured value</summary>
        public const string MV = "MV";
        /// <summary>Complex measured value</summary>
        public const string CMV = "CMV";
        /// <summary>Phase to ground related measured values of a three phase system</summary>
        public const string WYE = "WYE";
        /// <summary>Phase to phase related measured values of a three phase system</summary>
        public const string DEL = "DEL";
        /// <summary>Controllable single point</summary>
        public const string SPC = "SPC";
        /// <summary>Controllable double point</summary>
        public const string DPC = "DPC";
        /// <summary>Controllable integer status</summary>
        public const string INC = "INC";
        /// <summary>Interlocking status of a switch (REF542plus class)</summary>
        public const string RSS = "RSS";
        #endregion Common data classes
    }
}
