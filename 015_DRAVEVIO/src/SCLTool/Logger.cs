namespace DRAVEVIO.SCLTool.SCLGenerator
{
    /// <summary>
    /// Logger of the tool.
    /// </summary>
    public class Logger
    {
    }
}
