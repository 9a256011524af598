using DRAVEVIO.SCLTool.TreeNodes;
using System.Windows.Forms;
using System.Xml;

namespace DRAVEVIO.SCLTool.DongleCIDImport
{
    public partial class DongleCIDImport
    {
        #region "Create Tree Nodes Methods"
        /// <summary>
        /// Creates the DataSet node under its LN: the FCDAs that name a DO or an LN are
        /// expanded into one FCDA per data attribute, and the DataSet editor is hooked.
        /// </summary>
        /// <param name="dataSet">DataSet element of the CID</param>
        /// <param name="parentLN">node under which the DataSet node is added</param>
        private void CreateDataSet(XmlNode dataSet, TreeNode parentLN)
        {
            XmlElement xDataSet = (XmlElement)dataSet;
            DSTreeNode dsNode = new DSTreeNode();
            dsNode.Text = xDataSet.GetAttribute("name");
            dsNode.Caption = xDataSet.GetAttribute("name");
            dsNode.ContentDockManager = base.DockManager;
            dsNode.DataSetSCL = ConvertFcDoDataToFcDaData(xDataSet).OuterXml;
            dsNode.DataSetEditorEvent += new TreeNodeEventHandler(nsoDataSet_DataSetEditorEvent);
            parentLN.Nodes.Add(dsNode);
        }
        #endregion
    }
}
