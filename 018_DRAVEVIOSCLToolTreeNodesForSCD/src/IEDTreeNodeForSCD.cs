/*
 * Represents an IED of an SCD file as a tree node that carries sections of the IED as strings,
 * among them data type templates, substation, communication, services and private parts. One
 * export menu item is shared by every IED node through a static field. The one-argument
 * constructor stores that item. Whenever a node's context menu opens, the item is moved into that
 * menu and its text is fetched again for the current culture. The parameterless constructor sets
 * the node type, icon and property object.
 */
namespace DRAVEVIO.SCLTool.TreeNodesForSCD
{
    using System;
    using System.ComponentModel;
    using System.Resources;
    using System.Windows.Forms;
    using DRAVEVIO.SCLTool.Utilities;

    public class IEDTreeNodeForSCD : CommonTreeNodeForSCD
    {
        #region Static Variables
        /// <summary>
        /// Static, so the last item passed to the one-argument constructor serves every node. It
        /// must be set before any IED node's context menu opens, or the Opening handler meets a
        /// null item.
        /// </summary>
        public static ToolStripMenuItem exporttoolstrip;
        #endregion

        #region Private Variables
        /// <summary>
        /// These section strings start empty, and their setters store values as given, null
        /// included.
        /// </summary>
        private System.String _dataTypeTemplates = System.String.Empty;
        private System.String _privateSCD = System.String.Empty;
        private System.String _substationSCD = System.String.Empty;
        private System.String _communicationSCD = System.String.Empty;
        private System.String _privateFBDescription = System.String.Empty;
        private System.String _privateFunctionListDescriptions = System.String.Empty;
        private System.String _privateScalesfortypeconversion = System.String.Empty;
        private System.String _privateScalesfortypeconversion1 = System.String.Empty;
        private System.String _privatePCMCompatibleSection = System.String.Empty;
        private System.String _servicesSCD = System.String.Empty;
        private System.String _servicesAuthentication = System.String.Empty;
        private System.String _importedFileType = System.String.Empty;
        private System.String _iedName = System.String.Empty;
        private DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties.IEDNodeProperties _iedProperties = new DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties.IEDNodeProperties();
        private System.String _otherIEDsSCD = System.String.Empty;
        private System.String _SLDHeader = System.String.Empty;
        #endregion

        #region Variables
        private String _importSCDFile = String.Empty;
        #endregion

        /// <summary>
        /// Does not chain to the parameterless constructor, so it sets no node type, icon,
        /// properties or menu handler; it only records the shared item.
        /// </summary>
        public IEDTreeNodeForSCD(ToolStripMenuItem toolstrip)
        {
            exporttoolstrip = toolstrip;
        }


        public IEDTreeNodeForSCD()
        {
            this.TreeNodeType = TreeNodeTypesSCD.IED;
            this.ImageIndex = 36;
            this.SelectedImageIndex = 36;

            ContextMenuStrip contextMenuStrip = this.ContextMenuStrip;
            // The context menu from the base class is used without a null check, so it has to
            // exist when this constructor runs.
            contextMenuStrip.Opening += new CancelEventHandler(contextMenuStrip_Opening);
            // NodeProperties starts as the IED property object, and setting ImportedFileType to
            // "SCD" points it back to this same object.
            NodeProperties = _iedProperties;
        }

        private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
        {

            ContextMenuStrip cms = (ContextMenuStrip)sender;
            // the one item leaves the menu it was shown in for the menu that opens
            exporttoolstrip.Owner = cms;
            // The text is set at every opening, so a culture change shows the next time the menu
            // opens.
            ChangeCulture(exporttoolstrip);

        }
        private void ChangeCulture(ToolStripMenuItem toolStrip)
        {

            toolStrip.Text = GetStringFromResourceFile("TreeNodes_IEDTreeNode_MT_CM_1");

        }

        private String GetStringFromResourceFile(String id)
        {

            // A new resource manager is built for each call, named with the Name of LHClass.cul,
            // and released before returning; a missing id gives null, which then becomes the item
            // text.
            System.Resources.ResourceManager myResMan = new System.Resources.ResourceManager(("DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeResources-" + LHClass.cul.Name), typeof(IEDTreeNodeForSCD).Assembly);
            String theMessage = myResMan.GetString(id);
            myResMan.ReleaseAllResources();
            return theMessage;
        }







        #region Properties
        public System.String IEDName
        {
            get
            {
                return _iedName;
            }
            set
            {
                _iedName = value;
            }
        }

        public System.String ImportedFileType
        {
            get
            {
                return _importedFileType;
            }
            set
            {
                _importedFileType = value;
                // Only the exact value "SCD" touches NodeProperties, and any other value is only
                // stored.
                if (_importedFileType == "SCD")
                {
                    NodeProperties = _iedProperties;
                }
            }
        }

        public System.String DataTypeTemplates
        {
            get
            {
                return _dataTypeTemplates;
            }
            set
            {
                _dataTypeTemplates = value;
            }
        }

        public System.String PrivateSCD
        {
            get
            {
                return _privateSCD;
            }
            set
            {
                _privateSCD = value;
            }
        }


        public System.String PrivateScalesfortypeconversion
        {
            get
            {
                return _privateScalesfortypeconversion;
            }
            set
            {
                _privateScalesfortypeconversion = value;
            }
        }

        public System.String PrivateScalesfortypeconversion1
        {
            get
            {
                return _privateScalesfortypeconversion1;
            }
            set
            {
                _privateScalesfortypeconversion1 = value;
            }
        }

        public System.String PrivateFBDescription
        {
            get
            {
                return _privateFBDescription;
            }
            set
            {
                _privateFBDescription = value;
            }
        }


        public System.String PrivateFunctionListDescriptions
        {
            get
            {
                return _privateFunctionListDescriptions;
            }
            set
            {
                _privateFunctionListDescriptions = value;
            }
        }


        public System.String PrivatePCMCompatibleSection
        {
            get
            {
                return _privatePCMCompatibleSection;
            }
            set
            {
                _privatePCMCompatibleSection = value;
            }
        }


        public System.String SubstationSCD
        {
            get
            {
                return _substationSCD;
            }
            set
            {
                _substationSCD = value;
            }
        }

        public System.String CommunicationSCD
        {
            get
            {
                return _communicationSCD;
            }
            set
            {
                _communicationSCD = value;
            }
        }

        public String ServicesSCD
        {
            get
            {
                return _servicesSCD;
            }
            set
            {
                _servicesSCD = value;
            }
        }

        public String ServicesAuthentication
        {
            get
            {
                return _servicesAuthentication;
            }
            set
            {
                _servicesAuthentication = value;
            }
        }


        public System.String OtherIEDSCD
        {
            get
            {
                return _otherIEDsSCD;
            }
            set
            {
                _otherIEDsSCD = value;
            }
        }

        public String SLDHeaderInfo
        {
            get { return _SLDHeader; }
            set
            {
                {
                    // Null becomes an empty string and the field starts empty, so SLDHeaderInfo
                    // never returns null.
                    if (value != null)
                        this._SLDHeader = value;
                    else
                        this._SLDHeader = String.Empty;
                }
            }
        }
        #endregion
    }
}
