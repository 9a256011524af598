/*
 * Tree node for a logical node in the SCD tree. The constructor sets the node type and icon, hooks
 * the context menu's Opening event and hands its LNProperties object to NodeProperties.
 * Description, Inst, Prefix and LNClass read and write straight through to that object, while
 * LNType and ID are kept on the node itself.
 */
using System;
using System.Resources;
using WeifenLuo.WinFormsUI;
using System.Windows.Forms;
using DRAVEVIO.SCLTool.Utilities;
using System.ComponentModel;

namespace DRAVEVIO.SCLTool.TreeNodesForSCD
{
	/// <summary>
	/// Summary description for LNTreeNodeSCD.
	/// </summary>
	public class LNTreeNodeSCD : CommonTreeNodeForSCD
	{
		private string _lnType = string.Empty;
		private string _id = string.Empty;
		/// <summary>
		/// Created at field initialization, so it already exists when the constructor assigns it to
		/// NodeProperties.
		/// </summary>
		private LNProperties _lnProperties = new LNProperties();

		// Creating the tree node and binding values to the properties
		public LNTreeNodeSCD()
		{
			TreeNodeType = TreeNodeTypesSCD.LN;
			ImageIndex = 23;
			SelectedImageIndex = 23;
			ContextMenuStrip csmenu = ContextMenuStrip;
			ContextMenuStrip = csmenu;
			// The menu must already be in place, since a null ContextMenuStrip would throw on this
			// subscription.
			ContextMenuStrip.Opening += new CancelEventHandler(ContextMenuStrip_Opening);
			NodeProperties = this._lnProperties;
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

		private string GetStringFromResourceFile(string id)
		{
			// A new ResourceManager is built on every call, with its base name ending in the Name
			// of LHClass.cul, and it is released before the string is returned.
			ResourceManager resManager = new ResourceManager("DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeResources-" + LHClass.cul.Name, typeof(LNTreeNodeSCD).Assembly);
			string msg = resManager.GetString(id);
			resManager.ReleaseAllResources();
			return msg;
		}

		private void ContextMenuStrip_Opening(object sender, System.EventArgs e)
		{
			ContextMenuStrip mn = (ContextMenuStrip)sender;
		}
	}
}
