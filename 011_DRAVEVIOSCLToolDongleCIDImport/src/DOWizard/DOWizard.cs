using System;
using System.Windows.Forms;
using System.Xml;
using DRAVEVIO.SCLTool.TreeNodes;
using DRAVEVIO.SCLTool.Utilities;

namespace DRAVEVIO.SCLTool.DOWizard
{
    /// <summary>
    /// This class provides the DO wizard window: it adds a data object of a type offered by the
    /// installation folder's Data Type Templates.xml to a GGIO logical node of the imported CID.
    /// It does the reverse of DOITreeNode.DeleteDOIReferences.
    /// </summary>
    public class DOWizard : WeifenLuo.WinFormsUI.Content
    {
        #region Fields
        private const string _strNs = "http://www.iec.ch/61850/2003/SCL";
        private Label _labelType;
        private ComboBox _comboBoxType;
        private Label _labelName;
        private TextBox _textBoxName;
        private Button _buttonAdd;

        private LNTreeNode _myLNTreeNode;
        private XmlElement _templatePool;
        private SCLToolException _sclToolMsgBox = new SCLToolException();

        /// <summary>
        /// Handler hooked to the DOIEditorEvent of each DOI node that the wizard adds.
        /// </summary>
        public TreeNodeEventHandler DOIEditorEventHandler;
        #endregion

        /// <summary>
        /// Initialize all the existing objects
        /// </summary>
        public DOWizard()
        {
            InitializeComponent();
        }

