/*
 * A tree node for a data set, whose context menu gets an editor entry and a delete entry with
 * culture-specific text. Clicks go through menuItem_Click, which compares the clicked item's text
 * to either raise DataSetEditorEvent or delete. Deletion looks in the parent LNTreeNode for the
 * first RCB child whose properties name this node's Caption as their data set. It unhooks that
 * child's report-ID handler from the IED properties three parents above it, removes both nodes and
 * asks the parent to rebuild its data-set menu.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System;
using System.Resources;

namespace DRAVEVIO.SCLTool.TreeNodes
{
    public class DSTreeNode : CommonTreeNode
    {
        private string _dataSetSCL = string.Empty;
        /// <summary>
        /// menuItem_Click matches "DataSet Editor" by exact text, so renaming this caption needs
        /// the same change there.
        /// </summary>
        private string[] _toolStripItem = { "DataSet Editor" };
        private DSProperties _dsProperties = new DSProperties();

        public DSTreeNode()
        {
            TreeNodeType = TreeNodeTypes.DS;
            // The same index is used for normal and selected state, so the icon does not change on
            // selection.
            this.ImageIndex = this.SelectedImageIndex = 13;

            ContextMenuStrip offlineContextMenu = ContextMenuStrip;
            // One extra slot is kept for the delete entry; with one caption here, index 0 is the
            // editor and index 1 is delete.
            ToolStripMenuItem[] items = new ToolStripMenuItem[_toolStripItem.Length + 1];
            for (int i = 0; i < _toolStripItem.Length; i++)
            {
                items[i] = new ToolStripMenuItem(_toolStripItem[i], null, new EventHandler(menuItem_Click));
            }
            // The delete caption is read from the culture's resources, and menuItem_Click reads it
            // again the same way so the text comparison matches.
            string sHighLevelDeleteText = GetStringFromResourceFile("TreeNodes_DOITreeNode_MT_CM_1");
            items[items.Length - 1] = new ToolStripMenuItem(sHighLevelDeleteText, null, new EventHandler(menuItem_Click));

            // Items are appended to the menu the node already holds, so any entries present before
            // are kept.
            offlineContextMenu.Items.AddRange(items);
            ContextMenuStrip = offlineContextMenu;
            NodeProperties = _dsProperties;
        }

        public string DataSetSCL
        {
            get { return _dataSetSCL; }
            set { _dataSetSCL = value; }
        }

        public event TreeNodeEventHandler DataSetEditorEvent;

        /// <summary>
        /// Lets code outside the menu raise the same editor event that the menu entry raises.
        /// </summary>
        public void OnDataSetEditorClick()
        {
            DataSetEditorEvent(this, new EventArgs());
        }

        /// <summary>
        /// Dispatch depends only on the item's Text; an item whose text matches neither caption
        /// does nothing.
        /// </summary>
        private void menuItem_Click(Object sender, EventArgs e)
        {
            ToolStripMenuItem mi = (ToolStripMenuItem)sender;
            string sHighLevelDeleteText = GetStringFromResourceFile("TreeNodes_DOITreeNode_MT_CM_1");
            if (mi.Text == "DataSet Editor")
            {
                DataSetEditorEvent(this, new EventArgs());
            }
            else if (mi.Text == sHighLevelDeleteText)
            {
                DeleteDatasetAndRCB();
            }
        }

        private void DeleteDatasetAndRCB()
        {
            DSTreeNode datatsetNode = (DSTreeNode)this;
            // The cast throws InvalidCastException if the parent is not an LNTreeNode.
            LNTreeNode parentNode = (LNTreeNode)this.Parent;
            RCBTreeNode rcbNode = null;
            // Only the first RCB whose DataSetName equals this node's Caption is found; later
            // matches are left in the tree.
            foreach (CommonTreeNode node in parentNode.Nodes)
            {
                if (node.TreeNodeType == TreeNodeTypes.RCB && (node.NodeProperties as RCBProperties).DataSetName == datatsetNode.Caption)
                {
                    rcbNode = (RCBTreeNode)node;
                    break;
                }
            }

            if (rcbNode != null)
            {
                // The IED properties are taken from the node three Parent steps above the RCB; if
                // those properties are not IEDProperties, no handler is removed.
                IEDProperties tempWs = ((CommonTreeNode)rcbNode.Parent.Parent.Parent).NodeProperties as IEDProperties;
                if (tempWs != null)
                    tempWs.updateRptId -= new IEDProperties.UpdateReportClientID((rcbNode.NodeProperties as RCBProperties).UpdateRptId);
                rcbNode.Remove();
            }
            datatsetNode.Remove();

            parentNode.Nodes.Remove(datatsetNode);
            if (rcbNode != null)
                parentNode.Nodes.Remove(rcbNode);

            // Rebuilds the parent's data-set menu once the children have changed.
            parentNode.UpdateDataSetMenu();
        }

        // Get String from Resource
        private string GetStringFromResourceFile(string id)
        {
            // The resource name joins a fixed prefix with the current culture name and is loaded
            // from the assembly holding RCBClientTreeNode. GetString returns null for an unknown
            // id, and a new manager is made and released on each call.
            ResourceManager rm = new ResourceManager("DRAVEVIO.SCLTool.TreeNodes.TreeNodeResources-" + Utilities.LHClass.cul.Name, typeof(RCBClientTreeNode).Assembly);
            string sReadString = rm.GetString(id);
            rm.ReleaseAllResources();
            return sReadString;
        }

    }
}
