/*
 * Provides the tree node that sits under a report control block and holds its report clients. Its
 * context menu has a "new" submenu with a "Report Client" entry, plus a delete entry, and both are
 * routed to menuItem_Click, which tells them apart by their Text. Adding a client appends an empty
 * ClientLN element under RptEnabled in the parent RCBTreeNode's ReportControlBlockSCL string and
 * then adds an RCBClientTreeNode child. Deleting removes the RptEnabled element from that string
 * and then removes this node. Menu texts come from culture-specific resources and are refreshed
 * each time the menu opens.
 */
using System;
using System.Xml;
using System.Resources;
using System.Windows.Forms;
using System.ComponentModel;

using DRAVEVIO.SCLTool.Utilities;

namespace DRAVEVIO.SCLTool.TreeNodes
{
    public class ReportEnabledTreeNode : CommonTreeNode
    {
        /// <summary>
        /// The same object is assigned to NodeProperties in the constructor. The Opening handler
        /// reads IsCID through NodeProperties, and menuItem_Click writes Max on this field, so both
        /// see one object unless NodeProperties is replaced later.
        /// </summary>
        ReportEnabledProperties _rEnabledProperties = new ReportEnabledProperties();

        //Member variables to maintain culture
        private string delete = string.Empty;
        /// <summary>
        /// These hold the text currently shown on the "new" submenu and on the delete item. Items
        /// are located by comparing their Text to these fields, so each field must stay equal to
        /// what its item displays.
        /// </summary>
        private string strnew = string.Empty;

        /// <summary>
        /// Extends the inherited ContextMenuStrip rather than creating a new one, so any items it
        /// already holds stay ahead of the two added here.
        /// </summary>
        public ReportEnabledTreeNode()
        {
            TreeNodeType = TreeNodeTypes.ReportEnabled;
            ImageIndex = (int)TreeNodeIconNames.ReportEnabled;
            SelectedImageIndex = (int)TreeNodeIconNames.ReportEnabled;

            //Retrieve the context menu strip
            ContextMenuStrip ctxmenu = ContextMenuStrip;

            //Retrieve strings from resource file
            strnew = GetStringFromResourceFile("TreeNodes_ReportEnabledTreeNode_MT_CM_1");
            // The delete text uses the same resource key as the DOI node. menuItem_Click reads it
            // again by that key to recognise the delete click.
            delete = GetStringFromResourceFile("TreeNodes_DOITreeNode_MT_CM_1");

            ToolStripMenuItem menu2 = new ToolStripMenuItem(strnew);
            // This text is a literal, not a resource string. menuItem_Click compares against the
            // same literal, so changing one requires changing the other.
            ToolStripMenuItem mi = new ToolStripMenuItem("Report Client");
            mi.Click += new EventHandler(this.menuItem_Click);

            menu2.DropDownItems.Add(mi);
            // The delete item shares menuItem_Click with "Report Client", and the handler branches
            // on the clicked item's Text.
            ToolStripMenuItem menuDelete = new ToolStripMenuItem(delete, null, new EventHandler(this.menuItem_Click));
            ctxmenu.Items.AddRange(new ToolStripItem[] { menu2, menuDelete });
            ContextMenuStrip = ctxmenu;
            // The handler is attached once per node. It recomputes the enabled state on every
            // opening instead of tracking it as clients are added or removed.
            ContextMenuStrip.Opening += new CancelEventHandler(ContextMenuStrip_Opening);

            NodeProperties = _rEnabledProperties;
        }

        /// <summary>
        /// This event handler is called whenever user right clicks on a treenode.
        /// </summary>
        private void ContextMenuStrip_Opening(object sender, EventArgs e)
        {
            // Only the "new" submenu's enabled state changes here; the delete item is left as it
            // is.
            ContextMenuStrip Cmenu = (ContextMenuStrip)sender;
            ReportEnabledTreeNode rnode = this;
            //Disable the context menu for non CIDs
            if (!(((ReportEnabledProperties)(NodeProperties)).IsCID))
            {
                // When IsCID is false, the "new" submenu is disabled whatever the child count.
                for (int i = Cmenu.Items.Count - 1; i >= 0; i--)
                {

                    if (Cmenu.Items[i].Text == strnew)
                    {
                        Cmenu.Items[i].Enabled = false;
                    }
                }
            }
            else if (rnode.Nodes.Count < 5)
            {
                // For a CID with fewer than five clients, "new" is enabled. For example, with four
                // clients it is enabled, the next add goes through the fifth-client dialog, and
                // the following opening finds five children and disables it.
                for (int i = Cmenu.Items.Count - 1; i >= 0; i--)
                {
                    if (Cmenu.Items[i].Text == strnew)
                    {
                        Cmenu.Items[i].Enabled = true;
                    }  
                }
            }
            else if (rnode.Nodes.Count >= 5)
            {
                // This branch covers five or more children, so a CID node never offers a sixth
                // client from this menu.
                for (int i = Cmenu.Items.Count - 1; i >= 0; i--)
                {
                    if (Cmenu.Items[i].Text == strnew)
                    {
                        Cmenu.Items[i].Enabled = false;
                    }
                }
            }
            // This runs after the enabling loops. Those loops match on the old strnew, which still
            // equals the displayed text until this call renames the items and updates the fields.
            ChangeContextMenuCulture(Cmenu);

        }

