namespace DRAVEVIO.SCLTool.SLDGenerate
{
    /// <summary>
    /// the symbol direction in the online hmi.
    /// </summary>
    public enum SymbolDirection
    {
        /// <summary>
        /// Values are explicit, so reordering these members keeps their numbers unchanged.
        /// </summary>
        north = 0, 
        south = 1, 
        east = 2,  
        west = 3    
    }
}
