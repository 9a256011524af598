/*
 * Two ACD subtypes: plain SPS (0) or SPS with direction (1).
 */
namespace DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties
{
    public enum ACDDOTypeSubType
    {
        SPS = 0,
        SPS_WITH_DIRECTION
    }
}
