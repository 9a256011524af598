namespace DRAVEVIO.SCLTool.TreeNodesForSCD
{
    /// <summary>
    /// This class represents the properties of a report client.
    /// </summary>
    public class RCBClientProperties : CommonProperties
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public RCBClientProperties()
        {
            Description = "Report Client";
        }
    }
}
