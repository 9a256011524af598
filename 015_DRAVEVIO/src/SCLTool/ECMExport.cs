namespace DRAVEVIO.SCLTool.SCLGenerator
{
    /// <summary>
    /// Writer of the ECM file.
    /// </summary>
    public class ECMExport
    {
    }
}
