namespace DRAVEVIO.SCLTool.TreeNodesForSCD
{
    /// <summary>
    /// To Display the Logical Device Node of an imported SCD
    /// </summary>
    public class LDTreeNodeSCD : CommonTreeNodeForSCD
    {
        /// <summary>
        /// Scl of the LDevice without its DOIs, DataSets and control blocks
        /// </summary>
        private string _ldCID = string.Empty;

        /// <summary>
        /// constructor
        /// </summary>
        public LDTreeNodeSCD()
        {
            TreeNodeType = TreeNodeTypesSCD.LD;
            ImageIndex = (int)TreeNodeIconNamesSCD.LD;
            SelectedImageIndex = (int)TreeNodeIconNamesSCD.LD;
        }

        /// <summary>
        /// Scl of the LDevice without its DOIs, DataSets and control blocks
        /// </summary>
        public string LDCID
        {
            get
            {
                return this._ldCID;
            }
            set
            {
                this._ldCID = value;
            }
        }
    }
}
