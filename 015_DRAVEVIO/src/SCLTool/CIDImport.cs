namespace DRAVEVIO.SCLTool.SCLGenerator
{
    /// <summary>
    /// Business logic of the CID import.
    /// </summary>
    public class CIDImport
    {
    }
}
