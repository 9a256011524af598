/*
 * Tree node for a report control block client. The constructor creates its RCBClientProperties,
 * sets the node type and icon, hooks the context menu's Opening event and publishes the properties
 * object through NodeProperties.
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
	/// Summary description for RCBClientTreeNodeSCD.
	/// </summary>
	public class RCBClientTreeNodeSCD : CommonTreeNodeForSCD
	{
		private RCBClientProperties _rcbClientProperties;

		public RCBClientTreeNodeSCD()
		{
			// Built first so that NodeProperties receives an object rather than null at the end of
			// the constructor.
			this._rcbClientProperties = new RCBClientProperties();
			TreeNodeType = TreeNodeTypesSCD.RCBClient;
			ImageIndex = 27;
			SelectedImageIndex = 27;
			ContextMenuStrip csmenu = ContextMenuStrip;
			ContextMenuStrip = csmenu;
			ContextMenuStrip.Opening += new CancelEventHandler(ContextMenuStrip_Opening);
			NodeProperties = this._rcbClientProperties;
		}
	
		private string GetStringFromResourceFile(string id)
		{
			// Looks the id up in the culture-specific resource set named after LHClass.cul,
			// releasing the manager after each lookup.
			ResourceManager resManager = new ResourceManager("DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeResources-" + LHClass.cul.Name, typeof(RCBClientTreeNodeSCD).Assembly);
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
