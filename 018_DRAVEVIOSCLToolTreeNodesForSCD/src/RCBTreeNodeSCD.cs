/*
 * Tree node for a report control block. It sets its type and icon, hooks the context menu, exposes
 * an RCBProperties object through NodeProperties and forwards rptID to that object's ReportID.
 */
using System;
using WeifenLuo.WinFormsUI;
using System.Windows.Forms;
using DRAVEVIO.SCLTool.Utilities;
using System.ComponentModel;

namespace DRAVEVIO.SCLTool.TreeNodesForSCD
{
	/// <summary>
	/// Summary description for RCBTreeNodeSCD.
	/// </summary>
	public class RCBTreeNodeSCD : CommonTreeNodeForSCD
	{
		private string _reportControlBlockSCL = string.Empty;
		private RCBProperties _rcbdProperties = new RCBProperties();

		public RCBTreeNodeSCD()
		{
			TreeNodeType = TreeNodeTypesSCD.RCB;
			ImageIndex = 26;
			SelectedImageIndex = 26;
			ContextMenuStrip csmenu = ContextMenuStrip;
			ContextMenuStrip = csmenu;
			ContextMenuStrip.Opening += new CancelEventHandler(ContextMenuStrip_Opening);
			NodeProperties = this._rcbdProperties;
		}

		/// <summary>
		/// Stored on the node itself, not in the RCBProperties object handed to NodeProperties.
		/// </summary>
		public string ReportControlBlockSCL
		{
			get
			{
				return _reportControlBlockSCL;
			}
			set
			{
				_reportControlBlockSCL = value;
			}
		}

		public string rptID
		{
			get
			{
				return _rcbdProperties.ReportID;
			}
			set
			{
				_rcbdProperties.ReportID = value;
			}
		}

		private void ContextMenuStrip_Opening(object sender, System.EventArgs e)
		{
			ContextMenuStrip mn = (ContextMenuStrip)sender;
		}
	}
}
