namespace DRAVEVIO.SCLTool.SCLGenerator
{
    /// <summary>
    /// Kinds of SFE configuration.
    /// </summary>
    public enum SFEmode
    {
        /// <summary>FUPLA.</summary>
        FUPLA,
        /// <summary>FLEX.</summary>
        FLEX,
        /// <summary>CID OEM.</summary>
        CIDOEM
    }
}