        /// <summary>
        /// Called when the user clicks a menu item. If Report Client is clicked,
        /// a new client is added under this node. If Delete is clicked,
        /// this node is removed from its parent node
        /// </summary>
        private void menuItem_Click(object sender, EventArgs e)
        {
            // These four texts are, in order: the delete prompt prefix, the delete prompt caption,
            // the delete error prefix and the add error prefix.
            string str1 = GetStringFromResourceFile("TreeNodes_DOITreeNode_MS_IM_2");
            string str2 = GetStringFromResourceFile("TreeNodes_DOITreeNode_MS_EM_3");
            string str3 = GetStringFromResourceFile("TreeNodes_ReportEnabledTreeNode_MS_EM_2");
            string str4 = GetStringFromResourceFile("TreeNodes_ReportEnabledTreeNode_MS_EM_1");
            // The cast holds because both items that route here are ToolStripMenuItems.
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            // Re-read from the current culture, so it matches the delete item only once
            // ChangeContextMenuCulture has renamed it for that culture.
            string strdelete = GetStringFromResourceFile("TreeNodes_DOITreeNode_MT_CM_1");

            // Compares with the same literal given to the menu item in the constructor.
            if (item.Text == "Report Client")
            {
                ReportEnabledTreeNode rnode = this;
                // The default text "Client" is kept unless the fifth-client branch overwrites it.
                RCBClientTreeNode newclient = new RCBClientTreeNode();
                newclient.Text = "Client";
                newclient.Caption = "Client";
                // The child shares this node's dock manager rather than getting its own.
                newclient.ContentDockManager = rnode.ContentDockManager;//pass the content dockmanager to the child node.

                // Any exception from the SCL update, the dialog or the tree is caught below and
                // shown with the add error prefix. The node is not added if the failure happens
                // before Nodes.Add.
                try
                {
                    //Check if there are 4 report clients under an RCB node and allow for an extra client CID File case.
                    if (rnode.Nodes.Count == 4)
                    {
                        // This dialog is shown only when exactly four clients exist. It is
                        // disposed before its result is checked, which works because the result is
                        // already held in a local.
                        Client5CommNodeBox obj = new Client5CommNodeBox();
                        DialogResult result = obj.ShowDialog();
                        obj.Dispose();
                        // Cancelled or closed: no fifth client.
                        if (result != DialogResult.OK)
                            return;
                        // The SCL reference is written before the node is added, so a failed SCL
                        // update leaves the tree unchanged. The name comes from entry 4 of
                        // ClientConverter.allvalues, and IEDName is set while IsImport is
                        // temporarily true.
                        AddClientReferences(rnode, newclient);
                        ((RCBClientProperties)(newclient.NodeProperties)).IsImport = true;
                        ((RCBClientProperties)(newclient.NodeProperties)).IEDName = ClientConverter.allvalues[4];
                        ((RCBClientProperties)(newclient.NodeProperties)).IsImport = false;
                        newclient.Text = ClientConverter.allvalues[4];
                        newclient.Caption = ClientConverter.allvalues[4];
                        // This node is added in the fifth-client case with the name taken from the
                        // dialog path; counts of 0 to 3 take the else branch.
                        rnode.Nodes.Add(newclient);
                        //.SelectedNode helps in reselecting the node that was previously selected
                        (this).TreeView.SelectedNode = newclient;
                    }
                    //Otherwise
                    else
                    {
                        // Here the order is again SCL reference first, then tree node.
                        AddClientReferences(rnode, newclient);
                        rnode.Nodes.Add(newclient);
                        (this).TreeView.SelectedNode = newclient;
                    }
                    // Max records the child count after the add. For example, adding to four
                    // existing clients sets it to 5. It is skipped if anything above throws.
                    this._rEnabledProperties.Max = rnode.Nodes.Count;
                }
                catch (Exception newc)
                {
                    // The error text is the add error prefix followed directly by the exception
                    // message, with no separator.
                    _utility.SCLToolErrorMessage(str4 + newc.Message);
                }
            }

            // This is a separate if rather than an else, so a click is tested against both texts.
            if (item.Text == strdelete)
            {
                // The next sibling and the parent are captured before removal, because once
                // removed this node has no Parent to reach them through.
                TreeNode parentnode = this;
                TreeNode nextnode = NextNode;
                TreeNode pparentnode = Parent;

                // The prompt reads as the prefix, then this node's Text, then "?". Any answer
                // other than Yes leaves everything unchanged.
                DialogResult res = System.Windows.Forms.MessageBox.Show(str1 + parentnode.Text + "?", str2,
                                                            MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);

                if (res == DialogResult.Yes)
                {
                    try
                    {
                        // The SCL element is removed before the tree node. If the SCL step throws,
                        // the node stays in the tree and the delete error is shown.
                        DeleteReportEnabledReferences(this);
                        pparentnode.Nodes.Remove(this);
                        // If this node was the last child, nextnode is null and the tree is left
                        // with no selected node.
                        pparentnode.TreeView.SelectedNode = nextnode;
                    }
                    catch (Exception delc)
                    {
                        _utility.SCLToolErrorMessage(str3 + delc.Message);
                    }
                }
            }


        }

