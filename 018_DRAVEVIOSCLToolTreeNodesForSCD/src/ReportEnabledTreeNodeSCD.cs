/*
 * Builds a leaf tree node of the ReportEnabled kind. The constructor sets its node type and icon,
 * hooks the Opening event of its context menu, and attaches a ReportEnabledProperties object as
 * the node's properties.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using DRAVEVIO.SCLTool.Utilities;

namespace DRAVEVIO.SCLTool.TreeNodesForSCD
{
    /// <summary>
    /// This is a leaf node
    /// </summary>
 public class ReportEnabledTreeNodeSCD:CommonTreeNodeForSCD
    {
     /// <summary>
     /// Each node gets its own properties object, created with the node and exposed through
     /// NodeProperties in the constructor.
     /// </summary>
     private ReportEnabledProperties _rEnabledProperties = new ReportEnabledProperties();
	 public ReportEnabledTreeNodeSCD()
     {
		 this.TreeNodeType = TreeNodeTypesSCD.ReportEnabled ;
         //// Set the icons for the tree node
         this.ImageIndex = (int)TreeNodeIconNamesSCD.ReportEnabled;
         // Both indexes use the same icon, so selecting the node does not change its image.
         this.SelectedImageIndex = (int)TreeNodeIconNamesSCD.ReportEnabled;

         this.ContextMenuStrip = this.ContextMenuStrip;
         // ContextMenuStrip must already be non-null here, or this subscription throws a
         // NullReferenceException.
         this.ContextMenuStrip.Opening += new CancelEventHandler(ContextMenuStrip_Opening);
		 this.NodeProperties = _rEnabledProperties;

     }

    private void ContextMenuStrip_Opening(object sender, EventArgs e)
     {
         var cms = (ContextMenuStrip)sender;
     }

    private string GetStringFromResourceFile(string id)
    {
        var rm = new ResourceManager("DRAVEVIO.SCLTool.TreeNodesForSCd.TreeNodeResources-" + LHClass.cul.Name,
                                        typeof(LNTreeNodeSCD).Assembly);
        string value = rm.GetString(id);
        rm.ReleaseAllResources();
        return value;
    }
    }
}
