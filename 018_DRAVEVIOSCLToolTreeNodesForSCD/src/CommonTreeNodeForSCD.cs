using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI;
using System.Resources;
using DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties;
using DRAVEVIO.SCLTool.Utilities;

namespace DRAVEVIO.SCLTool.TreeNodesForSCD
{
    /// <summary>
    /// The common base class for all the nodes on TreeviewSCD
    /// </summary>
	public class CommonTreeNodeForSCD : TreeNode 
	{	        
        /// <summary>
        /// container for dockwindow - parent of PropertyGrid
        /// </summary>
		private DockManager _contentDockManager;

		/// <summary>
		/// Item on context menu
		/// </summary>
		private string []  _toolStripItem;
        
        /// <summary>
        /// treenode type
        /// </summary>
		private TreeNodeTypesSCD _treenodeType = TreeNodeTypesSCD.Empty;

        /// <summary>
        /// caption of the node
        /// </summary>
		private string _caption= string.Empty;

		/// <summary>
		/// properties to display in the node
		/// </summary>
		private CommonProperties _nodeProperties = new CommonProperties();

		/// <summary>
		/// variable to call the logger and message service
		/// </summary>
		internal SCLToolException _utility = new SCLToolException();

        /// <summary>
        /// expand context menu text 
        /// </summary>
		private string expand = string.Empty;

        /// <summary>
        /// collapse context menu text
        /// </summary>
		private string collapse = string.Empty;
		
		/// <summary>
		/// Constructor
		/// </summary>
		public CommonTreeNodeForSCD()
		{
			ContextMenuStrip = CreateContextMenu();
			ContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(ContextMenuStrip_Opening);
		}

		/// <summary>
		/// Node properties of the object.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public CommonProperties NodeProperties
		{
			get
			{
				return this._nodeProperties;
			}
			set
			{
				this._nodeProperties = value;
			}
		}

        /// <summary>
        /// caption of the node
        /// </summary>
		[System.ComponentModel.Browsable(false)]
		public string Caption
		{
			get
			{
				return this._caption;
			}
			set
			{
				this._caption = value;
				this._nodeProperties.Caption = this._caption;
			}
		}

        /// <summary>
        /// container for dockwindow - parent of PropertyGrid
        /// </summary>
		[System.ComponentModel.Browsable(false)]
		public DockManager ContentDockManager
		{
			get
			{
				return this._contentDockManager;
			}
			set
			{
				this._contentDockManager = value;
			}
		}

        /// <summary>
        /// treenode type
        /// </summary>
		[System.ComponentModel.Browsable(false)]
		public TreeNodeTypesSCD TreeNodeType
		{
			get
			{
				return this._treenodeType;
			}
			set
			{
				this._treenodeType = value;
			}
		}

        /// <summary>
        ///  To Create Contect menu Strip for the nodes on Treeview
        /// </summary>
        /// <returns>Context Menu</returns>
		private ContextMenuStrip CreateContextMenu()
		{
			expand = this.GetStringFromResourceFile("TreeNodes_CommonTreeNode_MT_CM_1");
			collapse = this.GetStringFromResourceFile("TreeNodes_CommonTreeNode_MT_CM_2");
			this._toolStripItem = new string[]{expand, collapse, this.GetStringFromResourceFile("TreeNodes_CommonTreeNode_MT_CM_3")};

			ContextMenuStrip contextMenuStrip = new ContextMenuStrip();
			ToolStripMenuItem[] toolStripMenuItem = new ToolStripMenuItem[this._toolStripItem.Length];
			for(int i=0; i<this._toolStripItem.Length; i++)
			{
				toolStripMenuItem[i] = new ToolStripMenuItem(this._toolStripItem[i], null,
								new EventHandler(this.menuItem_Click));
			}
			contextMenuStrip.Items.AddRange(toolStripMenuItem);
			return contextMenuStrip;
		}

        /// <summary>
        /// changing the text of the context menu in case of no nodes
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">events</param>
		private void ContextMenuStrip_Opening(object sender, EventArgs e)
		{
			ContextMenuStrip contextMenu = ((ContextMenuStrip) sender);
			CommonTreeNodeForSCD commonTreeNodeForSCD = this;
			if(commonTreeNodeForSCD.Nodes.Count <= 0)
			{
				for(int i = contextMenu.Items.Count - 1; i >= 0; i--)
				{
					if(contextMenu.Items[i].Text == expand || contextMenu.Items[i].Text == collapse)
					{
						contextMenu.Items.RemoveAt(i);
					}
				}
			}
			else
			{
				if(commonTreeNodeForSCD.IsExpanded)
				{
					for(int i = contextMenu.Items.Count - 1; i >= 0; i--)
					{
						if(contextMenu.Items[i].Text == expand)
						{
							contextMenu.Items[i].Enabled = false;
						}
						if(contextMenu.Items[i].Text == collapse)
						{
							contextMenu.Items[i].Enabled = true;
						}
					}	
				}
				else
				{
					for(int i = contextMenu.Items.Count - 1; i >= 0; i--)
					{
						if(contextMenu.Items[i].Text == collapse)
						{
							contextMenu.Items[i].Enabled = false;
						}
						if(contextMenu.Items[i].Text == expand)
						{
							contextMenu.Items[i].Enabled = true;
						}
					}	
				}
			}	
			this.ChangeContextMenuCulture(contextMenu);
		}

