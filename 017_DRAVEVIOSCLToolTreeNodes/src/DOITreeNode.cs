/*
 * Tree node for one data object instance, holding its SCL fragment, its short address and a
 * properties object shown for editing. Assigning DOISCL parses the first DAI element and passes
 * its sAddr through the sAddr setter. That setter asks DOI_Properties_Factory for a properties
 * object matching the common data class and subtypes, so DOType and the subtype properties must be
 * set before DOISCL for that object to match. Reading DOISCL works the other way: it takes the
 * address from the current properties and writes it back into the DAI. The context menu either
 * opens an editor through DOIEditorEvent or deletes the node together with its entries in the
 * IED's data type templates and LLN0 data sets.
 */
using System;
using System.Collections;
using System.Xml;
using System.Windows.Forms;
using DRAVEVIO.SCLTool.Utilities;
using DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties;
using System.Resources;

namespace DRAVEVIO.SCLTool.TreeNodes
{
// Summary description for DOITreeNode.

    public class DOITreeNode : CommonTreeNode
    {
       	/// <summary>
       	/// Backing delegate for DOIEditorEvent; it stays null until a handler is added through that
       	/// event.
       	/// </summary>
       	private event TreeNodeEventHandler _doiEditorHandler;
        public event TreeNodeEventHandler DOIEditorEvent
        {
            add { _doiEditorHandler += value; }
            remove { _doiEditorHandler -= value; }
        }
        /// <summary>
        /// Raw SCL text of the instance; an empty string means no XML has been assigned, and both
        /// DOISCL accessors skip parsing in that case.
        /// </summary>
        private string _doiSCL = string.Empty;
        private string _doType = string.Empty;
        /// <summary>
        /// Passed to the properties factory in the sAddr setter and checked by
        /// VerifyParametersForDPC when the class is DPC.
        /// </summary>
        private DPCDOTypeSubType _doiSubType;
        private ACDDOTypeSubType _doiACDSubType;
      	/// <summary>
      	/// Current short address, taken from the DAI sAddr attribute when SCL is assigned and
      	/// refreshed from the properties each time DOISCL is read.
      	/// </summary>
      	private string _sAddr = string.Empty;
        /// <summary>
        /// Of the three subtype strings, only this one reaches the properties factory; the DEL and
        /// MV subtypes are only stored and returned by this class.
        /// </summary>
        private string _wYESubType = string.Empty;
        private string _dELSubType = string.Empty;
        private string _mVSubType = string.Empty;

        /// <summary>
        /// Base properties object: DOType writes its CommonDataClass, and the factory receives it
        /// to build the specialised object that replaces NodeProperties.
        /// </summary>
        private DOIProperties _doiProperties = new DOIProperties();
        private Hashtable _hashTablesSAddr = new Hashtable();
        /// <summary>
        /// Localised label of the delete menu item; items are found by comparing their text with
        /// it, so it must match what the menu currently shows.
        /// </summary>
        private string _delete=string.Empty;
        private string[] _toolStripItem;
        public DOITreeNode()
        {
            TreeNodeType = TreeNodeTypes.DOI;
            #region Context Menu Item Implementation

            _delete = GetStringFromResourceFile("TreeNodes_DOITreeNode_MT_CM_1");
            
            // The editor entry keeps a fixed label while the delete entry is localised;
            // menuItem_Click tells them apart only by text, so the two labels must stay distinct.
            _toolStripItem = new string[] { 
						"DOIEditor" ,
			            _delete
			       };
            // Items are appended to the node's existing strip, which must therefore already exist
            // when this constructor runs.
            ContextMenuStrip contextMenuStrip = ContextMenuStrip;
            ToolStripMenuItem[] contextMenuItems = new ToolStripMenuItem[_toolStripItem.Length];
            for (int index = 0; index < _toolStripItem.Length; index++)
            {
                contextMenuItems[index] = new ToolStripMenuItem(_toolStripItem[index], null, new EventHandler(menuItem_Click));
            }
            contextMenuStrip.Items.AddRange(contextMenuItems);
            ContextMenuStrip = contextMenuStrip;
            #endregion

            // Until sAddr is assigned and accepted, the node shows these plain base properties.
            NodeProperties = _doiProperties;

            // The Opening handler trims and relabels the menu before each display.
            ContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(ContextMenuStrip_Opening);
            FillsAddrTable();
        }

