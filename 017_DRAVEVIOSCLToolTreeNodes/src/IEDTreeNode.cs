using System.Windows.Forms;
using System.ComponentModel;

using DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties;


namespace DRAVEVIO.SCLTool.TreeNodes
{
    /// <summary>
    /// This class is inherited from the CommonTreeNode and stores IED object specific attributes 
    /// which needs to be displayed on the inividual node property grid control in IED virtualizer. Also has the 
    /// attibutes for storing the other SCL parts which needs to be used while exporting the SCL
    /// </summary>
    public class IEDTreeNode : CommonTreeNode
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public IEDTreeNode()
        {
            TreeNodeType = TreeNodeTypes.IED;
            ImageIndex = 36;
            SelectedImageIndex = 36;
            NodeProperties = _iedProperties;

        }

        #endregion

        #region Public Attributes

        /// <summary>
        /// To Specify the node name
        /// </summary>
        public string IEDName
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

        /// <summary>
        /// To specify the ImportedType of the Node
        /// </summary>
        public string ImportedFileType
        {
            get
            {
                return _importedFileType;
            }
            set
            {
                _importedFileType = value;
                if (_importedFileType == "CID")
                {
                    NodeProperties = _iedProperties;
                }
            }
        }


        /// <summary>
        /// To specify the DataTypeTemplates
        /// </summary>
        [Browsable(false)]
        public string DataTypeTemplates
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
        /// <summary>
        /// To specify the PrivateSCL data of the IED which is not displayed by virtualizer but required while adding new attributes
        /// </summary>
        public string PrivateSCL
        {
            get
            {
                return _privateSCL;
            }

            set
            {
                _privateSCL = value;
            }
        }

        public string PrivateScalesfortypeconversion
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

        public string PrivateScalesfortypeconversion1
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

        /// <summary>
        /// To specify the Fb Descrptions stored.
        /// </summary>
        public string PrivateFBDescription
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

        public string PrivateFunctionListDescriptions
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

        /// <summary>
        /// Other Private SCL that not need to be modified where IED Name is not considered. In upgradation
        /// reused as is to Exported File
        /// </summary>
        public string PrivatePCMCompatibleSection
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

        /// <summary>
        /// To specify the SubstationSCL data of the IED which is not displayed by virtualizer but required while adding new attributes
        /// </summary>
        public string SubstationSCL
        {
            get
            {
                return _substationSCL;
            }

            set
            {
                _substationSCL = value;
            }



        }
        /// <summary>
        /// To specify the ComunicationSCL data of the IED which is not displayed by virtualizer but required while adding new attributes
        /// </summary>
        public string CommunicationSCL
        {
            get
            {
                return _communicationSCL;
            }

            set
            {
                _communicationSCL = value;
            }



        }
        /// <summary>
        /// To specify the ServicesSCL data of the IED which is not displayed by virtualizer but required while adding new attributes
        /// </summary>
        public string ServicesSCL
        {
            get
            {
                return _servicesSCL;
            }

            set
            {
                _servicesSCL = value;
            }
        }


        /// <summary>
        /// To specify the ServicesAuthentication data of the IED which is not displayed by virtualizer but required while adding new attributes
        /// </summary>
        public string ServicesAuthentication
        {
            get
            {
                return _servicesAuthentication ;
            }

            set
            {
                _servicesAuthentication = value;
            }
        }

        /// <summary>
        /// other IEDs data in the project to be reused during export
        /// </summary>
        public string OtherIEDSCL
        {
            get
            {
                return _otherIEDsSCL;
            }

            set
            {
                _otherIEDsSCL = value;
            }
        }

        public string SLDHeaderInfo
        {
            get
            {
                return _SLDHeader;
            }

            set
            {
                if (value != null)
                {
                    _SLDHeader = value;
                }
                else
                {
                    _SLDHeader = string.Empty;
                }
            }
        }

        #endregion

        #region Private Attributes

        string _dataTypeTemplates = string.Empty;

        string _privateSCL = string.Empty;
        string _substationSCL = string.Empty;
        string _communicationSCL = string.Empty;
        string _privateFBDescription = string.Empty;
        string _privateFunctionListDescriptions =string.Empty;
        string _privateScalesfortypeconversion = string.Empty;
        string _privateScalesfortypeconversion1 = string.Empty;
        string _privatePCMCompatibleSection = string.Empty;

        string _servicesSCL = string.Empty;
        string _servicesAuthentication =string.Empty;
        string _importedFileType=string.Empty;
        string _iedName=string.Empty;
        IEDProperties _iedProperties = new IEDProperties();
        string _otherIEDsSCL = string.Empty;
        string _SLDHeader = string.Empty;




        #endregion


    }
}
