/*
 * Four DPC subtypes, numbered 0 to 3, from IndicationOnly to SPA_4P_ByPass.
 */
namespace DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties
{
    public enum DPCDOTypeSubType
    { 
        IndicationOnly = 0,
        OneSPAPointForOperation,
        FourSPAPointForOperation,
        SPA_4P_ByPass
    }
}
