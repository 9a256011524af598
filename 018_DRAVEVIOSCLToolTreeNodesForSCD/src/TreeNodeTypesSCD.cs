namespace DRAVEVIO.SCLTool.TreeNodesForSCD
{
    /// <summary>
    /// Kinds of the nodes on the SCD tree
    /// </summary>
    public enum TreeNodeTypesSCD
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
