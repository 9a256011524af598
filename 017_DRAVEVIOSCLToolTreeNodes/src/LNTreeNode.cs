/*
 * Represents a logical node in the SCL tree and gives it a context menu with a DO wizard, a delete
 * entry and an add data set submenu. Deleting goes from menuItem_Click through DeleteLNReferences.
 * That method edits XML strings held by the parent LD node and the grandparent IED node, then has
 * each child DOI node drop its data set references, and only then does the node leave the tree.
 * UpdateDataSetMenu counts the data set children, fills DataSetsAvailable and rebuilds the
 * submenu. Picking an entry records it in NewDataSet, raises DataSetWizardEvent and selects the
 * matching child.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Resources;
using System.Collections;
using System.Collections.Generic;
using DRAVEVIO.SCLTool.Utilities;

namespace DRAVEVIO.SCLTool.TreeNodes
{
    public class LNTreeNode : CommonTreeNode
    {
        /// <summary>
        /// Backing store for LNType; unlike Description, Inst, Prefix and LNClass it is kept
        /// outside _lnProperties.
        /// </summary>
        string _lnType = string.Empty;
        string _id = string.Empty;
        /// <summary>
        /// Holds Description, Inst, Prefix and LNClass; the constructor assigns this same object to
        /// NodeProperties, so both refer to one instance.
        /// </summary>
        LNProperties _lnProperties = new LNProperties();
        /// <summary>
        /// Name of the data set last picked from the add submenu; it is set before
        /// DataSetWizardEvent is raised, so handlers can read it.
        /// </summary>
        public string NewDataSet = string.Empty;
        /// <summary>
        /// Labels of the two fixed menu entries; menuItem_Click and ContextMenuStrip_Opening
        /// recognise them by comparing item text against the same values.
        /// </summary>
        private string[] _toolStripItem;
        /// <summary>
        /// Data set names still offered in the add submenu; null until UpdateDataSetMenu first
        /// runs, and shrunk by toolStripNewDataSet_Click as names are chosen.
        /// </summary>
        private ArrayList DataSetsAvailable;


        #region public class implementation
        public LNTreeNode()
        {
            TreeNodeType = TreeNodeTypes.LN;
            ImageIndex = 23;
            SelectedImageIndex = 23;
            string str1 = GetStringFromResourceFile("TreeNodes_DOITreeNode_MT_CM_1");
            // The first entry is a fixed literal and the second a localized string, so every place
            // that recognises the second must fetch the same resource id.
            this._toolStripItem = new string[] { "DOWizard", str1 };
            // Extends the strip already assigned to this node rather than creating one, so it must
            // be non-null here.
            ContextMenuStrip cm = this.ContextMenuStrip;
            ToolStripMenuItem[] menuItems =
                new ToolStripMenuItem[this._toolStripItem.Length];
            for (int i = 0; i < _toolStripItem.Length; i++)
            {
                menuItems[i] = new ToolStripMenuItem
                        (_toolStripItem[i], null, this.menuItem_Click);
            }
            cm.Items.AddRange(menuItems);
            this.ContextMenuStrip = cm;
            // The opening handler can strip both fixed entries; see ContextMenuStrip_Opening.
            ContextMenuStrip.Opening += ContextMenuStrip_Opening;
            NodeProperties = _lnProperties;
        }

        public string Description
        {
            get
            {
                return _lnProperties.Description;
            }
            set
            {
                _lnProperties.Description = value;
            }
        }

        /// <summary>
        /// Instance value; DeleteLNReferences uses it with LNType to find the LN element, and with
        /// LNClass and Prefix to find the substation entry.
        /// </summary>
        public string Inst
        {
            get
            {
                return _lnProperties.LogicalNodeInstance;
            }
            set
            {
                _lnProperties.LogicalNodeInstance = value;
            }
        }

        public string Prefix
        {
            get
            {
                return _lnProperties.LogicalNodePrefix;
            }
            set
            {
                _lnProperties.LogicalNodePrefix = value;
            }
        }

        public string LNType
        {
            get
            {
                return _lnType;
            }
            set
            {
                _lnType = value;
            }
        }

        public string LNClass
        {
            get
            {
                return _lnProperties.LogicalNodeClass;
            }
            set
            {
                _lnProperties.LogicalNodeClass = value;
            }
        }

        public string ID
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        
        /// <summary>
        /// Creates a ResourceManager for the culture named by LHClass.cul on each call, reads one
        /// string and releases the manager; GetString yields null when the id is not in that
        /// resource set.
        /// </summary>
        string GetStringFromResourceFile(string id)
        {
            //  Control resource manager
            ResourceManager rm = new ResourceManager(
                "DRAVEVIO.SCLTool.TreeNodes.TreeNodeResources-"
                + LHClass.cul.Name, typeof(LNTreeNode).Assembly);
            string resourceString = rm.GetString(id);
            rm.ReleaseAllResources();                

            return resourceString;
        }
        #endregion

        #region event handling members
        public event TreeNodeEventHandler DOWizardEvent;

        public event TreeNodeEventHandler DataSetWizardEvent;

        /// <summary>
        /// Raises DOWizardEvent with this node as sender, the same as choosing the DOWizard menu
        /// entry.
        /// </summary>
        public void OnDOWizardClick()
        {
            DOWizardEvent(this, new EventArgs());
        }

        public void OnDataSetWizardClick()
        {
            DataSetWizardEvent(this, new EventArgs());
        }
        #endregion event handling members

        #region event handling implemnenttation
        /// <summary>
        /// Dispatches on the clicked item's text: the literal DOWizard raises DOWizardEvent, and
        /// the localized delete entry asks for confirmation and removes the node.
        /// </summary>
        private void menuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem selectedMenu = (ToolStripMenuItem)sender;
            string globalStr1 = GetStringFromResourceFile("TreeNodes_DOITreeNode_MT_CM_1");
            if (selectedMenu.Text == "DOWizard")
            {
                DOWizardEvent(this, new EventArgs());
            }
            if (selectedMenu.Text == globalStr1)
            {
                string str1 = GetStringFromResourceFile("TreeNodes_DOITreeNode_MS_IM_2");
                string str2 = GetStringFromResourceFile("TreeNodes_DOITreeNode_MS_EM_3");
                string str3 = GetStringFromResourceFile("TreeNodes_LNTreeNode_MS_EM_1");
                // parentTreeNode receives NextNode, the node to select afterwards, and
                // nextSiblingNode receives Parent; both are read before removal because they
                // change once the node leaves the tree. If this is the last child, NextNode is
                // null and the selection is cleared.
                TreeNode parentTreeNode = this.NextNode;
                TreeNode nextSiblingNode = this.Parent;
                DialogResult result = MessageBox.Show(
                str1 + " " + this.Text + "?",
                str2, MessageBoxButtons.YesNo,
                MessageBoxIcon.Asterisk);
                if (result == DialogResult.Yes)
                {
                    try
                    {
                        // Must run first: DeleteLNReferences reaches the LD and IED nodes through
                        // Parent, which is null after the Remove on the next line.
                        this.DeleteLNReferences(this);
                        nextSiblingNode.Nodes.Remove(this);
                        nextSiblingNode.TreeView.SelectedNode = parentTreeNode;
                    }
                    catch (Exception err)
                    {
                        // Any failure, from XML handling or a cast, is shown with the localized
                        // prefix instead of propagating; XML strings already written back by
                        // earlier steps stay changed.
                        _utility.SCLToolErrorMessage(str3 + err.Message);
                    }
                }
            }
        }

        void toolStripNewDataSet_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem selectedMenu = (ToolStripMenuItem)sender;
            NewDataSet = selectedMenu.Text;
            // The chosen entry sits in the add data set submenu, so its OwnerItem is that parent
            // item.
            ToolStripMenuItem addDataSetMenu = (ToolStripMenuItem)selectedMenu.OwnerItem;
            addDataSetMenu.DropDownItems.Remove(selectedMenu);
            DataSetsAvailable.Remove(selectedMenu.Text);
            // Once the last name is taken, the parent item stays in the menu but is disabled.
            if (DataSetsAvailable.Count == 0)
            {
                addDataSetMenu.Enabled = false;
            }
            DataSetWizardEvent(this, new EventArgs());

            // After the handlers have run, the child whose Caption equals the chosen name is
            // focused and selected if present; each child must be a CommonTreeNode or the foreach
            // cast throws.
            foreach (CommonTreeNode ctn in this.Nodes)
            {
                if (ctn.Caption == NewDataSet)
                {
                    ctn.TreeView.Focus();
                    ctn.TreeView.SelectedNode = ctn;
                    break;
                }
            }
        }

        /// <summary>
        /// Removes DOWizard and the delete entry when the node text is LLN0, the parent's text is
        /// LD0, or the class is anything but GGIO. They stay only for GGIO nodes not named LLN0
        /// under a parent other than LD0. The items leave the strip itself, so later openings no
        /// longer show them.
        /// </summary>
        void ContextMenuStrip_Opening(object sender, EventArgs e)
        {
            ContextMenuStrip cm = (ContextMenuStrip)sender;
            string str1 = GetStringFromResourceFile("TreeNodes_DOITreeNode_MT_CM_1");

            LNTreeNode currentNode = this;
            if (currentNode.Text == "LLN0" || currentNode.Parent.Text == "LD0" || currentNode.LNClass != "GGIO")
            {
                // Walks backwards so RemoveAt does not shift items not yet checked.
                for (int i = (cm.Items.Count - 1); i >= 0; i--)
                {
                    if (cm.Items[i].Text == "DOWizard" ||
                            cm.Items[i].Text == str1)
                    {
                        cm.Items.RemoveAt(i);
                    }
                }
            }
        }
        #endregion event handling members

        #region private methods
        /// <summary>
        /// Removes the logical node from three XML strings. Each is loaded into a fresh
        /// XmlDocument, edited and written back: the IED's DataTypeTemplates, the LD's LDCID and
        /// the IED's SubstationSCL. Expects the parent to be an LDTreeNode and the grandparent an
        /// IEDTreeNode; the children are then walked from last to first, each cast to DOITreeNode.
        /// </summary>
        void DeleteLNReferences(LNTreeNode theLN_Node)
        {
            IEDTreeNode tempIED = (IEDTreeNode)(theLN_Node.Parent.Parent);
            LDTreeNode tempLD = (LDTreeNode)(theLN_Node.Parent);

            #region remove LNodeType
            XmlDocument tempDataTypeTemplatesDoc = new XmlDocument();
            string id = string.Empty;
            tempDataTypeTemplatesDoc.LoadXml(tempIED.DataTypeTemplates);
            XmlElement root = tempDataTypeTemplatesDoc.DocumentElement;
            string tempDataTypeTemplatesID = theLN_Node.LNType;
            string tempInst = theLN_Node.Inst;
            string tempPrefix = theLN_Node.Prefix;
            string tempNodeClass = theLN_Node.LNClass;

            // Deletes only the first LNodeType whose id equals LNType; the break also ends the
            // loop over the live element list once it has changed. RemoveChild on the document
            // element requires the match to be its direct child.
            foreach (XmlElement el1 in tempDataTypeTemplatesDoc.DocumentElement.GetElementsByTagName("LNodeType"))
            {
                id = el1.GetAttribute("id");
                if (id != null && id == tempDataTypeTemplatesID)
                {
                    tempDataTypeTemplatesDoc.DocumentElement.RemoveChild(el1);
                    break;
                }
            }
            tempIED.DataTypeTemplates = tempDataTypeTemplatesDoc.OuterXml;
            #endregion

            #region remove LN
            XmlDocument tempLDNodeDoc = new XmlDocument();
            string LDnode = tempLD.LDCID;
            tempLDNodeDoc.LoadXml(LDnode);
            // An LN matches only when both lnType and inst agree, so other instances of the same
            // type are kept.
            foreach (XmlElement el1 in tempLDNodeDoc.DocumentElement.GetElementsByTagName("LN"))
            {
                if (el1.GetAttribute("lnType") == tempDataTypeTemplatesID && el1.GetAttribute("inst") == tempInst)
                {
                    tempLDNodeDoc.DocumentElement.RemoveChild(el1);
                    break;
                }
            }
            tempLD.LDCID = tempLDNodeDoc.OuterXml;
            #endregion

            #region rempve IED 61850 LN Nodes
            XmlDocument SubstationSCLDoc = new XmlDocument();
            string SubstationSCLNode = tempIED.SubstationSCL;
            SubstationSCLDoc.LoadXml(SubstationSCLNode);
            // Looks only at the children of the second child of the root's first child, casting
            // each to XmlElement; the first with equal lnClass, lnInst and prefix is removed.
            foreach (XmlNode el in SubstationSCLDoc.DocumentElement.ChildNodes[0].ChildNodes[1].ChildNodes)
            {
                if (((XmlElement)el).GetAttribute("lnClass") == tempNodeClass && (((XmlElement)el).GetAttribute("lnInst") == tempInst) && (((XmlElement)el).GetAttribute("prefix") == tempPrefix))
                {
                    SubstationSCLDoc.DocumentElement.ChildNodes[0].ChildNodes[1].RemoveChild(el);
                    break;
                }
            }
            tempIED.SubstationSCL = SubstationSCLDoc.OuterXml;
            #endregion
            
            //Call DOI to remove the data set references
            for (int ii = (theLN_Node.Nodes.Count - 1); ii >= 0; ii--)
            {
                ((DOITreeNode)theLN_Node.Nodes[ii]).DeleteDataSetRef(tempIED, theLN_Node);
            }
        }

        /// <summary>
        /// With names available, the add item gets one child per name, each wired to
        /// toolStripNewDataSet_Click. Otherwise it is added empty, then found by its text and
        /// disabled.
        /// </summary>
        private void AddDataSetMenu()
        {
            string str1 = GetStringFromResourceFile("TreeNodes_DataSetAdd_MT_CM_1");
            ToolStripMenuItem parentMenuStripItem = new ToolStripMenuItem(str1);
            //Add any new DataSets if StatUrg_DataSets are available
            if (DataSetsAvailable != null && DataSetsAvailable.Count > 0)
            {
                for (int ii = 0; ii < DataSetsAvailable.Count; ii++)
                {
                    ToolStripMenuItem childMenuStripItem = new ToolStripMenuItem(DataSetsAvailable[ii].ToString());
                    childMenuStripItem.Click += toolStripNewDataSet_Click;

                    parentMenuStripItem.DropDownItems.Add(childMenuStripItem);
                }

                this.ContextMenuStrip.Items.AddRange(
                new ToolStripItem[] { parentMenuStripItem });
            }
            else
            {
                this.ContextMenuStrip.Items.AddRange(
                new ToolStripItem[] { parentMenuStripItem });
                for (int ii = (this.ContextMenuStrip.Items.Count - 1); ii >= 0; ii--)
                {
                    if (this.ContextMenuStrip.Items[ii].Text == str1)
                    {
                        this.ContextMenuStrip.Items[ii].Enabled = false;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the add submenu, capping data sets at 10. Example: 8 DS children, 2 named from
        /// StatUrgDataSets, and 3 list names missing. The counter starts at 8; the first missing
        /// name brings it to 9 and the second to 10, so the third is not offered.
        /// </summary>
        public void UpdateDataSetMenu()
        {
            int intTotalDataSetCounter = 0;
            //Remove existing Add DataSet menu to recreate a fresh one.
            if (DataSetsAvailable != null)
            {
                // Skipped on the first call, when no add item exists yet; later calls remove every
                // item carrying the add title before a new one is appended.
                string str1 = GetStringFromResourceFile("TreeNodes_DataSetAdd_MT_CM_1");
                for (int ii = (this.ContextMenuStrip.Items.Count - 1); ii >= 0; ii--)
                {
                    if (this.ContextMenuStrip.Items[ii].Text == str1)
                    {
                        this.ContextMenuStrip.Items.RemoveAt(ii);
                    }
                }
            }
            //Check the current number of DataSets
            List<string> checkDataSetsPresence = new List<string>();
            foreach (CommonTreeNode ctn in this.Nodes)
            {
                if (ctn.TreeNodeType == TreeNodeTypes.DS)
                {
                    foreach (string dsName in SCLToolConstants.StatUrgDataSets)
                    {
                        if (((DSTreeNode)ctn).Caption == dsName)
                        {
                            checkDataSetsPresence.Add(dsName);
                            break;
                        }
                    }
                    // Counts every DS child, whether or not its caption is in StatUrgDataSets.
                    intTotalDataSetCounter = intTotalDataSetCounter + 1;
                }
            }
            DataSetsAvailable = new ArrayList();
            foreach (string dsName in SCLToolConstants.StatUrgDataSets)
            {
                if (!checkDataSetsPresence.Contains(dsName) && intTotalDataSetCounter < 10)
                {
                    DataSetsAvailable.Add(dsName);
                    intTotalDataSetCounter = intTotalDataSetCounter + 1;
                }
            }
            AddDataSetMenu();
        }
        #endregion private methods
    }
}
