namespace DRAVEVIO.SCLTool.TreeNodes
{
    /// <summary>
    /// Tree node kinds numbered 0 to 8; ReportEnabledTreeNode uses ReportEnabled (5).
    /// </summary>
    public enum TreeNodeTypes
    {
        IED = 0,
        LD,
        LN,
        DS,
        RCB,
        ReportEnabled,
        RCBClient,
        DOI,
        Empty
    }
}
