using System;
using System.Resources;
using WeifenLuo.WinFormsUI;
using System.Windows.Forms;
using DRAVEVIO.SCLTool.Utilities;
using System.ComponentModel;

namespace DRAVEVIO.SCLTool.TreeNodes
{
	/// <summary>
	/// Tree node of a report client (ClientLN) of a report control block.
	/// </summary>
	public class RCBClientTreeNode : CommonTreeNode
	{
		private RCBClientProperties _rcbClientProperties;

		public RCBClientTreeNode()
		{
			this._rcbClientProperties = new RCBClientProperties();
			TreeNodeType = TreeNodeTypes.RCBClient;
			ImageIndex = 27;
			SelectedImageIndex = 27;
			ContextMenuStrip csmenu = ContextMenuStrip;
			ContextMenuStrip = csmenu;
			ContextMenuStrip.Opening += new CancelEventHandler(ContextMenuStrip_Opening);
			NodeProperties = this._rcbClientProperties;
			this._rcbClientProperties.clientNameChanged += new RCBClientProperties.ClientNameChanged(RCBClientTreeNode_ClientNameChanged);
		}

		/// <summary>
		/// Shows the client IED chosen in the property grid as the node's name.
		/// </summary>
		private void RCBClientTreeNode_ClientNameChanged(string newClientName)
		{
			Text = newClientName;
			Caption = newClientName;
		}
	
		private string GetStringFromResourceFile(string id)
		{
			ResourceManager resManager = new ResourceManager("DRAVEVIO.SCLTool.TreeNodes.TreeNodeResources-" + LHClass.cul.Name, typeof(RCBClientTreeNode).Assembly);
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
