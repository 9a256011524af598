/*
 * Keeps one DOI element of an SCD file as a tree node, holding its raw XML together with a
 * property object built from the sAddr attribute of its first DAI child. Writing DOISCD parses the
 * XML and passes that sAddr through the sAddr setter. The setter asks a factory for a property
 * object that fits the common data class and, for SPC and DPC, subscribes to that object's change
 * event. Reading DOISCD rebuilds sAddr from the current property object and writes it back into
 * the stored XML. DOType sets the common data class the factory and the event wiring read, so it
 * is to be set before DOISCD.
 */
namespace DRAVEVIO.SCLTool.TreeNodesForSCD
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Resources;
    using System.Windows.Forms;
    using System.Xml;
    using DRAVEVIO.SCLTool.Utilities;
    using DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties;

    public class DOITreeNodeSCD : CommonTreeNodeForSCD
    {
        #region Private Variables
        /// <summary>
        /// Raw XML of the DOI element; the DOISCD getter rewrites it in place with the current
        /// sAddr on every read.
        /// </summary>
        private System.String _doiSCD = System.String.Empty;
        private System.String _doType = System.String.Empty;
        /// <summary>
        /// Comma separated address kept apart from the XML; refreshed from the property object each
        /// time DOISCD is read.
        /// </summary>
        private System.String _sAddr = System.String.Empty;
        private System.String _wYESubType = System.String.Empty;
        private System.String _dELSubType = System.String.Empty;
        private System.String _mVSubType = System.String.Empty;

        private DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties.DPCDOTypeSubType _doiSubType;
        private DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties.ACDDOTypeSubType _doiACDSubType;
        /// <summary>
        /// Base property object whose CommonDataClass DOType sets; NodeProperties starts as this
        /// object and is later replaced by the factory's result, while this field keeps the
        /// original.
        /// </summary>
        private DOIProperties _doiProperties = new DOIProperties();
        /// <summary>
        /// Keys are DO type names, each with an empty value.
        /// </summary>
        private System.Collections.Hashtable _hashTablesSAddr = new System.Collections.Hashtable();

        #endregion

        public DOITreeNodeSCD()
        {
            TreeNodeType = TreeNodeTypesSCD.DOI;

            ContextMenuStrip contextMenuStrip = ContextMenuStrip;
            ContextMenuStrip = contextMenuStrip;
            NodeProperties = _doiProperties;
            ContextMenuStrip.Opening += new CancelEventHandler(ContextMenuStrip_Opening);
            // Hashtable.Add throws on a key already present, so the table is filled once, here in
            // the constructor.
            FillsAddrTable();

        }



        #region Properties
        public System.Collections.Hashtable sAddrTable
        {
            get
            {
                return _hashTablesSAddr;
            }
        }
        public System.String DOISCD
        {
            get
            {
                TreeNodeProperties.DOITypeBuilder doiTypeBuilder = new TreeNodeProperties.DOITypeBuilder();
                // a common data class without a property class keeps the sAddr it was read with
                if (NodeProperties != null)
                {
                    // The address is rebuilt from whatever property object the node shows, using
                    // the class DOType set, and stored straight into the field, so the setter's
                    // factory call and event wiring do not run again.
                    _sAddr = doiTypeBuilder.CreateAddressValue((DOIProperties)NodeProperties, _doiProperties.CommonDataClass);
                }

                System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
                System.String s = _doiSCD;
                // With no stored XML the empty document gives an empty OuterXml, so the getter
                // returns an empty string.
                if (s != "")
                {
                    xmldoc.LoadXml(s);
                    // Only the first DAI element below the DOI is read or written; the XML needs
                    // one for SetAttribute to have a target.
                    XmlElement subNode = (XmlElement)xmldoc.DocumentElement.GetElementsByTagName("DAI").Item(0);
                    subNode.SetAttribute("sAddr", this.sAddr);
                }
                // The getter writes the re-serialized XML back, so every read also updates the
                // stored copy.
                _doiSCD = xmldoc.OuterXml;
                return _doiSCD;
            }
            set
            {
                _doiSCD = value;

                System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
                System.String s = _doiSCD;
                if (s != "")
                {
                    xmldoc.LoadXml(s);
                    XmlElement subNode = (XmlElement)xmldoc.DocumentElement.GetElementsByTagName("DAI").Item(0);

                    // Going through the setter rather than the field makes each load build a fresh
                    // property object; a DAI without sAddr gives an empty string here.
                    sAddr = subNode.GetAttribute("sAddr");

                }
            }
        }

        /// <summary>
        /// To get the saddr attribute of the DAI child element
        /// </summary>
        public System.String sAddr
        {
            get
            {
                return _sAddr;
            }
            set
            {
                _sAddr = value;
                TreeNodeProperties.DOI_Properties_Factory lFactory = new TreeNodeProperties.DOI_Properties_Factory();
                // When the check fails, NodeProperties stays as it was and no handler is added.
                if (VerifyParametersForDPC())
                {
                    NodeProperties = lFactory.GetTypeOfDOIProperty(_doiProperties.CommonDataClass, _doiSubType, _doiACDSubType, _sAddr, _doiProperties, _wYESubType);
                    // The wiring runs after the assignment because it casts the new
                    // NodeProperties.
                    SetDPCandSPCPropertyChangeEvent(_doiProperties.CommonDataClass);
                }

            }
        }


        /// <summary>
        /// Blocks one case only: an empty address on a DPC object whose subtype text is empty,
        /// where the user is told and false is returned. Every other input passes.
        /// </summary>
        private bool VerifyParametersForDPC()
        {
            if (_sAddr == null || _sAddr == "" || _sAddr == string.Empty)
            {
                if (_doiProperties.CommonDataClass == "DPC")
                {
                    if (_doiSubType.ToString() == null || _doiSubType.ToString() == "" || _doiSubType.ToString() == string.Empty)
                    { MessageBox.Show("Please define the sub type for DPC"); return false; }
                }
            }
            return true;
        }

        public DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties.ACDDOTypeSubType ACDSubType
        {
            get
            {
                return _doiACDSubType;
            }
            set
            {
                _doiACDSubType = value;
            }
        }

        /// <summary>
        /// Sets the subType attribute of DPC DOI
        /// </summary>
        public DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties.DPCDOTypeSubType DPCSubType
        {
            get
            {
                return _doiSubType;

            }
            set
            {
                _doiSubType = value;
            }
        }

       

        #endregion

        private void SetDPCandSPCPropertyChangeEvent(System.String theCommonDataClass)
        {
            // Each call adds a handler. The cast needs the factory to have returned an SPC or DPC
            // base object for those classes, and other classes get no handler.
            if (theCommonDataClass == TreeNodeIconNamesSCD.SPC.ToString())
            {
                ((DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties.SPCBaseDOIProperties)NodeProperties).SPCPropertyChangeEvent += new DOIPropertyEventHandler(DOITreeNode_SPCandDPCPropertyChangeEvent);
            }
            else if (theCommonDataClass == TreeNodeIconNamesSCD.DPC.ToString())
            {
                ((DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties.DPCBaseDOIProperties)NodeProperties).DPCPropertyChangeEvent += new DOIPropertyEventHandler(DOITreeNode_SPCandDPCPropertyChangeEvent);
            }
        }

        private void DOITreeNode_SPCandDPCPropertyChangeEvent(DOIProperties currentProperty, EventArgs myArgs)
        {
            NodeProperties = null;


            // The property object sent by the event becomes the node's properties.
            NodeProperties = currentProperty;
            // Selection moves to a neighbour first (parent, then previous, next, next visible), so
            // setting it back to this node is a real change of selection. The node must be in a
            // tree view.
            if (Parent != null)
            {
                TreeView.SelectedNode = Parent;
            }
            else if (PrevNode != null)
            {
                TreeView.SelectedNode = PrevNode;
            }
            else if (NextNode != null)
            {
                TreeView.SelectedNode = NextNode;
            }
            else if (NextVisibleNode != null)
            {
                TreeView.SelectedNode = NextVisibleNode;
            }
            TreeView.SelectedNode = this;

            // The new object is a different instance, so its event is subscribed again for later
            // changes.
            SetDPCandSPCPropertyChangeEvent(((DOIProperties)NodeProperties).CommonDataClass);
        }

        public System.String WYESubType
        {
            get
            {
                return _wYESubType;
            }
            set
            {
                _wYESubType = value;
            }

        }

        public System.String DELSubType
        {
            get
            {
                return _dELSubType;
            }
            set
            {
                _dELSubType = value;
            }

        }

        public System.String MVSubType
        {
            get
            {
                return _mVSubType;
            }
            set
            {
                _mVSubType = value;
            }

        }

        public System.String DOType
        {
            get
            {
                return _doType;
            }
            set
            {

                _doType = value;
                // A null value makes Equals throw inside the try, and the empty catch leaves class
                // and icon unchanged.
                try
                {
                    // Both spellings map to RSS and leave the icon as it is.
                    if (_doType.Equals("RSS_priv") || _doType.Equals("RSS"))
                    {
                        _doiProperties.CommonDataClass = "RSS";
                    }
                    else

                        for (int i = 0; i < IconNameListSCD.NameList.Length; i++)
                        {
                            // The first list name that starts the type wins, and its position
                            // doubles as the image index. For example, "SPC_control" takes "SPC"
                            // if that is the first prefix found. With no match, class and icon are
                            // unchanged.
                            if (_doType.IndexOf(IconNameListSCD.NameList[i]) == 0)
                            {
                                _doiProperties.CommonDataClass = IconNameListSCD.NameList[i];
                                ImageIndex = i;
                                SelectedImageIndex = i;
                                break;
                            }


                        }
                }
                catch
                {
                    // ignore
                }
            }
        }

        private String GetStringFromResourceFile(String id)
        {

            // A new manager is made for each lookup, named with the Name of LHClass.cul, and
            // released before returning; GetString gives null for an id the resources lack.
            System.Resources.ResourceManager myResMan = new System.Resources.ResourceManager(("DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeResources-" + LHClass.cul.Name), typeof(DOITreeNodeSCD).Assembly);
            String theMessage = myResMan.GetString(id);
            myResMan.ReleaseAllResources();
            return theMessage;
        }

        private void FillsAddrTable()
        {
            // Seventeen DO type names are added, each with an empty value.
            _hashTablesSAddr.Add("ACD_phase", "");
            _hashTablesSAddr.Add("ACT_simple", "");
            _hashTablesSAddr.Add("CMV_simple", "");
            _hashTablesSAddr.Add("DEL_simple", "");
            _hashTablesSAddr.Add("DPL", "");
            _hashTablesSAddr.Add("INC_control_int", "");
            _hashTablesSAddr.Add("INC_control_int_cdcns", "");
            _hashTablesSAddr.Add("INC_simple_enum", "");
            _hashTablesSAddr.Add("INC_simple_enum_cdcns", "");
            _hashTablesSAddr.Add("INS_beh_enum", "");
            _hashTablesSAddr.Add("INS_int", "");
            _hashTablesSAddr.Add("LPL_lnn0", "");
            _hashTablesSAddr.Add("MV_simple", "");
            _hashTablesSAddr.Add("SPC_control", "");
            _hashTablesSAddr.Add("SPS", "");
            _hashTablesSAddr.Add("WYE_simple", "");
            _hashTablesSAddr.Add("RSS", "");


        }


        private void ContextMenuStrip_Opening(object sender, EventArgs e)
        {
            ContextMenuStrip cms = (ContextMenuStrip)sender;
        }


    }
}