        #region privatedPart
        /// <summary>
        /// Called by SPC and DPC properties objects with a replacement properties object.
        /// NodeProperties is set to it, then selection moves to the first existing neighbour
        /// (parent, previous, next or next visible) and back to this node, so the tree view raises
        /// its selection change again for this node and whatever is bound to the selection picks up
        /// the new object. Finally the handler is attached to the new object, because the earlier
        /// subscription belonged to the object just replaced.
        /// </summary>
        private void DOITreeNode_SPCandDPCPropertyChangeEvent(DOIProperties currentProperty, System.EventArgs myArgs)
        {
           
            NodeProperties = null;
            NodeProperties = currentProperty;
			if (Parent != null)
			{
				this.TreeView.SelectedNode = this.Parent;
			}
			else if (this.PrevNode != null)
			{
				this.TreeView.SelectedNode = this.PrevNode;
			}
			else if (this.NextNode != null)
			{
				this.TreeView.SelectedNode = this.NextNode;
			}
			else if (this.NextVisibleNode != null)
			{
				this.TreeView.SelectedNode = this.NextVisibleNode;
			}
			// If this node was already selected and no neighbour exists, this assignment does not
			// raise a new selection change.
			this.TreeView.SelectedNode = this;

            SetDPCandSPCPropertyChangeEvent(((DOIProperties)this.NodeProperties).CommonDataClass);
        }
        /// <summary>
        /// Invokes the delegate directly, so a handler must already be attached through
        /// DOIEditorEvent.
        /// </summary>
        public void OnDOIEditorClick()
        {
            _doiEditorHandler(this, new EventArgs());
        }


		/// <summary>
		/// Each call builds a ResourceManager for the culture in LHClass.cul, looks up id and
		/// releases the loaded resources, so the text follows the current culture at the cost of
		/// reloading; GetString gives null when the id is not found.
		/// </summary>
		private string GetStringFromResourceFile(string id)
		{
			ResourceManager rm = new ResourceManager("DRAVEVIO.SCLTool.TreeNodes.TreeNodeResources-" + LHClass.cul.Name, typeof(DOITreeNode).Assembly);
			string returnString = rm.GetString(id);
			rm.ReleaseAllResources();
			return returnString;
		}

