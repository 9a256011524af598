namespace DRAVEVIO.SCLTool.SCLGenerator
{
    /// <summary>
    /// Data of an IED.
    /// </summary>
    public class IEDData
    {
    }
}
