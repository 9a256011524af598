using System;
using System.Windows.Forms;

namespace DRAVEVIO.SCLTool.TreeNodes
{
    /// <summary>
    /// implements custom tree node for LD element of SCL
    /// </summary>
    public class LDTreeNode : CommonTreeNode
    {
        private LDProperties _ldProperties = new LDProperties();
        private string _ldCID = string.Empty;
        private string[] _toolStripItem = {"LNWizard" };

        /// <summary>
        /// Constructor
        /// </summary>
        public LDTreeNode()
        {
            TreeNodeType = TreeNodeTypes.LD;
            ImageIndex = 22;
            SelectedImageIndex = 22;
            ContextMenuStrip cm = ContextMenuStrip;
            ToolStripMenuItem[] toolStripItems = new ToolStripMenuItem[_toolStripItem.Length];
            for (int i = 0; i < _toolStripItem.Length; i++)
            {
                toolStripItems[i] = new ToolStripMenuItem(_toolStripItem[i], null, new EventHandler(menuItem_Click));
            }
            cm.Items.AddRange(toolStripItems);
            ContextMenuStrip = cm;
            this.ContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(ContextMenuStrip_Opening);
            NodeProperties = _ldProperties;
        }

        public string LDCID
        {
            get { return _ldCID; }
            set { _ldCID = value; }
        }

        /// <summary>
        /// Implements the context menu opening event.
        /// Context menu is dynamically created here.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContextMenuStrip_Opening(object sender, EventArgs e)
        {
            ContextMenuStrip cm = (ContextMenuStrip)sender;
            LDTreeNode selectedNode = this;
            if(selectedNode.Text == "LD0")
            {
                for (int i = cm.Items.Count - 1; i >= 0; i--)
                {
                    if (cm.Items[i].Text == "LNWizard")
                    {
                        cm.Items.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Handle event when any of the context menu item is clicked.
        /// Perform action related to the clicked menu item.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;             
            if (menuItem.Text == "LNWizard")
            {
                LNWizardEvent(this, new EventArgs());
            }
        }

        public void OnLNWizardClick()
        {
            LNWizardEvent(this, new EventArgs());
        }

        public event TreeNodeEventHandler LNWizardEvent;
    }
}
