namespace DRAVEVIO.SCLTool.SCLGenerator
{
    /// <summary>
    /// Business logic of the CID files.
    /// </summary>
    public class CIDManager
    {
    }
}
