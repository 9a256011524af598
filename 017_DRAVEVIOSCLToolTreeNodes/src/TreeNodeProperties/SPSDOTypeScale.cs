/*
 * SPS scale choices: NotApplicable (0), Loc_scale (1) and BOOL_inv_r (2).
 */
namespace DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties
{
    public enum SPSDOTypeScale
    {
        NotApplicable = 0,
        Loc_scale,
        BOOL_inv_r
    }
}
