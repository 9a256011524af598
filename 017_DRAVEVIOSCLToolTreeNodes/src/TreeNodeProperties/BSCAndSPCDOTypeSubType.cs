/*
 * Operation subtypes for BSC and SPC objects: one SPA point (0) or two (1).
 */
namespace DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties
{
    public enum BSCAndSPCDOTypeSubType
    { 
        OneSPAPointForOperation = 0,
        TwoSPAPointForOperation
    }
}