        /// <summary>
        /// Registers 17 data type names with empty address values; Hashtable.Add throws on a
        /// duplicate key, so each name may appear only once and this must run only once per node.
        /// </summary>
        private void FillsAddrTable()
        {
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

        #endregion

        #region XML

        public string DOISCL
        {
            // Reading refreshes _sAddr from the properties: the MODBUS address when they are
            // MODBUS mapped, otherwise ShortAddress, whose first comma field goes to
            // DOITypeBuilder.CheckEvent. _sAddr is written directly, bypassing the sAddr setter,
            // so a read never builds a new properties object.
            get
            {

                if (this.NodeProperties != null)
                {
                    if (((DOIProperties)this.NodeProperties).IsMODBUSMapped)
                        _sAddr = ((DOIProperties)this.NodeProperties).ShortAddressMODBUS;
                    else
                    {
                        DOITypeBuilder aBuilder = new DOITypeBuilder();
                        _sAddr = ((DOIProperties)this.NodeProperties).ShortAddress;
                        string[] dataAttribs = _sAddr.Split(',');
                        aBuilder.CheckEvent(_sAddr, (dataAttribs[0]).ToString(), ((DOIProperties)this.NodeProperties));

                    }
                }
                XmlDocument aCLDoc = new XmlDocument();
                string aCLString = _doiSCL;
                // The refreshed address goes into the sAddr attribute of the first DAI element,
                // and the serialised document becomes the new stored text; with no stored SCL the
                // empty document serialises back to an empty string.
                if (aCLString != "")
                {
                    aCLDoc.LoadXml(aCLString);
                    ((XmlElement)aCLDoc.DocumentElement.GetElementsByTagName("DAI").Item(0)).SetAttribute("sAddr", this.sAddr);

                }
                _doiSCL = aCLDoc.OuterXml;
                return _doiSCL;
            }
            set
            {
                // The text is stored first so the getter can reuse it even if parsing below fails.
                _doiSCL = value;
               
                XmlDocument tmp = new XmlDocument();
                string aStringLDoc = _doiSCL;
                if (aStringLDoc != "")
                {
                    tmp.LoadXml(aStringLDoc);
                    // Non-empty text must be well-formed XML containing at least one DAI element,
                    // otherwise LoadXml or the attribute access throws.
                    XmlElement daiNode = (XmlElement)tmp.DocumentElement.GetElementsByTagName("DAI").Item(0);
                    // Assigning through the sAddr property rather than the field rebuilds
                    // NodeProperties for the loaded address.
                    sAddr = daiNode.GetAttribute("sAddr");
                   
                    // GetAttribute returns an empty string for a missing attribute, so
                    // ChildDescription is replaced only by a present, non-empty desc.
                    if (daiNode.GetAttribute("desc") != "" && daiNode.GetAttribute("desc") != null)
                        ChildDescription = daiNode.GetAttribute("desc");
                }
            }
        }
        #endregion

		public string sAddr
        {
			get { return this._sAddr; }
            // The value is always stored. Then, unless VerifyParametersForDPC rejects it,
            // NodeProperties is replaced by the factory's object for the current class, DPC and
            // ACD subtypes, address and WYE subtype, and the SPC/DPC change handler is attached to
            // that object.
            set
            {
                _sAddr = value;
                DOI_Properties_Factory doiProperties = new DOI_Properties_Factory();
                if(VerifyParametersForDPC())
                {
                    NodeProperties = doiProperties.GetTypeOfDOIProperty(_doiProperties.CommonDataClass, _doiSubType, _doiACDSubType, _sAddr, _doiProperties, _wYESubType);
                    // SetDPCandSPCPropertyChangeEvent casts NodeProperties, so for SPC and DPC the
                    // factory must return an SPCBaseDOIProperties or DPCBaseDOIProperties
                    // respectively.
                    this.SetDPCandSPCPropertyChangeEvent(_doiProperties.CommonDataClass);
                }
               
              
            }
        }

		public ACDDOTypeSubType ACDSubType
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
		
        public DPCDOTypeSubType DPCSubType
        {
            get
            {
                return _doiSubType;
            }
            set
            {
                _doiSubType=value;
            }
        }

        public string WYESubType
        {
            get { return _wYESubType; }
            set { _wYESubType = value; }
        }

        public string DELSubType
        {
            get { return _dELSubType; }
            set { _dELSubType = value; }
        }
        
        public string MVSubType 
        {
            get { return _mVSubType; }
            set { _mVSubType = value; }
        }
        
        public System.Collections.Hashtable sAddrTable
        {
            // Returns the node's own table, not a copy, so changes made by callers affect this
            // node.
            get { return _hashTablesSAddr; }
        }
		
		public string DOType
        {
         
            get { return this._doType; }
            // Derives the common data class from the type id. RSS and RSS_priv map straight to RSS
            // without changing the icon. Any other id takes the first NameList entry it starts
            // with, and that entry's index becomes both icon indices; if an entry "SPC" sat at
            // index 5, then "SPC_control" would give class SPC and icon 5. Ids that match no entry
            // leave the class and icons unchanged, and any exception is swallowed.
            set
            {
				_doType = value;
				try
				{
					if (_doType.Equals("RSS_priv") || _doType.Equals("RSS"))
					{
						_doiProperties.CommonDataClass = "RSS";
					}
					else
					{
						for (int i = 0; i < IconNameList.NameList.Length; i++)
						{
							// IndexOf equal to 0 is a prefix test, so when one entry is a prefix
							// of another, list order decides which one wins.
							if (_doType.IndexOf(IconNameList.NameList[i]) == 0)
							{
								_doiProperties.CommonDataClass = IconNameList.NameList[i];
								this.ImageIndex = i;
								this.SelectedImageIndex = i;
								break;
							}
						}
					}
				}
				catch
				{
				}
				

            }
        }
		
        #region contexMenuEVentHandler
        private void ContextMenuStrip_Opening(object sender, System.EventArgs e)
        {
            ContextMenuStrip cmStrip = (ContextMenuStrip)sender;

            // The delete entry is dropped when the grandparent is titled LD0 or the parent LN
            // class is not GGIO; Parent must be an LNTreeNode that has its own parent.
            if (this.Parent.Parent.Text == "LD0" || ((LNTreeNode)Parent).LNClass != "GGIO") // Do not offer to delete if the parent's LN is not GGIO or the parent's LD is LD0.
            {
                // The removal changes the strip itself, so the entry stays gone on later openings;
                // the loop stops after the first match.
                for (int i = cmStrip.Items.Count - 1; i >= 0; i--)
                {
                    if (cmStrip.Items[i].Text == _delete)
                    {
                        cmStrip.Items.RemoveAt(i);
                        break;
                    }
                }

            }

            this.ChangeContextMenuCulture(cmStrip);
        }

        /// <summary>
        /// Relabels the delete entry for the current culture and updates _delete to match, so later
        /// text comparisons in the Opening handler still find it after a culture change.
        /// </summary>
        private void ChangeContextMenuCulture(ContextMenuStrip contextMenuStrip)
        {
            for (int i = contextMenuStrip.Items.Count - 1; i >= 0; i--)
            {
                if (contextMenuStrip.Items[i].Text == _delete)
                {
                    contextMenuStrip.Items[i].Text = GetStringFromResourceFile("TreeNodes_DOITreeNode_MT_CM_1");
                    _delete = GetStringFromResourceFile("TreeNodes_DOITreeNode_MT_CM_1");
                }
            }
        }

        private void menuItem_Click(object sender, System.EventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            // The delete label is fetched fresh, so a click matches the current culture's text.
            string deleteString = GetStringFromResourceFile("TreeNodes_DOITreeNode_MT_CM_1");

            if (menuItem.Text == "DOIEditor")
            {
                _doiEditorHandler(this, new EventArgs());
            }

            if (menuItem.Text == deleteString)
            {
                // remove dataSet also
                string infoString = GetStringFromResourceFile("TreeNodes_DOITreeNode_MS_IM_2");
                string messageBoxString=GetStringFromResourceFile("TreeNodes_DOITreeNode_MS_EM_3");
                string exceptionString = GetStringFromResourceFile("TreeNodes_DOITreeNode_MS_EM_4");
                // NextNode and Parent are captured before removal because both become null once
                // the node leaves the tree; the captured sibling, possibly null, becomes the new
                // selection.
                System.Windows.Forms.TreeNode nextNode = NextNode;
                System.Windows.Forms.TreeNode thisParent = Parent;

                DialogResult result = MessageBox.Show(infoString + this.Text + "?", messageBoxString, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (result == DialogResult.Yes)
                {
                    try
                    {
                        // References are deleted before the node is removed, since
                        // DeleteDOIReferences walks up from this node through Parent to the LN and
                        // IED.
                        DeleteDOIReferences(this);
						thisParent.Nodes.Remove(this);
                        (thisParent).TreeView.SelectedNode = nextNode;

                    }
                    catch (Exception ex)
                    {
                        // Any failure during deletion is shown through _utility instead of
                        // propagating.
                        this._utility.SCLToolErrorMessage(exceptionString+ex.Message);
                    }
                }

            }
        }
        #endregion

        /// <summary>
        /// Edits a parsed copy of the IED's DataTypeTemplates text, writes it back as a string and
        /// then clears data set entries; the node's great-grandparent must be an IEDTreeNode and
        /// its parent an LNTreeNode.
        /// </summary>
        private void DeleteDOIReferences(DOITreeNode theDOINode)
        {
            XmlDocument theDataTypeTemplates = new XmlDocument();
            IEDTreeNode theIED = (IEDTreeNode)theDOINode.Parent.Parent.Parent;
            LNTreeNode theLNTreeNode = (LNTreeNode)theDOINode.Parent;

            string doType = "";
            string doName = "";
            string lnType = "";

            XmlElement theDTD = null;

            theDataTypeTemplates.LoadXml(theIED.DataTypeTemplates);

            theDTD = theDataTypeTemplates.DocumentElement;

            doName = theDOINode.Text;

            // At most one DOType, the first whose id equals doType, is processed, because every
            // path out of the match ends in break.
            foreach (XmlElement aDOTypeTag in theDTD.GetElementsByTagName("DOType"))
            {
                if (aDOTypeTag.GetAttribute("id") == doType)
                {
                    //ACD and ACT have the *general DA and *phase2 DA under the DOType so they should all be deleted before you can delete the DOType	
                    bool deletedOne = false;
                    foreach (XmlElement aDATag in theDTD.GetElementsByTagName("DA"))
                    {
                        if (aDATag.GetAttribute("name") != doName)
                        {
                            theDTD.RemoveChild(aDATag);
                            deletedOne = true;
                            break;
                        }
                    }

                    // When a DA was removed, the class-specific DOType removal below is skipped.
                    if (deletedOne == true)
                        break;

                    // Only DOTypes of class WYE, DEL or SEQ are removed themselves; other classes
                    // stay in place.
                    switch (aDOTypeTag.GetAttribute("cdc"))
                    {
                        case "WYE":
                            theDTD.RemoveChild(aDOTypeTag);
                            break;
                        case "DEL":
                            theDTD.RemoveChild(aDOTypeTag);
                            break;
                        case "SEQ":
                            theDTD.RemoveChild(aDOTypeTag);
                            break;
                    }
                    break;
                }
            }

            lnType = theLNTreeNode.LNType;
            // Removes children named like the node from the LNodeType whose id equals the parent
            // LN's type, taking the DO out of that type definition.
            foreach (XmlElement aLNodeTypeTag in theDataTypeTemplates.GetElementsByTagName("LNodeType"))
            {
                if (aLNodeTypeTag.GetAttribute("id") == lnType)
                {
                    foreach (XmlElement aDOTag in aLNodeTypeTag.ChildNodes)
                    {
                        if (aDOTag.GetAttribute("name") == doName)
                        {
                            aLNodeTypeTag.RemoveChild(aDOTag);
                        }
                    }
                }
            }

            //save the xml doc to the Datatypetemplates string of the IED
            theIED.DataTypeTemplates = theDataTypeTemplates.InnerXml.ToString();
            // Runs after the templates are saved and works on the tree's data set nodes, not on
            // the templates.
            DeleteDataSetRef(theIED, theLNTreeNode);
        }

        #region Helper Methods for Binding controls
        /// <summary>
        /// Returns false, after showing a message box, only when the address is empty, the class is
        /// DPC and the subtype's text is empty; every other combination passes.
        /// </summary>
        private bool VerifyParametersForDPC()
        {
            if (_sAddr == null || _sAddr == "" || _sAddr == string.Empty)
            {
                if (_doiProperties.CommonDataClass == "DPC")
                {
                    if (_doiSubType.ToString() == null || _doiSubType.ToString() == "" || _doiSubType.ToString() == string.Empty)
                    {
                        MessageBox.Show("Please define the sub type for DPC");
                        return false;
                    }

                }

            }
            return true;
        }
        #endregion

        #region Events

        #region setSPCandDPCPropertyChangeEvent
        /// <summary>
        /// Attaches the change handler to the current NodeProperties only for the SPC and DPC
        /// classes; other classes get no handler, and each cast expects NodeProperties to hold the
        /// matching derived type.
        /// </summary>
        private void SetDPCandSPCPropertyChangeEvent(string theCommonDataClass)
        {
            if (theCommonDataClass == TreeNodeIconNames.SPC.ToString())
            {
                ((SPCBaseDOIProperties)NodeProperties).SPCPropertyChangeEvent += new DOIPropertyEventHandler(DOITreeNode_SPCandDPCPropertyChangeEvent);
            }
            else if (theCommonDataClass == TreeNodeIconNames.DPC.ToString())
            {
                ((DPCBaseDOIProperties)NodeProperties).DPCPropertyChangeEvent += new DOIPropertyEventHandler(DOITreeNode_SPCandDPCPropertyChangeEvent);
            }
        }
        #endregion

        #endregion
        /// <summary>
        /// Walks from the IED to LD0 and then to LLN0. For each data set child there, it rewrites
        /// the SCL without entries whose prefix, lnClass, lnInst and doName match the parent LN and
        /// this node's caption. Each IED child must be an LDTreeNode and each LD0 child an
        /// LNTreeNode, as the foreach casts throw otherwise.
        /// </summary>
        internal void DeleteDataSetRef(IEDTreeNode iedNode, LNTreeNode parentLN)
        {
            foreach (LDTreeNode aLDNode in iedNode.Nodes)   //LD
            {

                if (aLDNode.Caption == "LD0")
                {

                    foreach (LNTreeNode aLNNode in aLDNode.Nodes)  //LN
                    {
                        if (aLNNode.Caption == "LLN0")
                        {

                            for (int i = aLNNode.Nodes.Count - 1; i >= 0; i--)
                            {
                                if (((CommonTreeNode)(aLNNode.Nodes[i])).TreeNodeType.ToString().Equals("DS"))
                                {
                                    //the node that is a dataset
                                    DSTreeNode aDSNode = (DSTreeNode)aLNNode.Nodes[i];



                                    XmlDocument theDaSetDocument = new XmlDocument();
                                    theDaSetDocument.LoadXml(aDSNode.DataSetSCL);

                                    XmlNode theDSNode = theDaSetDocument.DocumentElement;

                                    // Counting down keeps the remaining indices valid as matched
                                    // children are removed; each child must be an element because
                                    // of the cast.
                                    for (int j = theDSNode.ChildNodes.Count - 1; j >= 0; j--)
                                    {
                                        if (parentLN.Prefix == ((XmlElement)theDSNode.ChildNodes[j]).GetAttribute("prefix") &&
                                            parentLN.LNClass == ((XmlElement)theDSNode.ChildNodes[j]).GetAttribute("lnClass") &&
                                            parentLN.Inst == ((XmlElement)theDSNode.ChildNodes[j]).GetAttribute("lnInst") &&
                                            this.Caption == ((XmlElement)theDSNode.ChildNodes[j]).GetAttribute("doName"))
                                        {
                                            theDSNode.RemoveChild(theDSNode.ChildNodes[j]);
                                        }
                                    }

                                    // The root's OuterXml replaces the stored data set text even
                                    // when nothing matched.
                                    aDSNode.DataSetSCL = theDSNode.OuterXml;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
