namespace DRAVEVIO.SCLTool.TreeNodes
{
    /// <summary>
    /// This class is defined to display the dataset properties
    /// </summary>
    public class DSProperties : CommonProperties
    {
        /// <summary>
        /// The constructor of the dataset properties
        /// </summary>
        public DSProperties()
        {
            Description = "Dataset";
        }
    }//End of class DSProperties
}
