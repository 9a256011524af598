namespace DRAVEVIO.SCLTool.TreeNodesForSCD
{
    /// <summary>
    /// This class represents the properties of a dataset.
    /// </summary>
    public class DSProperties : CommonProperties
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public DSProperties()
        {
            Description = "Dataset";
        }
        #endregion Constructor
    }
}
