namespace IEDHandling
{
    /// <summary>
    /// Information on an IED.
    /// </summary>
    public class IEDInfo
    {
    }
}
