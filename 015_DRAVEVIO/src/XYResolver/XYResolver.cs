namespace XYResolver
{
    /// <summary>
    /// XY resolver.
    /// </summary>
    public class XYResolver
    {
    }
}
