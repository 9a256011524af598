/*
 * Serves as the base tree node that gives every node a localized context menu with expand,
 * collapse and properties entries. The constructor builds the menu from resource strings. Before
 * each opening, the menu hides or disables entries based on the node's children and expanded
 * state, then relabels itself for the current culture. A click compares the item text against
 * freshly read resource strings to decide what to do. Properties shows the node's properties
 * object in a PropertyGrid docked through the node's DockManager, reusing a matching window when
 * one is open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI;
using DRAVEVIO.SCLTool.Utilities;

namespace DRAVEVIO.SCLTool.TreeNodes
{
    public class CommonTreeNode : TreeNode
    {
        DockManager _contentDockManager = null;
        private TreeNodeTypes _treenodeType = TreeNodeTypes.Empty;
        string _caption = string.Empty;
        string _childdescription = string.Empty;
        /// <summary>
        /// Used only to report exceptions caught while building the property window.
        /// </summary>
        internal SCLToolException _utility = new SCLToolException();

        /// <summary>
        /// Starts as a plain CommonProperties; a subclass can replace it through NodeProperties so
        /// the grid shows its richer type.
        /// </summary>
        CommonProperties _nodeProperties = new CommonProperties();

        /// <summary>
        /// Cached menu labels: the opening and relabel code finds menu items by comparing their
        /// text to these values, so they must match what is currently shown.
        /// </summary>
        string _expand = string.Empty;
        string _collapse = string.Empty;
        string _properties = string.Empty;

        /// <summary>
        /// The menu and the Opening handler are wired once per node, so every node owns its own
        /// ContextMenuStrip.
        /// </summary>
        public CommonTreeNode()
        {
            ContextMenuStrip = CreateContextMenu();
            this.ContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(ContextMenuStrip_Opening);
        }

        [Browsable(false)]
        public CommonProperties NodeProperties
        {
            get { return _nodeProperties; }
            set { _nodeProperties = value; }
        }

        [Browsable(false)]
        public string Caption
        {
            get { return _caption; }
            // The caption is copied into whichever properties object is current when the setter
            // runs; assigning a new NodeProperties later does not carry the value over.
            set { _caption = value; _nodeProperties.Caption = _caption; }
        }

        [Browsable(false)]
        public string ChildDescription
        {
            get { return _childdescription; }
            set 
            { 
                _childdescription = value;
                _nodeProperties.ChildDescription = _childdescription;
            }
        }

        [Browsable(false)]
        public DockManager ContentDockManager
        {
            get { return _contentDockManager; }
            set { _contentDockManager = value; }
        }

        [Browsable(false)]
        public TreeNodeTypes TreeNodeType
        {
            get { return _treenodeType; }
            set { _treenodeType = value; }
        }

        /// <summary>
        /// Holds the three labels as read at construction; the loop below makes one menu item per
        /// entry, in expand, collapse, properties order.
        /// </summary>
        string[] _toolStripItem;

        private ContextMenuStrip CreateContextMenu()
        {
            _expand = GetStringFromResourceFile("TreeNodes_CommonTreeNode_MT_CM_1");
            _collapse = GetStringFromResourceFile("TreeNodes_CommonTreeNode_MT_CM_2");
            _properties = GetStringFromResourceFile("TreeNodes_CommonTreeNode_MT_CM_3");
            _toolStripItem = new string[] { _expand, _collapse, _properties };
            ContextMenuStrip contextMenuStrip = new ContextMenuStrip();
            ToolStripMenuItem[] toolStripItems = new ToolStripMenuItem[_toolStripItem.Length];
            for (int i = 0; i < _toolStripItem.Length; i++)
            {
                toolStripItems[i] = new ToolStripMenuItem(_toolStripItem[i], null, new EventHandler(menuItem_Click));
            }
            contextMenuStrip.Items.AddRange(toolStripItems);
            return contextMenuStrip;
        }

        private void ContextMenuStrip_Opening(object sender, EventArgs e)
        {
            ContextMenuStrip cm = (ContextMenuStrip)sender;
            CommonTreeNode selectedNode = this;
            
            // A node with no children hides expand and collapse. Only the two branches below make
            // them visible again, so they reappear once the node has children.
            if (selectedNode.Nodes.Count <= 0)
            {
                for (int i = cm.Items.Count - 1; i >= 0; i--)
                {
                    if (cm.Items[i].Text == _expand || cm.Items[i].Text == _collapse)
                    {                        
                        cm.Items[i].Visible = false;
                    }
                }
            }
            else if (selectedNode.IsExpanded)
            {
                for (int i = cm.Items.Count - 1; i >= 0; i--)
                {
                    if (cm.Items[i].Text == _expand)
                    {
                        cm.Items[i].Enabled = false;
                        cm.Items[i].Visible = true;
                    }
                    if (cm.Items[i].Text == _collapse)
                    {
                        cm.Items[i].Enabled = true;
                        cm.Items[i].Visible = true;
                    }
                }
            }
            else
            {
                for (int i = cm.Items.Count - 1; i >= 0; i--)
                {
                    if (cm.Items[i].Text == _collapse)
                    {
                        cm.Items[i].Enabled = false;
                        cm.Items[i].Visible = true;
                    }
                    if (cm.Items[i].Text == _expand)
                    {
                        cm.Items[i].Enabled = true;
                        cm.Items[i].Visible = true;
                    }
                }
            }
            // Runs after the visibility pass, so that pass matches items against the labels cached
            // before this refresh.
            ChangeContextMenuCulture(cm);
        }

        /// <summary>
        /// Finds each item by its cached label, replaces the text with the string for the current
        /// culture, and updates the cache so the next lookup matches. If the culture changes
        /// between openings, the menu is relabeled the next time it opens.
        /// </summary>
        private void ChangeContextMenuCulture(ContextMenuStrip contextMenuStrip)
        {
            for (int i = (contextMenuStrip.Items.Count - 1); i >= 0; i--)
            {
                if(contextMenuStrip.Items[i].Text == _expand)
                {
                    contextMenuStrip.Items[i].Text = GetStringFromResourceFile("TreeNodes_CommonTreeNode_MT_CM_1");
                    _expand = GetStringFromResourceFile("TreeNodes_CommonTreeNode_MT_CM_1");
                }
                if (contextMenuStrip.Items[i].Text == _collapse)
                {
                    contextMenuStrip.Items[i].Text = GetStringFromResourceFile("TreeNodes_CommonTreeNode_MT_CM_2");
                    _collapse = GetStringFromResourceFile("TreeNodes_CommonTreeNode_MT_CM_2");
                }
                if (contextMenuStrip.Items[i].Text == _properties)
                {
                    contextMenuStrip.Items[i].Text = GetStringFromResourceFile("TreeNodes_CommonTreeNode_MT_CM_3");
                    _properties = GetStringFromResourceFile("TreeNodes_CommonTreeNode_MT_CM_3");
                }
            }
        }

        private void menuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;

            // Reads fresh strings rather than the cached fields; the relabel step on each opening
            // keeps item text in line with these.
            string expand = GetStringFromResourceFile("TreeNodes_CommonTreeNode_MT_CM_1");
            string collapse = GetStringFromResourceFile("TreeNodes_CommonTreeNode_MT_CM_2");
            string properties = GetStringFromResourceFile("TreeNodes_CommonTreeNode_MT_CM_3");
            
            CommonTreeNode theNode = this;

            if (menuItem.Text == expand)
            {
                theNode.Expand();
            }
            if (menuItem.Text == collapse)
            {
                // Passing true also collapses every descendant, not just this node.
                theNode.Collapse(true);
            }
            if (menuItem.Text == properties)
            {
                // Without a dock manager there is nowhere to show the grid, so the click does
                // nothing.
                if (theNode.ContentDockManager == null)
                {
                    return;
                }
                InvokePropertyGrid(theNode);
            }
        }

        /// <summary>
        /// Builds the resource base name from the culture name of LHClass.cul; for example, a
        /// culture named en-US gives DRAVEVIO.SCLTool.TreeNodes.TreeNodeResources-en-US. A new
        /// ResourceManager is created on every call and released after one lookup.
        /// </summary>
        private string GetStringFromResourceFile(string id)
        {
            System.Resources.ResourceManager resmanager = new System.Resources.ResourceManager("DRAVEVIO.SCLTool.TreeNodes.TreeNodeResources-" + DRAVEVIO.SCLTool.Utilities.LHClass.cul.Name, typeof(CommonTreeNode).Assembly);
            string str = resmanager.GetString(id);
            resmanager.ReleaseAllResources();
            return str;
        }

        /// <summary>
        /// Method to inoke a property form upon clicking on Properties SubMenu Item
        /// </summary>
        /// <param name="theNode">Currently selected tree node</param>
        private void InvokePropertyGrid(CommonTreeNode theNode)
        {
            CommonTreeNode currentNode = theNode;
            currentNode.ContentDockManager = currentNode._contentDockManager;

            if (currentNode.ContentDockManager == null)
            {
                return;
            }

            DockManager contentDockManager = currentNode.ContentDockManager;

            // The properties label doubles as the title used to recognize an existing property
            // window.
            string properties = GetStringFromResourceFile("TreeNodes_CommonTreeNode_MT_CM_3");

            PropertyGrid propertyGrid = null;
            bool foundFlag = false;
            Content propWindow = null;

            try
            {
                // Content windows are scanned only when the dock manager reports at least one
                // window open.
                if (contentDockManager.ContentWindows.Count > 0)
                {
                    foreach (Content contentWindow in contentDockManager.Contents)
                    {
                        if (contentWindow.Text == properties)
                        {
                            foreach (Control item in contentWindow.Controls)
                            {
                                if (item.GetType() == typeof(PropertyGrid) && item != null)
                                {
                                    foundFlag = true;
                                    propertyGrid = (PropertyGrid)item;
                                    propertyGrid.SelectedObject = currentNode._nodeProperties;
                                    contentWindow.Activate();
                                    break;
                                }
                            }
                            // The search stops at the first window with the matching title. If
                            // that window holds no PropertyGrid, foundFlag stays false and a new
                            // window is created below.
                            break;
                        }
                    }
                }

                if (!foundFlag)
                {
                    // With no reusable grid, a fresh 250 by 670 grid is wrapped in a Content
                    // titled with the properties label and docked on the right through a
                    // ContentWindow.
                    propertyGrid = new PropertyGrid();
                    propertyGrid.Dock = DockStyle.Fill;
                    propertyGrid.Size = new System.Drawing.Size(250, 670);
                    propertyGrid.SelectedObject = currentNode._nodeProperties;  
                       
                    propWindow = new Content();
                    propWindow.Text = properties;
                    propWindow.Size = new System.Drawing.Size(250, 670);
                    propWindow.Controls.Add(propertyGrid);
                    propWindow.Visible = true;
                    propWindow.DockManager = contentDockManager;
                    ContentWindow CW = new ContentWindow(propWindow, DockState.DockRight);
                }
            }
            catch (Exception ex)
            {
                // Any exception while finding or building the window is passed to the shared error
                // reporter as its message only.
                _utility.SCLToolErrorMessage(ex.Message);
            }
        }
    }
}
