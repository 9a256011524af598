namespace DRAVEVIO.SCLTool.SLDGenerate
{
    /// <summary>
    /// The line thickness type
    /// </summary>
    public enum LineThickness
    {
        /// <summary>
        /// Thin Line
        /// </summary>
        ThinLine = 1, 
        /// <summary>
        /// Thick Line
        /// </summary>
        ThickLine = 2  
    }
}
