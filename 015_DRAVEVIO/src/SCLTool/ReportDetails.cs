namespace DRAVEVIO.SCLTool.SCLGenerator
{
    /// <summary>
    /// Details of a report control block.
    /// </summary>
    public class ReportDetails
    {
    }
}
