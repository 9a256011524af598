/*
 * Imports an IEC 61850 SCL file into the project explorer as IED, logical device, logical node,
 * DOI, data set and report nodes, and opens the panes those nodes request. button2_Click loads and
 * checks the file through ReadFile, then calls ImportCID, which reads IED-level data and calls
 * CreateLD; CreateLD fans out to CreateLN, CreateDO and CreateRCB. ImportCID must set
 * _xDataTypeTemplates before that chain runs, and CreateLN strips the children it has handled from
 * the loaded document. rootTreeNode and evntProgressBar are static and shared by all instances. A
 * recursive group of methods expands DO-level or LN-level data set entries into leaf FCDA rows.
 */
using DRAVEVIO.SCLTool.Utilities;
using DRAVEVIO.SCLTool.DOWizard;
using DRAVEVIO.SCLTool.DOIEdit;
using DRAVEVIO.SCLTool.LNWizard;
using DRAVEVIO.SCLTool.DatasetEdit;
using DRAVEVIO.SCLTool.TreeNodes;
using TreeNodeProperties = DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties;
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Text;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Globalization;
using System.Xml.XPath;
using WeifenLuo.WinFormsUI;


namespace DRAVEVIO.SCLTool.DongleCIDImport
{
	public partial class DongleCIDImport : WeifenLuo.WinFormsUI.Content
	{
        /// <summary>
        /// Hidden and disabled when the form is built. Its click handler runs ImportCID again on
        /// the document already held in _doc, then closes or locks the form the same way
        /// button2_Click does.
        /// </summary>
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// Multiline box where ImportCID writes the localized heading and the list of DOIs that
        /// CreateDO could not import.
        /// </summary>
        private System.Windows.Forms.TextBox textBox1;
        /// <summary>
        /// CreateLN advances it by five for each logical node. With the default Maximum of 100 it
        /// is full after twenty nodes, and Increment stops at the maximum after that.
        /// </summary>
        private System.Windows.Forms.ProgressBar progressBar1;
        /// <summary>
        /// The only control visible at start; its click handler is the entry point for a whole
        /// import.
        /// </summary>
        private System.Windows.Forms.Button button2;
        /// <summary>
        /// Hidden drop-down list; choosing an item copies its text into _sLdToImport.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;

        /// <summary>
        /// Set by ReadFile to the selected file's name without its folder, e.g. "Bay1.cid".
        /// </summary>
        public string FileName = string.Empty;
        /// <summary>
        /// Instance name of the logical device to import. button2_Click sets it to the first
        /// LDevice whose inst is not LD0, the combo box can overwrite it, and
        /// ReturnToInitializedState sets it to null rather than empty.
        /// </summary>
        private string _sLdToImport = string.Empty;
        /// <summary>
        /// Header id of the file read in button2_Click; an id containing .ddf or .xls stops the
        /// import with an error.
        /// </summary>
        private string _headerID = string.Empty;
        private bool _bIsDescriptorTool = true;
        /// <summary>
        /// Grows by one line for each DOI that CreateDO rejects: a newline, the LN node text, a
        /// space and the DOI name. A non-empty value keeps the form open after import and is shown
        /// in textBox1.
        /// </summary>
        private string _sNotImportedDOs = string.Empty;
        /// <summary>
        /// Namespace manager that maps the scl prefix to _strNs; each ImportCID call rebuilds it
        /// from that document's name table.
        /// </summary>
        private XmlNamespaceManager _nsm;
        /// <summary>
        /// Set true by button2_Click when the header id passes its extension check. Only
        /// ReturnToInitializedState clears it, so a later file on the same instance starts with the
        /// earlier value.
        /// </summary>
        private bool _bCIDFileFromDDEF;
        /// <summary>
        /// Document produced by ReadFile and shared by button2_Click and button1_Click. The import
        /// changes it in place, so a second ImportCID on it sees logical nodes already stripped of
        /// their DataSet, ReportControl and DOI children.
        /// </summary>
        private XmlDocument _doc;
        /// <summary>
        /// First DataTypeTemplates element of the imported document. CreateDO,
        /// VerifyLdContentBeforeUpdate and ConvertFcDoDataToFcDaData each parse its OuterXml into a
        /// document of their own, so their lookups never touch the loaded file.
        /// </summary>
        private XmlElement _xDataTypeTemplates;
        /// <summary>
        /// While false, CreateLD collects the data sets found under the LLN0 of an LD0 device; the
        /// RCB and GSE flags below gate the same step for report and GOOSE control blocks.
        /// </summary>
        private bool _bDataSetAdded;
        private bool _bRCBAdded;
        private bool _bGSEAdded;
        /// <summary>
        /// SCL namespace URI. It is used for the scl prefix in XPath queries and as the namespace
        /// of the data set elements built by ConvertFcDoDataToFcDaData.
        /// </summary>
        private const string _strNs = "http://www.iec.ch/61850/2003/SCL";
        /// <summary>
        /// Upper-cased last three characters of the file path, e.g. "...\Bay1.cid" gives "CID".
        /// ImportCID overwrites it from the document's BaseURI, and it decides IsCID for the IED
        /// and report-enabled nodes.
        /// </summary>
        private string _selectedFileType = string.Empty;
        /// <summary>
        /// True when the header toolID starts with the expected tool name; button2_Click needs it
        /// together with _bCIDFileFromDDEF before it imports.
        /// </summary>
        private bool _bCIDFileFromDongle;
        /// <summary>
        /// Collects updateRptId from every report control block that CreateRCB builds during one
        /// import. ImportCID copies it to the new IED node and then clears it, while the data set
        /// wizard points it at an existing IED's properties instead.
        /// </summary>
        private IEDProperties _tempIEDProperties;
        /// <summary>
        /// When true, ImportCID returns the IED node without attaching it to the explorer tree.
        /// </summary>
        private bool _bIsMODBUSConfig;
        private SCLToolException _sclToolMsgBox = new SCLToolException();
        //Hasht table to store all the LD name with respective LD<number>
        private Hashtable _htLDName = new Hashtable();
        /// <summary>
        /// Wrapped Privates text that ImportCID builds from the IED Private elements not sorted
        /// into the IED's own group; VerifyLdContentBeforeUpdate treats an empty value as nothing
        /// to check. ImportCID assigns it after CreateLD has run, so CreateLD sees the value left
        /// by an earlier import on this instance, or empty the first time.
        /// </summary>
        private string _strLDCID = string.Empty;

        //  Create object to return Current Execution path
        private CurrentAssembly _currentAssembly = new CurrentAssembly();

        /// <summary>
        /// Static, so every instance shares it. AddDockManager replaces it with the first node of
        /// the explorer tree, and button2_Click treats any child under it as a project that is
        /// already loaded.
        /// </summary>
        private static TreeNode rootTreeNode = new TreeNode();

        /// <summary>
        /// Callback with no arguments and no result, invoked at progress points of an import.
        /// </summary>
        public delegate void dlgProgressBar();

        /// <summary>
        /// Static hook that ImportCID, IEDName, CreateLD and CreateLN check for null before each
        /// call. An exception thrown by the handler leaves the import at that point, and
        /// button2_Click shows it as an error.
        /// </summary>
        public static dlgProgressBar evntProgressBar;

        //Added the below code for Descriptor issues.
        Hashtable _htDDF = new Hashtable();


        /// <summary>
        /// Registers AdjustCulture as this form's culture-change callback and calls it once with
        /// the current culture, so the button texts are localized before the form is shown.
        /// </summary>
        public DongleCIDImport() : base()
        {
            InitializeComponent();
            LHClass.delDongleCIDImport = new LHClass.ChangeCulture(AdjustCulture);
            LHClass.delDongleCIDImport(LHClass.cul);

        }