        #region Properties
        /// <summary>
        /// The GGIO node to which the data objects are added.
        /// </summary>
        public LNTreeNode MyLNTreeNode
        {
            get { return _myLNTreeNode; }
            set { _myLNTreeNode = value; }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Offers the DOTypes of the installation folder's templates.
        /// </summary>
        private void DOWizard_Load(object sender, EventArgs e)
        {
            try
            {
                _templatePool = LoadTemplatePool();
                foreach (XmlElement doType in _templatePool.GetElementsByTagName("DOType"))
                {
                    _comboBoxType.Items.Add(doType.GetAttribute("id"));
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
        /// Adds the DO to the LN's LNodeType, its DOType to the IED's DataTypeTemplates and a DOI node to the LN.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            string doName = _textBoxName.Text.Trim();
            if (_myLNTreeNode == null || _comboBoxType.SelectedItem == null || doName == string.Empty)
            {
                return;
            }
            IEDTreeNode iedNode = (IEDTreeNode)_myLNTreeNode.Parent.Parent;
            XmlDocument dttDoc = new XmlDocument();
            dttDoc.LoadXml(iedNode.DataTypeTemplates);
            XmlElement lnodeType = FindType(dttDoc.DocumentElement, _myLNTreeNode.LNType);
            foreach (XmlElement doNode in lnodeType.GetElementsByTagName("DO"))
            {
                if (doNode.GetAttribute("name") == doName)
                {
                    _sclToolMsgBox.SCLToolErrorMessage("The logical node " + _myLNTreeNode.Text + " already has a data object " + doName + ".");
                    return;
                }
            }
            string doTypeId = _comboBoxType.SelectedItem.ToString();
            XmlElement doElement = dttDoc.CreateElement("DO", _strNs);
            doElement.SetAttribute("name", doName);
            doElement.SetAttribute("type", doTypeId);
            lnodeType.AppendChild(doElement);
            AddType(dttDoc.DocumentElement, _templatePool, doTypeId);
            iedNode.DataTypeTemplates = dttDoc.OuterXml;

            DOITreeNode doiNode = CreateDOI(_myLNTreeNode, doName, FindType(_templatePool, doTypeId), DOIEditorEventHandler);
            _textBoxName.Text = string.Empty;
            if (doiNode.TreeView != null)
            {
                doiNode.TreeView.SelectedNode = doiNode;
            }
        }
        #endregion

        #region Methods shared with the LN wizard
        /// <summary>
        /// Loads the DataTypeTemplates of the installation folder's Data Type Templates.xml into the SCL namespace.
        /// </summary>
        public static XmlElement LoadTemplatePool()
        {
            XmlDocument poolDoc = new XmlDocument();
            poolDoc.Load(new CurrentAssembly().GetCurrentAssemblyPath() + "\\ApplicationFolders\\61850 XML File Pool\\Data Type Templates.xml");
            XmlDocument sclDoc = new XmlDocument();
            sclDoc.LoadXml(poolDoc.GetElementsByTagName("DataTypeTemplates")[0].OuterXml.Insert("<DataTypeTemplates".Length, " xmlns=\"" + _strNs + "\""));
            return sclDoc.DocumentElement;
        }

        /// <summary>
        /// The LNodeType, DOType, DAType or EnumType with this id, or null.
        /// </summary>
        public static XmlElement FindType(XmlElement dataTypeTemplates, string id)
        {
            foreach (XmlNode typeNode in dataTypeTemplates.ChildNodes)
            {
                if (typeNode is XmlElement && ((XmlElement)typeNode).GetAttribute("id") == id)
                {
                    return (XmlElement)typeNode;
                }
            }
            return null;
        }

        /// <summary>
        /// Copies the type with this id from the template pool into the DataTypeTemplates, with the types it
        /// refers to, unless a type of that id is there already. Types stay in the order of the SCL schema.
        /// </summary>
        public static void AddType(XmlElement dataTypeTemplates, XmlElement templatePool, string id)
        {
            if (FindType(dataTypeTemplates, id) != null)
            {
                return;
            }
            XmlElement poolType = FindType(templatePool, id);
            InsertType(dataTypeTemplates, (XmlElement)dataTypeTemplates.OwnerDocument.ImportNode(poolType, true));
            foreach (XmlElement child in poolType.GetElementsByTagName("*"))
            {
                if (child.HasAttribute("type"))
                {
                    AddType(dataTypeTemplates, templatePool, child.GetAttribute("type"));
                }
            }
        }

        /// <summary>
        /// Inserts the type after the types of its kind (LNodeType, DOType, DAType, EnumType).
        /// </summary>
        public static void InsertType(XmlElement dataTypeTemplates, XmlElement typeElement)
        {
            string[] order = { "LNodeType", "DOType", "DAType", "EnumType" };
            int rank = Array.IndexOf(order, typeElement.LocalName);
            XmlNode before = null;
            foreach (XmlNode typeNode in dataTypeTemplates.ChildNodes)
            {
                if (Array.IndexOf(order, typeNode.LocalName) > rank)
                {
                    before = typeNode;
                    break;
                }
            }
            dataTypeTemplates.InsertBefore(typeElement, before);
        }

        /// <summary>
        /// Adds a DOI node of the DOType to the LN node, as the import creates one, with a default short address
        /// on the first status or measured value of the DOType (else on its first DA).
        /// </summary>
        public static DOITreeNode CreateDOI(LNTreeNode parentLN, string doName, XmlElement doType, TreeNodeEventHandler doiEditorHandler)
        {
            DOITreeNode doiNode = new DOITreeNode();
            doiNode.Text = doName;
            doiNode.Caption = doName;
            parentLN.Nodes.Add(doiNode);
            doiNode.ContentDockManager = parentLN.ContentDockManager;
            doiNode.DOType = doType.GetAttribute("id");
            XmlElement daNode = (XmlElement)doType.GetElementsByTagName("DA")[0];
            foreach (XmlElement valueNode in doType.GetElementsByTagName("DA"))
            {
                if (valueNode.GetAttribute("fc") == "ST" || valueNode.GetAttribute("fc") == "MX")
                {
                    daNode = valueNode;
                    break;
                }
            }
            doiNode.DOISCL = "<DOI xmlns=\"" + _strNs + "\" name=\"" + doName + "\"><DAI name=\"" + daNode.GetAttribute("name") + "\" sAddr=\"\" /></DOI>";
            if (doiEditorHandler != null)
            {
                doiNode.DOIEditorEvent += doiEditorHandler;
            }
            return doiNode;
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
            this._labelName = new System.Windows.Forms.Label();
            this._textBoxName = new System.Windows.Forms.TextBox();
            this._buttonAdd = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _labelType
            // 
            this._labelType.Location = new System.Drawing.Point(8, 12);
            this._labelType.Name = "_labelType";
            this._labelType.Size = new System.Drawing.Size(110, 20);
            this._labelType.Text = "Data object type";
            // 
            // _comboBoxType
            // 
            this._comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comboBoxType.Location = new System.Drawing.Point(120, 8);
            this._comboBoxType.Name = "_comboBoxType";
            this._comboBoxType.Size = new System.Drawing.Size(160, 23);
            this._comboBoxType.TabIndex = 0;
            // 
            // _labelName
            // 
            this._labelName.Location = new System.Drawing.Point(8, 44);
            this._labelName.Name = "_labelName";
            this._labelName.Size = new System.Drawing.Size(110, 20);
            this._labelName.Text = "Data object name";
            // 
            // _textBoxName
            // 
            this._textBoxName.Location = new System.Drawing.Point(120, 40);
            this._textBoxName.Name = "_textBoxName";
            this._textBoxName.Size = new System.Drawing.Size(160, 23);
            this._textBoxName.TabIndex = 1;
            // 
            // _buttonAdd
            // 
            this._buttonAdd.Location = new System.Drawing.Point(120, 76);
            this._buttonAdd.Name = "_buttonAdd";
            this._buttonAdd.Size = new System.Drawing.Size(86, 28);
            this._buttonAdd.TabIndex = 2;
            this._buttonAdd.Text = "Add";
            this._buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // DOWizard
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
            this.ClientSize = new System.Drawing.Size(300, 120);
            this.Controls.Add(this._labelType);
            this.Controls.Add(this._comboBoxType);
            this.Controls.Add(this._labelName);
            this.Controls.Add(this._textBoxName);
            this.Controls.Add(this._buttonAdd);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Load += new System.EventHandler(this.DOWizard_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
