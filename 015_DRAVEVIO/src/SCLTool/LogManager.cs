namespace DRAVEVIO.SCLTool.SCLGenerator
{
    /// <summary>
    /// Holds the logger of the tool.
    /// </summary>
    public class LogManager
    {
        /// <summary>
        /// The logger of the tool.
        /// </summary>
        public static Logger Logger;
    }
}
