namespace SCLFileGenerator
{
    /// <summary>
    /// SCL file generator.
    /// </summary>
    public class SCLFileGenerator
    {
    }
}
