using System;

namespace DRAVEVIO.SCLTool.SLDGenerate
{
    /// <summary>
    /// The online hmi version.
    /// </summary>
    public enum SLDHMIVersion
    {
        /// <summary>
        /// HMI 5
        /// </summary>
        HMIHw5 = 5, //HMI Version 5.x
        /// <summary>
        /// HMI 4
        /// </summary>
        HMIHw4 = 4   //HMI Version 4.x
    }
}
