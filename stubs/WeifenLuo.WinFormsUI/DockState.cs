// Stand-in for WeifenLuo.WinFormsUI.DockState of the DockPanel 1.x library (not served by any registry):
// only the states that the SCL tool uses.
namespace WeifenLuo.WinFormsUI
{
    /// <summary>
    /// Where a content window is shown in its dock manager.
    /// </summary>
    public enum DockState
    {
        /// <summary>In the document area, the rest of the dock manager.</summary>
        Document,
        /// <summary>At the right side of the dock manager.</summary>
        DockRight
    }
}
