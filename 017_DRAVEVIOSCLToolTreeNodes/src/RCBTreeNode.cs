/*
 * Keeps a report control block's SCL fragment as an XML string and lets the user add one Report
 * Enabled child to it from the node's context menu. The constructor adds a resource-named menu
 * entry with a literal "Report Enabled" sub-item. Each time the menu opens, that entry is enabled
 * only while the node has no children. Clicking the sub-item builds a ReportEnabledTreeNode,
 * appends a matching RptEnabled element to the stored SCL, and then adds and selects the child.
 * Any exception along that path is shown through _utility with a localized prefix.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml;
using System.Resources;
using System.Reflection;

namespace DRAVEVIO.SCLTool.TreeNodes
{
    /// <summary>
    /// Tree node for a report control block.
    /// </summary>
    public class RCBTreeNode : CommonTreeNode
    {
        /// <summary>
        /// Must hold a well-formed XML document before the sub-item is clicked:
        /// AddReportEnabledReferences parses it with LoadXml, so an empty or malformed string makes
        /// LoadXml throw and the catch in menuItem_Click reports it.
        /// </summary>
        private string _reportControlBlockSCL = string.Empty;

        /// <summary>
        /// The constructor hands this object to the base as NodeProperties, and rptID reads and
        /// writes its ReportID.
        /// </summary>
        private RCBProperties _rcbdProperties = new RCBProperties();
        /// <summary>
        /// RCBTreeNode Constructor.
        /// </summary>
        public RCBTreeNode()
        {
            this.TreeNodeType = TreeNodeTypes.RCB;
            this.ImageIndex = 26;
            this.SelectedImageIndex = 26;
            
            ContextMenuStrip menu = ContextMenuStrip;
            // The Opening handler finds the top-level entry by comparing item text with this same
            // resource id, so both lookups must use one id.
            string s_Item1 = GetStringFromResourceFile("TreeNodes_ReportEnabledTreeNode_MT_CM_1");
            ToolStripMenuItem itemReportEnabled = new ToolStripMenuItem(s_Item1);
            // menuItem_Click acts only when the sender's Text equals this exact literal, so the
            // two strings must change together.
            ToolStripMenuItem itemReportEnabled1 = new ToolStripMenuItem("Report Enabled");

            itemReportEnabled1.Click += new EventHandler(menuItem_Click);
            itemReportEnabled.DropDownItems.Add(itemReportEnabled1);

            menu.Items.AddRange(new ToolStripItem[] { itemReportEnabled });
            ContextMenuStrip = menu;
            ContextMenuStrip.Opening += new CancelEventHandler(ContextMenuStrip_Opening);
            NodeProperties = _rcbdProperties;
        }

        /// <summary>
        /// Property
        /// </summary>
        public string ReportControlBlockSCL
        {
            get { return _reportControlBlockSCL; }
            set { _reportControlBlockSCL = value; }
        }

        /// <summary>
        /// Report ID
        /// </summary>
        public string rptID
        {
            get { return _rcbdProperties.ReportID; }
            set { _rcbdProperties.ReportID = value; }
        }
        
        /// <summary>
        /// Only top-level items are checked, and every one whose text matches the localized string
        /// is toggled. For example, with Nodes.Count 0 the entry is enabled; with 1 or more it is
        /// disabled, so the menu cannot add a second child.
        /// </summary>
        private void ContextMenuStrip_Opening(object sender, EventArgs e)
        {
            ContextMenuStrip menu = (ContextMenuStrip)sender;
            string sText = GetStringFromResourceFile("TreeNodes_ReportEnabledTreeNode_MT_CM_1");

            RCBTreeNode rcbNode = this;
            //If a Report Enabled element exists we mustn't give the
            //option to add a new Report Enabled element.
            if (rcbNode.Nodes.Count < 1)
            {
                for (int i = menu.Items.Count - 1; i >= 0; i--)
                {
                    if (menu.Items[i].Text == sText)
                        menu.Items[i].Enabled = true;
                }
            }
            else if (rcbNode.Nodes.Count >= 1)
            {
                for (int i = menu.Items.Count - 1; i >= 0; i--)
                {
                    if (menu.Items[i].Text == sText)
                        menu.Items[i].Enabled = false;

                }
            }
        }

        /// <summary>
        /// Adds a Report Enabled child node to this report control block.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;

            if (menuItem.Text == "Report Enabled")
            {
                RCBTreeNode rcbNode = this;

                ReportEnabledTreeNode child = new ReportEnabledTreeNode();
                child.Text = menuItem.Text;
                child.Caption = menuItem.Text;
                ((ReportEnabledProperties)child.NodeProperties).Max = 5;

                child.ContentDockManager = rcbNode.ContentDockManager;
                try
                {
                    // The SCL string is replaced only after the append succeeds, so a parse
                    // failure leaves both the stored SCL and Nodes unchanged.
                    AddReportEnabledReferences(child, rcbNode);

                    rcbNode.Nodes.Add(child);

                    rcbNode.TreeView.SelectedNode = child;
                }
                catch (Exception ex)
                {
                    string message = GetStringFromResourceFile("TreeNodes_RCBTreeNode_MS_EM_1");
                    _utility.SCLToolErrorMessage(message + ex.Message);
                }
            }
        }

        /// <summary>
        /// Parses the stored SCL and creates RptEnabled in the SCL namespace with max taken from
        /// the child's properties. It appends that element as the last child of the document
        /// element, then writes the whole document back through OuterXml.
        /// </summary>
        private void AddReportEnabledReferences(ReportEnabledTreeNode theRENode, RCBTreeNode theRCBNode)
        {
            XmlDocument doc = new XmlDocument();
            string s = theRCBNode.ReportControlBlockSCL;
            doc.LoadXml(s);

            XmlElement el = (XmlElement)doc.CreateNode(XmlNodeType.Element, "RptEnabled", "http://www.iec.ch/61850/2003/SCL");
            el.SetAttribute("max", ((ReportEnabledProperties)theRENode.NodeProperties).Max.ToString());

            doc.DocumentElement.AppendChild(el);

            theRCBNode.ReportControlBlockSCL = doc.OuterXml;
        }

                /// <summary>
        /// Returns a string from the projects string resource file using a given id string.
        /// </summary>
        /// <param name="id">String. The id of the string to be returned.</param>
        /// <returns>String. Containing the message corresponding to the id given.</returns>
        private string GetStringFromResourceFile(string id)
        {
            // A new manager is built per call from a base name that ends in the culture name of
            // Utilities.LHClass.cul, and it is released after one lookup; GetString returns null
            // when the id is absent.
            System.Resources.ResourceManager res = new System.Resources.ResourceManager("DRAVEVIO.SCLTool.TreeNodes.TreeNodeResources-" + Utilities.LHClass.cul.Name, System.Reflection.Assembly.GetExecutingAssembly());
            string s_returned_error = res.GetString(id);
            res.ReleaseAllResources();
            return s_returned_error;
        }
    }
}
