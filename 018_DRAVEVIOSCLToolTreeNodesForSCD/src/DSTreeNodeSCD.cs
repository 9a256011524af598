using System.Text;
using System.Windows.Forms;
using DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties;
using DRAVEVIO.SCLTool.Utilities;
using System.Resources;

namespace DRAVEVIO.SCLTool.TreeNodesForSCD 
{
    /// <summary>
    /// To Display the DataSet Node
    /// </summary>
	public class DSTreeNodeSCD : CommonTreeNodeForSCD 
	{
        /// <summary>
        /// Scl for the DataSet
        /// </summary>
        private string _dataSetSCL = string.Empty;

        /// <summary>
        /// Dataset properties
        /// </summary>
		private DSProperties _dsProperties = new DSProperties();

        /// <summary>
        /// constructor
        /// </summary>
 		public DSTreeNodeSCD() : base() 
		{
			TreeNodeType = TreeNodeTypesSCD.DS;
			ImageIndex = 13;
			SelectedImageIndex = 13;
			ContextMenuStrip contextMenuStrip = this.ContextMenuStrip;
			this.ContextMenuStrip = contextMenuStrip;
			NodeProperties = this._dsProperties;
		}

        /// <summary>
        /// Scl for the DataSet
        /// </summary>
        public string DataSetSCL
        {
			get
			{
				return this._dataSetSCL;
			}
			set
			{
				this._dataSetSCL = value;
			}
		}

        /// <summary>
        /// To Get string from the ResourceFile
        /// </summary>
        /// <param name="id">id</param>
        /// <returns>found string</returns>
		private string GetStringFromResourceFile(string id)
		{
			ResourceManager resourceManager = new ResourceManager("DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeResources-" + LHClass.cul.Name, typeof(DSTreeNodeSCD).Assembly);
			string foundString = resourceManager.GetString(id);
			resourceManager.ReleaseAllResources();
			return foundString;
		}
	}
}