        //Method called to change the culture of the context menu strip
        private void ChangeContextMenuCulture(ContextMenuStrip contextMenuStrip)
        {
            // Only top-level items are scanned, so the "Report Client" entry inside the submenu
            // keeps its literal text.
            for (int i = contextMenuStrip.Items.Count - 1; i >= 0; i--)
            {

                if (contextMenuStrip.Items[i].Text == delete)
                {
                    // The text is replaced with the current culture's string, and the field is
                    // updated to match so the next opening can still find the item.
                    contextMenuStrip.Items[i].Text = GetStringFromResourceFile("TreeNodes_DOITreeNode_MT_CM_1");
                    delete = GetStringFromResourceFile("TreeNodes_DOITreeNode_MT_CM_1");
                }
                // This test runs against the possibly just-renamed Text of the same item, so both
                // checks see the latest value.
                if (contextMenuStrip.Items[i].Text == strnew)
                {
                    contextMenuStrip.Items[i].Text = GetStringFromResourceFile("TreeNodes_ReportEnabledTreeNode_MT_CM_1");
                    strnew = GetStringFromResourceFile("TreeNodes_ReportEnabledTreeNode_MT_CM_1");
                }
            }
        }

        /// <summary>
        /// Builds the resource base name from the culture name, so culture "en-US" gives
        /// "DRAVEVIO.SCLTool.TreeNodes.TreeNodeResources-en-US". The name is looked up in the
        /// assembly that contains LNTreeNode. A fresh ResourceManager is created on each call and
        /// released after one lookup. GetString returns null for a missing key.
        /// </summary>
        private string GetStringFromResourceFile(string id)
        {

            ResourceManager rm = new ResourceManager("DRAVEVIO.SCLTool.TreeNodes.TreeNodeResources-" + LHClass.cul.Name, typeof(LNTreeNode).Assembly);
            string propValue = rm.GetString(id);
            rm.ReleaseAllResources();
            return propValue;
        }

        #region DELETING OR ADDING CLIENTS
        //When the report enabled node is deleted, the RptEnabled element is removed from the ReportControlBlock SCL string
        private void DeleteReportEnabledReferences(ReportEnabledTreeNode theRENode)
        {
            // Throws InvalidCastException unless the parent is an RCBTreeNode. The only caller
            // catches that exception.
            RCBTreeNode rcb = (RCBTreeNode)theRENode.Parent;
            XmlDocument xDoc = new XmlDocument();
            string rcbSCL = rcb.ReportControlBlockSCL;
            xDoc.LoadXml(rcbSCL);
            // GetElementsByTagName searches all descendants of the root, and only the first match
            // is used. Indexing an empty list yields null.
            XmlElement rptEnabled = (XmlElement)xDoc.DocumentElement.GetElementsByTagName("RptEnabled")[0];
            // RemoveChild on the root requires RptEnabled to be a direct child of the root
            // element. A deeper match makes this call throw.
            xDoc.DocumentElement.RemoveChild(rptEnabled);
            // The change takes effect only through this write-back of the serialized document.
            // Editing xDoc alone would not alter the RCB.
            rcb.ReportControlBlockSCL = xDoc.OuterXml;
        }

        /// <summary>
        /// This method is called to add the client references in RCB
        /// </summary>
        /// <param name="theRENode">ReportEnabled treenode on which the new/import IED client is added</param>
        /// <param name="theClientNode">The new IED Client treenode that needs to be added in RCB References</param>
        private void AddClientReferences(ReportEnabledTreeNode theRENode, RCBClientTreeNode theClientNode)
        {
            // Same preconditions as the delete path: the parent must be an RCBTreeNode whose SCL
            // string contains an RptEnabled element.
            RCBTreeNode rcb = (RCBTreeNode)theRENode.Parent;
            XmlDocument xDoc = new XmlDocument();
            string rcbSCL = rcb.ReportControlBlockSCL;
            xDoc.LoadXml(rcbSCL);
            XmlElement rptEnabled = (XmlElement)xDoc.DocumentElement.GetElementsByTagName("RptEnabled")[0];
            //Create a new ClientLN element 
            XmlElement clientElem = (XmlElement)xDoc.CreateNode(XmlNodeType.Element, "ClientLN", "http://www.iec.ch/61850/2003/SCL");
            clientElem.SetAttribute("iedName", "");
            clientElem.SetAttribute("ldInst", "");
            clientElem.SetAttribute("prefix", "");
            clientElem.SetAttribute("lnClass", "");
            clientElem.SetAttribute("lnInst", "");

            // New clients are appended after any existing ClientLN children, so document order
            // follows the order of additions.
            rptEnabled.AppendChild(clientElem);
            rcb.ReportControlBlockSCL = xDoc.OuterXml;
        }
        #endregion
    }
}
