namespace DRAVEVIO.SCLTool.TreeNodes
{
    /// <summary>
    /// This class is defined to display the logical device properties
    /// </summary>
    public class LDProperties : CommonProperties
    {
        /// <summary>
        /// The constructor of the logical device properties
        /// </summary>
        public LDProperties()
        {
            Description = "Logical Device";
        }
    }//End of class LDProperties
}
