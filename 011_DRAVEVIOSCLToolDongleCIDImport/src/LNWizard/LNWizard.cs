/*
 * Adds a logical node of a type from the template pool to a logical device node and keeps the
 * IED's stored SCL strings in step. The LNodeType and its DOTypes go into DataTypeTemplates, an LN
 * element goes into the LD's SCL, an LNode goes into the substation's first Bay, and an LN tree
 * node with one DOI node per DO goes into the tree. The load handler fills the type list from the
 * pool, and the add handler reuses DOWizard's FindType, InsertType, AddType and CreateDOI. Each
 * SCL part is parsed, changed and written back to its node as a string.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using DRAVEVIO.SCLTool.TreeNodes;
using DRAVEVIO.SCLTool.Utilities;

namespace DRAVEVIO.SCLTool.LNWizard
{
    /// <summary>
    /// This class provides the LN wizard window: it adds a logical node of a type offered by the
    /// installation folder's Data Type Templates.xml to a logical device of the imported CID.
    /// It does the reverse of LNTreeNode.DeleteLNReferences.
    /// </summary>
    public class LNWizard : WeifenLuo.WinFormsUI.Content
    {
        #region Fields
        /// <summary>
        /// The new LN and LNode elements are created in this namespace, so they match the documents
        /// they are appended to.
        /// </summary>
        private const string _strNs = "http://www.iec.ch/61850/2003/SCL";
        private Label _labelType;
        private ComboBox _comboBoxType;
        private Label _labelPrefix;
        private TextBox _textBoxPrefix;
        private Label _labelInst;
        /// <summary>
        /// Holds the instance of the next LN, from 1 to 99 as set up in InitializeComponent.
        /// </summary>
        private NumericUpDown _numericInst;
        private Button _buttonAdd;

        private LDTreeNode _myLDTreeNode;
        /// <summary>
        /// Filled by the load handler and read by every add.
        /// </summary>
        private XmlElement _templatePool;
        private SCLToolException _sclToolMsgBox = new SCLToolException();

        /// <summary>
        /// Handler hooked to the DOWizardEvent of each LN node that the wizard adds.
        /// </summary>
        public TreeNodeEventHandler DOWizardEventHandler;

        /// <summary>
        /// Handler hooked to the DOIEditorEvent of the DOI nodes of each added LN.
        /// </summary>
        public TreeNodeEventHandler DOIEditorEventHandler;
        #endregion

        /// <summary>
        /// Initialize all the existing objects
        /// </summary>
        public LNWizard()
        {
            InitializeComponent();
        }

        #region Properties
        /// <summary>
        /// The logical device to which the logical nodes are added.
        /// </summary>
        public LDTreeNode MyLDTreeNode
        {
            get { return _myLDTreeNode; }
            set { _myLDTreeNode = value; }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Offers the LNodeTypes of the installation folder's templates (LLN0 is each LD's own).
        /// </summary>
        private void LNWizard_Load(object sender, EventArgs e)
        {
            try
            {
                // If loading fails, the error is shown and the list stays empty. Add then returns
                // at once, because nothing is selected.
                _templatePool = DOWizard.DOWizard.LoadTemplatePool();
                foreach (XmlElement lnodeType in _templatePool.GetElementsByTagName("LNodeType"))
                {
                    // LNodeTypes of class LLN0 are left out of the list.
                    if (lnodeType.GetAttribute("lnClass") != "LLN0")
                    {
                        _comboBoxType.Items.Add(lnodeType.GetAttribute("id"));
                    }
                }
                if (_comboBoxType.Items.Count > 0)
                {
                    _comboBoxType.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                _sclToolMsgBox.SCLToolErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Adds the LN: its LNodeType to the IED's DataTypeTemplates, the LN to the LD's SCL, the LNode to the
        /// substation's bay and an LN node, with a DOI node per data object, to the LD node.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            if (_myLDTreeNode == null || _comboBoxType.SelectedItem == null)
            {
                return;
            }
            XmlElement poolType = DOWizard.DOWizard.FindType(_templatePool, _comboBoxType.SelectedItem.ToString());
            string lnClass = poolType.GetAttribute("lnClass");
            string prefix = _textBoxPrefix.Text.Trim();
            string inst = _numericInst.Value.ToString();
            // The LN name joins the prefix, class and instance; for example, prefix "Q1", class
            // "XCBR" and instance 2 give "Q1XCBR2". The name is then checked against the texts of
            // the LD's child nodes.
            string lnName = prefix + lnClass + inst;
            foreach (TreeNode lnNode in _myLDTreeNode.Nodes)
            {
                if (lnNode.Text == lnName)
                {
                    _sclToolMsgBox.SCLToolErrorMessage("The logical device " + _myLDTreeNode.Text + " already has a logical node " + lnName + ".");
                    return;
                }
            }
            IEDTreeNode iedNode = (IEDTreeNode)_myLDTreeNode.Parent;
            // The copied LNodeType gets an id made from the pool id, the LD name and the LN name.
            // For example, pool id "GGIO_1" in LD "LD0" for LN "GGIO1" gives "GGIO_1_LD0_GGIO1".
            string lnType = poolType.GetAttribute("id") + "_" + _myLDTreeNode.Text + "_" + lnName;

            #region add LNodeType
            XmlDocument dttDoc = new XmlDocument();
            dttDoc.LoadXml(iedNode.DataTypeTemplates);
            // The LNodeType is inserted under its new id without the exists check that AddType
            // makes. Its DOTypes go through AddType, which skips ids already present and pulls in
            // the types they refer to.
            XmlElement lnodeType = (XmlElement)dttDoc.ImportNode(poolType, true);
            lnodeType.SetAttribute("id", lnType);
            DOWizard.DOWizard.InsertType(dttDoc.DocumentElement, lnodeType);
            foreach (XmlElement doNode in poolType.GetElementsByTagName("DO"))
            {
                DOWizard.DOWizard.AddType(dttDoc.DocumentElement, _templatePool, doNode.GetAttribute("type"));
            }
            iedNode.DataTypeTemplates = dttDoc.OuterXml;
            #endregion

            #region add LN
            XmlDocument ldDoc = new XmlDocument();
            ldDoc.LoadXml(_myLDTreeNode.LDCID);
            XmlElement lnElement = ldDoc.CreateElement("LN", _strNs);
            // The prefix attribute is written only when a prefix was typed.
            if (prefix != string.Empty)
            {
                lnElement.SetAttribute("prefix", prefix);
            }
            lnElement.SetAttribute("lnClass", lnClass);
            lnElement.SetAttribute("inst", inst);
            lnElement.SetAttribute("lnType", lnType);
            ldDoc.DocumentElement.AppendChild(lnElement);
            _myLDTreeNode.LDCID = ldDoc.OuterXml;
            #endregion

            #region add IED 61850 LN Node
            // The substation is updated only when there is a substation part that has a Bay, and
            // only the first Bay receives the LNode.
            if (iedNode.SubstationSCL != string.Empty)
            {
                XmlDocument substationDoc = new XmlDocument();
                substationDoc.LoadXml(iedNode.SubstationSCL);
                XmlElement bay = (XmlElement)substationDoc.GetElementsByTagName("Bay")[0];
                if (bay != null)
                {
                    XmlElement lnodeElement = substationDoc.CreateElement("LNode", _strNs);
                    lnodeElement.SetAttribute("iedName", iedNode.IEDName);
                    lnodeElement.SetAttribute("ldInst", _myLDTreeNode.Text);
                    lnodeElement.SetAttribute("prefix", prefix);
                    lnodeElement.SetAttribute("lnClass", lnClass);
                    lnodeElement.SetAttribute("lnInst", inst);
                    XmlNodeList lnodes = bay.GetElementsByTagName("LNode");
                    // The new LNode goes after the last LNode found in the Bay; otherwise it
                    // becomes the Bay's first child.
                    if (lnodes.Count > 0)
                    {
                        bay.InsertAfter(lnodeElement, lnodes[lnodes.Count - 1]);
                    }
                    else
                    {
                        bay.PrependChild(lnodeElement);
                    }
                    iedNode.SubstationSCL = substationDoc.OuterXml;
                }
            }
            #endregion

            // The node stores the same prefix, class and instance as the SCL, which the export
            // joins to find this LN element.
            LNTreeNode newLNNode = new LNTreeNode();
            newLNNode.Text = lnName;
            newLNNode.Caption = lnName;
            newLNNode.LNType = lnType;
            newLNNode.LNClass = lnClass;
            newLNNode.Prefix = prefix;
            newLNNode.Inst = inst;
            newLNNode.ContentDockManager = _myLDTreeNode.ContentDockManager;
            if (DOWizardEventHandler != null)
            {
                newLNNode.DOWizardEvent += DOWizardEventHandler;
            }
            _myLDTreeNode.Nodes.Add(newLNNode);
            // Creates one DOI node per DO of the pool type, each with the default DAI that
            // CreateDOI gives it.
            foreach (XmlElement doNode in poolType.GetElementsByTagName("DO"))
            {
                DOWizard.DOWizard.CreateDOI(newLNNode, doNode.GetAttribute("name"), DOWizard.DOWizard.FindType(_templatePool, doNode.GetAttribute("type")), DOIEditorEventHandler);
            }
            // The node can be selected only once it is part of a TreeView.
            if (newLNNode.TreeView != null)
            {
                newLNNode.TreeView.SelectedNode = newLNNode;
            }
            // Moves the instance on by one so the next add proposes a new name. The value is held
            // at the maximum of 99.
            _numericInst.Value = Math.Min(_numericInst.Value + 1, _numericInst.Maximum);
        }
        #endregion

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._labelType = new System.Windows.Forms.Label();
            this._comboBoxType = new System.Windows.Forms.ComboBox();
            this._labelPrefix = new System.Windows.Forms.Label();
            this._textBoxPrefix = new System.Windows.Forms.TextBox();
            this._labelInst = new System.Windows.Forms.Label();
            this._numericInst = new System.Windows.Forms.NumericUpDown();
            this._buttonAdd = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this._numericInst)).BeginInit();
            this.SuspendLayout();
            // 
            // _labelType
            // 
            this._labelType.Location = new System.Drawing.Point(8, 12);
            this._labelType.Name = "_labelType";
            this._labelType.Size = new System.Drawing.Size(110, 20);
            this._labelType.Text = "Logical node type";
            // 
            // _comboBoxType
            // 
            this._comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comboBoxType.Location = new System.Drawing.Point(120, 8);
            this._comboBoxType.Name = "_comboBoxType";
            this._comboBoxType.Size = new System.Drawing.Size(160, 23);
            this._comboBoxType.TabIndex = 0;
            // 
            // _labelPrefix
            // 
            this._labelPrefix.Location = new System.Drawing.Point(8, 44);
            this._labelPrefix.Name = "_labelPrefix";
            this._labelPrefix.Size = new System.Drawing.Size(110, 20);
            this._labelPrefix.Text = "Prefix";
            // 
            // _textBoxPrefix
            // 
            this._textBoxPrefix.Location = new System.Drawing.Point(120, 40);
            this._textBoxPrefix.MaxLength = 11;
            this._textBoxPrefix.Name = "_textBoxPrefix";
            this._textBoxPrefix.Size = new System.Drawing.Size(160, 23);
            this._textBoxPrefix.TabIndex = 1;
            // 
            // _labelInst
            // 
            this._labelInst.Location = new System.Drawing.Point(8, 76);
            this._labelInst.Name = "_labelInst";
            this._labelInst.Size = new System.Drawing.Size(110, 20);
            this._labelInst.Text = "Instance";
            // 
            // _numericInst
            // 
            this._numericInst.Location = new System.Drawing.Point(120, 72);
            this._numericInst.Minimum = new decimal(1);
            this._numericInst.Maximum = new decimal(99);
            this._numericInst.Name = "_numericInst";
            this._numericInst.Size = new System.Drawing.Size(60, 23);
            this._numericInst.TabIndex = 2;
            this._numericInst.Value = new decimal(1);
            // 
            // _buttonAdd
            // 
            this._buttonAdd.Location = new System.Drawing.Point(120, 108);
            this._buttonAdd.Name = "_buttonAdd";
            this._buttonAdd.Size = new System.Drawing.Size(86, 28);
            this._buttonAdd.TabIndex = 3;
            this._buttonAdd.Text = "Add";
            this._buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // LNWizard
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
            this.ClientSize = new System.Drawing.Size(300, 150);
            this.Controls.Add(this._labelType);
            this.Controls.Add(this._comboBoxType);
            this.Controls.Add(this._labelPrefix);
            this.Controls.Add(this._textBoxPrefix);
            this.Controls.Add(this._labelInst);
            this.Controls.Add(this._numericInst);
            this.Controls.Add(this._buttonAdd);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Load += new System.EventHandler(this.LNWizard_Load);
            ((System.ComponentModel.ISupportInitialize)(this._numericInst)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
