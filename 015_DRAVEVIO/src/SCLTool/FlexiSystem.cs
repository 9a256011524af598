namespace DRAVEVIO.SCLTool.SCLGenerator
{
    /// <summary>
    /// FlexiSystem library.
    /// </summary>
    public class FlexiSystem
    {
    }
}
