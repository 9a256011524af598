/*
 * Multiplier codes with explicit values: k is 3 and d is 0.
 */
namespace DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties
{
    public enum Multiplier:int
    {
        k = 3,
        d = 0
    }
}
