/*
 * Unit codes with explicit, non-consecutive integer values, ranging from NoUnit at 1 to Costheta
 * at 65.
 */
namespace DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties
{
    public enum SIUnit : int
    {
        NoUnit = 1,
        A = 5,
        V = 29,
        Hz = 33,
        oC = 23,
        VA = 61,
        W = 62,
        VAR = 63,
        Costheta = 65
    }
}
