/*
 * Imports an IEC 61850 SCL substation configuration (SCD) file into a docked project tree.
 * Clicking the button offers to discard an earlier import, lets the user pick a file, loads it and
 * checks it against SCL.xsd, then counts the nodes under matching IEDs to size the progress bar.
 * ImportSCD builds one IED tree node per IED whose type is REF542Plus and stores pruned
 * Substation, Communication, Services and Private sections on it as XML strings. CreateLD,
 * CreateLN, CreateDO, CreateDataSet, CreateRCB and CreateReportClient add that node's children.
 * The nodes are then attached under the first root of the TreeView in the dock manager's first
 * content. Fields such as count, _xDataTypeTemplates, _strLDSCD and the static progress value
 * carry state between these steps, so the click handler resets them before each run.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.XPath;
using DRAVEVIO.SCLTool.Utilities;
using WeifenLuo.WinFormsUI;
using System.Resources;
using System.Threading;
using System.Xml;
using DRAVEVIO.SCLTool.Core;
using DRAVEVIO.SCLTool.Core.Helper;
using DRAVEVIO.SCLTool.TreeNodesForSCD;
using DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties;
using System.Globalization;

namespace DRAVEVIO.SCLTool.DongleSCDImport
{
    /// <summary>
    /// Dockable content window holding the import button, a hidden combo box, a progress bar and a
    /// multiline text box that lists the data objects left out of the import.
    /// </summary>
    public class DongleSCDImport : WeifenLuo.WinFormsUI.Content
    {
        #region private variables
        /// <summary>
        /// Upper-cased last three characters of the chosen file path, for example "SCD" for
        /// plant.scd; handed to each IED node as ImportedFileType.
        /// </summary>
        private string _selectedFile = string.Empty;
        /// <summary>
        /// Static, so every instance shares one running progress value; UpdateProgressBar
        /// accumulates into it and the click handler sets it back to zero when an import run ends.
        /// </summary>
        private static float _currentPercentage = 0.0f;
        /// <summary>
        /// Private sections of an IED that are not AE-class, scale or compatibility sections,
        /// wrapped in a Privates root; VerifyLdContentBeforeUpdate parses it and does nothing while
        /// it is empty.
        /// </summary>
        private string _strLDSCD = string.Empty;

        /// <summary>
        /// Name of the imported SCD file without its directory, set once the file has loaded.
        /// </summary>
        public string FileName = string.Empty;

        /// <summary>
        /// Maps each imported IED name to "LD0"; Hashtable.Add throws on a repeated IED name, so
        /// the table is cleared at the start of every import.
        /// </summary>
        private Hashtable _htLDName = new Hashtable();
        /// <summary>
        /// IEC 61850 SCL namespace, registered in the namespace managers below both as the default
        /// namespace and under the scl prefix.
        /// </summary>
        const string _strNs = "http://www.iec.ch/61850/2003/SCL";
        /// <summary>
        /// Value the IED type attribute must equal, case-sensitively, for an IED to be counted and
        /// imported; one lookup in ImportSCD only requires the type to start with it.
        /// </summary>
        const string _iedName = "REF542Plus";

        /// <summary>
        /// Element name used to collect every IED element from the document.
        /// </summary>
        const string _ied = "IED";
       
      

        /// <summary>
        /// Static placeholder with no children until AddDockManager replaces it with the first root
        /// node of the project TreeView; its child count decides whether the click handler asks to
        /// discard an earlier import.
        /// </summary>
        private static TreeNode rootTreeNode = new TreeNode();
        private CurrentAssembly _currentAssembly = new CurrentAssembly();
        /// <summary>
        /// Running descendant count that CalculateMaximum adds to across all counted IEDs; nothing
        /// in this class sets it back to zero.
        /// </summary>
        private int _totalNodes;
        /// <summary>
        /// Progress bar maximum, the sum of the values CalculateMaximum returns for each matching
        /// IED.
        /// </summary>
        private int _maxNodes;
        /// <summary>
        /// Index of the IED that ImportSCD is handling; it must start at 0 and grow by one per IED
        /// so that iedNods[count] is the loop's current element.
        /// </summary>
        private int count;
        /// <summary>
        /// Incremented once for each imported IED in a document that has a Substation element.
        /// </summary>
        private int bayCount;
        /// <summary>
        /// Static flags read outside this form: IsImportComp is true while an import runs, and
        /// IsCompleted turns true only when the click handler reaches the end of its try block.
        /// </summary>
        public static bool IsCompleted = false;
        public static bool IsImportComp = false;
        /// <summary>
        /// Newline-separated "LN DO" entries for DOIs whose markup does not contain their DOType's
        /// cdc; when it is not empty, the form stays open and shows the list.
        /// </summary>
        private string _sNotImportedDOs = string.Empty;
        /// <summary>
        /// Document returned by ReadSCDFile; null when the user cancels or when loading or
        /// validation fails.
        /// </summary>
        private XmlDocument _docSCD;
        /// <summary>
        /// First DataTypeTemplates element of the SCD, set for each IED in ImportSCD before
        /// CreateLD runs; VerifyLdContentBeforeUpdate and CreateDO reload their templates from it
        /// and throw if it is null.
        /// </summary>
        private XmlElement _xDataTypeTemplates;
        /// <summary>
        /// Checked before LD0 data sets are collected; they are collected only while it is false.
        /// </summary>
        private bool _bDataSetAdded;
        /// <summary>
        /// Shows import errors: the no-IED case and any exception caught by the click handler.
        /// </summary>
        private SCLToolException _sclToolMsgBox = new SCLToolException();
        private bool _bSCDFileFromDongle = false;
        #endregion
        #region Controls
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnSCDImport;
        /// <summary>
        /// Kept hidden; only its text is localized.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox1;
        /// <summary>
        /// Starts with Maximum 0; CheckIEDs sets the real maximum before ImportSCD advances the
        /// bar.
        /// </summary>
        private System.Windows.Forms.ProgressBar progressBar1;
        /// <summary>
        /// Receives the list of data objects that were not imported.
        /// </summary>
        private System.Windows.Forms.TextBox textBox1;
        private OpenFileDialog openFileDialog1;
        #endregion

        /// <summary>
        /// constructor class of the form ImportSCDFile
        /// </summary>
        public DongleSCDImport()
        {
            InitializeComponent();

            // Registers AdjustCulture as the shared culture-change callback and calls it at once
            // with the current culture, so the labels are localized before the form shows.
            LHClass.delDongleSCDImport = AdjustCulture;
            LHClass.delDongleSCDImport(LHClass.cul);
        }

        /// <summary>
        /// Releases the designer components, then the base content.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the Select SCD File button starts the import, the combo box is hidden
        /// and the progress bar starts at Maximum 0.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DongleSCDImport));
            this.btnSCDImport = new System.Windows.Forms.Button();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // btnSCDImport
            // 
            this.btnSCDImport.AutoSize = true;
            this.btnSCDImport.Location = new System.Drawing.Point(8, 8);
            this.btnSCDImport.Name = "btnSCDImport";
            this.btnSCDImport.Size = new System.Drawing.Size(102, 26);
            this.btnSCDImport.TabIndex = 0;
            this.btnSCDImport.Text = "Select SCD File";
            this.btnSCDImport.UseVisualStyleBackColor = true;
            this.btnSCDImport.Click += new System.EventHandler(this.btnSCDImport_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(148, 13);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(121, 21);
            this.comboBox1.TabIndex = 1;
            this.comboBox1.Visible = false;
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(0, 64);
            this.progressBar1.Maximum = 0;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(362, 13);
            this.progressBar1.TabIndex = 2;
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.Location = new System.Drawing.Point(0, 88);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(349, 200);
            this.textBox1.TabIndex = 3;
            // 
            // DongleSCDImport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(352, 286);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.btnSCDImport);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DongleSCDImport";
            this.Text = "SCD File Import";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// this method is to open the SCD file after validating with XML Pool
        /// </summary>
        /// <returns></returns>
        private XmlDocument ReadSCDFile()
        {
            // Lets the user pick an SCD, loads it with external resolution turned off, validates
            // it and returns it; on cancel or on any load or validation error it closes the form
            // and returns null.
            XmlDocument docSCD = new XmlDocument();

            this.openFileDialog1.Filter = "SCL Files (*.SCD)|*.SCD; *.scd;";
                this.openFileDialog1.FilterIndex = 1;
                this.openFileDialog1.RestoreDirectory = true;

                string fol = string.Empty;
                // The dialog's start folder comes from Folderpath.xml under the per-user local
                // application data folder, used only when that folder holds at least one .xml file
                // and the saved path still exists.
                string reffolderpath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                reffolderpath = reffolderpath+"\\REF542plus\\3.0\\GUIData";
                if (Directory.Exists(reffolderpath))
                {
                    DirectoryInfo d = new DirectoryInfo(reffolderpath);
                    FileInfo[] infos = d.GetFiles("*.xml");
                    if (infos.Length > 0)
                    {
                        reffolderpath = reffolderpath+"\\Folderpath.xml";

                        if (File.Exists(reffolderpath))
                        {
                            XPathDocument xmlXPathDoc;
                            XPathNavigator nav;
                            XPathNodeIterator nodeIter;
                            xmlXPathDoc = new XPathDocument(reffolderpath);
                            nav = xmlXPathDoc.CreateNavigator();
                            nodeIter = nav.Select(@"//FolderPath");
                            // Every FolderPath element is visited and each one overwrites fol, so
                            // the Path attribute of the last one wins; a missing attribute gives
                            // an empty string, which fails the Directory.Exists check.
                            while (nodeIter.MoveNext())
                            {
								nav = nodeIter.Current;
                                fol = nav.GetAttribute("Path", "");
                            }
                            if (Directory.Exists(fol))
                            {
                                openFileDialog1.InitialDirectory = fol;
                            }
                        }
                    }
                }

                if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // The stream is opened and closed at once only to show the file can be
                        // read before XmlDocument.Load.
                        Stream selectedStream = this.openFileDialog1.OpenFile();
                        if (selectedStream != null)
                        {
                            selectedStream.Close();
                            docSCD = new XmlDocument();
                            // A null resolver stops the parser from fetching external DTDs or
                            // entities that the file refers to.
                            docSCD.XmlResolver = null;
                            // Example: plant.scd gives "SCD"; any other three-character ending is
                            // kept as it stands, upper-cased.
                            this._selectedFile = this.openFileDialog1.FileName.Substring(openFileDialog1.FileName.Length - 3) .ToUpper();
                            docSCD.Load(this.openFileDialog1.FileName);
                            string fileName = this.openFileDialog1.FileName;
                            FileInfo fileInfo = new FileInfo(fileName);
                            // Setting the attributes to Normal clears read-only and hidden flags
                            // on the chosen file on disk.
                            fileInfo.Attributes = FileAttributes.Normal;
                            this.FileName = fileInfo.Name;
                            // The button stays disabled while the tree is built, so the DoEvents
                            // calls during the import cannot start a second run; it is enabled
                            // again on error or when the import ends.
                            this.btnSCDImport.Enabled = false;
                            // ValidateSCD throws on the schema failures it recognises; the catch
                            // below handles that, so the caller gets null.
                            this.ValidateSCD(docSCD, fileName);
                            return docSCD;
                        }
                    }

                    catch (Exception ex)
                    {
                        // A load, I/O or validation error enables the button again and is shown to
                        // the user, then control falls through to close the form.
                        this.btnSCDImport.Enabled = true;
                        MessageBox.Show(this,ex.Message.ToString(),GetStringFromResourceFile("DongleSCDImport_DongleSCDImport_MS_IM_1"),MessageBoxButtons.OK,MessageBoxIcon.Hand);
                    }
                }

                // Reached after a cancelled dialog or an error.
                this.Close();
            return null;
        }

        /// <summary>
        /// this method checks whether the SCD has REF542plus IEDs or not
        /// </summary>
        /// <param name="xNods"></param>
        /// <returns></returns>
        private bool CheckIEDs(XmlNodeList xNods)
        {
            // Counts IEDs whose type equals REF542Plus and adds their node counts to the progress
            // maximum. CalculateMaximum returns the running _totalNodes, so the sum is cumulative:
            // IEDs with 10 and 5 descendants give 10 + 15 = 25.
            int iedCount = 0;

            foreach (XmlNode xNode in xNods)
            {
                // IEDs without a type attribute are skipped without error.
                if ((xNode.Attributes.GetNamedItem("type") != null) && (xNode.Attributes.GetNamedItem("type").Value.ToString() == _iedName))
                {
                    this._maxNodes += this.CalculateMaximum(xNode);
                    iedCount += 1;
                }
            }
            if (iedCount >= 1)
            {
                this.progressBar1.Maximum = this._maxNodes;

                return true;
            }
            else
            {
                // With no matching IED the user is told, the bar is reset and the form closes; the
                // caller then skips ImportSCD.
                string strErrorMSG = GetStringFromResourceFile("DongleSCDImport_DongleSCDImport_MS_EM_1");
                this._sclToolMsgBox.SCLToolErrorMessage(strErrorMSG);
                this.progressBar1.Maximum = 0;
                this.Close();
                return false;
            }
        }

        /// <summary>
        /// to calculate the total number of nodes in the SCD as to update progress bar
        /// </summary>
        /// <param name="xnod"></param>
        /// <returns></returns>
        private int CalculateMaximum(XmlNode xnod)
        {
            // Adds the child count of every node that has children, which totals all descendants
            // of xnod: an IED with two children, one of which has three children, adds 2 + 3 = 5.
            // Whitespace-only text is not loaded by default, so it is not counted.
            if (xnod.HasChildNodes)
            {
                this._totalNodes = this._totalNodes + xnod.ChildNodes.Count;
                foreach (XmlNode xChil in xnod)
                {
                    this.CalculateMaximum(xChil);
                }
            }
            // Returns the field rather than this subtree's count, so the result includes every
            // earlier call.
            return this._totalNodes;
        }

        /// <summary>
        /// the SCD is imported in this method
        /// </summary>
        /// <param name="doc"></param>
        private void ImportSCD(XmlDocument doc)
        {
            // Any exception in here is rethrown as a plain Exception carrying only the message,
            // which the click handler shows.
            try
            {
                //to update the SCDvalid ID in SCLConstants
                if (doc != null)
                {
                    // The Header must carry an id attribute or this throws; a missing version
                    // defaults to "1".
                    XmlNode headerKey = doc.GetElementsByTagName("Header")[0];
                    if (headerKey != null)
                    {
                        SCLToolConstants.ImportedSCDID = headerKey.Attributes.GetNamedItem("id").Value;
                        SCLToolConstants.ImportedSCDVersion = (headerKey.Attributes.GetNamedItem("version") != null) ? headerKey.Attributes.GetNamedItem("version").Value : "1";
                    }

                    string scdFileName = string.Empty;
                    // BaseURI is the location the document was loaded from, so its last three
                    // characters repeat the extension ReadSCDFile already kept; a document built
                    // in memory has an empty BaseURI and keeps the earlier value.
                    scdFileName = doc.BaseURI;

                    if (scdFileName != null && scdFileName != string.Empty)
                    {
                        this._selectedFile = scdFileName.Substring(scdFileName.Length - 3).ToUpper();
                    }
                }


                string iedDesc = string.Empty;
                string subStationDesc = string.Empty;
                ArrayList rootnodeList = new ArrayList();
                //Query the XML for all nodes of the specified name.
                XmlNodeList iedNods = doc.GetElementsByTagName(_ied);

                IEDTreeNodeForSCD bayRootNode = new IEDTreeNodeForSCD();

                XmlNode IEDNode = null;

                // count points at the same IED as iedNode because it starts at 0 and is
                // incremented at the end of every pass, matching or not.
                foreach (XmlNode iedNode in iedNods)
                {
                    // Only IEDs whose type equals REF542Plus become tree nodes; the others are
                    // gathered later into OtherIEDSCD.
                    if ((iedNods[count].Attributes["type"] != null) &&
                        (iedNods[count].Attributes["type"].Value == _iedName))
                    {
                        UpdateProgressBar(iedNode.ChildNodes.Count);

                        IEDNode = iedNode;
                        XmlElement xIedElement = (XmlElement)iedNode;
                        if (xIedElement != null)
                        {
                            if (xIedElement.HasAttribute("desc"))
                            {
                                iedDesc = iedNods[count].Attributes["desc"].Value;
                            }

                        }

                        // A fresh IED node for each matching IED; it collects the section XML
                        // strings below and is attached to the project tree only after the loop.
                        bayRootNode = new IEDTreeNodeForSCD();
                        ((IEDNodeProperties)bayRootNode.NodeProperties).IEDDesc  = iedDesc;
                        bayRootNode.ContentDockManager = base.DockManager;
                        bayRootNode.ImportedFileType = this._selectedFile;
                       
                        // GSE elements come from the whole document and go to CreateLD.
                        // DataTypeTemplates must be stored in the field and on the node before
                        // CreateLD, which parses it and throws without it.
                        XmlElement eleSCL = doc.DocumentElement;
						XmlNodeList xGESEList = null;
                        if(eleSCL != null)
                        {
                            xGESEList = eleSCL.GetElementsByTagName("GSE");
							_xDataTypeTemplates = (XmlElement)eleSCL.GetElementsByTagName("DataTypeTemplates").Item(0);
                        }

						if(_xDataTypeTemplates != null)
                        {
							bayRootNode.DataTypeTemplates = _xDataTypeTemplates.OuterXml;
                        }

                        bayRootNode.IEDName = ((XmlElement )(iedNods[count])).GetAttribute("name");
                        string strDispName = bayRootNode.IEDName;
                        bayRootNode.Text = strDispName;
                        bayRootNode.Caption = strDispName;

                        // CreateLD builds the LD, LN, DO, data set and report nodes and removes
                        // DataSet, ReportControl, GSEControl and DOI elements from this IED's LNs
                        // inside doc, so every later read of this IED's XML sees them removed.
                        this.CreateLD(IEDNode,xGESEList, bayRootNode, doc);


                        
                        rootnodeList.Add(bayRootNode);


                       
                        XmlNodeList sclNodes = doc.GetElementsByTagName("SCL");

                        // The SCL root's first child is kept as header information only when it is
                        // a Private element.
                        if (sclNodes[0].FirstChild.Name == "Private")
                        {
                            bayRootNode.SLDHeaderInfo = sclNodes[0].FirstChild.OuterXml;
                        }

                        XmlDocument tempSCLDoc = new XmlDocument();

								// GetElementsByTagName also returns nested Private elements, but
								// only direct children of the IED are sorted into the two strings
								// below.
								XmlNodeList sclPrivateList = ((XmlElement) IEDNode).GetElementsByTagName("Private");
								if(sclPrivateList.Count > 0)
								{
                                    string strPrivateSCD = string.Empty;
                                    string strPCMPrivateSCD = string.Empty;
									foreach(XmlNode subNode in sclPrivateList)
									{
                                        if (subNode.ParentNode.LocalName == _ied)
                                        {
                                            bool bIsScaleNode = false;
											// AE classes, scale tables and the PCM-compatible
											// section go to strPrivateSCD; the object type name,
											// function block and function list descriptions and
											// every other type go to strPCMPrivateSCD. A Private
											// without a type attribute throws here.
											switch(subNode.Attributes.GetNamedItem("type").InnerText)
											{
												case "DRAVEVIO_PCMObjectTypeName":
													// The copy is retyped, so doc keeps its type value
													// while the string gets the
													// DRAVEVIO_OriginalPCMObjectTypeName variant.
													XmlNode originalValueNode = subNode.CloneNode(true);
													originalValueNode.Attributes.GetNamedItem("type").InnerText = "DRAVEVIO_OriginalPCMObjectTypeName";
                                                    strPCMPrivateSCD = strPCMPrivateSCD + originalValueNode.OuterXml;
													break;
												case "DRAVEVIO_CommonSA_FBDescription":
                                                    strPCMPrivateSCD = strPCMPrivateSCD + subNode.OuterXml;
													break;
												case "DRAVEVIO_CommonSA_FunctionListDescriptions":
                                                    strPCMPrivateSCD = strPCMPrivateSCD + subNode.OuterXml;
													break;
												case "DRAVEVIO_CommonSA_AEClasses":
                                                    strPrivateSCD = strPrivateSCD + subNode.OuterXml;
													break;
                                                case "Scales_for_the_type_conversion":
                                                    bIsScaleNode = true;
                                                    strPrivateSCD = strPrivateSCD + subNode.OuterXml;
                                                    this.AddScaleToTree(subNode);
                                                    break;
												case "DRAVEVIO_PCM_Compatible_section":
                                                    strPrivateSCD = strPrivateSCD + subNode.OuterXml;
													break;
												default:
                                                    strPCMPrivateSCD = strPCMPrivateSCD + subNode.OuterXml;
													break;
											}
											// Any other type containing "Scale" is also added to
											// strPrivateSCD; a type named "MyScale", for example,
											// lands in both strings, once through the default case
											// and once here.
											if (subNode.Attributes.GetNamedItem("type").InnerText.IndexOf("Scale") != -1)
											{
												if (!bIsScaleNode)
                                                {
                                                    strPrivateSCD = strPrivateSCD + subNode.OuterXml;
                                                }
											}
										}
										// Each Private, nested or not, is parsed on its own; a
										// fragment that is not well-formed as a standalone
										// document throws.
										tempSCLDoc.LoadXml(subNode.OuterXml);
									}

									// The wrapped value is replaced on the next line, so
									// PrivateSCD holds the bare concatenation of the sorted
									// sections; the Private lookup below can replace it again.
									bayRootNode.PrivateSCD = "<Privates>" + strPrivateSCD + "</Privates>";
                                    bayRootNode.PrivateSCD = strPrivateSCD;
                                    if (strPCMPrivateSCD != "")
                                    {
                                        bool _istrue = false;
										XmlDocument schpcmtemp = new XmlDocument();
                                        // Parses the PCM sections under one Privates root and
                                        // advances the bar for each, then keeps the same wrapped
                                        // text in _strLDSCD for VerifyLdContentBeforeUpdate.
                                        tempSCLDoc.LoadXml("<Privates>" + strPCMPrivateSCD + "</Privates>");
										foreach(XmlNode subNode in tempSCLDoc.GetElementsByTagName("Private"))
										{
											this.UpdateProgressBar(subNode.ChildNodes.Count);
											schpcmtemp.ImportNode(subNode,true);
										}
										if (!_istrue)
										{
											this._strLDSCD = "<Privates>"+ strPCMPrivateSCD +"</Privates>";
										}
									}
                              
                        // Runs only inside the check that the IED has Private descendants. The
                        // search starts at count, and the current IED matches first because its
                        // type equals, and so starts with, REF542Plus.
                        if(doc.GetElementsByTagName("Private").Count > 0)
                        {
                            XmlElement pcmObj = null;
                            for (int j = count; j < doc.GetElementsByTagName(_ied).Count; j++)
                            {
                                if (doc.GetElementsByTagName(_ied)[j].Attributes["type"].Value.StartsWith(_iedName))
                                {
                                    pcmObj = (XmlElement)doc.GetElementsByTagName(_ied)[j];
                                    break;
                                }
                            }

                            XmlElement privateNode = null;
							// Walks every Private descendant of the IED, nested ones included; a
							// later section of the same type overwrites an earlier one, and a
							// DRAVEVIO_PCMObjectTypeName section replaces the PrivateSCD string
							// built above with its own XML.
							for (int i =0;i<pcmObj.GetElementsByTagName("Private").Count;i++)
							{
           
								string PrivateType = pcmObj.GetElementsByTagName("Private")[i].Attributes["type"].Value.ToString();
       
								switch (PrivateType)
								{
									case "DRAVEVIO_PCMObjectTypeName":
		   
										privateNode = (XmlElement)pcmObj.GetElementsByTagName("Private")[i];
										if( privateNode != null)
										{
											bayRootNode.PrivateSCD = privateNode.OuterXml;
										}
										break;
									case "DRAVEVIO_CommonSA_FBDescription":

										privateNode = (XmlElement)pcmObj.GetElementsByTagName("Private")[i];
										if (privateNode != null)
										{
											bayRootNode.PrivateFBDescription = privateNode.OuterXml;
										}
										break;
									case "DRAVEVIO_CommonSA_FunctionListDescriptions":

										privateNode = (XmlElement)pcmObj.GetElementsByTagName("Private")[i];
										if (privateNode != null)
										{
											bayRootNode.PrivateFunctionListDescriptions = privateNode.OuterXml;
										}
										break;
									case "DRAVEVIO_CommonSA_AEClasses":

										privateNode = (XmlElement)pcmObj.GetElementsByTagName("Private")[i];
										if (privateNode != null)
										{
											bayRootNode.PrivateScalesfortypeconversion = privateNode.OuterXml;
										}
										break;
                                    case "Scales_for_the_type_conversion":
                                        privateNode = (XmlElement)pcmObj.GetElementsByTagName("Private")[i];
                                        if (privateNode != null)
                                        {
                                            bayRootNode.PrivateScalesfortypeconversion1 = privateNode.OuterXml;
                                        }
                                        break;
									case "DRAVEVIO_PCM_Compatible_section":
               
										privateNode = (XmlElement)pcmObj.GetElementsByTagName("Private")[i];
										if (privateNode != null)
										{
											bayRootNode.PrivatePCMCompatibleSection = privateNode.OuterXml;
										}
										break;
									default:
										break;
								}
							}
                        }
                        }

                        // Substation and, nested inside it, Communication are handled only when
                        // the document has a Substation element; otherwise SubstationSCD,
                        // CommunicationSCD, the IP address and the subnet mask stay unset.
                        if (doc.GetElementsByTagName("Substation").Count > 0)
                        {
                            string strbayName = string.Empty;
                            string strvlName = string.Empty;

                            XmlElement xeleSubStation = (XmlElement)doc.GetElementsByTagName("Substation")[0];

                            if (xeleSubStation != null)
                            {
                                // The Substation must carry a name attribute; this name becomes
                                // the tree root's text.
                                subStationDesc = xeleSubStation.Attributes["name"].Value;
                                XmlNodeList xLnodes = xeleSubStation.GetElementsByTagName("LNode");

                                // The first LNode naming this IED fixes the bay, its parent, and
                                // the voltage level, its grandparent; with no match both names
                                // stay empty.
                                foreach (XmlNode xLNode in xLnodes)
                                {
                                    if (xLNode.Attributes["iedName"] != null && bayRootNode.IEDName == xLNode.Attributes["iedName"].Value)
                                    {
                                        strbayName = xLNode.ParentNode.Attributes["name"].Value;
                                        strvlName = xLNode.ParentNode.ParentNode.Attributes["name"].Value;
                                        break;
                                    }
                                }
                            }

                            // Holds the whole Substation at first and is replaced by the pruned
                            // copy further down.
                            bayRootNode.SubstationSCD = xeleSubStation.OuterXml;
                            XmlDocument xdoc = new XmlDocument();
                            // Pruning works on a deep clone, so doc keeps the full Substation for
                            // the next IED.
                            xdoc = doc.Clone() as XmlDocument;
                            //Cleaning the SubstationNODE
                            int ct = 0;
                            int ssCount = 0;
                            // ssCount is the Substation's index among the SCL root's children; the
                            // clone has the same layout, so the same indexes reach its copy.
                            for (int ci = 0; ci < doc.DocumentElement.ChildNodes.Count; ci++)
                            {
                                if (doc.DocumentElement.ChildNodes[ci].Name.Equals("Substation"))
                                {
                                    ct = doc.DocumentElement.ChildNodes[ci].ChildNodes.Count;
                                    ssCount = ci;
                                    break;
                                }
                            }
                            // Loops run backwards so that removing a child does not shift indexes
                            // still to be visited. Example: voltage levels E1 (bays Q1, Q2) and E2
                            // with this IED in E1/Q1 leave only E1 with Q1, and inside Q1 only
                            // LNodes naming this IED. Every non-Private child of the Substation
                            // needs a name attribute, or SSAN.Value throws.
                            for (int q = ct - 1; q >= 0; q--)
                            {
                                if (!xdoc.DocumentElement.ChildNodes[ssCount].ChildNodes[q].Name.Equals("Private"))
                                {
                                    XmlNode SSAN = xdoc.DocumentElement.ChildNodes[ssCount].ChildNodes[q].Attributes["name"];
                                    //if the VoltageLevelName is the TEC level, move on to next level                    
                                    if (SSAN.Value == strvlName)
                                    {
                                        int bcount = xdoc.DocumentElement.ChildNodes[ssCount].ChildNodes[q].ChildNodes.Count;
                                        for (int r = bcount - 1; r >= 0; r--)
                                        {
                                            if (xdoc.DocumentElement.ChildNodes[ssCount].ChildNodes[q].ChildNodes[r].Name.Equals("Bay"))
                                            {
                                                //Cleaning the IEDNode
                                                XmlNode bAN = xdoc.DocumentElement.ChildNodes[ssCount].ChildNodes[q].ChildNodes[r].Attributes["name"];
                                                //if this IED doesn't locate in this Bay, deleting all the node below
                                                if (bAN != null && bAN.Value == strbayName)
                                                {
                                                    //the bay is the one holding this IED
                                                    int icount =
                                                        xdoc.DocumentElement.ChildNodes[ssCount].ChildNodes[q].ChildNodes[r].ChildNodes.Count;
                                                    for (int tempn = icount - 1; tempn >= 0; tempn--)
                                                    {
                                                        XmlNode bChile =
                                                            xdoc.DocumentElement.ChildNodes[ssCount].ChildNodes[q].ChildNodes[r].ChildNodes[tempn];
                                                        // An LNode without iedName compares as an empty
                                                        // name, so it is removed as well.
                                                        if (bChile.Name == "LNode")
                                                        {
                                                            string tempV = (bChile.Attributes["iedName"] != null) ? bChile.Attributes["iedName"].Value : string.Empty;
                                                            if (bayRootNode.IEDName != tempV)
                                                            {
                                                                foreach (XmlNode nT in xdoc.ChildNodes)
                                                                {
                                                                    if (nT.Name.Equals("SCL", StringComparison.InvariantCultureIgnoreCase))
                                                                    {
                                                                        nT.ChildNodes[ssCount].ChildNodes[q].ChildNodes[r].ChildNodes[tempn].ParentNode.RemoveChild(
                                                                            nT.ChildNodes[ssCount].ChildNodes[q].ChildNodes[r].ChildNodes[tempn]);
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        // When a child of a ConductingEquipment names
                                                        // another IED, the whole ConductingEquipment is
                                                        // removed from the bay.
                                                        if (bChile.Name == "ConductingEquipment")
                                                        {
                                                            int dcount =
                                                                xdoc.DocumentElement.ChildNodes[ssCount].ChildNodes[q].ChildNodes[r].ChildNodes[tempn].ChildNodes.Count;
                                                            for (int s = dcount - 1; s >= 0; s--)
                                                            {
                                                                string IEDvalue = string.Empty;
                                                                if (
                                                                    xdoc.DocumentElement.ChildNodes[ssCount].ChildNodes[q].ChildNodes[r].ChildNodes[tempn].ChildNodes[s].
                                                                        Attributes["iedName"] != null)
                                                                {
                                                                    IEDvalue =
                                                                        xdoc.DocumentElement.ChildNodes[ssCount].ChildNodes[q].ChildNodes[r].ChildNodes[tempn].
                                                                            ChildNodes[s].Attributes["iedName"].Value;
                                                                    if (bayRootNode.IEDName != IEDvalue)
                                                                    {
                                                                        foreach (XmlNode eNode in xdoc.ChildNodes)
                                                                        {
                                                                            if (eNode.Name.Equals("SCL", StringComparison.InvariantCultureIgnoreCase))
                                                                            {
                                                                                eNode.ChildNodes[ssCount].ChildNodes[q].ChildNodes[r].
                                                                                    ChildNodes[tempn].ParentNode.RemoveChild(
                                                                                    eNode.ChildNodes[ssCount].ChildNodes[q].ChildNodes[r].ChildNodes[tempn]);
                                                                                break;
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                //if this SubstationName doesn't have this IED
                                                if (bAN != null && bAN.Value != strbayName)
                                                {
                                                    // Bays with any other name are dropped entirely; Bay
                                                    // elements without a name attribute are kept.
                                                    foreach (XmlNode fNode in xdoc.ChildNodes)
                                                    {
                                                        if (fNode.Name.Equals("SCL", StringComparison.InvariantCultureIgnoreCase))
                                                        {
                                                            fNode.ChildNodes[ssCount].ChildNodes[q].ChildNodes[r].ParentNode.RemoveChild(
                                                                fNode.ChildNodes[ssCount].ChildNodes[q].ChildNodes[r]);
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Voltage levels other than the IED's are removed; when no
                                    // LNode matched, strvlName is empty and every named voltage
                                    // level goes.
                                    if (SSAN.Value != strvlName)
                                    {
                                        foreach (XmlNode fNode in xdoc.ChildNodes)
                                        {
                                            if (fNode.Name.Equals("SCL", StringComparison.InvariantCultureIgnoreCase))
                                            {
                                                fNode.ChildNodes[ssCount].ChildNodes[q].ParentNode.RemoveChild(
                                                    fNode.ChildNodes[ssCount].ChildNodes[q]);
                                                break;
                                            }
                                        }
                                    }
                                }
                            }

                            bayCount++;
                            XmlElement tech = (XmlElement)xdoc.GetElementsByTagName("Substation")[0];
                            // Stores the pruned Substation in place of the full one.
                            bayRootNode.SubstationSCD = tech.OuterXml;
                            XmlDocument newDoc = new XmlDocument();
                            newDoc.LoadXml(xeleSubStation.OuterXml);
                            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
                            ns.AddNamespace("", _strNs);
                            ns.AddNamespace("scl", _strNs);
                            ns.AddNamespace("commonSA", "commonSA.dravevio.com");

                            // CommunicationSCD starts as the full Communication section and is
                            // replaced by a pruned clone below.
                            if (doc.GetElementsByTagName("Communication").Count > 0)
                            {
                                XmlElement xCommu = (XmlElement)doc.GetElementsByTagName("Communication")[0];
                                bayRootNode.CommunicationSCD = xCommu.OuterXml;
                                XmlDocument docCommNode = new XmlDocument();
                                docCommNode = doc.Clone() as XmlDocument;
                                //Cleaning the Communication NODE
                                int communodeCount = 0;
                                int comVnNodeCount = 0;
                                ArrayList iedNameList = new ArrayList();
                                // Names of all REF542Plus IEDs: only access points of those IEDs,
                                // other than the current one, are removed, so access points of
                                // other IED types stay in this IED's copy.
                                for (int isIR = 0; isIR < iedNods.Count; isIR++)
                                {
                                    if ((iedNods[isIR].Attributes["type"] != null) &&
                                        (iedNods[isIR].Attributes["type"].Value == _iedName))
                                    {
                                        iedNameList.Add(iedNods[isIR].Attributes["name"].Value);
                                    }
                                }
                                for (int ci = 0; ci < doc.DocumentElement.ChildNodes.Count; ci++)
                                {
                                    if (doc.DocumentElement.ChildNodes[ci].Name.Equals("Communication"))
                                    {
                                        comVnNodeCount = doc.DocumentElement.ChildNodes[ci].ChildNodes.Count;
                                        communodeCount = ci;
                                        break;
                                    }
                                }
                                // Children of each SubNetwork are visited backwards so removals do
                                // not shift pending indexes; children without iedName are left in
                                // place.
                                for (int i = comVnNodeCount - 1; i >= 0; i--)
                                {
                                    int comVchildCount = docCommNode.DocumentElement.ChildNodes[communodeCount].ChildNodes[i].ChildNodes.Count;
                                    for (int chCo = comVchildCount - 1; chCo >= 0; chCo--)
                                    {
                                        if (docCommNode.DocumentElement.ChildNodes[communodeCount].ChildNodes[i].ChildNodes[chCo].Attributes["iedName"] != null)
                                        {
                                            if (
                                                docCommNode.DocumentElement.ChildNodes[communodeCount].ChildNodes[i].
                                                    ChildNodes[chCo].Attributes["iedName"].Value != bayRootNode.IEDName
                                                &&
                                                iedNameList.Contains(
                                                    docCommNode.DocumentElement.ChildNodes[communodeCount].ChildNodes[i].
                                                        ChildNodes[chCo].Attributes["iedName"].Value))
                                            {
                                                docCommNode.DocumentElement.ChildNodes[communodeCount].ChildNodes[i]
                                                    .ChildNodes[chCo].ParentNode.RemoveChild(
                                                        docCommNode.DocumentElement.ChildNodes[communodeCount].
                                                            ChildNodes[i].ChildNodes[chCo]);
                                            }
                                        }
                                    }
                                }
                                XmlNodeList connectedAps =
                                    docCommNode.GetElementsByTagName("ConnectedAP");
                                // Every remaining ConnectedAP has its GSE elements emptied;
                                // RemoveAll clears their attributes and children but leaves the
                                // empty GSE elements in the copy.
                                foreach (XmlNode connectedApl in connectedAps)
                                {
                                    int conunt = connectedApl.ChildNodes.Count;
                                    int ck = 0;
                                    for (; ck < conunt; ck++)
                                    {
                                        if (connectedApl.ChildNodes[ck].Name == "GSE")
                                        {
                                            connectedApl.ChildNodes[ck].RemoveAll();
                                        }
                                    }
                                    XmlElement xconnAps = (XmlElement)docCommNode.GetElementsByTagName("Communication")[0];
                                    // Reassigned on each pass, so the final value is the
                                    // Communication section after every access point has been
                                    // handled.
                                    bayRootNode.CommunicationSCD = xconnAps.OuterXml;

                                    XmlElement subNetData = (XmlElement)connectedApl;
                                    subNetData.GetAttribute("iedName");
                                    ((IEDNodeProperties)bayRootNode.NodeProperties).IEDName = bayRootNode.IEDName;
                                    subNetData.GetAttribute("apName");
                                    // Only the current IED's access points supply addressing.
                                    if (subNetData.GetAttribute("iedName") != bayRootNode.IEDName)
                                    {
                                        continue;
                                    }
                                    XmlDocument connectedApDoc = new XmlDocument();
                                    connectedApDoc.LoadXml(subNetData.OuterXml);
                                    XmlNodeList subNetDataPNode = connectedApDoc.GetElementsByTagName("P");
                                    // P elements typed IP and IP-SUBNET fill the IP address and
                                    // subnet mask; if this IED has several access points, the last
                                    // value read wins.
                                    foreach (XmlNode SubNetPNode in subNetDataPNode)
                                    {
                                        XmlElement PElement = (XmlElement)SubNetPNode;
                                        if (PElement.HasAttribute("type") && PElement.GetAttribute("type") == "IP")
                                        {
                                            ((IEDNodeProperties)bayRootNode.NodeProperties).IPAddress = PElement.InnerText;
                                        }
                                        else if (PElement.HasAttribute("type") && PElement.GetAttribute("type") == "IP-SUBNET")
                                        {
                                            ((IEDNodeProperties)bayRootNode.NodeProperties).SubNetMask = PElement.InnerText;
                                        }
                                    }
                                }
                            }
                        }

                        // Services is taken from the IED at index count, the current one; if the
                        // document has Services only in other IEDs, ServicesSCD stays unset.
                        if (doc.GetElementsByTagName("Services").Count > 0)
                        {
                            XmlElement IED = (XmlElement)doc.GetElementsByTagName(_ied)[count];
                            XmlElement serv = null;
                            if (IED != null)
                            {
                                serv = (XmlElement)IED.GetElementsByTagName("Services")[0];
                            }
                            if (serv != null)
                            {
                                bayRootNode.ServicesSCD = serv.OuterXml;
                            }
                        }
                        // Every IED whose type is present and is not REF542Plus is appended in
                        // document order, so each imported IED node carries the XML of all the
                        // other IEDs; IEDs without a type are left out.
                        for (int j = 0; j < iedNods.Count; j++)
                        {
                            if ((iedNods[j].Attributes["type"] != null) &&
                                (iedNods[j].Attributes["type"].Value != _iedName))
                            {
                                bayRootNode.OtherIEDSCD = bayRootNode.OtherIEDSCD + iedNods[j].OuterXml;
                            }
                        }
                    }
                    // Re-checks the type because this block sits outside the REF542Plus branch;
                    // the Authentication element is read from the first Server of the current IED.
                    if (doc.GetElementsByTagName("Authentication").Count > 0 &&
                        (iedNode.Attributes["type"] != null) && (iedNode.Attributes["type"].Value == _iedName))
                    {

                        XmlElement IED = (XmlElement)doc.GetElementsByTagName(_ied)[count];
                        XmlElement ServerNode = null;
                        if (IED != null)
                        {
                            ServerNode =
                                (XmlElement)IED.GetElementsByTagName("Server")[0];
                        }
                        if (ServerNode != null)
                        {
                            ServerNode =
                                (XmlElement)ServerNode.GetElementsByTagName("Authentication")[
                                    0];
                            if (ServerNode != null)
                            {
                                bayRootNode.ServicesAuthentication = ServerNode.OuterXml;
                            }
                        }
                    }
                    // Advanced for every IED, matching or not, so iedNods[count] stays aligned
                    // with iedNode.
                    count++;
                }

                // Nodes are attached only after all IEDs are done; AddDockManager also rebinds
                // rootTreeNode to the live tree root.
                for (int i = 0; i < rootnodeList.Count; i++)
                {
                    this.AddDockManager((TreeNode)rootnodeList[i]);
                }
           
                // Substation name as the root label, or an empty string when the document has no
                // Substation.
                rootTreeNode.Text = subStationDesc;
                // Skipped DOs leave the form open with the button enabled and list each skipped LN
                // and DO after the localized message.
                if (_sNotImportedDOs != "")
                {
                    this.btnSCDImport.Enabled = true;
                   
                        this.Cursor = Cursors.Default;
                        string strMsg = GetStringFromResourceFile("DongleSCDImport_DongleSCDImport_MS_IM_6");
                        this.textBox1.Text = strMsg + _sNotImportedDOs;
                      
                }

                    if (_sNotImportedDOs == "")
                    {
                        // Maximum / 100 is integer division. When it differs from the running
                        // value, passing Maximum * 100 adds 10000 to the percentage, which is
                        // clamped to Maximum and fills the bar.
                        if (_currentPercentage != this.progressBar1.Maximum / 100)
                        {
                            UpdateProgressBar(this.progressBar1.Maximum * 100);
                        }

                    }

                    else
                    {
                       
                        // Otherwise the bar steps back by one every 2 ms down to Minimum + 1,
                        // pumping messages so each step shows; from Value 50 and Minimum 0 that is
                        // 49 steps, ending at 1.
                        for (int i = this.progressBar1.Value-1; i > this.progressBar1.Minimum; i--)
                        {
                            this.progressBar1.Value = this.progressBar1.Value - 1;

                            System.Threading.Thread.Sleep(2);

                            Application.DoEvents();
                        }

                    }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message.ToString());
            }
        }

        /// <summary>
        /// Expects the dock manager's first content to host the project TreeView. For each TreeView
        /// found there, rootTreeNode becomes its first root node (an empty tree throws), the node
        /// icons are appended to its image list and treeNode goes under that root. Nothing happens
        /// when no dock manager is set.
        /// </summary>
        private void AddDockManager(TreeNode treeNode)
        {
            if (base.DockManager != null)
            {
                
                    Content docContentTree;

                    docContentTree = base.DockManager.Contents[0];

                    for (int i = 0; i < docContentTree.Controls.Count; i++)
                    {
                        if (docContentTree.Controls[i].GetType() == typeof (TreeView))
                        {
                            TreeView tvAdd = (TreeView) (docContentTree.Controls[i]);
                            rootTreeNode = tvAdd.Nodes[0];
                            ImageList imageList = tvAdd.ImageList;
                            this.CreateTreeViewImageList(imageList);

                            rootTreeNode.Nodes.Add(treeNode);
                        }


                    }
            }
        }

        /// <summary>
        /// Appends seven icons in a fixed order (LD, LN, DS, RCB, ReportEnabled, ReportClient, DPS)
        /// from the Images\TreeNodeIcons folder beside the assembly; their indexes depend on how
        /// many images the list already holds. A missing folder adds nothing, and a missing icon
        /// file throws from Image.FromFile.
        /// </summary>
        private void CreateTreeViewImageList(ImageList imageList)
        {
            string imageFolderpath = string.Empty;
            imageFolderpath = _currentAssembly.GetCurrentAssemblyPath();
            imageFolderpath = imageFolderpath + @"\Images\TreeNodeIcons\";
            if (Directory.Exists(imageFolderpath) == true)
            {
                imageList.Images.Add(Image.FromFile(imageFolderpath + @"LD.ico"));
                imageList.Images.Add(Image.FromFile(imageFolderpath + @"LN.ico"));
                imageList.Images.Add(Image.FromFile(imageFolderpath + @"DS.ico"));
                imageList.Images.Add(Image.FromFile(imageFolderpath + @"RCB.ico"));
                imageList.Images.Add(Image.FromFile(imageFolderpath + @"ReportEnabled.ico"));
                imageList.Images.Add(Image.FromFile(imageFolderpath + @"ReportClient.ico"));
                imageList.Images.Add(Image.FromFile(imageFolderpath + @"DPS.ico"));
            }
        }

        /// <summary>
        /// Reads the text of the first commonSA:Name inside each commonSA:Object of a scale
        /// section. GetElementsByTagName compares qualified names, so elements that use another
        /// prefix for the same namespace are not found.
        /// </summary>
        private void AddScaleToTree(XmlNode xScaleNode)
        {
         
                string scaleName = String.Empty;
                XmlElement list = (XmlElement)xScaleNode;
                foreach (XmlNode ObjectNode in list.GetElementsByTagName("commonSA:Object"))
                {
                    XmlElement objElem = (XmlElement)ObjectNode;
                    foreach (XmlNode nameNode in objElem.GetElementsByTagName("commonSA:Name"))
                    {
                        scaleName = nameNode.InnerText.ToString();
                        break;
                    }
                }
        }

        /// <summary>
        /// parsing the LD content
        /// </summary>
        /// <param name="lDevice"></param>
        /// <returns></returns>
        private XmlElement VerifyLdContentBeforeUpdate(XmlNode lDevice, bool bDeleteNonExisting)
        {
            // Returns lDevice itself in every case. When _strLDSCD is set, it first parses the
            // data type templates and that PCM XML, then indexes every LN and LN0 of the device by
            // prefix + lnClass + inst, advancing the progress bar for each node.
            XmlDocument scclogicalDevice = new XmlDocument();
            XmlDocument sclDTT = new XmlDocument();
            XmlElement tempNo = (XmlElement)lDevice;
            XmlDocument doc = new XmlDocument();
            string sclPrivateLDSCD = this._strLDSCD;
            // Without PCM private sections there is nothing to index, and _xDataTypeTemplates is
            // then not needed.
            if(sclPrivateLDSCD == "" || sclPrivateLDSCD == null)
            {
                return tempNo;
            }
            // Throws when _xDataTypeTemplates is null; the PCM string must also be well-formed
            // XML.
            sclDTT.LoadXml(_xDataTypeTemplates.OuterXml);
            scclogicalDevice.LoadXml(sclPrivateLDSCD);
            XmlDocument tempSLD = lDevice.OwnerDocument;
            XmlNamespaceManager ns = new XmlNamespaceManager(scclogicalDevice.NameTable);
            ns.AddNamespace("", _strNs);
            ns.AddNamespace("scl", _strNs);
            ns.AddNamespace("commonSA", "commonSA.dravevio.com");
            XmlNodeList LNnodeList = null;
            XmlNodeList LNnodeList0 = null;
            Hashtable htLN = new Hashtable();
            Hashtable htM = new Hashtable();
            Hashtable htNL = new Hashtable();
            Hashtable htNLN = new Hashtable();
            htM.Clear();
            LNnodeList = ((XmlElement)lDevice).GetElementsByTagName("LN");
            LNnodeList0 = ((XmlElement)lDevice).GetElementsByTagName("LN0");

            foreach (XmlElement LNnode in LNnodeList)
            {
                string lnClass = "";
                string Lninst = "";
                string prefix1 = "";
                if (LNnode.Attributes.GetNamedItem("prefix") != null)
                {
                    prefix1 = LNnode.Attributes.GetNamedItem("prefix").Value;
                }
                if (LNnode.Attributes.GetNamedItem("lnClass") != null)
                {
                    lnClass = LNnode.Attributes.GetNamedItem("lnClass").Value;
                }
                if (LNnode.Attributes.GetNamedItem("inst") != null)
                {
                    Lninst = LNnode.Attributes.GetNamedItem("inst").Value;
                }
                // Keys are joined without a separator, and Hashtable.Add throws on a repeat:
                // prefix "" with class "XCBR" and inst "1" collides with prefix "X", class "CBR",
                // inst "1", both giving "XCBR1". Missing attributes count as empty strings.
                string key = prefix1 + lnClass + Lninst;
                htM.Add(key, LNnode);
                UpdateProgressBar(LNnode.ChildNodes.Count);
            }

            foreach (XmlElement LNnode in LNnodeList0)
            {
                string lnClass = "";
                string Lninst = "";
                string prefix1 = "";
                if (LNnode.Attributes.GetNamedItem("prefix") != null)
                {
                    prefix1 = LNnode.Attributes.GetNamedItem("prefix").Value;
                }
                if (LNnode.Attributes.GetNamedItem("lnClass") != null)
                {
                    lnClass = LNnode.Attributes.GetNamedItem("lnClass").Value;
                }
                if (LNnode.Attributes.GetNamedItem("inst") != null)
                {
                    Lninst = LNnode.Attributes.GetNamedItem("inst").Value;
                }
                string key = prefix1 + lnClass + Lninst;
                // LN0 entries share the same table, so an LN0 and an LN giving the same key also
                // throw; the exception reaches CreateLD's catch.
                htM.Add(key, LNnode);
                UpdateProgressBar(LNnode.ChildNodes.Count);
            }


            return tempNo;
        }
        /// <summary>
        /// the event of SCD import button, the steps to be performed are initialized here
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSCDImport_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The flags mark the import as running until the end of the try; when the catch
                // returns early they keep these running values.
                IsCompleted = false;
                IsImportComp = true;
                // rootTreeNode has children only after an earlier import attached nodes, so the
                // first import skips this prompt.
                int rootNodeChildCount = rootTreeNode.Nodes.Count;
                if (rootNodeChildCount > 0)
                {
                    string promtMsg = GetStringFromResourceFile("DongleSCDImport_DongleSCDImport_MS_WM_8");
                    string promtCaption = GetStringFromResourceFile("DongleSCDImport_DongleSCDImport_MS_IM_1");

                    DialogResult result = MessageBox.Show(this, promtMsg, promtCaption, MessageBoxButtons.YesNo,
                                                          MessageBoxIcon.Warning);
                    if (result == DialogResult.Yes)
                    {
                        rootTreeNode.Text = "SCD";
                        rootTreeNode.Nodes.Clear();
                        ArrayList xfCount = new ArrayList();
                        // On confirmation every open content window except the project explorer
                        // and this import window, matched by title text, is closed; titles are
                        // gathered first and then matched, so every window that shares a gathered
                        // title is closed.
                        int docconcou = base.DockManager.Contents.Count;
                        if (docconcou > 0)
                        {
                            for (int j = 0; j < docconcou; j++)
                            {
                                if ((base.DockManager.Contents[j] != null) && (base.DockManager.Contents[j].Text != "Project Explorer") && (base.DockManager.Contents[j].Text != "SCD File Import"))
                                    {
                                        xfCount.Add(base.DockManager.Contents[j].Text);
                                    }
                            }
                        }

                            for (int count = 0; count < xfCount.Count; count++)
                            {
                                for (int k = 0; k < base.DockManager.Contents.Count; k++)
                                {
                                    if (xfCount[count].ToString() == base.DockManager.Contents[k].Text)
                                    {
                                        base.DockManager.Contents[k].Close();
                                    }
                                }
                        }

                    }
                    else
                    {
                        // Declining leaves the earlier import in place and closes this window
                        // without reading a file.
                        IsImportComp = false;
                        this.Close();
                        return;
                    }
                }
                // Reset before each import: count must start at 0 for ImportSCD's indexing,
                // _htLDName must be empty or an IED name from the last run would throw, and the
                // skipped-DO list must start empty.
                this.count = 0;
                this._htLDName.Clear();
                this._sNotImportedDOs = string.Empty;
                this._docSCD = this.ReadSCDFile();

                if (this._docSCD != null)
                {

                    XmlNode headerKey = this._docSCD.GetElementsByTagName("Header")[0];
                    if (headerKey != null)
                    {
                        // The Header id is read here and again in ImportSCD, which also records
                        // the version.
                        SCLToolConstants.ImportedSCDID = headerKey.Attributes.GetNamedItem("id").Value;
                    }

                    //Query the XML for all nodes of the specified name.
                    XmlNodeList iedNods = this._docSCD.GetElementsByTagName(_ied);
                    // CheckIEDs also sets the progress maximum, and closes the form when the file
                    // has no REF542Plus IED.
                    if (this.CheckIEDs(iedNods))
                    {
                        string strErrorMSG = GetStringFromResourceFile("DongleSCDImport_DongleSCDImport_MS_ES_9");
                        // Only a document with no LDevice anywhere stops here, with a localized
                        // message; one or more LDevices carry on, since the switch has no default
                        // case.
                        switch (_docSCD.GetElementsByTagName("LDevice").Count)
                        {
                            case 0:
                                throw new Exception(strErrorMSG);
                            case 1:
                                break;
                        }
                        ImportSCD(this._docSCD);
                        this.btnSCDImport.Enabled = true;
                        // The form stays open when DOs were skipped so the user can read the list.
                        if (_sNotImportedDOs == "")
                            this.Close();
                    }

                }
                // Reset even when no file was read, so the shared progress value starts fresh next
                // time.
                _currentPercentage = 0.0f;
                IsCompleted = true;
                IsImportComp = false;
            }

            catch (Exception ex)
            {
                // Errors from any step, including the messages ImportSCD rewraps, enable the
                // button again and are shown; the running flags keep their values.
                this.btnSCDImport.Enabled = true;
                this.btnSCDImport.Focus();
                this._sclToolMsgBox.SCLToolErrorMessage(ex.Message);
                return;
            }
        }

        /// <summary>
        /// to create the identification name of the node
        /// </summary>
        /// <param name="xNode"></param>
        /// <param name="bIsLN"></param>
        /// <returns></returns>
        private string CreateHTName(XmlNode xNode, bool bIsLN)
        {
            // Builds a lookup key from attributes. For an LLN0 or LPHD entry the key is lnClass +
            // ldInst, e.g. "LLN0LD1"; otherwise prefix + lnClass + lnInst + ldInst, e.g.
            // "Q0XCBR1LD1". Without bIsLN it is name + desc + type. Every attribute used must
            // exist, or GetNamedItem returns null and reading Value throws.
            string HTName = "";
            if (bIsLN)
            {
                if (xNode.Attributes.GetNamedItem("lnClass").Value == "LLN0" ||
                    xNode.Attributes.GetNamedItem("lnClass").Value == "LPHD")
                {
                    HTName = xNode.Attributes.GetNamedItem("lnClass").Value.ToString() +
                             xNode.Attributes.GetNamedItem("ldInst").Value.ToString();
                }
                else
                {
                    HTName = xNode.Attributes.GetNamedItem("prefix").Value.ToString() +
                             xNode.Attributes.GetNamedItem("lnClass").Value.ToString() +
                             xNode.Attributes.GetNamedItem("lnInst").Value.ToString() +
                             xNode.Attributes.GetNamedItem("ldInst").Value.ToString();
                }
            }
            else
            {
                HTName = xNode.Attributes.GetNamedItem("name").Value.ToString() +
                         xNode.Attributes.GetNamedItem("desc").Value.ToString() +
                         xNode.Attributes.GetNamedItem("type").Value.ToString();
            }

            return HTName;
        }

        /// <summary>
        /// to create LD nodes from the contents and add to a parent root node
        /// </summary>
        /// <param name="iedNode"></param>
        /// <param name="bayRootNode"></param>
        /// <param name="iedDoc"></param>
        private void CreateLD(XmlNode iedNode, XmlNodeList xGSEList, IEDTreeNodeForSCD bayRootNode, XmlDocument iedDoc)
        {

            try
            {
                // For each LDevice of the IED it builds an LD node, runs
                // VerifyLdContentBeforeUpdate, adds LN0 and then every LN through CreateLN, adds
                // LD0's data sets and stores the LDevice XML as LDCID. Any failure is rethrown
                // with a fixed message in place of the original one.
                XmlElement xIEDele = (XmlElement)iedNode;
                string strVLName = xIEDele.GetAttribute("name");

                int index = 0; //defaulted to LD0


                // Hashtable.Add throws for an IED name already imported in this run, which shows
                // up as the fixed LD error.
                this._htLDName.Add(strVLName, "LD" + index);
                foreach (XmlElement LDNode in ((XmlElement)iedNode).GetElementsByTagName("LDevice"))
                {
                    LDTreeNodeSCD ldNode = new LDTreeNodeSCD();
                    ldNode.Text = LDNode.GetAttribute("inst");
                    ldNode.Caption = LDNode.GetAttribute("inst");
                    ldNode.ContentDockManager = base.DockManager;
                    ldNode.NodeProperties.Description = "REF542plus Logical Device";
					XmlElement xmlLDCIDElemment = null;
					// Each non-LD0 device with a desc relabels the IED node; with several such
					// devices the last one sets the caption.
					if(!(LDNode.GetAttribute("inst") == "LD0"))
					{
						if(LDNode.HasAttribute("desc"))
						{
							bayRootNode.Text = ((XmlElement)iedNode).GetAttribute("name"); 
							bayRootNode.Caption = LDNode.GetAttribute("desc");
						}
					}

					xmlLDCIDElemment = VerifyLdContentBeforeUpdate(LDNode, false);

                    XmlDocument DataTypes = new XmlDocument();
					// Parsed from the node's copy of DataTypeTemplates set in ImportSCD; an empty
					// value makes LoadXml throw.
					DataTypes.LoadXml(bayRootNode.DataTypeTemplates);

                    // Only the first LN0 is used; a device without LN0 passes null and CreateLN
                    // throws.
                    XmlNode LNnodes = LDNode.GetElementsByTagName("LN0").Item(0);
                    this.CreateLN(LNnodes, DataTypes, ldNode, iedDoc);

                    XmlNodeList LNnodeList = LDNode.GetElementsByTagName("LN");
                    
                    UpdateProgressBar(LNnodeList.Count);
                    foreach (XmlNode LNnode in LNnodeList)
                    {
                        UpdateProgressBar(LNnode.ChildNodes.Count);
                        CreateLN(LNnode, DataTypes, ldNode, iedDoc);
                    }

                    // LD0 gets its own description and, while _bDataSetAdded is false, the IED's
                    // data sets whose parent is an LLN0 inside an LDevice with inst LD0; these
                    // become DS nodes on the LD node itself. A parent without lnClass or a
                    // grandparent without inst throws.
                    if (LDNode.GetAttribute("inst") == "LD0")
                    {
                        ldNode.NodeProperties.Description = "REF542plus Ethernet Board Logical Device";
                        ArrayList dSList = new ArrayList();
                        ArrayList ipList = new ArrayList();
                        ArrayList lDList = new ArrayList();
                        ArrayList valDIList = new ArrayList();
                        ArrayList subNetList = new ArrayList();
                        if (!this._bDataSetAdded)
                        {
                            foreach (XmlElement dSNode in ((XmlElement)iedNode).GetElementsByTagName("DataSet"))
                            {
                                if (dSNode.ParentNode.Attributes.GetNamedItem("lnClass").InnerText == "LLN0" &&
                                    dSNode.ParentNode.ParentNode.Attributes.GetNamedItem("inst").InnerText == "LD0")
                                {
                                    lDList.Add(dSNode);
                                }
                                UpdateProgressBar(dSNode.ChildNodes.Count);
                            }
                        }
                        if (lDList.Count > 0)
                        {
                            foreach (XmlNode ipListNode in lDList.ToArray())
                            {
                                CreateDataSet(ipListNode, ldNode);
                            }
                        }
                        UpdateProgressBar(lDList.Count);
                    }
                    // OuterXml of the LDevice after CreateLN removed the DataSet, ReportControl,
                    // GSEControl and DOI children from its LNs.
                    ldNode.LDCID = xmlLDCIDElemment.OuterXml;
                    bayRootNode.Nodes.Add(ldNode);
                }
                UpdateProgressBar(iedNode.ChildNodes.Count);
            }
            catch
            {
                throw new Exception("Error in Creating LD Nodes");
            }
        }

        /// <summary>
        /// to create or parse LN0 and LN nodes for each LD nodes by calling the CreateDO method
        /// </summary>
        /// <param name="lnNode"></param>
        /// <param name="xDtts"></param>
        /// <param name="rootNode"></param>
        /// <param name="doc"></param>
        private void CreateLN(XmlNode lnNode, XmlDocument xDtts, TreeNode rootNode, XmlDocument doc)
        {
            // Builds one LN tree node named prefix + lnClass + inst, e.g. "Q0XCBR1" or "LLN0", and
            // adds child nodes for its DOIs, DataSets and ReportControls. It then deletes those
            // elements and any GSEControl from the LN in the source document before attaching the
            // node under rootNode. Any exception is replaced by a fixed message.
            try
            {
                XmlNodeList objList = doc.GetElementsByTagName(_ied);
                XmlElement tempNo = (XmlElement)lnNode;
                string LNKey = String.Empty;

                bool bIsLN0 = false;

                string lnType = String.Empty;

                // An LLN0 needs only lnClass; any other LN must carry lnClass and inst, or the
                // GetNamedItem reads throw.
                if (tempNo.GetAttribute("lnClass") == "LLN0")
                {
                    bIsLN0 = true;
                    lnType = lnNode.Attributes.GetNamedItem("lnClass").Value.ToString();
                }
                else
                {
                    bIsLN0 = false;
                    if (lnNode.Attributes.GetNamedItem("prefix") != null)
                    {
                        lnType = lnNode.Attributes.GetNamedItem("prefix").Value.ToString();
                    }
                    lnType = lnType + lnNode.Attributes.GetNamedItem("lnClass").Value.ToString();
                    lnType = lnType + lnNode.Attributes.GetNamedItem("inst").Value.ToString();
                }

                string strName = tempNo.GetAttribute("prefix") + tempNo.GetAttribute("lnClass") + tempNo.GetAttribute("inst");

                LNTreeNodeSCD lnsNode = new LNTreeNodeSCD();
                lnsNode.Text = strName;
                lnsNode.LNType = tempNo.GetAttribute("lnType");
                lnsNode.Caption = tempNo.GetAttribute("prefix") + tempNo.GetAttribute("lnClass") + tempNo.GetAttribute("inst");
                lnsNode.LNClass = tempNo.GetAttribute("lnClass");
                lnsNode.ContentDockManager = base.DockManager;
                // Prefix, instance and description are set only for LNs other than LLN0.
                if (!bIsLN0)
                {
                    lnsNode.Prefix = tempNo.GetAttribute("prefix");
                   

                    lnsNode.Inst = tempNo.GetAttribute("inst");
                    if (tempNo.HasAttribute("desc"))
                    {
                        lnsNode.Description = tempNo.GetAttribute("desc");
                    }
                }

                XmlNodeList DOList = tempNo.GetElementsByTagName("DOI");
                // DoEvents after each child keeps the window painting during long imports; the
                // import button is already disabled, so a click cannot start another run.
                foreach (XmlNode DONode in DOList)
                {
                    CreateDO(DONode, lnsNode, xDtts);
                    Application.DoEvents();
                }

                UpdateProgressBar(DOList.Count);


                XmlNodeList DSList = tempNo.GetElementsByTagName("DataSet");
                foreach (XmlNode DSNode in DSList)
                {
                    this.CreateDataSet(DSNode, lnsNode);
                    Application.DoEvents();
                }

                UpdateProgressBar(DSList.Count);

                XmlNodeList RCBList = tempNo.GetElementsByTagName("ReportControl");
                foreach (XmlNode RCBNode in RCBList)
                {
                    this.CreateRCB(RCBNode, lnsNode);
                    Application.DoEvents();
                }

                UpdateProgressBar(RCBList.Count);



                // Removal changes the loaded document itself. GetElementsByTagName searches all
                // descendants, but RemoveChild needs a direct child, so a nested match throws and
                // ends in the fixed LN error.
                while (tempNo.GetElementsByTagName("DataSet").Count != 0)
                {
                    tempNo.RemoveChild(tempNo.GetElementsByTagName("DataSet").Item(0));
                }
                while (tempNo.GetElementsByTagName("ReportControl").Count != 0)
                {
                    UpdateProgressBar(tempNo.GetElementsByTagName("ReportControl").Count);
                    tempNo.RemoveChild(tempNo.GetElementsByTagName("ReportControl").Item(0));
                }
                while (tempNo.GetElementsByTagName("GSEControl").Count != 0)
                {
                    tempNo.RemoveChild(tempNo.GetElementsByTagName("GSEControl").Item(0));
                }
                while (tempNo.GetElementsByTagName("DOI").Count != 0)
                {
                    tempNo.RemoveChild(tempNo.GetElementsByTagName("DOI").Item(0));
                }
                UpdateProgressBar(tempNo.ChildNodes.Count);
                rootNode.Nodes.Add(lnsNode);
                Application.DoEvents();
            }
            catch
            {
                throw new Exception("Error in creating LN nodes");
            }
        }

        /// <summary>
        /// to create the data object nodes under logical node node by parsing the DO node getting from the SCD
        /// </summary>
        /// <param name="doNode"></param>
        /// <param name="nsoLN"></param>
        /// <param name="xDtts"></param>
        private void CreateDO(XmlNode doNode, TreeNode nsoLN, XmlDocument xDtts)
        {
            try
            {
                // Resolves the DOI's type through the templates: the LNodeType whose id equals the
                // parent LN's lnType, its DO with the same name, then the DOType with that type
                // id. A DOI whose markup contains the DOType's cdc becomes a tree node; otherwise
                // it is listed in _sNotImportedDOs.
                XmlElement tempNo = (XmlElement)doNode;
                // Overwrites whatever xDtts held with a fresh parse of the stored templates on
                // every call.
                xDtts.LoadXml(_xDataTypeTemplates.OuterXml);
                XmlNodeList lNList = xDtts.GetElementsByTagName("LNodeType");
                foreach (XmlElement lNODE in lNList)
                {
                    if (lNODE.GetAttribute("id") == ((XmlElement)tempNo.ParentNode).GetAttribute("lnType"))
                    {
                        XmlNodeList nodeSubList = lNODE.GetElementsByTagName("DO");
                        // If no DO matches, sDort stays null, no DOType id equals it, and the DOI
                        // is neither created nor listed.
                        string sDort = null;
                        foreach (XmlElement Dorec in nodeSubList)
                        {
                            if (Dorec.GetAttribute("name") == tempNo.GetAttribute("name"))
                            {
                                UpdateProgressBar(Dorec.ChildNodes.Count);
                                sDort = Dorec.GetAttribute("type");
                                break;
                            }
                        }
                        foreach (XmlElement tNode1 in xDtts.GetElementsByTagName("DOType"))
                        {
                            if (tNode1.GetAttribute("id") == sDort)
                            {
                                // A substring test on the whole DOI markup: with cdc "DPC" the DOI
                                // is kept only if "DPC" appears somewhere in it, for example in an
                                // attribute value.
                                if (tempNo.OuterXml.IndexOf(tNode1.GetAttribute("cdc")) != -1)
                                {
                                    DOITreeNodeSCD doNode2 = null;
                                    doNode2 = new DOITreeNodeSCD();
                                    doNode2.Text = tempNo.GetAttribute("name");
                                    doNode2.Caption = tempNo.GetAttribute("name");
                                    nsoLN.Nodes.Add(doNode2);
                                    doNode2.ContentDockManager = base.DockManager;
                                    doNode2.DOType = tNode1.GetAttribute("cdc");


                                    // For DPC, each direct DAI child with sAddr passes the second
                                    // comma-separated field to the subtype converter; the last
                                    // such DAI wins, and an sAddr without a comma throws.
                                    if (((DOIProperties)doNode2.NodeProperties).CommonDataClass == "DPC")
                                    {
                                        XmlDocument daiNewDoc = new XmlDocument();
                                        string DAIXmlString = tempNo.OuterXml;

                                        if (DAIXmlString != "")
                                        {
                                            this.UpdateProgressBar(tNode1.ChildNodes.Count);
                                            daiNewDoc.LoadXml(DAIXmlString);
                                            foreach (XmlElement DAIElement in daiNewDoc.DocumentElement.ChildNodes)
                                            {
                                                if (DAIElement.Name.Equals("DAI") && DAIElement.HasAttribute("sAddr"))
                                                {
                                                    string sAddr = DAIElement.GetAttribute("sAddr");
                                                    string[] sAddrAttribute = sAddr.Split(",".ToCharArray());
                                                    TreeNodes.TreeNodeProperties.DPCDOTypeSubType dpcDoType =
                                                        TreeNodesForSCD.TreeNodeProperties.ConvertEnumTypes.GetDPCDOTypeSubType(sAddrAttribute[1]);
                                                    doNode2.DPCSubType = dpcDoType;
                                                }
                                            }
                                        }
                                    }

                                    // For ACD only the first DAI descendant is read; with no DAI,
                                    // or no comma in its sAddr, this throws.
                                    if (((DOIProperties) doNode2.NodeProperties).CommonDataClass == "ACD")
                                    {
                                        XmlDocument daiNewDoc = new XmlDocument();
                                        string DAIXmlString = tempNo.OuterXml;
                                        if (DAIXmlString != "")
                                        {
                                            daiNewDoc.LoadXml(DAIXmlString);
                                            XmlElement daiElement =
                                                (XmlElement) daiNewDoc.DocumentElement.GetElementsByTagName("DAI").Item(0);
                                                string sAddr = daiElement.GetAttribute("sAddr");
                                            string[] sAddrAttribute = sAddr.Split(",".ToCharArray());
                                            TreeNodes.TreeNodeProperties.ACDDOTypeSubType acdType =
                                                TreeNodesForSCD.TreeNodeProperties.ConvertEnumTypes.GetACDDOTypeSubType(sAddrAttribute[1]);
                                            doNode2.ACDSubType = acdType;
                                        }
                                    }
                                    // The DOI's full XML is stored on the node; the break stops
                                    // the DOType scan after the first match.
                                    doNode2.DOISCD = tempNo.OuterXml;
                                    break;
                                }

                                else
                                {
                                    // Each skipped DO adds a new line holding the LN text, a space
                                    // and the DO name, for example "Q0XCBR1 Pos"; both branches
                                    // produce the same format.
                                    if (this._sNotImportedDOs == "")
                                    {
                                        this._sNotImportedDOs = Environment.NewLine + nsoLN.Text + @" " +
                                                                doNode.Attributes.GetNamedItem("name").Value;
                                        break;
                                    }
                                    else
                                    {
                                        this._sNotImportedDOs = this._sNotImportedDOs + Environment.NewLine +
                                                                nsoLN.Text + @" " +
                                                                doNode.Attributes.GetNamedItem("name").Value;
                                    }

                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                throw new Exception("Error in Creating DO's Under LN Nodes");
            }
        }

        /// <summary>
        /// to create RCB nodes under LN nodes when the control blocks are exists in the SCD
        /// </summary>
        /// <param name="rcbNode"></param>
        /// <param name="nsoLN"></param>
        private void CreateRCB(XmlNode rcbNode, TreeNode nsoLN)
        {
            // Builds a report control node holding the ReportControl XML and rptID. A
            // ReportEnabled child with one client node per ClientLN is added only when an
            // RptEnabled element exists; otherwise the RCB node has no children.
            XmlElement tempNo = (XmlElement)rcbNode;
            RCBTreeNodeSCD rcbTrNode = null;
            rcbTrNode = new RCBTreeNodeSCD();
            rcbTrNode.Text = tempNo.GetAttribute("name");
            rcbTrNode.Caption = tempNo.GetAttribute("name");
            rcbTrNode.ContentDockManager = base.DockManager;
            rcbTrNode.ReportControlBlockSCL = tempNo.OuterXml;
            rcbTrNode.rptID = tempNo.GetAttribute("rptID");
            XmlElement reportEnabledNode = (XmlElement)tempNo.GetElementsByTagName("RptEnabled").Item(0);
            ReportEnabledTreeNodeSCD repNodeSCD = new ReportEnabledTreeNodeSCD();
            repNodeSCD.Text = "ReportEnabled";
            repNodeSCD.Caption = "ReportEnabled";
            repNodeSCD.ContentDockManager = base.DockManager;
            if (reportEnabledNode != null)
            {
                // Every ClientLN below RptEnabled becomes a client node, and the bar advances by
                // their count.
                XmlNodeList repCInfo = reportEnabledNode.GetElementsByTagName("ClientLN");
                foreach (XmlNode client in repCInfo)
                {
                    this.CreateReportClient(client, repNodeSCD);
                }

                UpdateProgressBar(repCInfo.Count);
                rcbTrNode.Nodes.Add(repNodeSCD);
            }
            nsoLN.Nodes.Add(rcbTrNode);
        }

        /// <summary>
        /// to create the report client nodes under report control block nodes
        /// </summary>
        /// <param name="rclientNode"></param>
        /// <param name="nsoRCB"></param>
        private void CreateReportClient(XmlNode rclientNode, TreeNode nsoRCB)
        {
            // Client node labelled with the ClientLN's iedName; an absent attribute gives an empty
            // label.
            XmlElement tempNo = (XmlElement)rclientNode;
            RCBClientTreeNodeSCD repCNode = new RCBClientTreeNodeSCD();
            repCNode.Text = tempNo.GetAttribute("iedName");
            repCNode.Caption = tempNo.GetAttribute("iedName");
            repCNode.ContentDockManager = base.DockManager;
            nsoRCB.Nodes.Add(repCNode);
        }

        /// <summary>
        /// Validating the SCD file against the aggregated XSD pool
        /// </summary>
        /// <param name="path">complete path of the SCD schema</param>
        private void ValidateSCD(XmlDocument sclDocument, string path)
        {
            // Validates the file at path against SCL.xsd in the schema pool folder beside the
            // assembly. A failure whose message contains a known phrase is thrown as "Validation
            // Failed ." plus a short reason. The tests run in order, so the generic duplicate-key
            // text is used only when no specific key name matched; a failure matching no phrase
            // throws nothing and the import continues.
            try
            {
                string strSchemaLoadFailed = "Could not load SCL schema";
                string strLNotValidated = "invalid child element 'LN'";
                string strVlDupInSCD = "There is a duplicate key sequence ";
                string strIEDNamesDupInSCD = " 'http://www.iec.ch/61850/2003/SCL:IEDKey'";
                string strLNDupInSCD = "'http://www.iec.ch/61850/2003/SCL:uniqueLNInLDevice'";
                string strLDDupInSCD = " 'http://www.iec.ch/61850/2003/SCL:LDeviceInIEDKey'";
                ValidationHelper ValidationHelper1 = new ValidationHelper();
                string strMsg = string.Empty;
                bool validatedSCD = false;
                string schemapath = this._currentAssembly.GetCurrentAssemblyPath();
                schemapath = schemapath + @"\SCL schema file pool\SCL.xsd";
                FileInfo info = new FileInfo(schemapath);
                // A missing schema file stops the import before any validation.
                if (!info.Exists)
                {
                    throw new Exception("InvalidSchemaPath");
                }
                else
                {
                    validatedSCD = ValidationHelper1.Validate(path, schemapath, out strMsg);
                    if (!validatedSCD)
                    {
                        string strError = "Validation Failed .";
                        if (strMsg.Contains(strSchemaLoadFailed))
                        {
                            throw new Exception(strError + "SchemaLoadError.");
                        }
                        if (strMsg.Contains(strLNotValidated))
                        {
                            string strErrorMSG = "LN0 NotAvailable.";
                            throw new Exception(strError + strErrorMSG);
                        }
                        if (strMsg.Contains(strIEDNamesDupInSCD))
                        {
                            string strErrorMSG = "Duplicate IEDNames in SCD.";
                            throw new Exception(strError + strErrorMSG);
                        }
                        if (strMsg.Contains(strLNDupInSCD))
                        {
                            string strErrorMSG = "duplicate LNs in SCD.";
                            throw new Exception(strError + strErrorMSG);
                        }
                        if (strMsg.Contains(strLDDupInSCD))
                        {
                            string strErrorMSG = "duplicate LDs in SCD.";
                            throw new Exception(strError + strErrorMSG);
                        }
                        if (strMsg.Contains(strVlDupInSCD))
                        {
                            string strErrorMSG = "duplicates in SCD.";
                            throw new Exception(strError + strErrorMSG);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Event to create the data set contents under LN nodes
        /// </summary>
        /// <param name="dSnode"></param>
        /// <param name="nsoLN"></param>
        private void CreateDataSet(XmlNode dSnode, TreeNode nsoLN)
        {
            // Looks up the DataSet by name among the direct children of the first LN0 under the
            // element's grandparent, the LDevice when called for an LN, and adds a DS node with
            // the XML of the match found there. Example: for a DataSet "DS1" inside an LN, a node
            // is added only if the device's LN0 also has a direct DataSet named DS1.
            XmlElement tempNo = (XmlElement)dSnode;

            XmlNodeList dSNodeList = tempNo.ParentNode.ParentNode.ChildNodes;

            foreach (XmlNode childNode in dSNodeList)
            {
                if (childNode.Name == "LN0")
                {
                    foreach (XmlNode dSNode in childNode.ChildNodes)
                    {
                        if (dSNode.Name == "DataSet")
                        {
                            if (((XmlElement)dSNode).GetAttribute("name") == tempNo.GetAttribute("name"))
                            {
                                DSTreeNodeSCD dSetTrNode = null;
                                dSetTrNode = new DSTreeNodeSCD();
                                dSetTrNode.Text = tempNo.GetAttribute("name");
                                dSetTrNode.Caption = tempNo.GetAttribute("name");
                                dSetTrNode.ContentDockManager = base.DockManager;
                                dSetTrNode.DataSetSCL = dSNode.OuterXml;
                                nsoLN.Nodes.Add(dSetTrNode);
                                break;
                            }

                        }
                    }

                    // Only the first LN0 is searched, whether or not it held a match.
                    break;
                }
            }
        }

        /// <summary>
        /// method which advances the progress bar by the given amount
        /// </summary>
        /// <param name="percent"></param>
        private void UpdateProgressBar(float percent)
        {
            // Adds percent / Maximum * 100 to the shared running value, clamps it, then increments
            // the bar by the whole running value rather than by the step. Example: with Maximum
            // 200, a step of 4 adds 2; once the value reaches Maximum / 100 (integer 2 here) it
            // becomes 200 and the bar fills, since Increment keeps Value within Maximum.
            if (this.progressBar1 != null)
            {
                _currentPercentage = _currentPercentage +
                                        ((percent / this.progressBar1.Maximum) * 100);
                // With Maximum 0, a positive step gives infinity, which clamps to 0; a zero step
                // gives NaN, which fails this test and resets the bar to 0.
                if (_currentPercentage >= 0)
                {
                    if (_currentPercentage >= this.progressBar1.Maximum / 100)
                    {
                        _currentPercentage = (float)this.progressBar1.Maximum;
                    }
                    // Convert.ToInt32 rounds to the nearest integer, and halves go to the even
                    // neighbour.
                    this.progressBar1.Increment(Convert.ToInt32(_currentPercentage));

                    this.Cursor = Cursors.WaitCursor;
                }
                else
                {
                    this.progressBar1.Value = 0;
                }
            }
        }
        /// <summary>
        /// to change the UI labels culture to Non English languages
        /// </summary>
        /// <param name="cultName"></param>
        private void AdjustCulture(CultureInfo cultName)
        {
            // Relabels the button and combo box from the culture's resource set; the two lookups
            // after them discard their results.
            this.btnSCDImport.Text = GetStringFromResourceFile("DongleSCDImport_DongleSCDImport_CT_BT_1");
            this.comboBox1.Text = GetStringFromResourceFile("DongleSCDImport_DongleSCDImport_CT_CB_3");

            GetStringFromResourceFile("DongleSCDImport_DongleSCDImport_MS_EM_1");
            GetStringFromResourceFile("DongleSCDImport_DongleSCDImport_MS_IM_1");
        }
        /// <summary>
        /// to read the string from resource based on the culture
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private string GetStringFromResourceFile(string id)
        {
            // The culture name is part of the resource base name, e.g.
            // DongleSCDImportResources-de-DE, and a new manager is created and released on every
            // call. A missing key returns null; a missing resource set for that culture throws
            // MissingManifestResourceException.
            ResourceManager rm = new ResourceManager("DRAVEVIO.SCLTool.DongleSCDImport.DongleSCDImportResources-" + LHClass.cul.Name,
            typeof(DongleSCDImport).Assembly);
            string strOutPut = rm.GetString(id);
            rm.ReleaseAllResources();
            return strOutPut;
        }
    }
}
