using System;

namespace DRAVEVIO.SCLTool.SLDGenerate
{
    /// <summary>
    /// The symbol size type.
    /// </summary>
    public enum SymbolSize
    {
        /// <summary>
        /// The small symbol in HMI4
        /// </summary>
        SmallVer4 = 16, //the small symbol graphic size in HMI Version 4.x
        //the large symbol graphic size in HMI Version 4.x
        /// <summary>
        /// The large symbol in HMI4
        /// </summary>
        LargeVer4 = 20,
        //the small symbol graphic size in HMI Version 5.x
        /// <summary>
        /// The small symbol in HMI5
        /// </summary>
        SmallVer5 = 20,
        //the large symbol graphic size in HMI Version 5.x
        /// <summary>
        /// The large symbol in HMI5
        /// </summary>
        LargeVer5 = 24, 
    }
}
