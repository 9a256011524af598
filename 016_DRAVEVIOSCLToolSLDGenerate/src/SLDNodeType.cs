namespace DRAVEVIO.SCLTool.SLDGenerate
{
    /// <summary>
    /// The node type in the online hmi.
    /// </summary>
    public enum SLDNodeType
    {
        /// <summary>
        /// The root type node
        /// </summary>
        RootType = 0, 
        /// <summary>
        /// The text type node
        /// </summary>
        TextType,
        /// <summary>
        /// The line type node
        /// </summary>
        LineType,
        /// <summary>
        /// The symbol type node
        /// </summary>
        SymbolType
    }
}
