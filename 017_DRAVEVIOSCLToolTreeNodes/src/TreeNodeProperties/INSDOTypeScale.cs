/*
 * INS scale choices: NotApplicable at 0, then five named scales numbered 1 to 5.
 */
namespace DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties
{
    public enum INSDOTypeScale
    {
        NotApplicable = 0,
        Health_scale,
        Beh_scale,
        PhyHealth_scale,
        EBstatus_scale,
        EEhealth_scale
    }
}
