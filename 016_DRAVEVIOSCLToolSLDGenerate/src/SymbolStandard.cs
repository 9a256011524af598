namespace DRAVEVIO.SCLTool.SLDGenerate
{
    /// <summary>
    /// The symbol standard in the online hmi.
    /// </summary>
    public enum SymbolStandard
    {
        /// <summary>
        /// IEC standard
        /// </summary>
        IEC = 0, //IEC symbol
        /// <summary>
        /// ANSI standard
        /// </summary>
        ANSI = 1 //ANSI symbol
    }
}
