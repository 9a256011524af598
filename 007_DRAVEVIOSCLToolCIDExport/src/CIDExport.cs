/*
 * Provides a docked window that writes a configured IED tree node out as a CID or ICD file, plus
 * helper routines that read the tree and rewrite SCL XML along the way. The Write button's handler
 * asks for a target path, stores it, disables the button, runs the export, then closes the window
 * whether or not a path was chosen. The helpers walk fixed positions in the tree under
 * ExportIEDTreeNode: some collect report-block and dataset checks, some patch XmlDocument sections
 * (bay names, communication parameters, an appended client access point, report client
 * attributes), and one validates the written file against two XSD schemas. The caller must set
 * ExportIEDTreeNode before the button is used. Localized strings come from a resource set named
 * after the culture in the shared LHClass.cul, and a shared static delegate lets a culture change
 * re-label the button.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using DRAVEVIO.SCLTool.Utilities;
using DRAVEVIO.SCLTool.TreeNodes;
using System.Globalization;
using System.Resources;
using System.Reflection;
using DRAVEVIO.SCLTool.Core.Helper;

namespace DRAVEVIO.SCLTool.CIDExport
{
	/// <summary>
	/// Summary description for CIDExport.
	/// </summary>
    public partial class CIDExport : WeifenLuo.WinFormsUI.Content
    {
        private const String _sToolId = "REF542plus SCL Tool 2.x";
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Despite its name, this holds the full file path the user picked in the save dialog; the
        /// click handler stores it here and IedNameToExport exposes it.
        /// </summary>
        private string _sIedNameToExport = string.Empty;
        private Label hidden_label;
        private Button _btnExportFile;
        public string ExportedSCLFilename = string.Empty;
        private ProgressBar _cidExportProgressBar1;
        private SCLToolException _sclToolMsgBox = new SCLToolException();
        /// <summary>
        /// Used by ValidateSCL to find the folder that holds the schema files.
        /// </summary>
        private CurrentAssembly _currentAssembly = new CurrentAssembly();
        private RichTextBox _cidExportErrorDisplayTextBox1;
        public bool HasExported;
        /// <summary>
        /// Starts as an empty document created in the constructor.
        /// </summary>
        private XmlDocument _doc;
        /// <summary>
        /// Must be set through ExportIEDTreeNode before Write is clicked, because the click handler
        /// and the tree-walking helpers read it directly.
        /// </summary>
        private IEDTreeNode _exportIEDTreeNode;
        public bool IsMODBUSConfig = false;
        private Boolean IsEventCheck = false;
        /// <summary>
        /// Static, so all instances share one flag; the click handler sets it back to false after
        /// each export it runs.
        /// </summary>
        public static Boolean callFromPCM = false;

        /// <summary>
        /// Follows the designer pattern: the components container is released only on explicit
        /// disposal (disposing true), and the base class is always told to dispose.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose ();
                }
            }
            base.Dispose (disposing);
        }


        /// <summary>
        /// Lays out a read-only message box that fills the lower area, a progress strip above it,
        /// the Write button and an invisible label. The message box is anchored on all four sides
        /// and the progress bar on top, left and right, so both stretch when the window is resized.
        /// </summary>
        private void InitializeComponent ()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager (typeof (CIDExport));
            this._cidExportErrorDisplayTextBox1 = new System.Windows.Forms.RichTextBox ();
            this._btnExportFile = new System.Windows.Forms.Button ();
            this._cidExportProgressBar1 = new System.Windows.Forms.ProgressBar ();
            this.hidden_label = new System.Windows.Forms.Label ();
            this.SuspendLayout ();
            // 
            // _cidExportErrorDisplayTextBox1
            // 
            this._cidExportErrorDisplayTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._cidExportErrorDisplayTextBox1.Location = new System.Drawing.Point (0, 104);
            this._cidExportErrorDisplayTextBox1.Name = "_cidExportErrorDisplayTextBox1";
            // Read-only so the user cannot edit the messages shown in this box.
            this._cidExportErrorDisplayTextBox1.ReadOnly = true;
            this._cidExportErrorDisplayTextBox1.Size = new System.Drawing.Size (528, 200);
            this._cidExportErrorDisplayTextBox1.TabIndex = 0;
            this._cidExportErrorDisplayTextBox1.Text = "";
            // 
            // _btnExportFile
            // 
            this._btnExportFile.Font = new System.Drawing.Font ("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this._btnExportFile.Location = new System.Drawing.Point (348, 22);
            this._btnExportFile.Name = "_btnExportFile";
            this._btnExportFile.Size = new System.Drawing.Size (100, 34);
            this._btnExportFile.TabIndex = 4;
            this._btnExportFile.Text = "Write";
            // This Click handler is the only place in this class that starts an export.
            this._btnExportFile.Click += new System.EventHandler (this.BtnExportFile_Click);
            // 
            // _cidExportProgressBar1
            // 
            this._cidExportProgressBar1.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._cidExportProgressBar1.Location = new System.Drawing.Point (0, 83);
            this._cidExportProgressBar1.Name = "_cidExportProgressBar1";
            this._cidExportProgressBar1.Size = new System.Drawing.Size (521, 14);
            this._cidExportProgressBar1.TabIndex = 6;
            // 
            // hidden_label
            // 
            this.hidden_label.Location = new System.Drawing.Point (416, 56);
            this.hidden_label.Name = "hidden_label";
            this.hidden_label.Size = new System.Drawing.Size (88, 16);
            this.hidden_label.TabIndex = 8;
            // Created but kept invisible; nothing in this class makes it visible.
            this.hidden_label.Visible = false;
            // 
            // CIDExport
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size (5, 15);
            this.ClientSize = new System.Drawing.Size (520, 309);
            this.Controls.Add (this._cidExportErrorDisplayTextBox1);
            this.Controls.Add (this.hidden_label);
            this.Controls.Add (this._cidExportProgressBar1);
            this.Controls.Add (this._btnExportFile);
            this.Font = new System.Drawing.Font ("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            // Stops the window from shrinking below the size the fixed-position controls need.
            this.MinimumSize = new System.Drawing.Size (528, 336);
            this.Name = "CIDExport";
            this.ResumeLayout (false);
        }

        /// <summary>
        /// The Constructor
        /// </summary>
        public CIDExport ()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent ();

            // Starts as an empty document; no content is loaded into it here.
            _doc = new XmlDocument ();

            // LHClass.delCIDExport is overwritten rather than added to with +=, so only the most
            // recently constructed instance has its button relabeled when the culture changes.
            DRAVEVIO.SCLTool.Utilities.LHClass.delCIDExport = new DRAVEVIO.SCLTool.Utilities.LHClass.ChangeCulture (AdjustCulture);
            // Runs the callback once at once, so the button shows the localized caption from the
            // start instead of the designer text "Write".
            DRAVEVIO.SCLTool.Utilities.LHClass.delCIDExport (DRAVEVIO.SCLTool.Utilities.LHClass.cul);
          }

        /// <summary>
        /// To get and set the IEDTreeNode which has to be exported
        /// </summary>
        public IEDTreeNode ExportIEDTreeNode { get => _exportIEDTreeNode; set => _exportIEDTreeNode = value; }
        
        /// <summary>
        /// After a confirmed save dialog this holds the chosen file path, not an IED name.
        /// </summary>
        public string IedNameToExport { get => _sIedNameToExport; set => _sIedNameToExport = value; }

        /// <summary>
        /// This method is a common method for exporting the CID file.
        /// </summary>
        private void BtnExportFile_Click (object sender, System.EventArgs e)
        {
            // Progress range is 0 to 300 for the export that follows; the bar is reset to Minimum
            // when the handler ends.
            _cidExportProgressBar1.Maximum = 300;
            // Clears this shared static message before each attempt, so text from an earlier run
            // does not carry over.
            DRAVEVIO.SCLTool.Utilities.SCLToolConstants.EventNumberMessage = "";
            SaveFileDialog _sSaveFileDialogueBox = new SaveFileDialog ();
            // The filter follows the file type recorded on import. The comparison is exact and
            // case-sensitive, so a value other than "CID" or "ICD" leaves the dialog without a
            // filter.
            if (_exportIEDTreeNode.ImportedFileType == "CID")
            {
                _sSaveFileDialogueBox.Filter = "CID files (*.cid)|*.cid";
            }
            if (_exportIEDTreeNode.ImportedFileType == "ICD")
            {
                _sSaveFileDialogueBox.Filter = "ICD files (*.icd)|*.icd";
            }
            _sSaveFileDialogueBox.FilterIndex = 1;
            _sSaveFileDialogueBox.RestoreDirectory = true;

            // Cancel skips the export entirely, but the code after this block still resets the bar
            // and closes the window.
            if (_sSaveFileDialogueBox.ShowDialog () == DialogResult.OK)
            {
                this._sIedNameToExport = _sSaveFileDialogueBox.FileName;
                // Disabled before the export runs, so a second click cannot start a parallel
                // export.
                _btnExportFile.Enabled = false;
                CreateCID ();
                // Runs only after an export, so the shared flag is cleared only on the confirmed
                // path.
                callFromPCM = false;
            }

            _cidExportProgressBar1.Value = _cidExportProgressBar1.Minimum;
            // The closing handler is attached just before Close, so it also closes the docking
            // content window when the form closes.
            FormClosing += CIDExport_FormClosing;
            Close ();
        }

        /// <summary>
        /// Closes the hosting content window only when a DockManager is present, so an undocked
        /// window just closes itself.
        /// </summary>
        private void CIDExport_FormClosing (Object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (DockManager != null)
            this.ContentWindow.Close ();
        }

        /// <summary>
        /// Returns one localized line for each dataset node whose stored SCL has no FCDA element,
        /// or an empty string when every dataset has members. It looks at the children of
        /// Nodes[0].Nodes[0] of the export node, so both of those levels must have at least one
        /// child or the indexer throws. Example: an empty dataset with text DS1 gives message3 + "
        /// ' DS1 ' " + message4 followed by a newline.
        /// </summary>
        private string CheckEmptyDataset ()
        {
            CommonTreeNode commonTreeNode = (CommonTreeNode) _exportIEDTreeNode.Nodes [0].Nodes [0];
            string sEmptyDataset = string.Empty;
            string sFCDA1 = string.Empty;
            string sFCDA2 = string.Empty;
            DSTreeNode dsTreeNode = null;
            XmlDocument docs = null;
            // Walks backward, so the messages list the datasets from last to first.
            for (int j = commonTreeNode.Nodes.Count - 1; j >= 0; j--)
            {
                // Matches on the enum's name as text, so only nodes whose TreeNodeType prints
                // exactly as "DS" are checked.
                if (((CommonTreeNode) commonTreeNode.Nodes [j]).TreeNodeType.ToString ().Equals ("DS"))
                {
                    dsTreeNode = (DSTreeNode) commonTreeNode.Nodes [j];
                    docs = new XmlDocument ();
                    // LoadXml throws an XmlException if DataSetSCL is not well-formed, and that
                    // exception leaves this method.
                    docs.LoadXml (dsTreeNode.DataSetSCL);
                    if (docs.GetElementsByTagName ("FCDA").Count <= 0)
                    {
                        sFCDA1 = GetStringFromResourceFile ("CIDExport_CIDExport_MS_IM_3");
                        sFCDA2 = GetStringFromResourceFile ("CIDExport_CIDExport_MS_IM_4");
                        sEmptyDataset = sEmptyDataset + sFCDA1 + " ' " + dsTreeNode.Text + " ' " + sFCDA2 + Environment.NewLine;
                    }
                }
            }
            return sEmptyDataset;
        }

        /// <summary>
        /// Returns true when any report control block under LD0/LLN0 has a client whose IEDName
        /// equals ClientConverter.allvalues[4], and false otherwise. The search takes the first LD
        /// child captioned "LD0", then its first LN child captioned "LLN0", then checks its RCB
        /// children from last to first. A missing LD0 or LLN0 gives false.
        /// </summary>
        private bool CheckForDummyNodes ()
        {
            LDTreeNode ldns0 = null;
            for (int i = 0; i < _exportIEDTreeNode.Nodes.Count; i++)
            {
                if (((CommonTreeNode) _exportIEDTreeNode.Nodes [i]).TreeNodeType == TreeNodeTypes.LD)
                {
                    if (((CommonTreeNode) _exportIEDTreeNode.Nodes [i]).NodeProperties.Caption == "LD0")
                    {
                        ldns0 = _exportIEDTreeNode.Nodes [i] as LDTreeNode;
                        break;
                    }

                }
            }
            if (ldns0 != null)
            {
                LNTreeNode llnNode = null;
                for (int i = 0; i < ldns0.Nodes.Count; i++)
                {
                    if (((CommonTreeNode) ldns0.Nodes [i]).TreeNodeType == TreeNodeTypes.LN)
                    {
                        if (((CommonTreeNode) ldns0.Nodes [i]).NodeProperties.Caption == "LLN0")
                        {
                            llnNode = ldns0.Nodes [i] as LNTreeNode;
                            break;
                        }

                    }
                }
                if (llnNode != null)
                {
                    for (int i = llnNode.Nodes.Count - 1; i >= 0; i--)
                    {
                        if (((CommonTreeNode) llnNode.Nodes [i]).TreeNodeType == TreeNodeTypes.RCB)
                        {
                            RCBTreeNode rcbNso = llnNode.Nodes [i] as RCBTreeNode;
                            // Guards both levels before indexing, because the clients sit under
                            // the RCB's first child and an RCB may have no children at all.
                            if (rcbNso.Nodes.Count > 0 && rcbNso.Nodes [0].Nodes.Count > 0)
                            {
                                for (int j = 0; j < rcbNso.Nodes [0].Nodes.Count; j++)
                                {
                                    // Returns at the first match, so the remaining blocks and
                                    // clients are not checked.
                                    if (((RCBClientProperties) ((RCBClientTreeNode) rcbNso.Nodes [0].Nodes [j]).NodeProperties).IEDName == ClientConverter.allvalues [4])
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// This method will check substation section in the iec 61850 file to be created and editis the bayName in it
        /// </summary>
        private void ChangeBayNameInSLD (ref XmlDocument subStationDoc, string sBayName)
        {
            // Replaces the third segment of each ConnectivityNode pathName with the new bay name.
            // Example: "S1/V1/B1/CN1" with sBayName "Q01" becomes "S1/V1/Q01/CN1". A path with two
            // or fewer segments is rebuilt unchanged, and a node without a pathName attribute
            // throws a NullReferenceException.
            XmlNodeList xnlstSLD = subStationDoc.GetElementsByTagName ("ConnectivityNode");
            if (xnlstSLD != null)
            {
                for (int i = 0; i < xnlstSLD.Count; i++)
                {
                    string sLNNameConnectivity = xnlstSLD [i].Attributes ["pathName"].Value.ToString ();
                    string[] aryPath = sLNNameConnectivity.Split ("/".ToCharArray ());
                    if (aryPath.Length > 2)
                        aryPath [2] = sBayName;
                    sLNNameConnectivity = string.Empty;
                    for (int j = 0; j < aryPath.Length; j++)
                    {
                        sLNNameConnectivity = sLNNameConnectivity + aryPath [j] + "/";
                    }
                    // The loop leaves one trailing slash after the last segment; this removes it.
                    sLNNameConnectivity = sLNNameConnectivity.Substring (0, sLNNameConnectivity.Length - 1);
                    xnlstSLD [i].Attributes ["pathName"].Value = sLNNameConnectivity;
                }
            }

            XmlNodeList xnlstTerminal = subStationDoc.GetElementsByTagName ("Terminal");
            if (xnlstTerminal != null)
            {
                for (int j = 0; j < xnlstTerminal.Count; j++)
                {
                    // The old bay name is saved before it is overwritten, because it is needed to
                    // rewrite connectivityNode below.
                    string sTerminalBayNameDefault = xnlstTerminal [j].Attributes ["bayName"].Value.ToString ();
                    xnlstTerminal [j].Attributes ["bayName"].Value = sBayName;

                    string sTerminalConnectivityNameDefault = xnlstTerminal [j].Attributes ["connectivityNode"].Value.ToString ();
                    // String.Replace changes every occurrence of the old bay name in the
                    // reference. Example: bayName "B1" and connectivityNode "S1/V1/B1/CN1" become
                    // "S1/V1/Q01/CN1", but an old name that is also part of another segment is
                    // replaced there too.
                    sTerminalConnectivityNameDefault = sTerminalConnectivityNameDefault.Replace (sTerminalBayNameDefault, sBayName);
                    xnlstTerminal [j].Attributes ["connectivityNode"].Value = sTerminalConnectivityNameDefault;
                }
            }
        }

        /// <summary>
        /// Copies the ConnectedAP for iedName 'Client' from a template file in the application
        /// folder, renames it "Dummy", fills in its IP, subnet and gateway from the Client5CommNode
        /// singleton, and appends it to the first SubNetwork of the given document. If the template
        /// lacks that access point, communicationNode is null and the final append throws.
        /// </summary>
        private void AddClientNode (XmlDocument communicationDocument2)
        {
            CurrentAssembly currentAssembly = new CurrentAssembly ();
            string strDir = currentAssembly.GetCurrentAssemblyPath ();
            // Built with forward slashes on top of the assembly folder; the template file must
            // exist there or Load throws.
            strDir += "/ApplicationFolders/61850 XML File Pool/Substation and Communication.xml";
            XmlDocument xmlActiveDocumentSCL = new XmlDocument ();
            xmlActiveDocumentSCL.Load (strDir);
            XmlNamespaceManager nsmgr = new XmlNamespaceManager (new NameTable ());
            nsmgr.AddNamespace ("commonSA", "commonSA.dravevio.com");
            XmlNode communicationNode = xmlActiveDocumentSCL.SelectSingleNode ("/SCL/Communication/SubNetwork/ConnectedAP[@iedName='Client']", nsmgr);

            Client5CommNode client5CommNode = DRAVEVIO.SCLTool.TreeNodes.Client5CommNode.GetInnstance ();
            if (communicationNode != null)
            {
                communicationNode.Attributes ["iedName"].Value = "Dummy";
                // Only the children of the access point's first child are visited. Each must carry
                // a type attribute, and other types keep their template text.
                foreach (XmlNode child in communicationNode.ChildNodes [0].ChildNodes)
                {

                    if (child.Attributes ["type"].Value == "IP")
                    {
                        child.InnerText = client5CommNode.IPAddr;
                    }
                    else if (child.Attributes ["type"].Value == "IP-SUBNET")
                    {
                        child.InnerText = client5CommNode.IPSubnetAddr;
                    }
                    else if (child.Attributes ["type"].Value == "IP-GATEWAY")
                    {
                        child.InnerText = client5CommNode.IPGatewayAddr;
                    }

                }
            }
            XmlNodeList xlstSubNetWork = communicationDocument2.GetElementsByTagName ("SubNetwork");
            XmlElement xelemSubNetWork = (XmlElement) xlstSubNetWork [0];
            // Appending through InnerXml re-parses the whole SubNetwork content. Existing child
            // nodes are replaced by new copies, so references taken to them earlier no longer
            // point into this document.
            xelemSubNetWork.InnerXml = xelemSubNetWork.InnerXml + communicationNode.OuterXml;
        }

        /// <summary>
        /// This method sets the report id of the rcb from its parent logical node
        /// </summary>
        private void SetReportIdForRcb (RCBTreeNode rcbNso)
        {
            // Builds rptID as parent LN caption + prefix + lnClass + inst + RCB caption. The
            // instance is left out when it is empty or parses to 0. Example: LN caption "PTOC1",
            // prefix "", class "PTOC", inst "1" and RCB caption "brcb" give "PTOC1PTOC1brcb", and
            // inst "00" would give "PTOC1PTOCbrcb".
            string caption = rcbNso.Caption;
            // The RCB must sit directly under an LN node, otherwise this cast throws an
            // InvalidCastException.
            LNTreeNode lnNodeParent = (LNTreeNode) rcbNso.Parent;
            string lnCLass = string.Empty;
            if (lnNodeParent.LNClass != "")
            {
                lnCLass = lnNodeParent.LNClass;
            }
            string prefix = string.Empty;
            if (lnNodeParent.Prefix != "")
            {
                prefix = lnNodeParent.Prefix;
            }
            string instance = string.Empty;
            // int.Parse throws a FormatException for a non-numeric instance. A value such as "01"
            // parses to 1 and is kept as written.
            if (lnNodeParent.Inst != "" && int.Parse (lnNodeParent.Inst) != 0)
            {
                instance = lnNodeParent.Inst;
            }
            string protocol = prefix + lnCLass + instance;
            caption = protocol + caption;
            caption = ((CommonTreeNode) lnNodeParent).Caption + caption;
            rcbNso.rptID = caption;
        }

        /// <summary>
        /// This function is used to update the RCB client properties from the <RCB>Client node 
        /// and not the Array node
        /// </summary>
        private void UpdateReportClientProperties (XmlNode rclientNode, RCBClientTreeNode nsoRCBClient)
        {
            // SetAttribute adds each of the five attributes or overwrites it, so the element
            // always ends up matching the tree node's client properties. The cast throws if the
            // node passed in is not an element.
            XmlElement xelemReportClient = (XmlElement) rclientNode;
            xelemReportClient.SetAttribute ("iedName", ((RCBClientProperties) nsoRCBClient.NodeProperties).IEDName);
            xelemReportClient.SetAttribute ("ldInst", ((RCBClientProperties) nsoRCBClient.NodeProperties).LDInstanceName);
            xelemReportClient.SetAttribute ("lnClass", ((RCBClientProperties) nsoRCBClient.NodeProperties).LogicalNodeClass);
            xelemReportClient.SetAttribute ("lnInst", ((RCBClientProperties) nsoRCBClient.NodeProperties).LogicalNodeInstance);
            xelemReportClient.SetAttribute ("prefix", ((RCBClientProperties) nsoRCBClient.NodeProperties).LogicalNodePrefix);
        }

        /// <summary>
        /// Returns lowercase "true" or "false" as XML booleans use, unlike bool.ToString, which
        /// gives "True" or "False".
        /// </summary>
        private string GetString (bool IsValue)
        {
            if (IsValue == true)
            {
                return "true";
            }
            else
            {
                return "false";
            }
        }

        /// <summary>
        /// Does nothing unless the document has a Communication element. Otherwise it visits every
        /// ConnectedAP and chooses an update by its iedName attribute, which is matched
        /// case-sensitively, so the two spellings of the device name each get their own case label.
        /// All values come from the IEDProperties of the given node and are written as text.
        /// </summary>
        private void UpdateCommunicationSCL (XmlDocument xdoc, IEDTreeNode iedTreeNode)
        {
            if (xdoc.GetElementsByTagName ("Communication").Count > 0)
            {
                XmlElement xelmntCommunication = (XmlElement) xdoc.GetElementsByTagName ("Communication") [0];
                XmlNodeList xSNMPTNodeList = xdoc.GetElementsByTagName ("ConnectedAP");
                foreach (XmlNode xconnAP in xSNMPTNodeList)
                {
                    XmlElement xconnAPElmt = (XmlElement) xconnAP;
                    XmlNodeList localSNTPSrvIpAddrNode = xconnAPElmt.GetElementsByTagName ("P");
                    string sIedName = xconnAPElmt.GetAttribute ("iedName");
                    switch (sIedName)
                    {
                    case "REF542Plus":
                    case "REF542plus":
                        XmlDocument commnDoc = new XmlDocument ();
                        commnDoc.LoadXml (xconnAPElmt.OuterXml);
                        XmlNodeList description = commnDoc.GetElementsByTagName ("P");
                        // All Private descendants are visited and matched by their type attribute;
                        // a Private element with an unknown type, or no type, is left unchanged.
                        XmlNodeList localPrivateSrvIpAddrNode = xconnAPElmt.GetElementsByTagName ("Private");
                        foreach (XmlNode localSNTPSrvIpAddrNode1 in localPrivateSrvIpAddrNode)
                        {
                            XmlElement xelmnt_P = (XmlElement) localSNTPSrvIpAddrNode1;
                            if (xelmnt_P.HasAttribute ("type") && xelmnt_P.GetAttribute ("type") == "ComtradeFormat")
                            {
                                // Only revisions 1991 and 1999 are mapped, to "0" and "1"; any
                                // other revision leaves the existing ComtradeFormat text in place.
                                if (((IEDProperties) iedTreeNode.NodeProperties).COMTRADE_rev.ToString () == "1991")
                                {
                                    xelmnt_P.InnerText = "0";
                                }
                                else if (((IEDProperties) iedTreeNode.NodeProperties).COMTRADE_rev.ToString () == "1999")
                                {
                                    xelmnt_P.InnerText = "1";
                                }
                            }
                            if (xelmnt_P.HasAttribute ("type") && xelmnt_P.GetAttribute ("type") == "TimeZoneCorrection")
                            {
                                xelmnt_P.InnerText = ((IEDProperties) iedTreeNode.NodeProperties).TimeZoneCorrection;
                            }

                            if (xelmnt_P.HasAttribute ("type") && xelmnt_P.GetAttribute ("type") == "DstCorrection")
                            {
                                xelmnt_P.InnerText = ((IEDProperties) iedTreeNode.NodeProperties).DSTCorrection;
                            }

                            if (xelmnt_P.HasAttribute ("type") && xelmnt_P.GetAttribute ("type") == "StartOfDSTwDay")
                            {
                                xelmnt_P.InnerText = ((IEDProperties) iedTreeNode.NodeProperties).StartOfDSTWeekDay;
                            }

                            if (xelmnt_P.HasAttribute ("type") && xelmnt_P.GetAttribute ("type") == "StartOfDSTmDay")
                            {
                                xelmnt_P.InnerText = ((IEDProperties) iedTreeNode.NodeProperties).StartOfDSTMonthDay;
                            }

                            if (xelmnt_P.HasAttribute ("type") && xelmnt_P.GetAttribute ("type") == "StartOfDSTmonth")
                            {
                                xelmnt_P.InnerText = ((IEDProperties) iedTreeNode.NodeProperties).StartOfDSTMonth;
                            }

                            if (xelmnt_P.HasAttribute ("type") && xelmnt_P.GetAttribute ("type") == "StartOfDSThour")
                            {
                                xelmnt_P.InnerText = ((IEDProperties) iedTreeNode.NodeProperties).StartOfDSTHour;
                            }

                            if (xelmnt_P.HasAttribute ("type") && xelmnt_P.GetAttribute ("type") == "StartOfDSTmin")
                            {
                                xelmnt_P.InnerText = ((IEDProperties) iedTreeNode.NodeProperties).StartOfDSTMinute;
                            }

                            if (xelmnt_P.HasAttribute ("type") && xelmnt_P.GetAttribute ("type") == "StartOfDSTsec")
                            {
                                xelmnt_P.InnerText = ((IEDProperties) iedTreeNode.NodeProperties).StartOfDSTSecond;
                            }

                            if (xelmnt_P.HasAttribute ("type") && xelmnt_P.GetAttribute ("type") == "EndOfDSTwDay")
                            {
                                xelmnt_P.InnerText = ((IEDProperties) iedTreeNode.NodeProperties).EndOfDSTWeekDay;
                            }

                            if (xelmnt_P.HasAttribute ("type") && xelmnt_P.GetAttribute ("type") == "EndOfDSTmDay")
                            {
                                xelmnt_P.InnerText = ((IEDProperties) iedTreeNode.NodeProperties).EndOfDSTMonthDay;
                            }

                            if (xelmnt_P.HasAttribute ("type") && xelmnt_P.GetAttribute ("type") == "EndOfDSTmonth")
                            {
                                xelmnt_P.InnerText = ((IEDProperties) iedTreeNode.NodeProperties).EndOfDSTMonth;
                            }

                            if (xelmnt_P.HasAttribute ("type") && xelmnt_P.GetAttribute ("type") == "EndOfDSThour")
                            {
                                xelmnt_P.InnerText = ((IEDProperties) iedTreeNode.NodeProperties).EndOfDSTHour;
                            }

                            if (xelmnt_P.HasAttribute ("type") && xelmnt_P.GetAttribute ("type") == "EndOfDSTmin")
                            {
                                xelmnt_P.InnerText = ((IEDProperties) iedTreeNode.NodeProperties).EndOfDSTMinute;
                            }

                            if (xelmnt_P.HasAttribute ("type") && xelmnt_P.GetAttribute ("type") == "EndOfDSTsec")
                            {
                                xelmnt_P.InnerText = ((IEDProperties) iedTreeNode.NodeProperties).EndOfDSTSecond;
                            }
                        }
                        break;
                    case "SNTPServerIP1":
                        string SNTPOldTextValue = xconnAPElmt.ChildNodes [0].ChildNodes [0].InnerText;
                        // The SNTP cases overwrite the text of the first child of the access
                        // point's first child, so that position must exist and hold the value to
                        // replace.
                        xconnAPElmt.ChildNodes [0].ChildNodes [0].InnerText = ((IEDProperties) iedTreeNode.NodeProperties).SNTPServer1;
                        break;
                    case "SNTPServerIP2":
                        xconnAPElmt.ChildNodes [0].ChildNodes [0].InnerText = ((IEDProperties) iedTreeNode.NodeProperties).SNTPServer2;
                        break;
                    case "SNTPServerIP3":
                        xconnAPElmt.ChildNodes [0].ChildNodes [0].InnerText = ((IEDProperties) iedTreeNode.NodeProperties).SNTPServer3;
                        break;
                    case "SNTPServerIP4":
                        xconnAPElmt.ChildNodes [0].ChildNodes [0].InnerText = ((IEDProperties) iedTreeNode.NodeProperties).SNTPServer4;
                        break;
                    case "SNTPMode":
                        xconnAPElmt.ChildNodes [0].ChildNodes [0].InnerText = ((IEDProperties) iedTreeNode.NodeProperties).SNTPMode;
                        break;
                    // For the client access point only the subnet mask and gateway are written;
                    // its IP entry keeps the text it already has.
                    case "client1":
                        XmlDocument localClientconnAps = new XmlDocument ();
                        localClientconnAps.LoadXml (xconnAPElmt.OuterXml);
                        XmlNodeList localSrvAddressNodes = xconnAPElmt.GetElementsByTagName ("P");
                        foreach (XmlNode localSrvIpAddrNode1 in localSrvAddressNodes)
                        {
                            XmlElement xelmnt_P = (XmlElement) localSrvIpAddrNode1;
                            if (xelmnt_P.HasAttribute ("type") && xelmnt_P.GetAttribute ("type") == "IP-SUBNET")
                            {
                                xelmnt_P.InnerText = ((IEDProperties) iedTreeNode.NodeProperties).SubNetMask;
                            }

                            if (xelmnt_P.HasAttribute ("type") && xelmnt_P.GetAttribute ("type") == "IP-GATEWAY")
                            {
                                xelmnt_P.InnerText = ((IEDProperties) iedTreeNode.NodeProperties).DefaultGateway;
                            }
                        }
                        break;
                    // Every other iedName, including the "Dummy" access point added by
                    // AddClientNode, gets the same Private time-zone and DST updates as the device
                    // case above.
                    default:
                        XmlNodeList Nodes_P = xconnAPElmt.GetElementsByTagName ("P");
                        XmlNodeList NodesPrivate_P = xconnAPElmt.GetElementsByTagName ("Private");
                        foreach (XmlNode localSrvIpAddrNode1 in NodesPrivate_P)
                        {
                            XmlElement xelmnt_P = (XmlElement) localSrvIpAddrNode1;
                            if (xelmnt_P.HasAttribute ("type") && xelmnt_P.GetAttribute ("type") == "ComtradeFormat")
                            {
                                if (((IEDProperties) iedTreeNode.NodeProperties).COMTRADE_rev.ToString () == "1991")
                                {
                                    xelmnt_P.InnerText = "0";
                                }
                                else if (((IEDProperties) iedTreeNode.NodeProperties).COMTRADE_rev.ToString () == "1999")
                                {
                                    xelmnt_P.InnerText = "1";
                                }
                            }
                            if (xelmnt_P.HasAttribute ("type") && xelmnt_P.GetAttribute ("type") == "TimeZoneCorrection")
                            {
                                xelmnt_P.InnerText = ((IEDProperties) iedTreeNode.NodeProperties).TimeZoneCorrection;
                            }

                            if (xelmnt_P.HasAttribute ("type") && xelmnt_P.GetAttribute ("type") == "DstCorrection")
                            {
                                xelmnt_P.InnerText = ((IEDProperties) iedTreeNode.NodeProperties).DSTCorrection;
                            }

                            if (xelmnt_P.HasAttribute ("type") && xelmnt_P.GetAttribute ("type") == "StartOfDSTwDay")
                            {
                                xelmnt_P.InnerText = ((IEDProperties) iedTreeNode.NodeProperties).StartOfDSTWeekDay;
                            }

                            if (xelmnt_P.HasAttribute ("type") && xelmnt_P.GetAttribute ("type") == "StartOfDSTmDay")
                            {
                                xelmnt_P.InnerText = ((IEDProperties) iedTreeNode.NodeProperties).StartOfDSTMonthDay;
                            }

                            if (xelmnt_P.HasAttribute ("type") && xelmnt_P.GetAttribute ("type") == "StartOfDSTmonth")
                            {
                                xelmnt_P.InnerText = ((IEDProperties) iedTreeNode.NodeProperties).StartOfDSTMonth;
                            }

                            if (xelmnt_P.HasAttribute ("type") && xelmnt_P.GetAttribute ("type") == "StartOfDSThour")
                            {
                                xelmnt_P.InnerText = ((IEDProperties) iedTreeNode.NodeProperties).StartOfDSTHour;
                            }

                            if (xelmnt_P.HasAttribute ("type") && xelmnt_P.GetAttribute ("type") == "StartOfDSTmin")
                            {
                                xelmnt_P.InnerText = ((IEDProperties) iedTreeNode.NodeProperties).StartOfDSTMinute;
                            }

                            if (xelmnt_P.HasAttribute ("type") && xelmnt_P.GetAttribute ("type") == "StartOfDSTsec")
                            {
                                xelmnt_P.InnerText = ((IEDProperties) iedTreeNode.NodeProperties).StartOfDSTSecond;
                            }

                            if (xelmnt_P.HasAttribute ("type") && xelmnt_P.GetAttribute ("type") == "EndOfDSTwDay")
                            {
                                xelmnt_P.InnerText = ((IEDProperties) iedTreeNode.NodeProperties).EndOfDSTWeekDay;
                            }

                            if (xelmnt_P.HasAttribute ("type") && xelmnt_P.GetAttribute ("type") == "EndOfDSTmDay")
                            {
                                xelmnt_P.InnerText = ((IEDProperties) iedTreeNode.NodeProperties).EndOfDSTMonthDay;
                            }

                            if (xelmnt_P.HasAttribute ("type") && xelmnt_P.GetAttribute ("type") == "EndOfDSTmonth")
                            {
                                xelmnt_P.InnerText = ((IEDProperties) iedTreeNode.NodeProperties).EndOfDSTMonth;
                            }

                            if (xelmnt_P.HasAttribute ("type") && xelmnt_P.GetAttribute ("type") == "EndOfDSThour")
                            {
                                xelmnt_P.InnerText = ((IEDProperties) iedTreeNode.NodeProperties).EndOfDSTHour;
                            }

                            if (xelmnt_P.HasAttribute ("type") && xelmnt_P.GetAttribute ("type") == "EndOfDSTmin")
                            {
                                xelmnt_P.InnerText = ((IEDProperties) iedTreeNode.NodeProperties).EndOfDSTMinute;
                            }

                            if (xelmnt_P.HasAttribute ("type") && xelmnt_P.GetAttribute ("type") == "EndOfDSTsec")
                            {
                                xelmnt_P.InnerText = ((IEDProperties) iedTreeNode.NodeProperties).EndOfDSTSecond;
                            }
                        }
                        break;
                    }
                }
            }

        }

        /// <summary>
        /// Adds one to the configRev value of each DOI node captioned "NamPlt" with non-empty SCL
        /// under Nodes[0].Nodes[0], and writes the re-serialized XML back to the node. Example: a
        /// Val of "4" becomes "5". Each child must be a CommonTreeNode or the foreach cast throws.
        /// </summary>
        private void IncConfRevision ()
        {
            CommonTreeNode ctndMyNode = (CommonTreeNode) _exportIEDTreeNode.Nodes [0].Nodes [0];

            int nodeIndex = 0;
            foreach (CommonTreeNode ctnd in ctndMyNode.Nodes)
            {
                if (ctnd.TreeNodeType == TreeNodeTypes.DOI)
                {
                    // nodeIndex tracks the loop position, so this reads the same node as ctnd,
                    // typed as a DOI.
                    DOITreeNode doiTN = (DOITreeNode) ctndMyNode.Nodes [nodeIndex];
                    if (doiTN.Caption == "NamPlt" && doiTN.DOISCL != "")
                    {
                        XmlDocument doc = new XmlDocument ();
                        doc.LoadXml (doiTN.DOISCL);
                        foreach (XmlElement daiEl in doc.DocumentElement.GetElementsByTagName ("DAI"))
                        {
                            if (daiEl.GetAttribute ("name") == "configRev")
                            {
                                XmlElement el = (XmlElement) daiEl.GetElementsByTagName ("Val") [0];
                                // int.Parse throws on a non-integer value, and a configRev DAI
                                // with no Val element gives a null element here.
                                el.InnerText = (1 + int.Parse (el.InnerText)).ToString ();
                                doiTN.DOISCL = doc.OuterXml;
                                // Stops after the first configRev in this DOI; the outer loop
                                // still goes on to later NamPlt nodes.
                                break;
                            }
                        }
                    }
                }
                nodeIndex++;
            }
        }

        /// <summary>
        /// The method will validate the iec 61850 file thats to be created against the schema files 
        /// </summary>
        public void ValidateSCL (XmlDocument sclDocument, string path)
        {
            // Both schemas are looked up in "SCL schema file pool" under the assembly folder,
            // joined with backslashes, and each missing file raises an exception with the
            // localized text around its path.
            string schemaPath = null;
            schemaPath = _currentAssembly.GetCurrentAssemblyPath ();
            string commonSchemaPath = schemaPath + "\\SCL schema file pool\\CommonSA.xsd";
            schemaPath += "\\SCL schema file pool\\SCL.xsd";
            try
            {
                string sErr1 = GetStringFromResourceFile ("CIDExport_CIDExport_MS_ES_7");
                string sErr2 = GetStringFromResourceFile ("CIDExport_CIDExport_MS_ES_8");
                if (!File.Exists (schemaPath))
                {
                    throw new Exception (sErr1 + schemaPath + sErr2);
                }
                if (!File.Exists (commonSchemaPath))
                {
                    throw new Exception (sErr1 + commonSchemaPath + sErr2);
                }
                ValidationHelper validationHelper = new ValidationHelper ();
                string validationResult;
                // The helper validates the file already written at path on disk, so the file must
                // be saved before this is called.
                var isValid = validationHelper.Validate (path, schemaPath, commonSchemaPath, out validationResult);
                validationHelper = null;
                // An invalid file is deleted so it is not left at the target path. Errors from the
                // delete are ignored so that the validation message is still the one thrown.
                if (!isValid)
                {
                    try
                    {
                        File.Delete (path);
                    }
                    catch
                    {
                    }
                    throw new Exception (validationResult);
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// The text comes from the resource set chosen by the shared LHClass.cul, not from the
        /// cultName argument.
        /// </summary>
        private void AdjustCulture (CultureInfo cultName)
        {
            _btnExportFile.Text = GetStringFromResourceFile ("CIDExport_CIDExport_CT_BT_1");
        }

        private string GetStringFromResourceFile (String id)
        {
            // The base name is the resources name plus "-" and the culture name; for a culture
            // named "de-DE" that is "...CIDExportResources-de-DE". A new manager is made and
            // released on every call, and GetString returns null for an id that is not in the set.
            ResourceManager resMan = new ResourceManager ("DRAVEVIO.SCLTool.CIDExport.CIDExportResources-" + DRAVEVIO.SCLTool.Utilities.LHClass.cul.Name, Assembly.GetExecutingAssembly ());
            String value = resMan.GetString (id);
            resMan.ReleaseAllResources ();
            return value;
        }

    }
}