		/// <summary>
		/// change the context menu text
		/// </summary>
		/// <param name="contextMenuStrip">context menu</param>
		private void ChangeContextMenuCulture(ContextMenuStrip contextMenuStrip)
		{
  			for(int i = contextMenuStrip.Items.Count - 1; i >= 0; i--)
			{
   				if(contextMenuStrip.Items[i].Text == expand)
					{
                    contextMenuStrip.Items[i].Text = this.GetStringFromResourceFile("TreeNodes_CommonTreeNode_MT_CM_1");
					expand = this.GetStringFromResourceFile("TreeNodes_CommonTreeNode_MT_CM_1");
				}
                   if(contextMenuStrip.Items[i].Text == collapse)
				{
                    contextMenuStrip.Items[i].Text = this.GetStringFromResourceFile("TreeNodes_CommonTreeNode_MT_CM_2");
					collapse = this.GetStringFromResourceFile("TreeNodes_CommonTreeNode_MT_CM_2");
				}	              
			}
		}

        /// <summary>
        /// EventHandler for Menuitem Clicked
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">events</param>
		private void menuItem_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem clickedMenuItem = (ToolStripMenuItem)sender;	
			string expand =  this.GetStringFromResourceFile("TreeNodes_CommonTreeNode_MT_CM_1");
			string collapse =  this.GetStringFromResourceFile("TreeNodes_CommonTreeNode_MT_CM_2");
			CommonTreeNodeForSCD commonTreeNodeForSCD = this;
			if(clickedMenuItem.Text == expand)
			{
				commonTreeNodeForSCD.Expand();
			}
			if(clickedMenuItem.Text == collapse)
			{
				commonTreeNodeForSCD.Collapse(true);	
			}
			if(clickedMenuItem.Text == this.GetStringFromResourceFile("TreeNodes_CommonTreeNode_MT_CM_3"))
			{
				this.InvokePropertyGrid(commonTreeNodeForSCD);
			}
		}

        /// <summary>
        /// To get string from the resource file
        /// </summary>
        /// <param name="id">id</param>
        /// <returns>found string</returns>
		private string GetStringFromResourceFile(string id)
		{
            ResourceManager resourceManager = new ResourceManager("DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeResources-" + LHClass.cul.Name, typeof(CommonTreeNodeForSCD).Assembly);
            string foundString = resourceManager.GetString(id);
            resourceManager.ReleaseAllResources();
			return foundString;
		}

        /// <summary>
        /// To Invoke PropertyGrid for node properties
        /// </summary>
        /// <param name="theNode">node</param>
		private void InvokePropertyGrid(CommonTreeNodeForSCD theNode)
		{
			CommonTreeNodeForSCD commonTreeNodeForSCD = theNode;
			commonTreeNodeForSCD.ContentDockManager = commonTreeNodeForSCD._contentDockManager;
			if(commonTreeNodeForSCD.ContentDockManager == null)
			{
				return;
			}
			DockManager dockManager = commonTreeNodeForSCD.ContentDockManager;
            string propertiesWindow = GetStringFromResourceFile("TreeNodes_CommonTreeNode_MT_CM_3");
			PropertyGrid propertyGrid = null;
			bool found = false;
			Content content = null;
			try
			{
				if(dockManager.ContentWindows.Count > 0)
				{
					foreach (Content doc in dockManager.Contents)
					{
						//Open existing window and populate it with the information
                        if (doc.Text == propertiesWindow)
						{
							foreach (System.Windows.Forms.Control control in doc.Controls)
							{
								if (control.GetType() == typeof(System.Windows.Forms.PropertyGrid) && control != null)
								{
									found = true;
									propertyGrid = (PropertyGrid)control;
									propertyGrid.SelectedObject = commonTreeNodeForSCD._nodeProperties;
									doc.Activate();
									break;
								}
							}
							break;
						}
					}
				}
				if(!found)
				{
					// To create a new Window if Window Properties not open in the main editor
					propertyGrid = new PropertyGrid();
					propertyGrid.Dock = DockStyle.Fill;
					propertyGrid.Size = new System.Drawing.Size(250, 670);
					propertyGrid.SelectedObject = commonTreeNodeForSCD._nodeProperties;
					content = new Content();
                    content.Text = propertiesWindow;
					content.Size = new System.Drawing.Size(250, 670);
					content.Controls.Add(propertyGrid);
					content.Visible = true;
					content.DockManager = dockManager;
					new ContentWindow(content, DockState.DockRight);
				}
			}
			catch(Exception exec)
			{
				this._utility.SCLToolErrorMessage(exec.Message);
			}
		}		
	}
}