        /// <summary>
        /// Designer-style layout. Only button2 starts visible; button1 and comboBox1 are created
        /// hidden, and the text box and progress bar stretch with the form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DongleCIDImport));
            this.button1 = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.button2 = new System.Windows.Forms.Button();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.AutoSize = true;
            this.button1.Enabled = false;
            this.button1.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new System.Drawing.Point(254, 8);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(86, 28);
            this.button1.TabIndex = 0;
            this.button1.Text = "Import CID";
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Location = new System.Drawing.Point(0, 88);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(349, 200);
            this.textBox1.TabIndex = 1;
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(0, 64);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(362, 13);
            this.progressBar1.TabIndex = 2;
            // 
            // button2
            // 
            this.button2.AutoSize = true;
            this.button2.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button2.Location = new System.Drawing.Point(8, 8);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(102, 26);
            this.button2.TabIndex = 3;
            this.button2.Text = "Select SCL File";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox1.Location = new System.Drawing.Point(127, 8);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(121, 23);
            this.comboBox1.TabIndex = 4;
            this.comboBox1.Visible = false;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // DongleCIDImport
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
            this.ClientSize = new System.Drawing.Size(352, 286);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button1);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Text = "SCL File Import";
            this.ResumeLayout(false);
            this.PerformLayout();
        }


        // Implement Properties/Methods of the IDockContent Interface so
        // as to make this form dockable.
        #region "Implementation of IDockContent"
        public bool IsExclusive
        {
            get { return false; }
        }

        public string Caption
        {
            get { return "CID Import"; }
        }

        /// <summary>
        /// Returns a fixed value, while the form's Text is set to "SCL File Import". When
        /// button2_Click decides which panes to keep, it matches contents by Text, not by this
        /// name.
        /// </summary>
        public string Name
        {
            get { return "SCL Import"; }
        }
        #endregion

        /// <summary>
        /// Callers set this before ImportCID to keep the new IED node out of the explorer tree.
        /// </summary>
        public bool IsModbusConfig
        {
            get
            {
                return _bIsMODBUSConfig;
            }
            set
            {
                _bIsMODBUSConfig = value;
            }
        }

        public void Exit()
        {
        }

        /// <summary>
        /// Shows the open dialog and returns the parsed file, or closes the form and returns null
        /// when the user cancels. Before loading, it seeds the dialog's folder from a saved-path
        /// file and copies the selection to a fixed comparison file. It also disables button2, so a
        /// second selection cannot start while this one is handled.
        /// </summary>
        private XmlDocument ReadFile()
        {
            // The filter lists both cases of the two extensions in one entry, and FilterIndex 1
            // selects that entry.
            openFileDialog1.Filter = "SCL Files (*.ICD; *.CID)|*.ICD; *.CID; *.icd; *.cid;";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;
            string folder = string.Empty;
            // Base folder under the user's local application data; the CIDExport folder used below
            // lives under the same root.
            string s = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            s += "\\REF542plus\\3.0\\GUIData";

            // The saved-path file is read only when this folder exists, holds at least one .xml
            // file, and that specific file exists.
            if (Directory.Exists(s))
            {
                DirectoryInfo di = new DirectoryInfo(s);
                FileInfo[] Fit = di.GetFiles("*.xml");

                if (Fit.Length > 0)
                {
                    s += "\\Folderpath.xml";
                    if (File.Exists(s))
                    {
                        XPathDocument xmlDoc = new XPathDocument(s);
                        XPathNavigator nav = xmlDoc.CreateNavigator();
                        // Each FolderPath element overwrites folder, so the last one in the file
                        // wins. A missing Path attribute gives an empty string, which fails the
                        // Directory.Exists test and leaves the dialog's default folder.
                        XPathNodeIterator temp = nav.Select("//FolderPath");
                        while (temp.MoveNext())
                        {
                            nav = temp.Current;
                            folder = nav.GetAttribute("Path", "");
                        }
                        if (Directory.Exists(folder))
                        {
                            openFileDialog1.InitialDirectory = folder;
                        }
                    }
                }
            }
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The stream is opened only to confirm that the file can be read and is closed at
                // once; the document is then loaded from the path.
                Stream selectedStream = openFileDialog1.OpenFile();
                if (selectedStream != null)
                {
                    selectedStream.Close();
                    XmlDocument localDoc = new XmlDocument();

                    // e.g. "C:\Data\Bay1.icd" gives "ICD"; ImportCID later replaces this value
                    // from BaseURI.
                    _selectedFileType = openFileDialog1.FileName.Substring(openFileDialog1.FileName.Length - 3).ToUpper();

                    string openFile = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                    openFile += "\\REF542plus\\3.0\\CIDExport";
                    //Check if folder exist
                    if (!Directory.Exists(openFile))
                    {
                        // CreateDirectory also creates any missing parent folders.
                        Directory.CreateDirectory(openFile);
                    }

                    // Overwrites the previous copy on every import, so compareCID.xml always
                    // mirrors the last file chosen.
                    System.IO.File.Copy(openFileDialog1.FileName, openFile + "\\compareCID.xml", true);
                    localDoc.Load(openFileDialog1.FileName);

                    string sFilename = openFileDialog1.FileName;
                    System.IO.FileInfo TheFileInfo = new System.IO.FileInfo(sFilename);
                    // Resets attributes such as read-only on the user's own file, not on the copy.
                    TheFileInfo.Attributes = FileAttributes.Normal;
                    sFilename = TheFileInfo.Name;
                    FileName = TheFileInfo.Name;
                    // Stays disabled until the catch block in button2_Click enables it again or
                    // the form closes.
                    button2.Enabled = false;
                    return localDoc;
                }
            }
            // Reached on cancel or when OpenFile yields null. Closing the form here means
            // button2_Click receives null and does nothing further.
            Close();
            return null;
        }

        /// <summary>
        /// Builds and returns the IED node for a loaded SCL document. It repeats the header tool
        /// check, records client IED names, names the node from LD1's desc and stores the data type
        /// templates. It builds the logical devices through CreateLD before it sorts the IED
        /// Private elements. Services, other IEDs, substation, communication, SNTP and DST settings
        /// and the bay merge are read only when the chosen IED holds a Private. Unless
        /// IsModbusConfig is set, the node is then attached to the explorer.
        /// </summary>
        public IEDTreeNode ImportCID(XmlDocument doc)
        {
            if (doc != null)
            {
                if (evntProgressBar != null)
                {
                    evntProgressBar.Invoke();
                }
                // Validation for the CID Toolname and Version check added on 4th aug
                XmlNode header = doc.GetElementsByTagName("Header")[0];
                // GetElementsByTagName returns an empty list when there is no Header, and the list
                // indexer then gives null, so a file without a Header skips the tool check.
                if (header != null)
                {
                    // The id attribute is read without a null check, so a Header that lacks id
                    // throws here.
                    SCLToolConstants.ImportedCIDID = header.Attributes.GetNamedItem("id").Value;
                    XmlNode toolID = header.Attributes.GetNamedItem("toolID");
                    XmlNode Version = header.Attributes.GetNamedItem("version");
                    // The tool check runs only when both toolID and version are present; a file
                    // missing either attribute passes this step.
                    if (toolID != null && Version != null)
                    {
                        if (toolID.InnerText.StartsWith("REF542plus SCL Tool"))
                        {
                            _bCIDFileFromDongle = true;
                        }
                        else
                        {
                            string msg = GetStringFromResourceFile("DongleCIDImport_DongleCIDImport_MS_ES_8");
                            throw (new Exception(msg));
                        }
                    }
                }
                // Refills ClientConverter.allvalues with client IED names before any report data
                // is read.
                IEDName(doc);

                string _strLDDesc = string.Empty;
                // BaseURI is the URI the document was loaded from, and its last three characters
                // replace the type that ReadFile stored. An empty BaseURI, as for a document
                // loaded from a string, leaves that type unchanged.
                _strLDDesc = doc.BaseURI;
                if (_strLDDesc != null && _strLDDesc != string.Empty)
                {
                    _selectedFileType = _strLDDesc.Substring(_strLDDesc.Length - 3).ToUpper();
                }
            }
            //Change for BayRootnode Value is made
            String myDesc = string.Empty;
            // Scans every LDevice in the document. Each one with inst LD1 overwrites myDesc, so
            // the last LD1 wins, and an LD1 without desc throws. With no LD1 the node keeps an
            // empty caption unless CreateLD renames it.
            XmlNodeList lDeviceList = doc.DocumentElement.GetElementsByTagName("LDevice");
            if (lDeviceList.Count > 0)
            {
                for (int i = 0; i < lDeviceList.Count; i++)
                {
                    if (lDeviceList[i].Attributes["inst"].Value == "LD1")
                    {
                        myDesc = lDeviceList[i].Attributes["desc"].Value;
                        SCLToolConstants.DeviceReferenceInCID = lDeviceList[i].Attributes["desc"].Value;
                    }
                }
            }
            // Text, IEDDesc and Caption all start from LD1's desc; CreateLD can later replace Text
            // and Caption with another logical device's desc.
            IEDTreeNode bayRootNode = new IEDTreeNode();
            bayRootNode.Text = myDesc;
            ((IEDProperties)bayRootNode.NodeProperties).IEDDesc = myDesc;
            bayRootNode.Caption = myDesc;

            bayRootNode.ContentDockManager = base.DockManager;
            bayRootNode.ImportedFileType = _selectedFileType;

            XmlElement root1 = doc.DocumentElement;

            XmlNodeList xGSEList = root1.GetElementsByTagName("GSE");

            // Only the first DataTypeTemplates is used; a document without one gives null, and
            // reading OuterXml then throws.
            _xDataTypeTemplates = (XmlElement)root1.GetElementsByTagName("DataTypeTemplates").Item(0);
            bayRootNode.DataTypeTemplates = _xDataTypeTemplates.OuterXml;

            _nsm = new XmlNamespaceManager(doc.NameTable);
            _nsm.AddNamespace("scl", _strNs);

            XmlNodeList iedList = doc.DocumentElement.GetElementsByTagName("IED");

            // Takes the name of the first IED in document order, whatever its type, while the
            // logical devices below come from myIEDNode.
            bayRootNode.IEDName = ((XmlElement)iedList[0]).GetAttribute("name");

            // for array index out of range exception for type = SNPTClock
            XmlNode myIEDNode = null;

            // Picks the first IED whose type is not the clock type. If every IED has that type,
            // myIEDNode stays null; an IED without a type attribute throws.
            foreach (XmlNode myIED in iedList)
            {
                if (myIED.Attributes.GetNamedItem("type").Value.ToString() != "SNPTClock")
                {
                    myIEDNode = myIED;
                    break;
                }
            }

            XmlNodeList sclList = doc.GetElementsByTagName("SCL");
            // A Private is kept as header info only when it is the very first child of the root.
            // Whitespace is dropped by default on load, but a comment or any other element in
            // first place means nothing is kept.
            if (sclList[0].FirstChild.Name == "Private")
            {
                bayRootNode.SLDHeaderInfo = sclList[0].FirstChild.OuterXml;
            }

            // Code for importing LD1.
            CreateLD(myIEDNode, xGSEList, bayRootNode);
            // Scratch document: each Private is loaded into it in turn, and it is reused later to
            // parse the second group as one document.
            XmlDocument LD_ContentBeforeUpdate = new XmlDocument();
            // GetElementsByTagName searches all descendants, so Privates inside LDevices and
            // logical nodes are returned too. Only those whose parent is the IED are sorted, but
            // every one of them is loaded into the scratch document.
            XmlNodeList PriviewSCLValue = ((XmlElement)myIEDNode).GetElementsByTagName("Private");

            // Everything from here to the IsCID step runs only when the IED has at least one
            // Private at any depth. That includes services, substation and SNTP data and the
            // updateRptId copy.
            if (PriviewSCLValue.Count > 0)
            {
                // sFirstIEDPrivate collects the AEClasses, scale and compatibility section entries
                // and becomes PrivateSCL. sSecondIEDPrivate collects all other IED-level types and
                // becomes _strLDCID.
                string sFirstIEDPrivate = string.Empty;
                string sSecondIEDPrivate = string.Empty;
                foreach (XmlNode priv in PriviewSCLValue)
                {
                    if (evntProgressBar != null)
                    {
                        evntProgressBar.Invoke();
                    }
                    if (priv.ParentNode.LocalName == "IED")
                    {
                        bool bScaleAdded = false;
                        // Entries are sorted by the exact text of the type attribute; a Private
                        // without type throws here.
                        switch (priv.Attributes.GetNamedItem("type").InnerText)
                        {
                            case "DRAVEVIO_PCMObjectTypeName":
                                // A deep clone is renamed and stored. The source document keeps
                                // its original type, and the second group carries the renamed
                                // copy.
                                XmlNode cloneNode = priv.CloneNode(true);
                                cloneNode.Attributes.GetNamedItem("type").InnerText = "DRAVEVIO_OriginalPCMObjectTypeName";
                                sSecondIEDPrivate += cloneNode.OuterXml;
                                break;

                            case "DRAVEVIO_CommonSA_FBDescription":
                                sSecondIEDPrivate += priv.OuterXml;
                                break;

                            case "DRAVEVIO_CommonSA_FunctionListDescriptions":
                                sSecondIEDPrivate += priv.OuterXml;
                                break;

                            case "DRAVEVIO_CommonSA_AEClasses":
                                sFirstIEDPrivate += priv.OuterXml;
                                break;

                            case "Scales_for_the_type_conversion":
                                // Marks this scale Private as already in the first group, so the
                                // substring test below does not add it a second time.
                                bScaleAdded = true;
                                sFirstIEDPrivate += priv.OuterXml;
                                AddScaleToTree(priv);
                                break;
                            case "DRAVEVIO_PCM_Compatible_section":
                                sFirstIEDPrivate += priv.OuterXml;
                                break;

                            default:
                                sSecondIEDPrivate += priv.OuterXml;
                                break;
                        }
                        // Any other type containing "Scale" also joins the first group. For
                        // example, a type "UserScales" falls to the default case and so ends up in
                        // both groups, while the exact scale type is added only once because of
                        // bScaleAdded.
                        if ((priv.Attributes.GetNamedItem("type").InnerText).IndexOf("Scale") != -1)
                        {
                            if (!bScaleAdded)
                            {
                                sFirstIEDPrivate += priv.OuterXml;
                            }
                        }
                    }
                    // Each loaded Private replaces the previous content; LoadXml throws if the
                    // element's text cannot stand alone as a document.
                    LD_ContentBeforeUpdate.LoadXml(priv.OuterXml);
                }

                bayRootNode.PrivateSCL = "<Privates>" + sFirstIEDPrivate + "</Privates>";
                // PrivateSCL keeps the bare concatenation, and the branch below may overwrite it
                // with the IED's first Private alone.
                bayRootNode.PrivateSCL = sFirstIEDPrivate;

                if (sSecondIEDPrivate != "")
                {
                    bool bPrivateAlreadyExists = false;
                    XmlDocument newPrivateDoc = new XmlDocument();
                    // Wrapping the text in a Privates root lets several Private siblings parse as
                    // one document; a parse failure here stops the import.
                    LD_ContentBeforeUpdate.LoadXml("<Privates>" + sSecondIEDPrivate + "</Privates>");
                    foreach (XmlNode consPrivate in LD_ContentBeforeUpdate.GetElementsByTagName("Private"))
                    {
                        newPrivateDoc.ImportNode(consPrivate, true);
                    }
                    if (!bPrivateAlreadyExists)
                    {
                        // Stored for VerifyLdContentBeforeUpdate, which reads it during the next
                        // import's CreateLD.
                        _strLDCID = "<Privates>" + sSecondIEDPrivate + "</Privates>";
                    }

                }
                //Get New Entity: the IED's own Privates, the sections only when the IED holds them
                if (((XmlElement)doc.GetElementsByTagName("IED")[0]).GetElementsByTagName("Private").Count > 0)
                {
                    XmlElement root = (XmlElement)doc.GetElementsByTagName("IED")[0];
                    XmlElement myPrivateNode = (XmlElement)root.GetElementsByTagName("Private")[0];
                    bayRootNode.PrivateSCL = myPrivateNode.OuterXml;

                    // Positional mapping: when the second Private is the compatibility section,
                    // the third to sixth are taken as FB description, function list and the two
                    // scale tables. At least six Privates are therefore needed; with fewer, the
                    // indexer returns null and OuterXml throws. e.g. [A, compat, FB, FL, S1, S2]
                    // fills all five properties.
                    if (root.GetElementsByTagName("Private").Count > 1 && root.GetElementsByTagName("Private")[1].Attributes["type"].Value == "DRAVEVIO_PCM_Compatible_section")
                    {
                        myPrivateNode = (XmlElement)root.GetElementsByTagName("Private")[1];
                        bayRootNode.PrivatePCMCompatibleSection = myPrivateNode.OuterXml;

                        myPrivateNode = (XmlElement)root.GetElementsByTagName("Private")[2];
                        bayRootNode.PrivateFBDescription = myPrivateNode.OuterXml;

                        myPrivateNode = (XmlElement)root.GetElementsByTagName("Private")[3];
                        bayRootNode.PrivateFunctionListDescriptions = myPrivateNode.OuterXml;

                        myPrivateNode = (XmlElement)root.GetElementsByTagName("Private")[4];
                        bayRootNode.PrivateScalesfortypeconversion = myPrivateNode.OuterXml;

                        myPrivateNode = (XmlElement)root.GetElementsByTagName("Private")[5];
                        bayRootNode.PrivateScalesfortypeconversion1 = myPrivateNode.OuterXml;
                    }
                    else if (root.GetElementsByTagName("Private").Count > 4)
                    {
                        // Without the compatibility section but with at least five Privates, the
                        // second to fifth are mapped in the same way, shifted one place earlier.
                        myPrivateNode = (XmlElement)root.GetElementsByTagName("Private")[1];
                        bayRootNode.PrivateFBDescription = myPrivateNode.OuterXml;

                        myPrivateNode = (XmlElement)root.GetElementsByTagName("Private")[2];
                        bayRootNode.PrivateFunctionListDescriptions = myPrivateNode.OuterXml;

                        myPrivateNode = (XmlElement)root.GetElementsByTagName("Private")[3];
                        bayRootNode.PrivateScalesfortypeconversion = myPrivateNode.OuterXml;

                        myPrivateNode = (XmlElement)root.GetElementsByTagName("Private")[4];
                        bayRootNode.PrivateScalesfortypeconversion1 = myPrivateNode.OuterXml;

                    }
                }

                // The test counts Services anywhere in the document, but the value is read from
                // the first IED; if that IED has none, the indexer yields null and OuterXml
                // throws.
                if (doc.GetElementsByTagName("Services").Count > 0)
                {
                    XmlElement root = (XmlElement)doc.GetElementsByTagName("IED")[0];
                    XmlElement myServicesNode = (XmlElement)root.GetElementsByTagName("Services")[0];
                    bayRootNode.ServicesSCL = myServicesNode.OuterXml;
                }
                if (doc.GetElementsByTagName("Authentication").Count > 0)
                {
                    // Authentication is looked up only inside the first Server of the first IED;
                    // an Authentication placed anywhere else leaves the property unset.
                    XmlElement root = (XmlElement)doc.GetElementsByTagName("IED")[0];
                    XmlElement IED_myServicesNode = (XmlElement)root.GetElementsByTagName("Server")[0];

                    XmlElement myServicesNode = (XmlElement)IED_myServicesNode.GetElementsByTagName("Authentication")[0];
                    if (myServicesNode != null)
                    {
                        bayRootNode.ServicesAuthentication = myServicesNode.OuterXml;
                    }
                }

                // For other IED's in cid ( other than REF542+)
                XmlNodeList myIEDList = doc.GetElementsByTagName("IED");
                // Every IED whose type is not the main device type is appended as raw XML, so
                // clients and servers pass through unchanged; an IED without a type attribute
                // throws.
                for (int i = 0; i < myIEDList.Count; i++)
                {
                    if (myIEDList[i].Attributes["type"].Value != "REF542Plus")
                    {
                        bayRootNode.OtherIEDSCL += myIEDList[i].OuterXml;
                    }
                }

                if (doc.GetElementsByTagName("Substation").Count > 0)
                {

                    // Only the first Substation is read. Its first VoltageLevel child supplies the
                    // designation, and a Substation without a VoltageLevel throws on the next
                    // lines.
                    XmlElement mySubstationnode = (XmlElement)doc.GetElementsByTagName("Substation")[0];

                    bayRootNode.SubstationSCL = mySubstationnode.OuterXml;

                    ((IEDProperties)(bayRootNode.NodeProperties)).Substation_Name = mySubstationnode.GetAttribute("name");
                    ((IEDProperties)(bayRootNode.NodeProperties)).Voltage_Level_Designation = mySubstationnode["VoltageLevel"].GetAttribute("name");

                    // Setting the VoltageLevel.value and Bay designation properties in the import scenario
                    bool bIsVoltageValueExists = false;
                    // Children are scanned in order: Voltage sets the value from its first text
                    // child, and the first Bay sets the designation and ends the loop. e.g.
                    // [Voltage "20", Bay "B1"] gives value "20" and bay "B1", while [Bay "B1"]
                    // alone gives an empty value.
                    foreach (XmlNode subStaConvertingEqpChild in mySubstationnode["VoltageLevel"].ChildNodes)
                    {
                        if (subStaConvertingEqpChild != null)
                        {
                            if (subStaConvertingEqpChild.Name == "Voltage")
                            {
                                ((IEDProperties)(bayRootNode.NodeProperties)).Voltage_Level_Value = subStaConvertingEqpChild.ChildNodes[0].Value;
                                bIsVoltageValueExists = true;
                            }
                            if (subStaConvertingEqpChild.Name == "Bay")
                            {
                                if (!bIsVoltageValueExists)
                                {
                                    ((IEDProperties)(bayRootNode.NodeProperties)).Voltage_Level_Value = "";
                                }
                                ((IEDProperties)(bayRootNode.NodeProperties)).Bay_Designation = subStaConvertingEqpChild.Attributes["name"].Value;
                                break;
                            }
                        }
                    }

                    // Communication is read only when a Substation exists, because this block sits
                    // inside that branch.
                    if (doc.GetElementsByTagName("Communication").Count > 0)
                    {
                        XmlElement myCommNode = (XmlElement)doc.GetElementsByTagName("Communication")[0];
                        //Updating the Communication SCL to the IED Node
                        bayRootNode.CommunicationSCL = myCommNode.OuterXml;

                        XmlNodeList myconnAPList = doc.GetElementsByTagName("ConnectedAP");
                        if (myconnAPList.Count > 0)
                        {
                            foreach (XmlNode myConAPnode in myconnAPList)
                            {
                                // A ConnectedAP with apName S1 and iedName Dummy fills the object
                                // returned by Client5CommNode.GetInnstance. Its first child's
                                // children are read as address entries chosen by their type
                                // attribute, and an entry without type throws.
                                if (myConAPnode.Attributes["apName"].Value.ToString() == "S1" && myConAPnode.Attributes["iedName"].Value.ToString() == "Dummy")
                                {
                                    Client5CommNode myclient5commnode = Client5CommNode.GetInnstance();
                                    myclient5commnode.IsAdded = true;
                                    foreach (XmlNode myConAPChild in myConAPnode.ChildNodes[0].ChildNodes)
                                    {

                                        if (myConAPChild.Attributes["type"].Value == "IP")
                                        {
                                            myclient5commnode.IPAddr = myConAPChild.InnerText.ToString();
                                        }
                                        else if (myConAPChild.Attributes["type"].Value == "IP-SUBNET")
                                        {
                                            myclient5commnode.IPSubnetAddr = myConAPChild.InnerText.ToString();
                                        }
                                        else if (myConAPChild.Attributes["type"].Value == "IP-GATEWAY")
                                        {
                                            myclient5commnode.IPGatewayAddr = myConAPChild.InnerText.ToString();
                                        }
                                    }
                                }
                            }
                        }
                        XmlNodeList connectedAPNodes = doc.GetElementsByTagName("ConnectedAP");

                        //SNTP Related Code
                        foreach (XmlNode myNode in connectedAPNodes)
                        {

                            // Every ConnectedAP in the document is visited, not only those of this
                            // IED. The apName switch reads LD0 addresses, and the iedName switch
                            // reads SNTP settings from elements whose iedName holds a setting
                            // name.
                            XmlElement myLDeviceNode = (XmlElement)myNode;
                            string myIedName = myLDeviceNode.GetAttribute("iedName");

                            ((IEDProperties)(bayRootNode.NodeProperties)).IEDName = bayRootNode.IEDName;
                            string myApName = myLDeviceNode.GetAttribute("apName");
                            string inVal = myApName;
                            switch (inVal)
                            {
                                case "LD0":
                                    {
                                        // The ConnectedAP is parsed into its own document so that
                                        // tag lookups stay inside it.
                                        XmlDocument inDoc = new XmlDocument();
                                        inDoc.LoadXml(myLDeviceNode.OuterXml);
                                        // For each P element the IP address and subnet are taken
                                        // by type, and then all Private elements of the
                                        // ConnectedAP are scanned again. The repeated scan assigns
                                        // the same values each time.
                                        XmlNodeList conCloudNode = inDoc.GetElementsByTagName("P");
                                        foreach (XmlNode n in conCloudNode)
                                        {
                                            XmlElement myAddresselement = (XmlElement)n;
                                            if (myAddresselement.HasAttribute("type") && myAddresselement.GetAttribute("type") == "IP")
                                            {
                                                ((IEDProperties)(bayRootNode.NodeProperties)).IPAddress = myAddresselement.InnerText;
                                            }
                                            else if (myAddresselement.HasAttribute("type") && myAddresselement.GetAttribute("type") == "IP-SUBNET")
                                            {
                                                ((IEDProperties)(bayRootNode.NodeProperties)).SubNetMask = myAddresselement.InnerText;
                                            }

                                            XmlDocument pModel = new XmlDocument();
                                            pModel.LoadXml(myLDeviceNode.OuterXml);
                                            XmlNodeList LDeviceNodeList = pModel.GetElementsByTagName("Private");
                                            // Each recognized Private type sets one time-zone,
                                            // COMTRADE or DST property from its text; other types
                                            // are ignored.
                                            foreach (XmlNode privNode in LDeviceNodeList)
                                            {
                                                XmlElement myPrivateElement = (XmlElement)privNode;
                                                //Added time zone correction
                                                if (myPrivateElement.HasAttribute("type") && myPrivateElement.GetAttribute("type") == "TimeZoneCorrection")
                                                {
                                                    ((IEDProperties)(bayRootNode.NodeProperties)).TimeZoneCorrection = myPrivateElement.InnerText;
                                                }

                                                if (myPrivateElement.HasAttribute("type") && myPrivateElement.GetAttribute("type") == "ComtradeFormat")
                                                {
                                                    // Only "1" and "0" map to the two revision strings;
                                                    // any other text leaves the property as it was.
                                                    if (myPrivateElement.InnerText == "1")
                                                    {
                                                        ((IEDProperties)(bayRootNode.NodeProperties)).COMTRADE_rev = "1999";
                                                    }
                                                    else if (myPrivateElement.InnerText == "0")
                                                    {
                                                        ((IEDProperties)(bayRootNode.NodeProperties)).COMTRADE_rev = "1991";
                                                    }
                                                }
                                                if (myPrivateElement.HasAttribute("type") && myPrivateElement.GetAttribute("type") == "DstCorrection")
                                                {
                                                    ((IEDProperties)(bayRootNode.NodeProperties)).DSTCorrection = myPrivateElement.InnerText;
                                                }
                                                if (myPrivateElement.HasAttribute("type") && myPrivateElement.GetAttribute("type") == "StartOfDSTwDay")
                                                {
                                                    ((IEDProperties)(bayRootNode.NodeProperties)).StartOfDSTWeekDay = myPrivateElement.InnerText;
                                                }
                                                if (myPrivateElement.HasAttribute("type") && myPrivateElement.GetAttribute("type") == "StartOfDSTmDay")
                                                {
                                                    ((IEDProperties)(bayRootNode.NodeProperties)).StartOfDSTMonthDay = myPrivateElement.InnerText;
                                                }
                                                if (myPrivateElement.HasAttribute("type") && myPrivateElement.GetAttribute("type") == "StartOfDSTmonth")
                                                {
                                                    ((IEDProperties)(bayRootNode.NodeProperties)).StartOfDSTMonth = myPrivateElement.InnerText;
                                                }
                                                if (myPrivateElement.HasAttribute("type") && myPrivateElement.GetAttribute("type") == "StartOfDSThour")
                                                {
                                                    ((IEDProperties)(bayRootNode.NodeProperties)).StartOfDSTHour = myPrivateElement.InnerText;
                                                }
                                                if (myPrivateElement.HasAttribute("type") && myPrivateElement.GetAttribute("type") == "StartOfDSTmin")
                                                {
                                                    ((IEDProperties)(bayRootNode.NodeProperties)).StartOfDSTMinute = myPrivateElement.InnerText;
                                                }
                                                if (myPrivateElement.HasAttribute("type") && myPrivateElement.GetAttribute("type") == "StartOfDSTsec")
                                                {
                                                    ((IEDProperties)(bayRootNode.NodeProperties)).StartOfDSTSecond = myPrivateElement.InnerText;
                                                }
                                                if (myPrivateElement.HasAttribute("type") && myPrivateElement.GetAttribute("type") == "EndOfDSTwDay")
                                                {
                                                    ((IEDProperties)(bayRootNode.NodeProperties)).EndOfDSTWeekDay = myPrivateElement.InnerText;
                                                }
                                                if (myPrivateElement.HasAttribute("type") && myPrivateElement.GetAttribute("type") == "EndOfDSTmDay")
                                                {
                                                    ((IEDProperties)(bayRootNode.NodeProperties)).EndOfDSTMonthDay = myPrivateElement.InnerText;
                                                }
                                                if (myPrivateElement.HasAttribute("type") && myPrivateElement.GetAttribute("type") == "EndOfDSTmonth")
                                                {
                                                    ((IEDProperties)(bayRootNode.NodeProperties)).EndOfDSTMonth = myPrivateElement.InnerText;
                                                }
                                                if (myPrivateElement.HasAttribute("type") && myPrivateElement.GetAttribute("type") == "EndOfDSThour")
                                                {
                                                    ((IEDProperties)(bayRootNode.NodeProperties)).EndOfDSTHour = myPrivateElement.InnerText;
                                                }
                                                if (myPrivateElement.HasAttribute("type") && myPrivateElement.GetAttribute("type") == "EndOfDSTmin")
                                                {
                                                    ((IEDProperties)(bayRootNode.NodeProperties)).EndOfDSTMinute = myPrivateElement.InnerText;
                                                }
                                                if (myPrivateElement.HasAttribute("type") && myPrivateElement.GetAttribute("type") == "EndOfDSTsec")
                                                {
                                                    ((IEDProperties)(bayRootNode.NodeProperties)).EndOfDSTSecond = myPrivateElement.InnerText;
                                                }

                                            }
                                        }
                                        break;
                                    }
                            }

                            switch (myIedName)
                            {
                                // SNTPMode and the server entries take the InnerText of the whole
                                // ConnectedAP element.
                                case "SNTPMode":
                                    {
                                        ((IEDProperties)(bayRootNode.NodeProperties)).SNTPMode = myLDeviceNode.InnerText;
                                        break;
                                    }
                                // Each server address is set while SuppressValidationOnIPOnImport
                                // is raised, so the setter's message box for a failed IP check is
                                // not shown during import; the flag is lowered right after each
                                // assignment.
                                case "SNTPServerIP1":
                                    // setting bool for not to show msg box in case of SNTP server validation failure
                                    ((IEDProperties)(bayRootNode.NodeProperties)).SuppressValidationOnIPOnImport = true;
                                    ((IEDProperties)(bayRootNode.NodeProperties)).SNTPServer1 = myLDeviceNode.InnerText;
                                    ((IEDProperties)(bayRootNode.NodeProperties)).SuppressValidationOnIPOnImport = false;

                                    break;
                                case "SNTPServerIP2":
                                    ((IEDProperties)(bayRootNode.NodeProperties)).SuppressValidationOnIPOnImport = true;
                                    ((IEDProperties)(bayRootNode.NodeProperties)).SNTPServer2 = myLDeviceNode.InnerText;
                                    ((IEDProperties)(bayRootNode.NodeProperties)).SuppressValidationOnIPOnImport = false;

                                    break;
                                case "SNTPServerIP3":
                                    ((IEDProperties)(bayRootNode.NodeProperties)).SuppressValidationOnIPOnImport = true;
                                    ((IEDProperties)(bayRootNode.NodeProperties)).SNTPServer3 = myLDeviceNode.InnerText;
                                    ((IEDProperties)(bayRootNode.NodeProperties)).SuppressValidationOnIPOnImport = false;

                                    break;
                                case "SNTPServerIP4":
                                    ((IEDProperties)(bayRootNode.NodeProperties)).SuppressValidationOnIPOnImport = true;
                                    ((IEDProperties)(bayRootNode.NodeProperties)).SNTPServer4 = myLDeviceNode.InnerText;
                                    ((IEDProperties)(bayRootNode.NodeProperties)).SuppressValidationOnIPOnImport = false;

                                    break;
                                default:

                                    break;
                            }

                        }
                    }
                    // Code Added for Sub-Station points

                    Hashtable subStaConvertingEqpList = new Hashtable();


                    //Added for checking whether the conducting equipement is already there or not
                    Hashtable subStalnodeList = new Hashtable();

                    // Both the empty prefix and scl map to the SCL namespace. XPath 1.0 in
                    // System.Xml ignores a default namespace, so only scl-prefixed steps match SCL
                    // elements.
                    XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
                    nsmgr.AddNamespace("", _strNs);
                    nsmgr.AddNamespace("scl", _strNs);
                    nsmgr.AddNamespace("commonSA", "commonSA.dravevio.com");

                    // First Bay under any VoltageLevel of any Substation below the root; null when
                    // the root is not an SCL element in that namespace.
                    XmlNode substBayNode = doc.SelectSingleNode("/scl:SCL/scl:Substation/scl:VoltageLevel/scl:Bay", nsmgr);

                    if (substBayNode != null && substBayNode.ChildNodes.Count > 0)
                    {
                        // Indexes the bay's LNode and ConductingEquipment children by CreateHTName
                        // keys. Hashtable.Add throws on a duplicate key, so two children with the
                        // same key stop the import.
                        foreach (XmlNode SubBayNode in substBayNode.ChildNodes)
                        {

                            if (SubBayNode.Name == "LNode")
                            {
                                subStalnodeList.Add(CreateHTName(SubBayNode, true), SubBayNode);
                            }
                            else if (SubBayNode.Name == "ConductingEquipment")
                            {
                                subStaConvertingEqpList.Add(CreateHTName(SubBayNode, false), SubBayNode);

                            }
                        }
                    }


                    //For Clonning purpose
                    XmlDocument subStaCopy1 = new XmlDocument();
                    // Copy of the first Substation in a document of its own. Substation is that
                    // document's root, so its XPath starts at /scl:Substation, and its nodes must
                    // be imported into doc before they can be inserted.
                    subStaCopy1.LoadXml(mySubstationnode.OuterXml);
                    // Imports newly added conducting equipment. It might not work properly if multiple Voltagelevel, Multiple bays are there.
                    XmlNode SubBayNode1 = subStaCopy1.SelectSingleNode("/scl:Substation/scl:VoltageLevel/scl:Bay", nsmgr);
                    if (SubBayNode1 != null)
                    {
                        // For each child of the copy's first Bay, a key missing from the index
                        // marks a new LNode or ConductingEquipment to insert. A
                        // ConductingEquipment whose key is present instead has its children merged
                        // into the same-named equipment.
                        foreach (XmlNode loopicbNode in SubBayNode1.ChildNodes)
                        {
                            bool bIsCoEq = false;
                            XmlNode importCBN = null;
                            bIsCoEq = false;
                            if (loopicbNode.Name == "LNode")
                            {
                                if (!subStalnodeList.ContainsKey(CreateHTName(loopicbNode, true)))
                                {
                                    importCBN = loopicbNode;
                                    bIsCoEq = false;
                                }
                            }
                            else if (loopicbNode.Name == "ConductingEquipment")
                            {
                                if (!subStaConvertingEqpList.ContainsKey(CreateHTName(loopicbNode, false)))
                                {
                                    importCBN = loopicbNode;
                                    bIsCoEq = true;
                                }
                            }
                            if (importCBN != null)
                            {
                                XmlNode Node = doc.ImportNode(importCBN, true);

                                XmlNode SubConvNode = mySubstationnode;

                                // Insertion point by position: the second child of the
                                // Substation's first child. For example, this is the Bay when the
                                // VoltageLevel holds [Voltage, Bay]; default whitespace handling
                                // drops blank text nodes, so they do not shift it.
                                SubConvNode = mySubstationnode.ChildNodes[0].ChildNodes[1];

                                // New equipment goes to the end of that node and new LNodes go to
                                // its start.
                                if (bIsCoEq)
                                {
                                    SubConvNode.AppendChild(Node);
                                }
                                else
                                {
                                    SubConvNode.PrependChild(Node);
                                }
                            }
                            //Import a ied with the existing one having the name of the voltage level, bay and substation; the newly presented elements in the copy file are not imported. ( This might not work in multiple VL, Multiple bay scenario.
                            else if (importCBN == null && loopicbNode.Name == "ConductingEquipment")
                            {
                                importCBN = loopicbNode;

                                XmlNode Node = doc.ImportNode(importCBN, true);

                                XmlElement SubConvNode = mySubstationnode;
                                // Finds the first ConductingEquipment in the Substation with the
                                // same name; if none matches, SubConvNode stays the Substation and
                                // the children are appended to it.
                                foreach (XmlNode importCondEqpNode in SubConvNode.GetElementsByTagName("ConductingEquipment"))
                                {
                                    if (importCondEqpNode.Attributes.GetNamedItem("name").Value.ToString() == loopicbNode.Attributes.GetNamedItem("name").Value.ToString())
                                    {
                                        SubConvNode = (XmlElement)importCondEqpNode;
                                        break;
                                    }
                                }

                                XmlNodeList NewChildList = Node.ChildNodes;

                                // AppendChild moves a node out of Node, which shrinks the live
                                // ChildNodes list, so the loop takes the last remaining child each
                                // time. The children therefore arrive in reverse order: [A, B, C]
                                // are appended as C, B, A.
                                for (int count = NewChildList.Count; count > 0; count--)
                                {
                                    XmlNode node = NewChildList[count - 1];

                                    SubConvNode.AppendChild(node);
                                }

                            }

                        }
                    }


                }
                // Carries the updateRptId collected by CreateRCB during this import onto the IED
                // node, then clears the accumulator so the next import starts fresh.
                if (_tempIEDProperties != null)
                {
                    ((IEDProperties)(bayRootNode.NodeProperties)).updateRptId = _tempIEDProperties.updateRptId;
                }

                _tempIEDProperties = null;

                // Only non-CID files reset IsCID here; a CID file keeps the property's own value.
                if (bayRootNode.ImportedFileType != "CID")
                {
                    ((IEDProperties)(bayRootNode.NodeProperties)).IsCID = false;
                }


            }

            // The node is attached only after all its properties are set, so it appears in the
            // explorer complete.
            if (!_bIsMODBUSConfig)
            {
                // Code for Create Dynamic Tree
                AddDockManager(bayRootNode);
            }

            // A non-empty list is shown below a localized heading; callers also use it to decide
            // whether to keep the form open.
            if (_sNotImportedDOs != "")
            {
                string strNotImportedDOs = GetStringFromResourceFile("DongleCIDImport_DongleCIDImport_MS_IM_6");
                textBox1.Text = strNotImportedDOs + "\n" + _sNotImportedDOs;
            }
            return bayRootNode;
        }

        /// <summary>
        /// Attaches the IED node under the first node of each tree view among the controls of the
        /// first docked content, taken to be the project explorer. Each call hooks ItemDrag again,
        /// appends the seven icons to the tree's image list and updates the static rootTreeNode.
        /// </summary>
        private void AddDockManager(TreeNode treeNode)
        {
            if (base.DockManager != null)
            {
                WeifenLuo.WinFormsUI.Content DbCntnt = base.DockManager.Contents[0];
                for (int i = 0; i < DbCntnt.Controls.Count; i++)
                {
                    if (DbCntnt.Controls[i].GetType() == typeof(TreeView))
                    {
                        TreeView tv = (TreeView)DbCntnt.Controls[i];

                        //Watch part. that's how DOIs are drag n dropped over dataset editor
                        tv.ItemDrag += new ItemDragEventHandler(treeView1_ItemDrag);
                        // The tree view must already have a root node; otherwise indexing Nodes[0]
                        // throws.
                        rootTreeNode = tv.Nodes[0];
                        ImageList imList = tv.ImageList;
                        CreateTreeViewImageList(imList);
                        rootTreeNode.Nodes.Add(treeNode);
                    }
                }
            }
        }

        /// <summary>
        /// Adds seven icons in a fixed order from an Images\TreeNodeIcons folder beside the
        /// assembly. On an empty list they get indices 0 to 6 in the order LD, LN, DS, RCB, report
        /// enabled, report client, DPS. A missing folder adds nothing, while a missing file makes
        /// Image.FromFile throw.
        /// </summary>
        private void CreateTreeViewImageList(ImageList imageList)
        {
            //Tried hard to make the image as embedded resource, but happen to fail in that part. Hence choped out using the image list

            string sCurAssemblyPath = string.Empty;
            sCurAssemblyPath = _currentAssembly.GetCurrentAssemblyPath();
            sCurAssemblyPath += "\\Images\\TreeNodeIcons\\";
            if (Directory.Exists(sCurAssemblyPath))
            {
                imageList.Images.Add(Image.FromFile(sCurAssemblyPath + "LD.ico"));
                imageList.Images.Add(Image.FromFile(sCurAssemblyPath + "LN.ico"));
                imageList.Images.Add(Image.FromFile(sCurAssemblyPath + "DS.ico"));
                imageList.Images.Add(Image.FromFile(sCurAssemblyPath + "RCB.ico"));
                imageList.Images.Add(Image.FromFile(sCurAssemblyPath + "ReportEnabled.ico"));
                imageList.Images.Add(Image.FromFile(sCurAssemblyPath + "ReportClient.ico"));
                imageList.Images.Add(Image.FromFile(sCurAssemblyPath + "DPS.ico"));
            }
        }

        /// <summary>
        /// Maps attribute text to a flag. Empty text, which GetAttribute returns for a missing
        /// attribute, gives bVal; exactly "true" gives true; anything else, including "True" or
        /// "1", gives false.
        /// </summary>
        private bool getBool(string s, bool bVal)
        {
            if (s == "")
            {
                return bVal;
            }
            if (s == "true")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Shows a pane. If a content with the same title exists, it is activated. Otherwise the
        /// new content joins the window of the first content that is neither the explorer nor one
        /// of the two LD wizards, and only when none exists does it get a new document window. Null
        /// input or a content without a dock manager does nothing, and errors are shown in a
        /// message box.
        /// </summary>
        private void ActivateContent(Content newContent, string thisContentTitle)
        {
            if (newContent == null || thisContentTitle == null || newContent.DockManager == null)
            {
                return;
            }

            DockManager localDockManager = (newContent.DockManager);
            // The two wizard titles are localized, so they are read from resources before being
            // compared with content Text.
            string strLDtoDSWiz = GetStringFromResourceFile("DongleCIDImport_DongleCIDImport_MT_CM_4");
            string strLDtoRCBWiz = GetStringFromResourceFile("DongleCIDImport_DongleCIDImport_MT_CM_5");
            ContentWindow cw = null;
            bool bFoundContent = false;
            bool bFoundContentWindow = false;

            try
            {
                // Check if the same contents already exist. If Yes, then activate only
                foreach (Content loopContent in localDockManager.Contents)
                {
                    // When a matching title is found, the new content is left unused and only the
                    // existing one is activated.
                    if (loopContent.Text == thisContentTitle)
                    {
                        loopContent.Activate();
                        bFoundContent = true;
                        break;
                    }
                }
                // If same kind of content does not exist, then check if there any contents except the LD To Dataset Wizard / LD To RCB Wizard LD To DataSet
                // If contents other than LD To DataSet Wizard / LD To RCB Wizard / the Project Explorer exist , then associate the new content to the first content window amoing the existing contents
                // else if no contents are found, then create new content window 
                if (bFoundContent == false)
                {
                    foreach (Content loopContent in localDockManager.Contents)
                    {
                        if (loopContent.Text != strLDtoDSWiz && loopContent.Text != strLDtoRCBWiz && loopContent.Text != "Project Explorer")
                        {
                            cw = loopContent.ContentWindow;
                            bFoundContentWindow = true;
                            break;
                        }
                    }
                    if (bFoundContentWindow)
                    {
                        newContent.ContentWindow = cw;
                    }
                    else
                    {
                        // The ContentWindow constructor receives the content and the document
                        // docking state; the window is kept only in this local variable.
                        cw = new ContentWindow(newContent, DockState.Document);
                    }
                }

            }
            catch (Exception ex)
            {
                _sclToolMsgBox.SCLToolErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Returns true when some FCDA in the data set equals the candidate on ldInst, fc, lnClass,
        /// lnInst, prefix, doName and daName. An attribute counts as equal when both sides carry
        /// the same value or both lack it; present on one side only is a mismatch, so ldInst "" and
        /// a missing ldInst differ. The checks are nested, so later flags stay false once an
        /// earlier one fails.
        /// </summary>
        private bool CheckIfRowExists(XmlElement existingDataSet, XmlElement toBeImportedFcda)
        {
            foreach (XmlNode existingFcda in existingDataSet.GetElementsByTagName("FCDA"))
            {
                bool bLdmatch = false;
                bool bLnInstmatch = false;
                bool bPrefixmatch = false;
                bool bLnmatch = false;
                bool bDoMatch = false;
                bool bDaMatch = false;
                bool bFcMatch = false;
                if (existingFcda.Attributes.GetNamedItem("ldInst") != null && toBeImportedFcda.Attributes.GetNamedItem("ldInst") != null)
                {
                    if (existingFcda.Attributes.GetNamedItem("ldInst").Value == toBeImportedFcda.Attributes.GetNamedItem("ldInst").Value)
                    {
                        bLdmatch = true;
                    }
                }
                else if (existingFcda.Attributes.GetNamedItem("ldInst") == null && toBeImportedFcda.Attributes.GetNamedItem("ldInst") == null)
                {
                    bLdmatch = true;
                }
                if (bLdmatch)
                {
                    if (existingFcda.Attributes.GetNamedItem("fc") != null && toBeImportedFcda.Attributes.GetNamedItem("fc") != null)
                    {
                        if (existingFcda.Attributes.GetNamedItem("fc").Value == toBeImportedFcda.Attributes.GetNamedItem("fc").Value)
                        {
                            bFcMatch = true;
                        }
                    }
                    else if (existingFcda.Attributes.GetNamedItem("fc") == null && toBeImportedFcda.Attributes.GetNamedItem("fc") == null)
                    {
                        bFcMatch = true;
                    }
                    if (bFcMatch)
                    {
                        if (existingFcda.Attributes.GetNamedItem("lnClass") != null && toBeImportedFcda.Attributes.GetNamedItem("lnClass") != null)
                        {
                            if (existingFcda.Attributes.GetNamedItem("lnClass").Value == toBeImportedFcda.Attributes.GetNamedItem("lnClass").Value)
                            {
                                bLnmatch = true;
                            }
                        }
                        else if (existingFcda.Attributes.GetNamedItem("lnClass") == null && toBeImportedFcda.Attributes.GetNamedItem("lnClass") == null)
                        {
                            bLnmatch = true;
                        }

                        if (existingFcda.Attributes.GetNamedItem("lnInst") != null && toBeImportedFcda.Attributes.GetNamedItem("lnInst") != null)
                        {
                            if (existingFcda.Attributes.GetNamedItem("lnInst").Value == toBeImportedFcda.Attributes.GetNamedItem("lnInst").Value)
                            {
                                bLnInstmatch = true;
                            }
                        }
                        else if (existingFcda.Attributes.GetNamedItem("lnInst") == null && toBeImportedFcda.Attributes.GetNamedItem("lnInst") == null)
                        {
                            bLnInstmatch = true;
                        }

                        if (existingFcda.Attributes.GetNamedItem("prefix") != null && toBeImportedFcda.Attributes.GetNamedItem("prefix") != null)
                        {
                            if (existingFcda.Attributes.GetNamedItem("prefix").Value == toBeImportedFcda.Attributes.GetNamedItem("prefix").Value)
                            {
                                bPrefixmatch = true;
                            }
                        }
                        else if (existingFcda.Attributes.GetNamedItem("prefix") == null && toBeImportedFcda.Attributes.GetNamedItem("prefix") == null)
                        {
                            bPrefixmatch = true;
                        }

                        if (bLnInstmatch)
                        {
                            if (bPrefixmatch)
                            {
                                if (existingFcda.Attributes.GetNamedItem("doName") != null && toBeImportedFcda.Attributes.GetNamedItem("doName") != null)
                                {
                                    if (existingFcda.Attributes.GetNamedItem("doName").Value == toBeImportedFcda.Attributes.GetNamedItem("doName").Value)
                                    {
                                        bDoMatch = true;
                                    }
                                }
                                else if (existingFcda.Attributes.GetNamedItem("doName") == null && toBeImportedFcda.Attributes.GetNamedItem("doName") == null)
                                {
                                    bDoMatch = true;
                                }

                                if (bDoMatch)
                                {
                                    if (existingFcda.Attributes.GetNamedItem("daName") != null && toBeImportedFcda.Attributes.GetNamedItem("daName") != null)
                                    {
                                        if (existingFcda.Attributes.GetNamedItem("daName").Value == toBeImportedFcda.Attributes.GetNamedItem("daName").Value)
                                        {
                                            bDaMatch = true;
                                        }
                                    }
                                    else if (existingFcda.Attributes.GetNamedItem("daName") == null && toBeImportedFcda.Attributes.GetNamedItem("daName") == null)
                                    {
                                        bDaMatch = true;
                                    }
                                }
                            }
                        }
                    }
                }
                // All seven flags must hold; two FCDA that differ only in daName, "stVal" against
                // "q", are separate rows.
                if (bDaMatch && bDoMatch && bFcMatch && bPrefixmatch && bLnInstmatch && bLdmatch && bLnmatch)
                {
                    return true; //Row exists
                }
            }
            return false;
        }

        /// <summary>
        /// True only when exactly one IED carries the main device type. Zero or two such IEDs give
        /// false, other IED types are ignored, and an IED without a type attribute throws.
        /// </summary>
        private bool CheckIEDs(XmlNodeList xNods)
        {
            int count = 0;
            foreach (XmlNode iedNode in xNods)
            {
                if (iedNode.Attributes.GetNamedItem("type").Value.ToString() == "REF542Plus")
                {
                    count += 1;
                }
            }
            if (count == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //added to check the Bay Descriptors...
        private void AddScaleToTree(XmlNode xScaleNode)
        {
            XmlElement thisElement = (XmlElement)xScaleNode;
            // GetElementsByTagName matches the qualified name, so the scale entries are found only
            // when the file uses exactly the commonSA prefix.
            XmlNodeList scaleChilds = thisElement.GetElementsByTagName("commonSA:Object");
            foreach (XmlNode childNode in scaleChilds)
            {
                XmlElement thisChild = (XmlElement)childNode;
                XmlNodeList name = thisChild.GetElementsByTagName("commonSA:Name");
                foreach (XmlNode myNode in name)
                {
                    string sName = myNode.InnerText.ToString();
                    break;
                }
                XmlNodeList parameters = thisChild.GetElementsByTagName("commonSA:Parameter");
                foreach (XmlNode paramNode in parameters)
                {

                }
            }
        }

        /// <summary>
        /// Counts FCDA entries that carry a daName attribute, empty or not, and warns when the
        /// count exceeds SCLToolConstants.MaxAttribute. With a limit of 2 and three such entries,
        /// the localized warning ends with "3". The import continues either way.
        /// </summary>
        private void CheckDataSetSize(XmlElement ds)
        {
            // Show Modal dialog if fcda.count greater than max
            int dataAttitributeCounter = 0;
            foreach (XmlNode xiFcda in ds.GetElementsByTagName("FCDA"))
            {
                if (xiFcda.Attributes.GetNamedItem("daName") != null)
                {
                    dataAttitributeCounter = dataAttitributeCounter + 1;
                }
            }
            if (dataAttitributeCounter > SCLToolConstants.MaxAttribute)
            {
                //Change for DataSet Limitation
                string str = GetStringFromResourceFile("DongleCIDImport_DongleCIDImport_MS_WM_7") + SCLToolConstants.MaxAttribute.ToString() + GetStringFromResourceFile("DongleCIDImport_DongleCIDImport_MS_WM_9");
                _sclToolMsgBox.SCLToolWarningMessage(str + dataAttitributeCounter);
            }

        }

        /// <summary>
        /// Returns the LDevice element that was passed in, unchanged, on every path. When _strLDCID
        /// is non-empty, it first parses the templates and the stored Privates and keys every LN
        /// and LN0 by prefix, lnClass and inst; "Q0", "XCBR", "1" give "Q0XCBR1". A parse failure
        /// or a duplicate key throws, which stops CreateLD.
        /// </summary>
        private XmlElement VerifyLdContentBeforeUpdate(XmlNode lDevice, bool bDeleteNonExisting)
        {
            XmlDocument LDCidToImport = new XmlDocument();

            XmlDocument dataTypeTemplatesDoc = new XmlDocument();

            XmlElement LDeviceNode = ((XmlElement)lDevice);

            string sLDCidtoImport = _strLDCID;

            // Empty or null means no Privates were stored by an earlier import, so no check is
            // made.
            if (sLDCidtoImport == "" || sLDCidtoImport == null)
            {
                return LDeviceNode;
            }

            dataTypeTemplatesDoc.LoadXml(_xDataTypeTemplates.OuterXml);

            LDCidToImport.LoadXml(sLDCidtoImport);

            XmlNodeList existingLN = null;

            XmlNodeList LnodeToImport = null;

            Hashtable LnListToImport = new Hashtable();

            existingLN = ((XmlElement)lDevice).GetElementsByTagName("LN");

            LnodeToImport = ((XmlElement)lDevice).GetElementsByTagName("LN0");

            foreach (XmlElement singleExistLN in existingLN)
            {

                string LDName = "";
                string LnClass = "";
                string Inst = "";

                if (singleExistLN.Attributes.GetNamedItem("prefix") != null)
                {
                    LDName = singleExistLN.Attributes.GetNamedItem("prefix").Value;
                }
                if (singleExistLN.Attributes.GetNamedItem("lnClass") != null)
                {
                    LnClass = singleExistLN.Attributes.GetNamedItem("lnClass").Value;
                }
                if (singleExistLN.Attributes.GetNamedItem("inst") != null)
                {
                    Inst = singleExistLN.Attributes.GetNamedItem("inst").Value;
                }

                string PreLNIndex = LDName + LnClass + Inst;

                // Hashtable.Add throws when two logical nodes share a key. Prefix, class and
                // instance are joined without separators, so different splits of the same text
                // also collide.
                LnListToImport.Add(PreLNIndex, singleExistLN);

            }

            foreach (XmlElement singleExistLN in LnodeToImport)
            {

                string LDName = "";
                string LnClass = "";
                string Inst = "";

                if (singleExistLN.Attributes.GetNamedItem("prefix") != null)
                {
                    LDName = singleExistLN.Attributes.GetNamedItem("prefix").Value;
                }
                if (singleExistLN.Attributes.GetNamedItem("lnClass") != null)
                {
                    LnClass = singleExistLN.Attributes.GetNamedItem("lnClass").Value;
                }
                if (singleExistLN.Attributes.GetNamedItem("inst") != null)
                {
                    Inst = singleExistLN.Attributes.GetNamedItem("inst").Value;
                }

                string PreLNIndex = LDName + LnClass + Inst;

                LnListToImport.Add(PreLNIndex, singleExistLN);

            }

            return LDeviceNode;

        }

        /// <summary>
        /// Clears the per-import fields so that a new file starts without the flags and lists of
        /// the previous one; _sLdToImport becomes null, not empty.
        /// </summary>
        private void ReturnToInitializedState()
        {
            _sLdToImport = null;
            _doc = null;
            _bDataSetAdded = false;
            _bRCBAdded = false;
            _bGSEAdded = false;
            _bIsDescriptorTool = true;
            _bCIDFileFromDongle = false;
            _bCIDFileFromDDEF = false;
            // clear the Not impored dos data
            _sNotImportedDOs = "";
        }

        /// <summary>
        /// Uses reflection to set the owner document's private delegate fields for node insert,
        /// remove and change to null, so handlers attached to that XmlDocument stop firing. The
        /// field names are internal to System.Xml. If the runtime has no field of that name,
        /// GetField returns null, SetValue throws, and the exception is passed on to CreateLD.
        /// </summary>
        private void KillEventListeners(XmlNode killThis)
        {
            //This code disables the delegate subs that are attached to particular document
            try
            {
                XmlDocument originalOwnerDoc = killThis.OwnerDocument;

                //get reflection type from origional document
                Type typeSvg = originalOwnerDoc.GetType();

                //use reflection to acess private members and remove function
                FieldInfo fieldInfo;

                fieldInfo = typeSvg.GetField("onNodeInsertedDelegate", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                fieldInfo.SetValue(originalOwnerDoc, null);

                fieldInfo = typeSvg.GetField("onNodeInsertingDelegate", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                fieldInfo.SetValue(originalOwnerDoc, null);

                fieldInfo = typeSvg.GetField("onNodeRemovingDelegate", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                fieldInfo.SetValue(originalOwnerDoc, null);

                fieldInfo = typeSvg.GetField("onNodeRemovedDelegate", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                fieldInfo.SetValue(originalOwnerDoc, null);

                fieldInfo = typeSvg.GetField("onNodeChangingDelegate", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                fieldInfo.SetValue(originalOwnerDoc, null);

                fieldInfo = typeSvg.GetField("onNodeChangedDelegate", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                fieldInfo.SetValue(originalOwnerDoc, null);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region "Event Handlers"

        /// <summary>
        /// Disables both inputs, runs ImportCID again on the document from the last selection, and
        /// closes when no DOI was skipped. Otherwise both buttons stay disabled so the list in
        /// textBox1 can be read.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            button1.Enabled = false;
            comboBox1.Enabled = false;
            ImportCID(_doc);

            if (_sNotImportedDOs == "")
            {
                Close();
            }
            else
            {
                button1.Enabled = false;
                button2.Enabled = false;
            }
        }

        /// <summary>
        /// Entry point of an import. It offers to clear an existing project, loads the file through
        /// ReadFile and checks the Header's tool and id. It then requires exactly one main-type IED
        /// and at least one LDevice before calling ImportCID. Every exception raised here or below
        /// is shown as an error message, and button2 is enabled again.
        /// </summary>
        private void button2_Click(object sender, System.EventArgs e)
        {
            comboBox1.Items.Clear();
            // Reset the Event Number Message to empty
            SCLToolConstants.EventNumberMessage = "";
            try
            {
                // rootTreeNode is static, so a project loaded through another instance of this
                // form also counts.
                int BayNodeCount1 = rootTreeNode.Nodes.Count;
                if (BayNodeCount1 > 0)
                {
                    string message = GetStringFromResourceFile("DongleCIDImport_DongleCIDImport_MS_WM_8");
                    string caption = GetStringFromResourceFile("DongleCIDImport_DongleCIDImport_MS_IM_1");
                    DialogResult result;

                    //Displays the MessageBox.
                    result = MessageBox.Show(this, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    ArrayList MyNamesList = new ArrayList();
                    // Yes clears the explorer root and closes every pane except the explorer and
                    // this form; No closes this form and imports nothing.
                    if (result == DialogResult.Yes)
                    {
                        // Update the Content Windows
                        rootTreeNode.Text = "REF542plus";
                        rootTreeNode.Nodes.Clear();
                        // Titles are gathered in a first pass and the panes are closed in a
                        // second. The closing pass re-reads Contents.Count on each step instead of
                        // using the count taken before any pane was closed.
                        int iContentCount = base.DockManager.Contents.Count;
                        if (iContentCount > 0)
                        {
                            for (int i = 0; i < iContentCount; i++)
                            {
                                if (base.DockManager.Contents[i] != null && base.DockManager.Contents[i].Text != "Project Explorer" && base.DockManager.Contents[i].Text != "SCL File Import")
                                {
                                    MyNamesList.Add(base.DockManager.Contents[i].Text);
                                }
                            }
                        }
                        for (int j = 0; j < MyNamesList.Count; j++)
                        {
                            for (int i = 0; i < base.DockManager.Contents.Count; i++)
                            {
                                if (MyNamesList[j].ToString() == base.DockManager.Contents[i].Text)
                                {
                                    base.DockManager.Contents[i].Close();
                                }
                            }
                        }
                    }
                    else
                    {
                        Close();
                        return;
                    }
                }
                // ReadFile returns null on cancel, after it has already closed the form.
                _doc = ReadFile();
                if (_doc != null)
                {
                    //To check the validity of CID by attributes
                    XmlNode header = _doc.GetElementsByTagName("Header")[0];
                    if (header != null)
                    {
                        // The same tool check as in ImportCID runs here, so an unsuitable file
                        // fails before any tree is built; the id is required, and a missing one
                        // throws into the catch below.
                        SCLToolConstants.ImportedCIDID = header.Attributes.GetNamedItem("id").Value;
                        _headerID = header.Attributes.GetNamedItem("id").Value;
                        XmlNode toolID = header.Attributes.GetNamedItem("toolID");
                        XmlNode Version = header.Attributes.GetNamedItem("version");
                        if (toolID != null && Version != null)
                        {
                            if (toolID.InnerText.StartsWith("REF542plus SCL Tool"))
                            {
                                _bCIDFileFromDongle = true;
                            }
                            else
                            {
                                string msg = GetStringFromResourceFile("DongleCIDImport_DongleCIDImport_MS_ES_8");
                                throw (new Exception(msg));
                            }
                        }

                        if (_headerID != null)
                        {
                            // The id is matched without regard to case: "Bay1.DDF" or "map.xls" is
                            // rejected, while "Bay1_CID" sets the flag.
                            if (!(_headerID.ToLower().Contains(".ddf") || _headerID.ToLower().Contains(".xls")))
                            {
                                _bCIDFileFromDDEF = true;
                            }
                            else
                            {
                                string msg = GetStringFromResourceFile("DongleCIDImport_DongleCIDImport_MS_ES_8");
                                throw (new Exception(msg));
                            }
                        }
                    }

                    XmlNodeList iedList = _doc.GetElementsByTagName("IED");
                    //Checks if current IED has only one IED node
                    if (CheckIEDs(iedList))
                    {
                        string sldInst = GetStringFromResourceFile("DongleCIDImport_DongleCIDImport_MS_ES_9");
                        // Zero LDevices throws a localized error; one or more take the import
                        // path.
                        switch (_doc.GetElementsByTagName("LDevice").Count)
                        {
                            case 0:
                                {
                                    throw (new Exception(sldInst));
                                }
                            case 1:
                            default:


                                // Both flags must be true; a header without toolID or version
                                // leaves the tool flag at its current value.
                                if (_bCIDFileFromDongle && _bCIDFileFromDDEF)
                                {
                                    XmlNodeList lDevice = _doc.GetElementsByTagName("LDevice");
                                    // Picks the first LDevice in document order whose inst is not
                                    // LD0.
                                    foreach (XmlNode myNode in lDevice)
                                    {
                                        if (myNode.Attributes.GetNamedItem("inst").InnerText != "LD0")
                                        {
                                            _sLdToImport = myNode.Attributes.GetNamedItem("inst").InnerText;
                                            break;
                                        }
                                    }
                                    // ImportCID repeats the header check and builds the tree; its
                                    // exceptions reach the catch below.
                                    ImportCID(_doc);

                                    if (!(SCLToolConstants.IsDDEF))
                                    {
                                        // The condition holds whenever EventNumberMessage is
                                        // non-empty; the dialog is shown only while IsDDEF is
                                        // false.
                                        if ((SCLToolConstants.EventNumberMessage != "" || SCLToolConstants.EventNumberMessage != string.Empty))
                                        {
                                            //change for European requirement
                                            string myMessage = GetStringFromResourceFile("DongleCIDImport_DongleCIDImport_MS_EM_1");
                                            ErrorInformation eiPartIssue = new ErrorInformation(myMessage, SCLToolConstants.EventNumberMessage, true);
                                            eiPartIssue.ShowDialog();
                                        }
                                    }

                                    // Same close-or-lock rule as in button1_Click.
                                    if (_sNotImportedDOs == "")
                                    {
                                        Close();
                                    }
                                    else
                                    {
                                        button1.Enabled = false;
                                        button2.Enabled = false;
                                    }
                                }
                                else
                                {
                                    string msg = GetStringFromResourceFile("DongleCIDImport_DongleCIDImport_MS_ES_8");
                                    throw (new Exception(msg));
                                }
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _sclToolMsgBox.SCLToolErrorMessage(ex.Message);
                button2.Enabled = true;
            }
        }


        /// <summary>
        /// Writes the names of IEDs typed OPCServer or General Client into
        /// ClientConverter.allvalues, from index 0 in document order. Slots past the new count keep
        /// their old values, and more clients than the array holds throw. The data set wizard later
        /// reads the first four slots as report client names.
        /// </summary>
        private void IEDName(XmlDocument doc)
        {
            if (evntProgressBar != null)
            {
                evntProgressBar.Invoke();
            }
            //For putting the alue in client default hash tabel
            XmlNodeList iedList = doc.GetElementsByTagName("IED");
            int k = 0;
            int count = 0;
            foreach (XmlNode IedNode in iedList)
            {
                if (IedNode.Attributes.GetNamedItem("type").Value.ToString() == "OPCServer" || IedNode.Attributes.GetNamedItem("type").Value.ToString() == "General Client")
                {
                    count = count + 1;
                    ClientConverter.allvalues[k] = IedNode.Attributes["name"].Value;
                    k = k + 1;
                }
            }

        }

        #endregion

        #region "TreeNode Event Handlers"

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Overrides the logical device that button2_Click picked automatically.
            _sLdToImport = comboBox1.SelectedItem.ToString();
        }

        /// <summary>
        /// Starts a link drag for left-button drags of DOI nodes, but only when some content
        /// window's active pane has a title containing DATASET in any case, e.g. "LN1 : DataSet
        /// Editor". Otherwise the drag is ignored.
        /// </summary>
        private void treeView1_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Set the drag node and initiate the DragDrop
            if (e.Button == MouseButtons.Left && ((CommonTreeNode)e.Item).TreeNodeType == TreeNodeTypes.DOI)
            {
                CommonTreeNode rDS = (CommonTreeNode)e.Item;
                if (rDS.ContentDockManager != null)
                {
                    foreach (ContentWindow cw in rDS.ContentDockManager.ContentWindows)
                    {
                        if (cw.ActiveContent.Text.ToUpper().Contains("DATASET"))
                        {
                            ((Control)sender).DoDragDrop(e.Item, DragDropEffects.Link);
                            break;
                        }
                    }
                }
            }
        }

        #endregion

        #region "Create Tree Nodes Methods"
        //Get the Hash element to check bay descriptors
        private string CreateHTName(XmlNode xNode, bool bIsLN)
        {
            // LNode keys join lnClass and ldInst for LLN0 and LPHD, so "LLN0" and "LD1" give
            // "LLN0LD1"; other LNodes join prefix, lnClass, lnInst and ldInst, e.g. "Q0XCBR1LD1".
            // Any of those attributes missing throws. ConductingEquipment keys join name, desc (or
            // empty) and type, so "QA1" with no desc and "CBR" give "QA1CBR".
            string sValue = "";
            if (bIsLN)
            {
                if (xNode.Attributes.GetNamedItem("lnClass").Value == "LLN0" || xNode.Attributes.GetNamedItem("lnClass").Value == "LPHD")
                {
                    sValue = xNode.Attributes.GetNamedItem("lnClass").Value.ToString() + xNode.Attributes.GetNamedItem("ldInst").Value.ToString();
                }
                else
                {
                    sValue = xNode.Attributes.GetNamedItem("prefix").Value.ToString() + xNode.Attributes.GetNamedItem("lnClass").Value.ToString() + xNode.Attributes.GetNamedItem("lnInst").Value.ToString() + xNode.Attributes.GetNamedItem("ldInst").Value.ToString();
                }
            }
            else
            {
                sValue = xNode.Attributes.GetNamedItem("name").Value.ToString() + (xNode.Attributes.GetNamedItem("desc") == null ? string.Empty : xNode.Attributes.GetNamedItem("desc").Value) + xNode.Attributes.GetNamedItem("type").Value.ToString();
            }
            return sValue;
        }


        /// <summary>
        /// Adds one LD node per LDevice of the IED, fills each with LN nodes through CreateLN, and
        /// for LD0 also builds data set and report nodes found under its LLN0. The IED name is
        /// recorded in _htLDName first, and Hashtable.Add throws if the same name was recorded
        /// earlier on this instance.
        /// </summary>
        private void CreateLD(XmlNode iedNode, XmlNodeList xGSEList, IEDTreeNode bayRootNode)
        {
            XmlElement xEl = (XmlElement)iedNode;
            string sName = xEl.GetAttribute("name");

            int i = 0;

            _htLDName.Add(sName, "LD" + i.ToString());

            foreach (XmlElement ldeviceNode in xEl.GetElementsByTagName("LDevice"))
            {
                LDTreeNode rootLDNode = new LDTreeNode();
                rootLDNode.Text = ldeviceNode.GetAttribute("inst");
                rootLDNode.Caption = ldeviceNode.GetAttribute("inst");

                rootLDNode.ContentDockManager = base.DockManager;
                rootLDNode.LNWizardEvent += new TreeNodeEventHandler(rootLDNode_LNWizardEvent);

                rootLDNode.NodeProperties.Description = "REF542plus Logical Device";

                XmlElement LDeviceNode1 = null;

                // Each logical device other than LD0 that has a desc renames the IED node, so the
                // last such device in document order decides its text.
                if (ldeviceNode.GetAttribute("inst") != "LD0" && ldeviceNode.HasAttribute("desc"))
                {
                    bayRootNode.Text = ldeviceNode.GetAttribute("desc");
                    bayRootNode.Caption = ldeviceNode.GetAttribute("desc");
                }

                // Create Copy of LD to implement upation of contents during the imort operation

                LDeviceNode1 = VerifyLdContentBeforeUpdate(ldeviceNode, false);

                // Create Datatype templates from bayRootNode Object

                XmlDocument _docTempl = new XmlDocument();

                // A fresh templates document for each device; CreateDO reloads it from
                // _xDataTypeTemplates for every DOI anyway.
                _docTempl.LoadXml(bayRootNode.DataTypeTemplates);

                // Only the first LN0 is built, and it is built before any LN.
                XmlNode _ln0 = ldeviceNode.GetElementsByTagName("LN0").Item(0);

                CreateLN(_ln0, _docTempl, rootLDNode);

                // Create Nodes for Each LN of LDevice.

                XmlNodeList existingLN = ldeviceNode.GetElementsByTagName("LN");
                foreach (XmlNode logNode in existingLN)
                {
                    //Cancel Event
                    if (evntProgressBar != null)
                    {
                        evntProgressBar.Invoke();
                    }
                    // After each LN, KillEventListeners clears the loaded document's delegates, so
                    // later changes to it raise no node events.
                    CreateLN(logNode, _docTempl, rootLDNode);
                    // Detach Delegates Sub during import
                    KillEventListeners(ldeviceNode);
                }


                // Create Nodes for Report Control Block of LN0.

                if (ldeviceNode.GetAttribute("inst") == "LD0")
                {
                    rootLDNode.NodeProperties.Description = "REF542plus Ethernet Board Logical Device";

                    ArrayList lN0ReportCtrlBlockList = new ArrayList();
                    ArrayList lN0DsList = new ArrayList();
                    ArrayList lN0GooseList = new ArrayList();

                    // This search runs after CreateLN has built and removed the DataSet and
                    // ReportControl children of this device's LN0. It therefore finds only entries
                    // still under an LLN0 parent in an LD0 device at this point. Each DataSet or
                    // ReportControl in the IED needs a parent with lnClass and a grandparent with
                    // inst, or the test throws.
                    if (!_bDataSetAdded)
                    {
                        foreach (XmlElement dset in ((XmlElement)iedNode).GetElementsByTagName("DataSet"))
                        {
                            if (dset.ParentNode.Attributes.GetNamedItem("lnClass").InnerText == "LLN0" && dset.ParentNode.ParentNode.Attributes.GetNamedItem("inst").InnerText == "LD0")
                            {
                                lN0DsList.Add(dset);
                            }
                        }
                    }

                    if (!_bRCBAdded)
                    {
                        foreach (XmlElement rpt in ((XmlElement)iedNode).GetElementsByTagName("ReportControl"))
                        {
                            if (rpt.ParentNode.Attributes.GetNamedItem("lnClass").InnerText == "LLN0" && rpt.ParentNode.ParentNode.Attributes.GetNamedItem("inst").InnerText == "LD0")
                            {
                                lN0ReportCtrlBlockList.Add(rpt);
                            }
                        }
                    }

                    if (!_bGSEAdded)
                    {
                        foreach (XmlElement gse in ((XmlElement)iedNode).GetElementsByTagName("GSEControl"))
                        {
                            if (gse.ParentNode.Attributes.GetNamedItem("lnClass").InnerText == "LLN0" && gse.ParentNode.ParentNode.Attributes.GetNamedItem("inst").InnerText == "LD0")
                            {
                                lN0GooseList.Add(gse);
                            }
                        }
                    }
                    if (lN0DsList.Count > 0)
                    {
                        foreach (XmlNode ds in lN0DsList.ToArray())
                        {
                            CheckDataSetSize((XmlElement)ds);
                            CreateDataSet(ds, rootLDNode);
                        }
                    }

                    if (lN0ReportCtrlBlockList.Count > 0)
                    {
                        foreach (XmlNode rpt in lN0ReportCtrlBlockList.ToArray())
                        {
                            CreateRCB(rpt, rootLDNode);
                        }
                    }
                }
                // LDeviceNode1 is the same element as ldeviceNode, so the stored XML is taken
                // after CreateLN has removed the DOI, DataSet and ReportControl children of its
                // logical nodes.
                rootLDNode.LDCID = LDeviceNode1.OuterXml;
                ((TreeNode)bayRootNode).Nodes.Add(rootLDNode);

            }
        }

        /// <summary>
        /// Opens the LN wizard for an LD node, titled with the LD text plus " : LN Wizard", e.g.
        /// "LD1 : LN Wizard". An open pane with that title is activated instead of adding a second
        /// one. Otherwise the new wizard receives the LD node, the DO wizard and DOI editor
        /// handlers and the LD's dock manager before ActivateContent docks it.
        /// </summary>
        private void rootLDNode_LNWizardEvent(object sender, EventArgs myArgs)
        {
            LDTreeNode LDNode = (LDTreeNode)sender;
            if (LDNode.ContentDockManager == null)
            {
                return;
            }

            LNWizard.LNWizard LNWizardContent = null;
            LNWizardContent = new LNWizard.LNWizard();
            // Code for Updation of Titles in Proper Order
            string myContentName = ((TreeNode)LDNode).Text + " : LN Wizard";
            LNWizardContent.Text = myContentName;

            // For De-Activating Same Kind of Contents
            bool bIsActivated = false;
            for (int i = 0; i < LDNode.ContentDockManager.Contents.Count; i++)
            {
                if (LDNode.ContentDockManager.Contents[i].Text == myContentName)
                {
                    bIsActivated = true;
                    foreach (Content loopContent in LDNode.ContentDockManager.Contents)
                    {
                        if (loopContent.Text == myContentName)
                        {
                            loopContent.Activate();
                            break;
                        }
                    }
                }
            }
            // Only if the Same kind of Content does not Exist , then Only call ReressWizard..
            if (!bIsActivated)
            {
                LNWizardContent.MyLDTreeNode = LDNode;
                LNWizardContent.DOWizardEventHandler = new TreeNodeEventHandler(nsoLN_DOWizardEvent);
                LNWizardContent.DOIEditorEventHandler = new TreeNodeEventHandler(nsoDO_DOIEditorEvent);
                LNWizardContent.Visible = true;
                LNWizardContent.DockManager = LDNode.ContentDockManager;
                ActivateContent(LNWizardContent, myContentName);
            }
        }

        /// <summary>
        /// Builds one LN node: its DOIs through CreateDO, its data sets through CheckDataSetSize
        /// and CreateDataSet, and its report control blocks through CreateRCB. It then removes
        /// those three kinds of children from the source element and adds the node under rootNode.
        /// The LLN0 of the LD0 device also gets the data set menu and wizard handler.
        /// </summary>
        private void CreateLN(XmlNode lnNode, XmlDocument xDtts, TreeNode rootNode)
        {
            //Cancel Event
            if (evntProgressBar != null)
            {
                evntProgressBar.Invoke();
            }
            progressBar1.Increment(5);
            XmlElement xEl = (XmlElement)lnNode;
            bool bIsBrdLD = false;
            bool bIsLLN0 = false;
            string sLD0 = string.Empty;
            if (xEl.GetAttribute("lnClass") == "LLN0")
            {
                bIsLLN0 = true;
                sLD0 = lnNode.Attributes.GetNamedItem("lnClass").Value.ToString();
            }
            else
            {
                if (lnNode.Attributes.GetNamedItem("prefix") != null)
                {
                    sLD0 = lnNode.Attributes.GetNamedItem("prefix").Value.ToString();
                }
                sLD0 += lnNode.Attributes.GetNamedItem("lnClass").Value.ToString();
                sLD0 += lnNode.Attributes.GetNamedItem("inst").Value.ToString();
            }

            // The board logical device is recognized by its tree text LD0, which CreateLD copies
            // from inst.
            if (rootNode.Text == "LD0")
            {
                bIsBrdLD = true;
            }

            // Missing attributes read as empty, so an LN0 shows "LLN0" and an LN with prefix Q0,
            // class XCBR and inst 1 shows "Q0XCBR1".
            string sLD1 = xEl.GetAttribute("prefix") + xEl.GetAttribute("lnClass") + xEl.GetAttribute("inst");
            LNTreeNode lNode = new LNTreeNode();
            lNode.Text = sLD1;
            lNode.LNType = xEl.GetAttribute("lnType");
            lNode.Caption = xEl.GetAttribute("prefix") + xEl.GetAttribute("lnClass") + xEl.GetAttribute("inst");
            lNode.LNClass = xEl.GetAttribute("lnClass");
            lNode.ContentDockManager = base.DockManager;

            lNode.DOWizardEvent += new TreeNodeEventHandler(nsoLN_DOWizardEvent);

            if (!bIsLLN0)
            {
                lNode.Prefix = xEl.GetAttribute("prefix");
                lNode.Inst = xEl.GetAttribute("inst");
                if (xEl.HasAttribute("desc"))
                {
                    lNode.Description = xEl.GetAttribute("desc");
                }
            }

            XmlNodeList xList = xEl.GetElementsByTagName("DOI");
            foreach (XmlNode dNode in xList)
            {
                CreateDO(dNode, lNode, xDtts);
                // Application.DoEvents lets the window process queued messages between items, so
                // clicks and repaints can run in the middle of an import.
                Application.DoEvents();
            }

            XmlNodeList dSList = xEl.GetElementsByTagName("DataSet");
            foreach (XmlNode dsNode in dSList)
            {
                CheckDataSetSize((XmlElement)dsNode);
                Application.DoEvents();
                CreateDataSet(dsNode, lNode);
                Application.DoEvents();

            }

            if (bIsLLN0)
            {
                if (bIsBrdLD)
                {
                    lNode.UpdateDataSetMenu();
                    lNode.DataSetWizardEvent += new TreeNodeEventHandler(nsoLN_DataSetWizardEvent);
                }
            }


            XmlNodeList xList1 = xEl.GetElementsByTagName("ReportControl");

            foreach (XmlNode RcbNode in xList1)
            {
                CreateRCB(RcbNode, lNode);
                Application.DoEvents();
            }

            // In Descriptor Tool No DataSet to be imported for REF Tool
            while (xEl.GetElementsByTagName("DataSet").Count != 0)
            {
                xEl.RemoveChild(xEl.GetElementsByTagName("DataSet").Item(0));
            }
            while (xEl.GetElementsByTagName("ReportControl").Count != 0)
            {
                xEl.RemoveChild(xEl.GetElementsByTagName("ReportControl").Item(0));
            }
            while (xEl.GetElementsByTagName("DOI").Count != 0)
            {
                xEl.RemoveChild(xEl.GetElementsByTagName("DOI").Item(0));
            }
            // The LN node is attached only after all its children are built.
            rootNode.Nodes.Add(lNode);
            Application.DoEvents();
        }

        /// <summary>
        /// Opens the DO wizard for an LN node, titled like "Q0XCBR1 : DO Wizard", with the same
        /// reuse-or-create rule as the LN wizard; the new wizard is wired to open DOI editors.
        /// </summary>
        private void nsoLN_DOWizardEvent(object sender, EventArgs myArgs)
        {
            LNTreeNode LDNode = (LNTreeNode)sender;
            if (LDNode.ContentDockManager == null)
            {
                return;
            }

            DOWizard.DOWizard DOWizardContent = null;
            DOWizardContent = new DOWizard.DOWizard();
            // Code for Updation of Titles in Proper Order
            string myContentName = ((TreeNode)LDNode).Text + " : DO Wizard";
            DOWizardContent.Text = myContentName;

            // For De-Activating Same Kind of Contents
            bool bIsActivated = false;
            for (int i = 0; i < LDNode.ContentDockManager.Contents.Count; i++)
            {
                if (LDNode.ContentDockManager.Contents[i].Text == myContentName)
                {
                    bIsActivated = true;
                    foreach (Content loopContent in LDNode.ContentDockManager.Contents)
                    {
                        if (loopContent.Text == myContentName)
                        {
                            loopContent.Activate();
                            break;
                        }
                    }
                }
            }
            // Only if the Same kind of Content does not Exist , then Only call ReressWizard..
            if (!bIsActivated)
            {
                DOWizardContent.MyLNTreeNode = LDNode;
                DOWizardContent.DOIEditorEventHandler = new TreeNodeEventHandler(nsoDO_DOIEditorEvent);
                DOWizardContent.Visible = true;
                DOWizardContent.DockManager = LDNode.ContentDockManager;
                ActivateContent(DOWizardContent, myContentName);
            }
        }


        /// <summary>
        /// Handles the data set wizard of the board device's LLN0. It builds a DataSet element
        /// named by LDNode.NewDataSet and hands it to CreateDataSet. It then builds a matching
        /// report control block from a template file, copies settings from an existing StatUrg
        /// block, fills or removes ClientLN entries, rewrites rptID, and passes the result to
        /// CreateRCB.
        /// </summary>
        private void nsoLN_DataSetWizardEvent(object sender, EventArgs myArgs)
        {
            XmlDocument doc = new XmlDocument();
            LNTreeNode LDNode = (LNTreeNode)sender;

            // Created in a fresh document with no namespace; only desc and name are set.
            XmlNode xEl = doc.CreateNode(XmlNodeType.Element, "DataSet", null);
            XmlNode aNl = doc.CreateNode(XmlNodeType.Attribute, "desc", null);
            aNl.Value = "Primary Switch and General Status";
            xEl.Attributes.SetNamedItem(aNl);

            aNl = doc.CreateNode(XmlNodeType.Attribute, "name", null);
            aNl.Value = LDNode.NewDataSet;
            xEl.Attributes.SetNamedItem(aNl);
            // Points this form at the LN's dock manager before CreateDataSet runs.
            this.DockManager = LDNode.ContentDockManager;
            CreateDataSet(xEl, LDNode);

            // code to Update RCB
            string strAddRCB = string.Empty;
            XmlDocument RCBModelDoc = new XmlDocument();
            CurrentAssembly assembly = new CurrentAssembly();
            string rcbToModel = assembly.GetCurrentAssemblyPath() + @"\ApplicationFolders\61850 XML File Pool\Report Control Block.xml";
            RCBModelDoc.Load(rcbToModel);
            // The query has no namespace prefix, so it matches only if the template file's
            // elements are in no namespace. The first match is used, and no match makes the next
            // lines throw.
            string myXPath = "/SCL/ReportControl[@datSet='" + LDNode.NewDataSet + "']";
            XmlElement root2 = RCBModelDoc.DocumentElement;
            XmlNodeList xmlNodeList = root2.SelectNodes(myXPath);
            string xns = " xmlns = \"http://www.iec.ch/61850/2003/SCL\" ";
            strAddRCB = xmlNodeList[0].OuterXml;
            // Inserts an xmlns declaration for the SCL namespace right after the tag name, so the
            // reparsed block and all its children are in that namespace.
            strAddRCB = strAddRCB.Insert("<ReportControl".Length, xns);
            if (strAddRCB != string.Empty)
            {
                XmlDocument RCBdoc = new XmlDocument();
                RCBdoc.LoadXml(strAddRCB);

                // Default report-enabled maximum, used when no StatUrg block is found.
                int iMax = 4;

                // Walks the LN's children from last to first. Every RCB node whose data set name
                // contains StatUrg overwrites the template, so the first such block in tree order
                // wins; with [StatUrgA, StatUrgB] the values of StatUrgA remain.
                for (int i = ((TreeNode)LDNode).Nodes.Count - 1; i >= 0; i--)
                {
                    if (((TreeNode)LDNode).Nodes[i] is RCBTreeNode)
                    {
                        RCBTreeNode node = ((TreeNode)LDNode).Nodes[i] as RCBTreeNode;
                        if (((RCBProperties)node.NodeProperties).DataSetName.Contains("StatUrg"))
                        {

                            XmlNode rpt = RCBdoc.GetElementsByTagName("ReportControl")[0];
                            // Booleans are written as lower-case text, which getBool reads back as
                            // true or false. The template's first child is taken as the trigger
                            // options, its second is checked for OptFields, and its third receives
                            // max.
                            rpt.Attributes["buffered"].Value = ((RCBProperties)node.NodeProperties).Buffered.ToString().ToLower();
                            rpt.Attributes["bufTime"].Value = ((RCBProperties)node.NodeProperties).BufferTime.ToString();

                            rpt.ChildNodes[0].Attributes["dchg"].Value = ((RCBProperties)node.NodeProperties).DataChange.ToString().ToLower();

                            XmlNode trg = rpt.ChildNodes[1];
                            if (trg.Name == "OptFields")
                            {
                                trg.Attributes["seqNum"].Value = ((RCBProperties)node.NodeProperties).SequenceNumber.ToString().ToLower();
                                trg.Attributes["timeStamp"].Value = ((RCBProperties)node.NodeProperties).TimeStamp.ToString().ToLower();
                                trg.Attributes["dataSet"].Value = ((RCBProperties)node.NodeProperties).DataSet.ToString().ToLower();
                                trg.Attributes["reasonCode"].Value = ((RCBProperties)node.NodeProperties).ReasonCode.ToString().ToLower();
                                trg.Attributes["dataRef"].Value = ((RCBProperties)node.NodeProperties).DataRef.ToString().ToLower();
                                trg.Attributes["entryID"].Value = ((RCBProperties)node.NodeProperties).EntryID.ToString().ToLower();
                                trg.Attributes["configRef"].Value = ((RCBProperties)node.NodeProperties).ConfigReference.ToString().ToLower();
                            }
                            // Max comes from the first child of the existing RCB node, which
                            // CreateRCB adds as the ReportEnabled node when the block had
                            // RptEnabled.
                            iMax = ((ReportEnabledProperties)((ReportEnabledTreeNode)node.Nodes[0]).NodeProperties).Max;
                            if (iMax < 4)
                            {
                                XmlNode optfields = rpt.ChildNodes[2];
                                optfields.Attributes["max"].Value = iMax.ToString();
                            }




                        }
                    }
                }

                // The IED node is reached as the LN node's grandparent.
                if (((IEDProperties)((IEDTreeNode)((LDNode.Parent).Parent)).NodeProperties).IsCID == true)
                {
                    // For CID projects the first four ClientLN entries take their names from slots
                    // 0 to 3 of ClientConverter.allvalues, so the template must hold at least
                    // four.
                    for (int i = 0; i < 4; i++)
                    {
                        XmlNode rpt = RCBdoc.GetElementsByTagName("ClientLN")[i];
                        rpt.Attributes["iedName"].Value = ClientConverter.allvalues[i];
                    }

                    if (iMax < 4)
                    {
                        XmlNodeList clientNodes = RCBdoc.GetElementsByTagName("ClientLN");
                        // Removes entries from index 3 down to iMax so earlier indices stay valid;
                        // iMax 2 removes the fourth and third entries and keeps two.
                        for (int i = 3; i >= iMax; i--)
                        {
                            XmlNode rpt = clientNodes[i];
                            rpt.ParentNode.RemoveChild(rpt);
                        }
                    }

                    XmlNode a = RCBdoc.GetElementsByTagName("ReportControl")[0];
                    string arptID = a.Attributes["rptID"].Value;
                    string iedName = ((IEDProperties)((IEDTreeNode)((LDNode.Parent).Parent)).NodeProperties).IEDName;
                    // The fixed prefix text in the template's rptID is replaced by the IED name
                    // with no separator; the non-CID branch below removes it instead.
                    arptID = arptID.Replace("REF542plus_", iedName);
                    a.Attributes["rptID"].Value = arptID;
                }
                else
                {
                    // Non-CID projects keep no report clients.
                    XmlNodeList clientNodes = RCBdoc.GetElementsByTagName("ClientLN");
                    for (int i = clientNodes.Count - 1; i >= 0; i--)
                    {
                        XmlNode rpt = clientNodes[i];
                        rpt.ParentNode.RemoveChild(rpt);
                    }

                    XmlNode a = RCBdoc.GetElementsByTagName("ReportControl")[0];
                    string arptID = a.Attributes["rptID"].Value;
                    string iedName = ((IEDProperties)((IEDTreeNode)((LDNode.Parent.Parent))).NodeProperties).IEDName;
                    arptID = arptID.Replace("REF542plus_", "");
                    a.Attributes["rptID"].Value = arptID;
                }

                XmlElement thisElement = (XmlElement)RCBdoc.GetElementsByTagName("ReportControl")[0];
                // Here the accumulator is the IED's own properties object, so CreateRCB adds this
                // block's updateRptId directly to that IED.
                _tempIEDProperties = ((IEDTreeNode)((LDNode.Parent.Parent))).NodeProperties as IEDProperties;
                CreateRCB(thisElement, LDNode);

            }
        }

        /// <summary>
        /// Opens the DOI editor for a DOI node, titled with the LN text, a dash and the DOI text,
        /// e.g. "Q0XCBR1-Pos : DOI Editor"; an open editor with that title is reused.
        /// </summary>
        private void nsoDO_DOIEditorEvent(object sender, EventArgs myArgs)
        {
            DOITreeNode LDNode = (DOITreeNode)sender;
            if (LDNode.ContentDockManager == null)
            {
                return;
            }

            DOIEdit.DOIEdit DOIEditContent = null;
            DOIEditContent = new DOIEdit.DOIEdit();
            // Code for Updation of Titles in Proper Order
            string myContentName = ((TreeNode)LDNode).Parent.Text + "-" + ((TreeNode)LDNode).Text + " : DOI Editor";
            DOIEditContent.Text = myContentName;

            // For De-Activating Same Kind of Contents
            bool bIsActivated = false;
            for (int i = 0; i < LDNode.ContentDockManager.Contents.Count; i++)
            {
                if (LDNode.ContentDockManager.Contents[i].Text == myContentName)
                {
                    bIsActivated = true;
                    foreach (Content loopContent in LDNode.ContentDockManager.Contents)
                    {
                        if (loopContent.Text == myContentName)
                        {
                            loopContent.Activate();
                            break;
                        }
                    }
                }
            }
            // Only if the Same kind of Content does not Exist , then Only call ReressWizard..
            if (!bIsActivated)
            {
                DOIEditContent.MyDOITreeNode = LDNode;
                DOIEditContent.Visible = true;
                DOIEditContent.DockManager = LDNode.ContentDockManager;
                ActivateContent(DOIEditContent, myContentName);
            }
        }

        /// <summary>
        /// Opens the data set editor for a data set node, titled like "StatUrg : DataSet Editor".
        /// That title contains "DataSet", which is what treeView1_ItemDrag looks for before it
        /// allows a DOI drag.
        /// </summary>
        private void nsoDataSet_DataSetEditorEvent(object sender, EventArgs myArgs)
        {
            DSTreeNode LDNode = (DSTreeNode)sender;
            if (LDNode.ContentDockManager == null)
            {
                return;
            }

            DatasetEdit.DatasetEdit DatasetEditContent = null;
            DatasetEditContent = new DatasetEdit.DatasetEdit();
            // Code for Updation of Titles in Proper Order
            string myContentName = ((TreeNode)LDNode).Text + " : DataSet Editor";
            DatasetEditContent.Text = myContentName;

            // For De-Activating Same Kind of Contents
            bool bIsActivated = false;
            for (int i = 0; i < LDNode.ContentDockManager.Contents.Count; i++)
            {
                if (LDNode.ContentDockManager.Contents[i].Text == myContentName)
                {
                    bIsActivated = true;
                    foreach (Content loopContent in LDNode.ContentDockManager.Contents)
                    {
                        if (loopContent.Text == myContentName)
                        {
                            loopContent.Activate();
                            break;
                        }
                    }
                }
            }
            // Only if the Same kind of Content does not Exist , then Only call ReressWizard..
            if (!bIsActivated)
            {
                DatasetEditContent.MyDSTreeNode = LDNode;
                DatasetEditContent.Visible = true;

                DatasetEditContent.DockManager = LDNode.ContentDockManager;
                ActivateContent(DatasetEditContent, myContentName);
            }
        }

        /// <summary>
        /// Builds an RCB node from a ReportControl element and adds it under the given node.
        /// Attribute texts are copied as they are, and flags go through getBool with a default for
        /// each flag. A ReportEnabled child with report clients is added only when RptEnabled
        /// exists. TrgOps and OptFields must be present, or reading their attributes throws.
        /// </summary>
        private void CreateRCB(XmlNode rcbNode, TreeNode nsoLN)
        {
            XmlElement xrptNode = (XmlElement)rcbNode;

            RCBTreeNode rptNode = null;
            rptNode = new RCBTreeNode();

            rptNode.Text = xrptNode.GetAttribute("name");
            rptNode.Caption = xrptNode.GetAttribute("name");
            rptNode.ContentDockManager = base.DockManager;
            rptNode.ReportControlBlockSCL = xrptNode.OuterXml;

            rptNode.rptID = xrptNode.GetAttribute("rptID");

            ((RCBProperties)rptNode.NodeProperties).DataSetName = xrptNode.GetAttribute("datSet");
            ((RCBProperties)rptNode.NodeProperties).ConfigurationRevision = xrptNode.GetAttribute("confRev");
            ((RCBProperties)rptNode.NodeProperties).BufferTime = xrptNode.GetAttribute("bufTime");

            ((RCBProperties)rptNode.NodeProperties).Buffered = getBool(xrptNode.GetAttribute("buffered"), true);
            // EntryID's default follows Buffered: buffered="false" with no entryID gives false,
            // while a missing buffered attribute gives Buffered true and then EntryID true.
            bool bbuffered = ((RCBProperties)rptNode.NodeProperties).Buffered;



            ((RCBProperties)rptNode.NodeProperties).IntegrityPeriod = xrptNode.GetAttribute("intgPd");



            XmlElement xetrgNode = (XmlElement)xrptNode.GetElementsByTagName("TrgOps").Item(0);

            XmlElement xrptOptfieldNode = (XmlElement)xrptNode.GetElementsByTagName("OptFields").Item(0);
            XmlElement xrptEnabledNode = (XmlElement)xrptNode.GetElementsByTagName("RptEnabled").Item(0);


            ((RCBProperties)rptNode.NodeProperties).DataChange = getBool(xetrgNode.GetAttribute("dchg"), true);
            ((RCBProperties)rptNode.NodeProperties).QualityChange = getBool(xetrgNode.GetAttribute("qchg"), true);
            ((RCBProperties)rptNode.NodeProperties).DataUpdate = getBool(xetrgNode.GetAttribute("dupd"), true);
            ((RCBProperties)rptNode.NodeProperties).Period = getBool(xetrgNode.GetAttribute("period"), false);

            if (bbuffered)
            {
                ((RCBProperties)rptNode.NodeProperties).EntryID = getBool(xrptOptfieldNode.GetAttribute("entryID"), true);
            }
            else
            {
                ((RCBProperties)rptNode.NodeProperties).EntryID = getBool(xrptOptfieldNode.GetAttribute("entryID"), false);
            }

            ((RCBProperties)rptNode.NodeProperties).SequenceNumber = getBool(xrptOptfieldNode.GetAttribute("seqNum"), true);
            ((RCBProperties)rptNode.NodeProperties).ReasonCode = getBool(xrptOptfieldNode.GetAttribute("reasonCode"), true);
            ((RCBProperties)rptNode.NodeProperties).TimeStamp = getBool(xrptOptfieldNode.GetAttribute("timeStamp"), false);
            ((RCBProperties)rptNode.NodeProperties).DataSet = getBool(xrptOptfieldNode.GetAttribute("dataSet"), false);
            ((RCBProperties)rptNode.NodeProperties).DataRef = getBool(xrptOptfieldNode.GetAttribute("dataRef"), false);
            ((RCBProperties)rptNode.NodeProperties).ConfigReference = getBool(xrptOptfieldNode.GetAttribute("configRef"), false);

            // The ReportEnabled node is always created but attached only when RptEnabled exists.
            ReportEnabledTreeNode rptEnabled = new ReportEnabledTreeNode();
            rptEnabled.Text = "ReportEnabled";
            rptEnabled.Caption = "ReportEnabled";
            rptEnabled.ContentDockManager = base.DockManager;
            if (xrptEnabledNode != null)
            {
                SetReportEnabledProperties(xrptEnabledNode, rptEnabled);

                XmlNodeList rClientLNlist = xrptEnabledNode.GetElementsByTagName("ClientLN");

                foreach (XmlNode rClientLN in rClientLNlist)
                {
                    CreateReportClient(rClientLN, rptEnabled);
                }
                rptNode.Nodes.Add(rptEnabled);
            }

            nsoLN.Nodes.Add(rptNode);

            // Created on demand, so report blocks built outside an import still have an
            // accumulator; ImportCID copies it and then clears it.
            if (_tempIEDProperties == null)
            {
                _tempIEDProperties = new IEDProperties();
            }
            //Changes added for Client Ref change.
            _tempIEDProperties.updateRptId += ((RCBProperties)rptNode.NodeProperties).UpdateRptId;
        }



        /// <summary>
        /// Finds the DO type of a DOI through the templates: the LNodeType whose id equals the
        /// parent LN's lnType, the DO with the same name, then the DOType with that DO's type id.
        /// The DOI becomes a node only if its own XML text contains the DOType's cdc; otherwise it
        /// is added to _sNotImportedDOs. A DOI whose DO is missing from the LNodeType matches no
        /// DOType and is skipped without a record.
        /// </summary>
        private void CreateDO(XmlNode doNode, TreeNode nsoLN, XmlDocument xDtts)
        {
            XmlElement xEl = (XmlElement)doNode;
            // Reloads the templates into the caller's document on every call, so each DOI sees an
            // unmodified copy.
            xDtts.LoadXml(_xDataTypeTemplates.OuterXml);

            XmlNodeList lnList = xDtts.GetElementsByTagName("LNodeType");

            foreach (XmlElement lnode in lnList)
            {
                if (lnode.GetAttribute("id") == ((XmlElement)doNode.ParentNode).GetAttribute("lnType"))
                {
                    XmlNodeList doList = lnode.GetElementsByTagName("DO");
                    string dotype1 = null;

                    foreach (XmlElement dosingleNode in doList)
                    {

                        if (dosingleNode.GetAttribute("name") == xEl.GetAttribute("name"))
                        {
                            dotype1 = dosingleNode.GetAttribute("type");
                            break;
                        }
                    }

                    foreach (XmlElement myNode in xDtts.GetElementsByTagName("DOType"))
                    {
                        if (myNode.GetAttribute("id") == dotype1)
                        {
                            // Bad Descriptor file after importing a REF542plus CID file
                            if (xEl.OuterXml.IndexOf(myNode.GetAttribute("cdc")) != -1)
                            {
                                // The cdc test is a plain substring search over the whole DOI
                                // markup, so cdc "SPS" passes when "SPS" appears in any attribute
                                // or text. A DOType without cdc gives an empty string, which
                                // IndexOf always finds.
                                DOITreeNode nsoDOI = null;
                                nsoDOI = new DOITreeNode();
                                nsoDOI.DOIEditorEvent += new TreeNodeEventHandler(nsoDO_DOIEditorEvent);
                                nsoDOI.Text = xEl.GetAttribute("name");
                                nsoDOI.Caption = xEl.GetAttribute("name");

                                nsoLN.Nodes.Add(nsoDOI);
                                nsoDOI.ContentDockManager = base.DockManager;

                                // Keeps the part between the last two '@' signs: "Pos@DPC@Bay"
                                // gives "DPC", "Pos@DPC" gives "Pos", and a type without '@' stays
                                // as it is.
                                string dotype = dotype1;
                                int iPosToTrim = dotype.LastIndexOf('@');
                                if (iPosToTrim >= 0)
                                {
                                    dotype = dotype.Substring(0, iPosToTrim);
                                    int iPosToTrim1 = dotype.LastIndexOf('@');
                                    dotype = dotype.Substring(iPosToTrim1 + 1);
                                }
                                nsoDOI.DOType = dotype;

                                // CommonDataClass is read after DOType is assigned; only DPC and
                                // ACD take a subtype from an sAddr.
                                if (((DOIProperties)nsoDOI.NodeProperties).CommonDataClass == "DPC")
                                {
                                    XmlDocument xDoc = new XmlDocument();

                                    string doiNode = xEl.OuterXml;
                                    if (doiNode != string.Empty)
                                    {
                                        xDoc.LoadXml(doiNode);

                                        // Casting each child to XmlElement throws on a comment or
                                        // text child of the DOI. Every DAI with sAddr sets the
                                        // subtype, so the last one wins.
                                        foreach (XmlElement daiNode in xDoc.DocumentElement.ChildNodes)
                                        {

                                            if (daiNode.Name.Equals("DAI") && daiNode.HasAttribute("sAddr"))
                                            {
                                                string sAddr = daiNode.GetAttribute("sAddr");

                                                /* This condition was added because whenever the cid file has DOI with no attributes, the Node Properties were not getting set
                                                 * and hence clicking on the DOI on the project explorer would give back FDT-00042
                                                 * */
                                                ((CommonTreeNode)nsoDOI).ChildDescription = daiNode.GetAttribute("desc");
                                                // The subtype comes from the second comma-separated
                                                // field of sAddr, so "a,b,c" passes "b"; an sAddr
                                                // without a comma throws.
                                                string[] sSplit = sAddr.Split(",".ToCharArray());

                                                TreeNodeProperties.DPCDOTypeSubType sType = (TreeNodeProperties.DPCDOTypeSubType)TreeNodeProperties.ConvertEnumTypes.GetDPCDOTypeSubType(sSplit[1]);
                                                nsoDOI.DPCSubType = sType;
                                            }
                                        }
                                    }
                                }
                                if (((DOIProperties)nsoDOI.NodeProperties).CommonDataClass == "ACD")
                                {
                                    XmlDocument xDoc = new XmlDocument();

                                    string doiNode = xEl.OuterXml;
                                    if (doiNode != string.Empty)
                                    {
                                        xDoc.LoadXml(doiNode);

                                        // ACD uses only the first DAI found at any depth. With no
                                        // DAI the result is null, and reading sAddr throws.
                                        XmlElement daiNode = (XmlElement)xDoc.DocumentElement.GetElementsByTagName("DAI").Item(0);
                                        string sAddr = daiNode.GetAttribute("sAddr");

                                        string[] sSplit = sAddr.Split(",".ToCharArray());

                                        TreeNodeProperties.ACDDOTypeSubType sType = (TreeNodeProperties.ACDDOTypeSubType)TreeNodeProperties.ConvertEnumTypes.GetACDDOTypeSubType(sSplit[1]);
                                        nsoDOI.ACDSubType = sType;
                                    }
                                }

                                // The full DOI markup is kept on the node, and break stops the
                                // loop after the first matching DOType.
                                nsoDOI.DOISCL = xEl.OuterXml;
                                break;
                            }
                            else
                            {
                                // Both branches append the same line, a newline followed by text
                                // such as "Q0XCBR1 Pos", and stop after the first matching DOType.
                                if (_sNotImportedDOs == "")
                                {
                                    _sNotImportedDOs += System.Environment.NewLine + nsoLN.Text + " " + doNode.Attributes.GetNamedItem("name").Value;
                                    break;
                                }
                                else
                                {
                                    _sNotImportedDOs += System.Environment.NewLine + nsoLN.Text + " " + doNode.Attributes.GetNamedItem("name").Value;
                                    break;
                                }
                            }

                        }

                    }

                }
            }
        }

        /// <summary>
        /// Builds a report client node from a ClientLN; missing attributes become empty strings.
        /// </summary>
        private void CreateReportClient(XmlNode rclientNode, TreeNode nsoRCB)
        {
            XmlElement xElRclient = (XmlElement)rclientNode;

            RCBClientTreeNode rclNode = new RCBClientTreeNode();

            //Varification of the IED type(OPCServer/ General Client) is not required
            rclNode.Text = xElRclient.GetAttribute("iedName");
            rclNode.Caption = xElRclient.GetAttribute("iedName");

            rclNode.ContentDockManager = base.DockManager;

            ((RCBClientProperties)rclNode.NodeProperties).IsImport = true;
            ((RCBClientProperties)rclNode.NodeProperties).IEDName = xElRclient.GetAttribute("iedName");

            ((RCBClientProperties)rclNode.NodeProperties).LDInstanceName = xElRclient.GetAttribute("ldInst");
            ((RCBClientProperties)rclNode.NodeProperties).LogicalNodeClass = xElRclient.GetAttribute("lnClass");
            ((RCBClientProperties)rclNode.NodeProperties).LogicalNodeInstance = xElRclient.GetAttribute("lnInst");
            ((RCBClientProperties)rclNode.NodeProperties).LogicalNodePrefix = xElRclient.GetAttribute("prefix");
            ((RCBClientProperties)rclNode.NodeProperties).IsImport = false;

            // IsImport is true only while the client properties above are assigned.
            nsoRCB.Nodes.Add(rclNode);
        }

        /// <summary>
        /// Max is parsed with Int32.Parse, so a missing or non-numeric max throws FormatException;
        /// IsCID follows the stored file type.
        /// </summary>
        private void SetReportEnabledProperties(XmlNode rptEnabledNode, ReportEnabledTreeNode nsoRCBEnabled)
        {
            XmlElement rptEl = (XmlElement)rptEnabledNode;

            ((ReportEnabledProperties)(nsoRCBEnabled.NodeProperties)).Max = Int32.Parse(rptEl.GetAttribute("max"));

            if (_selectedFileType.ToUpper() == "CID")
            {
                ((ReportEnabledProperties)(nsoRCBEnabled.NodeProperties)).IsCID = true;
            }
            else
            {
                ((ReportEnabledProperties)(nsoRCBEnabled.NodeProperties)).IsCID = false;
            }
        }

        /// <summary>
        /// Returns a new DataSet in the SCL namespace with the same name. Each FCDA that already
        /// has a non-empty daName is copied; every other FCDA is expanded into one FCDA per leaf
        /// data attribute with the same fc. Expansion finds the IED ancestor and the LDevice whose
        /// inst equals ldInst. It then takes every LN of that device when lnClass is empty, or else
        /// the first matching LN0 or LN. An empty doName takes all DOs of the LN type; otherwise
        /// only the named DO is used.
        /// </summary>
        private XmlElement ConvertFcDoDataToFcDaData(XmlElement dataSetElement)
        {
            XmlElement myConvertedDataSet = dataSetElement.OwnerDocument.CreateElement(null, "DataSet", _strNs);
            myConvertedDataSet.SetAttribute("name", dataSetElement.GetAttribute("name"));
            XmlDocument dttDoc = new XmlDocument();
            dttDoc.LoadXml(_xDataTypeTemplates.OuterXml);
            // The count is taken once; the source data set is not changed in the loop, only the
            // new one grows.
            int iElementCount = dataSetElement.GetElementsByTagName("FCDA").Count;

            for (int i = 0; i < iElementCount; i++)
            {
                XmlElement fcdaElement = (XmlElement)dataSetElement.GetElementsByTagName("FCDA")[i];

                bool bProceedFurther = false;
                if (fcdaElement.Attributes.GetNamedItem("daName") != null)
                {
                    if (fcdaElement.Attributes.GetNamedItem("daName").Value == "")
                    {
                        bProceedFurther = true;
                    }
                }
                else
                {
                    bProceedFurther = true;
                }
                if (bProceedFurther)
                {
                    XmlElement xIedNode = fcdaElement;
                    // Climbs to the enclosing IED; the FCDA must sit inside one, or the climb
                    // throws.
                    while (xIedNode.LocalName != "IED")
                    {
                        xIedNode = (XmlElement)xIedNode.ParentNode;
                    }
                    XmlElement xLdeviceNode;

                    string sLdInst = string.Empty;
                    string sLnInst = string.Empty;
                    string sLnClass = string.Empty;
                    string sPrefix = string.Empty;
                    string sDoName = string.Empty;
                    string sFc = string.Empty;
                    if (fcdaElement.Attributes.GetNamedItem("fc") != null)
                    {
                        sFc = fcdaElement.Attributes.GetNamedItem("fc").Value;
                        if (sFc == "")
                        {
                            // An FCDA whose fc attribute is present but empty is dropped. One with
                            // no fc attribute keeps an empty sFc and matches only DAs whose fc is
                            // also empty.
                            continue;
                        }
                    }
                    if (fcdaElement.Attributes.GetNamedItem("ldInst") != null)
                    {
                        sLdInst = fcdaElement.Attributes.GetNamedItem("ldInst").Value;
                    }
                    if (fcdaElement.Attributes.GetNamedItem("prefix") != null)
                    {
                        sPrefix = fcdaElement.Attributes.GetNamedItem("prefix").Value;
                    }
                    if (fcdaElement.Attributes.GetNamedItem("lnClass") != null)
                    {
                        sLnClass = fcdaElement.Attributes.GetNamedItem("lnClass").Value;
                    }
                    if (fcdaElement.Attributes.GetNamedItem("lnInst") != null)
                    {
                        sLnInst = fcdaElement.Attributes.GetNamedItem("lnInst").Value;
                    }
                    if (fcdaElement.Attributes.GetNamedItem("doName") != null)
                    {
                        sDoName = fcdaElement.Attributes.GetNamedItem("doName").Value;
                    }

                    // Find out the LD Associated with the LDInst and continue code. IF Ln belongs to LN , proceed , else Contine..
                    for (int z = 0; z < xIedNode.GetElementsByTagName("LDevice").Count; z++)
                    {
                        //Continue With the code
                        xLdeviceNode = (XmlElement)xIedNode.GetElementsByTagName("LDevice")[z];
                        XmlNode xLnNode;

                        // If no LDevice has that inst, nothing is produced for this entry.
                        if (xLdeviceNode.GetAttribute("inst") == sLdInst)
                        {
                            foreach (XmlNode nodeToLN in xLdeviceNode.ChildNodes)
                            {
                                xLnNode = nodeToLN;
                                string currLnInst = string.Empty;
                                string currLnClass = string.Empty;
                                string currPrefix = string.Empty;
                                bool bTypeMatch = false;
                                if (xLnNode.LocalName == "LN0" || xLnNode.LocalName == "LN")
                                {
                                    currLnClass = xLnNode.Attributes.GetNamedItem("lnClass").Value;
                                    if (xLnNode.Attributes.GetNamedItem("prefix") != null)
                                    {
                                        currPrefix = xLnNode.Attributes.GetNamedItem("prefix").Value;
                                    }
                                    if (xLnNode.Attributes.GetNamedItem("inst") != null)
                                    {
                                        currLnInst = xLnNode.Attributes.GetNamedItem("inst").Value;
                                    }
                                    if (sLnClass == "")
                                    {
                                        // With no lnClass, each LN0 and LN of the device is
                                        // expanded. The clone takes that node's lnClass and, when
                                        // they are non-empty, its inst and prefix.
                                        XmlElement destinationElement = (XmlElement)fcdaElement.CloneNode(false);
                                        if (currLnInst != "")
                                        {
                                            destinationElement.SetAttribute("lnInst", currLnInst);
                                        }

                                        if (currPrefix != "")
                                        {
                                            destinationElement.SetAttribute("prefix", currPrefix);
                                        }

                                        destinationElement.SetAttribute("lnClass", currLnClass);
                                        GetDaDataForLn(xLnNode.Attributes.GetNamedItem("lnType").Value, sFc, destinationElement, dttDoc, myConvertedDataSet);
                                    }
                                    else
                                    {
                                        // LN0 matches on class alone, LN on class, prefix and
                                        // inst; the first match ends the scan of the device's
                                        // children.
                                        if (xLnNode.LocalName == "LN0" && currLnClass == sLnClass)
                                        {
                                            bTypeMatch = true;
                                        }

                                        if (xLnNode.LocalName == "LN" && currLnClass == sLnClass && currPrefix == sPrefix && currLnInst == sLnInst)
                                        {
                                            bTypeMatch = true;
                                        }

                                        if (bTypeMatch)
                                        {
                                            XmlElement destinationElement = (XmlElement)fcdaElement.CloneNode(false);
                                            if (currLnInst != "")
                                            {
                                                destinationElement.SetAttribute("lnInst", currLnInst);
                                            }

                                            if (currPrefix != "")
                                            {
                                                destinationElement.SetAttribute("prefix", currPrefix);
                                            }

                                            destinationElement.SetAttribute("lnClass", currLnClass);

                                            // destinationElement is cloned again from the FCDA, so
                                            // what is passed on carries the FCDA's own lnClass,
                                            // prefix and lnInst.
                                            destinationElement = (XmlElement)fcdaElement.CloneNode(false);

                                            if (sDoName == "")
                                            {
                                                GetDaDataForLn(xLnNode.Attributes.GetNamedItem("lnType").Value, sFc, destinationElement, dttDoc, myConvertedDataSet);
                                            }
                                            else
                                            {

                                                bool bFcMatched = false;
                                                XmlElement destinationElement1 = destinationElement;

                                                // The LNodeType is looked up in the LN's own
                                                // document rather than in the templates copy, and
                                                // its direct DO children are searched for the named
                                                // DO; a DO that is not there produces nothing.
                                                foreach (XmlNode myNode in xLnNode.OwnerDocument.GetElementsByTagName("LNodeType"))
                                                {
                                                    if (myNode.Attributes.GetNamedItem("id").Value == xLnNode.Attributes.GetNamedItem("lnType").Value)
                                                    {
                                                        foreach (XmlNode doNode in myNode.ChildNodes)
                                                        {
                                                            if (doNode.LocalName == "DO" && doNode.Attributes.GetNamedItem("name").Value == sDoName)
                                                            {
                                                                destinationElement1.SetAttribute("doName", sDoName);
                                                                GetDaDataForDo(doNode.Attributes.GetNamedItem("type").Value, sFc, destinationElement1, dttDoc, myConvertedDataSet);
                                                                bFcMatched = true;
                                                            }

                                                            if (bFcMatched)
                                                            {
                                                                break;
                                                            }
                                                        }
                                                    }

                                                    if (bFcMatched)
                                                    {
                                                        break;
                                                    }
                                                }
                                            }
                                            break;
                                        }
                                    }

                                }
                            }
                        }
                    }

                }
                else
                {
                    myConvertedDataSet.AppendChild(fcdaElement.CloneNode(true));
                }
            }

            return myConvertedDataSet;
        }

        /// <summary>
        /// Expands every DO, at any depth, of each LNodeType with the given id, and GetDaDataForDo
        /// appends the rows for each DA.
        /// </summary>
        private void GetDaDataForLn(string sLnType, string sFc, XmlElement fcdaElement, XmlDocument dttDoc, XmlElement convertedDataSet)
        {
            foreach (XmlElement lnodeTypeNode in dttDoc.GetElementsByTagName("LNodeType"))
            {
                if (lnodeTypeNode.Attributes.GetNamedItem("id").InnerText == sLnType)
                {
                    foreach (XmlNode doNode in lnodeTypeNode.GetElementsByTagName("DO"))
                    {
                        GetDaDataForDo(doNode.Attributes.GetNamedItem("type").Value, sFc, fcdaElement, dttDoc, convertedDataSet);
                    }
                }
            }
        }

        #region " Related to CultureInfo"

        /// <summary>
        /// Adjusts the culture.
        /// </summary>
        /// <param name="cultName">Name of the cult.</param>
        private void AdjustCulture(CultureInfo cultName)
        {
            // Runs at construction and whenever LHClass invokes delDongleCIDImport, so the button
            // texts follow the active culture.
            this.button1.Text = GetStringFromResourceFile("DongleCIDImport_DongleCIDImport_CT_BT_2");
            this.button2.Text = GetStringFromResourceFile("DongleCIDImport_DongleCIDImport_CT_BT_1");
            this.comboBox1.Text = GetStringFromResourceFile("DongleCIDImport_DongleCIDImport_CT_CB_3");
        }

        /// <summary>
        /// Instantiating the ResourceManager to get the required 
        /// strings for diff. languages
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private string GetStringFromResourceFile(string id)
        {
            string sStringReturned;
            // The resource set name is the namespace-qualified base name, a dash and the culture
            // name; culture "de-DE" gives a name ending in "Resources-de-DE". A new manager is
            // built and released on every lookup. GetString returns null for an unknown key, while
            // a missing resource set throws MissingManifestResourceException.
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager(
               "DRAVEVIO.SCLTool.DongleCIDImport.DongleCIDImportResources-" +
               LHClass.cul.Name, typeof(DongleCIDImport).Assembly);
            sStringReturned = rm.GetString(id);
            rm.ReleaseAllResources();
            return sStringReturned;
        }
        #endregion

        /// <summary>
        /// Uses the first DOType with the given id. Each SDO descendant goes to GetDaDataForSdo
        /// with its name. Each DA descendant whose fc equals sFc either recurses as a struct or
        /// becomes one FCDA row with daName set to the DA name, added only if CheckIfRowExists
        /// finds no equal row. A DA without fc or bType throws.
        /// </summary>
        private void GetDaDataForDo(string sDoType, string sFc, XmlElement fcdaElement, XmlDocument dttDoc, XmlElement convertedDataSet)
        {
            foreach (XmlElement doType in dttDoc.GetElementsByTagName("DOType"))
            {
                if (doType.Attributes.GetNamedItem("id").InnerText == sDoType)
                {
                    foreach (XmlNode sdoNode in doType.GetElementsByTagName("SDO"))
                    {
                        // The SDO name prefixes the rows produced inside GetDaDataForSdo; SDO
                        // "phsA" with DA "cVal" gives "phsA.cVal".
                        GetDaDataForSdo(sdoNode.Attributes.GetNamedItem("name").Value, sdoNode.Attributes.GetNamedItem("type").Value, sFc, fcdaElement, dttDoc, convertedDataSet);
                    }

                    foreach (XmlNode daNode in doType.GetElementsByTagName("DA"))
                    {
                        if (daNode.Attributes.GetNamedItem("fc").InnerText == sFc)
                        {
                            if (daNode.Attributes.GetNamedItem("bType").Value == "Struct")
                            {
                                GetDaDataForDaType(daNode.Attributes.GetNamedItem("name").Value, daNode.Attributes.GetNamedItem("type").Value, fcdaElement, dttDoc, convertedDataSet);
                            }
                            else
                            {
                                XmlElement destinationElement = (XmlElement)fcdaElement.CloneNode(false);
                                destinationElement.SetAttribute("daName", daNode.Attributes.GetNamedItem("name").Value);
                                if (!CheckIfRowExists(convertedDataSet, destinationElement))
                                {
                                    convertedDataSet.AppendChild(destinationElement);
                                }
                            }
                        }
                    }

                    // Stops at the first DOType with a matching id.
                    break;
                }
            }
        }

        /// <summary>
        /// Expands one SDO's type: leaf DAs with a matching fc get daName "sdoName.daName", and
        /// struct DAs recurse through GetDaDataForDaType with that path. Nested SDOs go back
        /// through GetDaDataForDo, whose rows use the DA names without the SDO path. The recursion
        /// ends only when the type graph has no cycle.
        /// </summary>
        private void GetDaDataForSdo(string sDaNameToCreate, string sDoType, string sFc, XmlElement fcdaElement, XmlDocument dttDoc, XmlElement convertedDataSet)
        {
            foreach (XmlElement doType in dttDoc.GetElementsByTagName("DOType"))
            {
                if (doType.Attributes.GetNamedItem("id").InnerText == sDoType)
                {
                    foreach (XmlNode sdoNode in doType.GetElementsByTagName("SDO"))
                    {
                        GetDaDataForDo(sdoNode.Attributes.GetNamedItem("type").Value, sFc, fcdaElement, dttDoc, convertedDataSet);
                    }

                    foreach (XmlNode daNode in doType.GetElementsByTagName("DA"))
                    {
                        if (daNode.Attributes.GetNamedItem("fc").InnerText == sFc)
                        {
                            if (daNode.Attributes.GetNamedItem("bType").Value == "Struct")
                            {
                                GetDaDataForDaType(sDaNameToCreate + "." + daNode.Attributes.GetNamedItem("name").Value, daNode.Attributes.GetNamedItem("type").Value, fcdaElement, dttDoc, convertedDataSet);
                            }
                            else
                            {
                                XmlElement destinationElement = (XmlElement)fcdaElement.CloneNode(false);
                                destinationElement.SetAttribute("daName", sDaNameToCreate + "." + daNode.Attributes.GetNamedItem("name").Value);
                                if (!CheckIfRowExists(convertedDataSet, destinationElement))
                                {
                                    convertedDataSet.AppendChild(destinationElement);
                                }
                            }
                        }
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Walks the direct BDA children of the first DAType with the given id. Struct BDAs recurse
        /// with their name appended, and the others add a row; "cVal" whose type holds struct "mag"
        /// with leaf "f" yields daName "cVal.mag.f".
        /// </summary>
        private void GetDaDataForDaType(string sDaNameToCreate, string sDaType, XmlElement fcdaElement, XmlDocument dttDoc, XmlElement convertedDataSet)
        {

            foreach (XmlNode daType in dttDoc.GetElementsByTagName("DAType"))
            {
                if (daType.Attributes.GetNamedItem("id").Value == sDaType)
                {
                    foreach (XmlNode daNode in daType.ChildNodes)
                    {
                        if (daNode.LocalName == "BDA")
                        {
                            if (daNode.Attributes.GetNamedItem("bType").Value == "Struct")
                            {
                                GetDaDataForDaType(sDaNameToCreate + "." + daNode.Attributes.GetNamedItem("name").Value, daNode.Attributes.GetNamedItem("type").Value, fcdaElement, dttDoc, convertedDataSet);
                            }
                            else
                            {
                                XmlElement destinationElement = (XmlElement)fcdaElement.CloneNode(false);
                                destinationElement.SetAttribute("daName", sDaNameToCreate + "." + daNode.Attributes.GetNamedItem("name").Value);
                                if (!CheckIfRowExists(convertedDataSet, destinationElement))
                                {
                                    convertedDataSet.AppendChild(destinationElement);
                                }
                            }
                        }
                    }

                    break;
                }
            }
        }
        #endregion
    }
}
