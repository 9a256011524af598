/*
 * Tests the SCD import window and the tree it builds, using a real WinForms host with a
 * DockManager and a "Project Explorer" tree. Each test writes an SCD file with WriteSCD and drives
 * the window through Import, which clicks the private select button while MessageBoxes supplies
 * the dialog answers and file name. The tests then walk the built tree with Node and inspect node
 * properties and regenerated sAddr strings. The last test exports CID files through the shared
 * export menu item and imports one of them into a second DockManager. The static
 * SCLToolConstants.ImportedSCDID and the temp folder are shared between tests, so a test that
 * checks the ID resets it first.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using DRAVEVIO.SCLTool.CIDExportForSCD;
using DRAVEVIO.SCLTool.DongleCIDImport;
using DRAVEVIO.SCLTool.DongleSCDImport;
using DPCDOTypeSubType = DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties.DPCDOTypeSubType;
using DRAVEVIO.SCLTool.TreeNodesForSCD;
using DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties;
using DRAVEVIO.SCLTool.Utilities;
using WeifenLuo.WinFormsUI;
using Xunit;

namespace DRAVEVIO.Tests
{
    /// <summary>
    /// 012 DongleSCDImport and 018 TreeNodesForSCD: the "SCD File Import" window docked beside the host's
    /// "Project Explorer" tree, the SCD tree it builds, its properties window and the IED node's CID export.
    /// </summary>
    public class SCDImportTests : IDisposable
    {
        /// <summary>
        /// SCL namespace: the written files declare it as the default namespace, and the export
        /// test maps it to the "scl" prefix for XPath.
        /// </summary>
        private const string Ns = "http://www.iec.ch/61850/2003/SCL";

        /// <summary>
        /// Owns the dock manager and, through it, every docked window; Dispose releases them all by
        /// disposing this form.
        /// </summary>
        private readonly Form _host = new Form();
        private readonly DockManager _dock = new DockManager();
        private readonly TreeView _tree = new TreeView();
        /// <summary>
        /// A single menu item shared by all imported IED nodes; the Click handler in the
        /// constructor works out which IED it belongs to from its current Owner.
        /// </summary>
        private readonly ToolStripMenuItem _export = new ToolStripMenuItem("Export");
        /// <summary>
        /// Static, so WriteSCD can use it without an instance; every test writes into the same temp
        /// subfolder.
        /// </summary>
        private static readonly string _folder = Path.Combine(Path.GetTempPath(), "scdimport");
        /// <summary>
        /// Read by the Click handler only when the item is clicked, so the export test sets it
        /// before each click to direct that IED's CID to its own file.
        /// </summary>
        private string _exportedFile;

        /// <summary>
        /// The host: "Project Explorer" (the tree with its root node) docked first, and the export menu item.
        /// </summary>
        public SCDImportTests()
        {
            // Sets a fixed en-US culture on the tool's static culture field before anything is
            // built, so culture-dependent code behaves the same on any machine.
            LHClass.cul = new System.Globalization.CultureInfo("en-US");
            Directory.CreateDirectory(_folder);
            _dock.Dock = DockStyle.Fill;
            // room for the document area beside the docked windows (Mono loops on a zero-sized one)
            _host.Size = new System.Drawing.Size(1000, 700);
            _host.Controls.Add(_dock);
            // Shown before any Content is docked, so the windows dock into a form that is already
            // shown and has its set size.
            _host.Show();
            Content explorer = new Content();
            explorer.Text = "Project Explorer";
            explorer.DockManager = _dock;
            _tree.ImageList = new TreeImageListSCD().Icons;
            _tree.Nodes.Add("SCD");
            explorer.Controls.Add(_tree);
            // Docked before the import window exists, so Project Explorer is always Contents[0]
            // and the import window Contents[1], as later tests expect.
            new ContentWindow(explorer, DockState.Document);
            // Built once with the shared item and then discarded; after an import the tests find
            // that item in the IED nodes' context menus.
            new IEDTreeNodeForSCD(_export);
            // as the SCL tool does: the IED whose menu holds the item is exported
            _export.Click += delegate
            {
                // Only the root's direct children, the IED nodes, are checked, because only their
                // menus can hold the export item.
                foreach (TreeNode node in _tree.Nodes[0].Nodes)
                {
                    // A ToolStripItem has one owner at a time, so the IED whose menu was shown
                    // last is the only match. For example, after IED2's menu is shown, only IED2
                    // is exported.
                    if (node.ContextMenuStrip == _export.Owner)
                    {
                        new SCDCIDExport((IEDTreeNodeForSCD)node, _exportedFile).Export();
                    }
                }
            };
        }

        public void Dispose()
        {
            // Disposing the form also disposes the dock manager and the docked controls it
            // contains.
            _host.Dispose();
        }

        #region The SCD file the tests write
        /// <summary>
        /// Substation S1 with IED1 and IED2 (REF542Plus) and OTHER1 (another type), each with LD0 (LLN0 with the
        /// DataSet StatUrg and the RCB rcbStatUrg whose client is OTHER1) and LD1 (GGIO1 Ind1 SPS and Alm1 DPS,
        /// CSWI1 Pos DPC, MMXU1 TotW MV); extra DOIs may be put into GGIO1.
        /// </summary>
        internal static string WriteSCD(string name, string extraDOIs)
        {
            // IED1 and IED2 are REF542Plus and pass the type check, while OTHER1 only appears as a
            // report client. The Header id "SCD-4711" is what the tests expect as the imported SCD
            // ID and as the CID header id.
            string scd = "<SCL xmlns='" + Ns + "'><Private type='SLDHeader'>S1</Private><Header id='SCD-4711' />"
                + "<Substation name='S1'><VoltageLevel name='V1'>" + Bay("IED1") + Bay("IED2") + Bay("OTHER1") + "</VoltageLevel></Substation>"
                + "<Communication><SubNetwork name='W1'>" + AP("IED1", "10.0.0.1") + AP("IED2", "10.0.0.2") + AP("OTHER1", "10.0.0.3") + "</SubNetwork></Communication>"
                + IED("IED1", "REF542Plus", 12, extraDOIs) + IED("IED2", "REF542Plus", 13, "") + IED("OTHER1", "OtherRelay", 14, "")
                + "<DataTypeTemplates><LNodeType id='LLN0_T' lnClass='LLN0'><DO name='Mod' type='INC_T' /></LNodeType>"
                + "<LNodeType id='GGIO_T' lnClass='GGIO'><DO name='Ind1' type='SPS_T' /><DO name='Ind2' type='SPS_T' /><DO name='Alm1' type='DPS_T' /></LNodeType>"
                + "<LNodeType id='CSWI_T' lnClass='CSWI'><DO name='Pos' type='DPC_T' /></LNodeType><LNodeType id='MMXU_T' lnClass='MMXU'><DO name='TotW' type='MV_T' /></LNodeType>"
                + "<DOType id='INC_T' cdc='INC' /><DOType id='SPS_T' cdc='SPS' /><DOType id='DPS_T' cdc='DPS' /><DOType id='DPC_T' cdc='DPC' /><DOType id='MV_T' cdc='MV' />"
                + "</DataTypeTemplates></SCL>";
            // a new file each time: the window leaves the file it imported open
            Directory.CreateDirectory(_folder);
            // The "N" format gives 32 hex digits with no hyphens, so "station.scd" becomes those
            // digits followed by station.scd. Two writes in one test therefore never share a file.
            string file = Path.Combine(_folder, Guid.NewGuid().ToString("N") + name);
            File.WriteAllText(file, scd);
            return file;
        }

        private static string Bay(string iedName)
        {
            // Each IED gets one bay whose LNode points at LD1/GGIO1; one test adds a second LNode
            // without iedName next to IED1's.
            return "<Bay name='B" + iedName + "'><LNode iedName='" + iedName + "' ldInst='LD1' lnClass='GGIO' lnInst='1' prefix='' /></Bay>";
        }

        private static string AP(string iedName, string ip)
        {
            return "<ConnectedAP iedName='" + iedName + "' apName='AP1'><Address><P type='IP'>" + ip + "</P><P type='IP-SUBNET'>255.255.255.0</P></Address></ConnectedAP>";
        }

        private static string IED(string name, string type, int channel, string extraDOIs)
        {
            // The channel goes into Ind1's sAddr, so IED1 gets "SPS,12,I,5,0,1" and IED2 gets
            // "SPS,13,I,5,0,1". Tests tell the two IEDs apart by this value, and extraDOIs is
            // appended inside GGIO1 after Alm1.
            return "<IED name='" + name + "' type='" + type + "' desc='" + name + " relay'><Private type='DRAVEVIO_PCMObjectTypeName'>REF542plus</Private>"
                + "<Services><GetDirectory /></Services><AccessPoint name='AP1'><Server><Authentication none='true' />"
                + "<LDevice inst='LD0'><LN0 lnClass='LLN0' inst='' lnType='LLN0_T'><DataSet name='StatUrg'>"
                + "<FCDA ldInst='LD1' prefix='' lnClass='GGIO' lnInst='1' doName='Ind1' fc='ST' /></DataSet>"
                + "<ReportControl name='rcbStatUrg' datSet='StatUrg' rptID='" + name + "LD0/LLN0$BR$rcbStatUrg' confRev='1'><TrgOps dchg='true' /><OptFields seqNum='true' />"
                + "<RptEnabled max='5'><ClientLN iedName='OTHER1' ldInst='LD0' lnClass='IHMI' lnInst='1' prefix='' /></RptEnabled></ReportControl></LN0></LDevice>"
                + "<LDevice inst='LD1' desc='" + name + " bay'><LN0 lnClass='LLN0' inst='' lnType='LLN0_T' /><LN lnClass='GGIO' inst='1' prefix='' lnType='GGIO_T'>"
                + DOI("Ind1", "SPS," + channel + ",I,5,0,1") + DOI("Alm1", "DPS,1,I,2,3,4,5,6,FALSE") + extraDOIs + "</LN>"
                + "<LN lnClass='CSWI' inst='1' prefix='' lnType='CSWI_T'>" + DOI("Pos", "DPC,IND_ONLY,31,I,1,False,3,2,1,0") + "</LN>"
                + "<LN lnClass='MMXU' inst='1' prefix='' lnType='MMXU_T'>" + DOI("TotW", "MV,MV_SIMPLE,50,V,1,5,3,2,-100,100") + "</LN></LDevice>"
                + "</Server></AccessPoint></IED>";
        }

        private static string DOI(string name, string sAddr)
        {
            // The whole short address sits in the stVal DAI's sAddr attribute; DOIs written by
            // hand, such as Ind2 without sAddr, bypass this helper.
            return "<DOI name='" + name + "'><DAI name='stVal' sAddr='" + sAddr + "' /></DOI>";
        }
        #endregion

        #region The host's moves
        /// <summary>
        /// Docks the import window (or takes the open one), clicks "Select SCD File" and picks the file in the
        /// open dialog; message boxes are answered Yes.
        /// </summary>
        private MessageBoxes Import(string file)
        {
            // Reuses an import window already docked by an earlier call in the same test. The ??
            // keeps the last DongleSCDImport found, so the explorer Content leaves the result
            // unchanged.
            DongleSCDImport window = null;
            foreach (Content content in _dock.Contents)
            {
                window = content as DongleSCDImport ?? window;
            }
            if (window == null)
            {
                window = new DongleSCDImport();
                window.DockManager = _dock;
                new ContentWindow(window, DockState.DockRight);
            }
            // Set up before the click so the open dialog gets the file name and every question is
            // answered Yes. The instance is returned after disposal only so that callers can read
            // the texts it collected.
            MessageBoxes boxes = new MessageBoxes();
            boxes.Answer = DialogResult.Yes;
            boxes.FileName = file;
            using (boxes)
            {
                ((Button)typeof(DongleSCDImport).GetField("btnSCDImport", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window)).PerformClick();
            }
            return boxes;
        }

        private CommonTreeNodeForSCD Node(params int[] path)
        {
            // Paths are child indexes from the root, for example (0, 1, 3, 0) is IED1, LD1, MMXU1,
            // TotW. A wrong index throws instead of returning null.
            TreeNode node = _tree.Nodes[0];
            foreach (int index in path)
            {
                node = node.Nodes[index];
            }
            return (CommonTreeNodeForSCD)node;
        }

        private static string SAddrOf(string doiSCD)
        {
            // Parses the node's DOI fragment and returns the first DAI's sAddr, so the fragment
            // must be well-formed XML that contains a DAI.
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(doiSCD);
            return ((XmlElement)doc.GetElementsByTagName("DAI")[0]).GetAttribute("sAddr");
        }
        #endregion

        #region Import
        [Fact]
        public void ImportShowsEachREF542plusIEDWithItsLDsLNsDOIsDataSetsRCBsAndClients()
        {
            // The ID is static and set by earlier tests, so it is cleared first; only this import
            // can then make the assertion pass.
            SCLToolConstants.ImportedSCDID = string.Empty;
            Import(WriteSCD("station.scd", ""));

            Assert.Equal("S1", _tree.Nodes[0].Text);
            // OTHER1 is not REF542Plus and is left out, so only two IED nodes exist.
            Assert.Equal(new string[] { "IED1", "IED2" }, new string[] { Node(0).Text, Node(1).Text });
            Assert.Equal("SCD-4711", SCLToolConstants.ImportedSCDID);
            IEDNodeProperties ied2 = (IEDNodeProperties)Node(1).NodeProperties;
            Assert.Equal("IED2 relay", ied2.IEDDesc);
            Assert.Equal("10.0.0.2", ied2.IPAddress);
            Assert.Equal(TreeNodeTypesSCD.LD, Node(0, 1).TreeNodeType);
            Assert.Equal(new string[] { "LD0", "LD1" }, new string[] { Node(0, 0).Text, Node(0, 1).Text });
            Assert.Equal(new string[] { "LLN0", "GGIO1", "CSWI1", "MMXU1" }, new string[] { Node(0, 1, 0).Text, Node(0, 1, 1).Text, Node(0, 1, 2).Text, Node(0, 1, 3).Text });
            Assert.Equal(new string[] { "Ind1", "Alm1" }, new string[] { Node(0, 1, 1, 0).Text, Node(0, 1, 1, 1).Text });
            Assert.IsType<DSTreeNodeSCD>(Node(0, 0, 0, 0));
            Assert.Contains("FCDA", ((DSTreeNodeSCD)Node(0, 0, 0, 0)).DataSetSCL);
            Assert.Equal("rcbStatUrg", Node(0, 0, 0, 1).Text);
            // Under the RCB node, the first child groups the enabled clients and its first child
            // is the client IED OTHER1.
            Assert.Equal(TreeNodeTypesSCD.RCBClient, Node(0, 0, 0, 1, 0, 0).TreeNodeType);
            Assert.Equal("OTHER1", Node(0, 0, 0, 1, 0, 0).Text);
            // nothing was left out, so the window closed
            Assert.Single(_dock.Contents);
        }

        [Fact]
        public void ASubstationLNodeWithoutIEDNameAndAServerWithoutAuthenticationDoNotAbortTheImport()
        {
            string file = WriteSCD("station.scd", "");
            // Adds a second LNode without iedName after IED1's LNode in IED1's bay.
            string scd = File.ReadAllText(file).Replace("<LNode iedName='IED1' ldInst='LD1' lnClass='GGIO' lnInst='1' prefix='' />",
                "<LNode iedName='IED1' ldInst='LD1' lnClass='GGIO' lnInst='1' prefix='' /><LNode ldInst='LD1' lnClass='GGIO' lnInst='2' prefix='' />");
            // IED2's Server has no Authentication; OTHER1's, after it, has one
            File.WriteAllText(file, new Regex("<Authentication none='true' />").Replace(scd, "", 1, scd.IndexOf("<IED name='IED2'")));

            Import(file);

            Assert.Equal(new string[] { "IED1", "IED2" }, new string[] { Node(0).Text, Node(1).Text });
            Assert.Contains("Authentication", ((IEDTreeNodeForSCD)Node(0)).ServicesAuthentication);
            // A server without Authentication gives an empty string rather than stopping the
            // import.
            Assert.Equal(string.Empty, ((IEDTreeNodeForSCD)Node(1)).ServicesAuthentication);
        }

        [Theory]
        [InlineData("type='REF542Plus'", "type='OtherRelay'", "The SCD file holds no REF542plus IED.")]
        [InlineData("bay'><LN0 lnClass='LLN0' inst='' lnType='LLN0_T' />", "bay'>", "Validation Failed .LN0 NotAvailable.")]
        public void AFileWithoutREF542plusIEDsOrFailingSCLxsdIsRefusedWithTheWindowsMessage(string part, string brokenPart, string message)
        {
            string file = WriteSCD("broken.scd", "");
            // The first case leaves no REF542Plus IED; the second removes LD1's LN0, which the SCL
            // schema check rejects with the quoted message.
            File.WriteAllText(file, File.ReadAllText(file).Replace(part, brokenPart));

            MessageBoxes boxes = Import(file);

            Assert.Contains(message, boxes.Texts);
            // A refused file adds no IED node under the root.
            Assert.Empty(_tree.Nodes[0].Nodes);
        }
        #endregion

        #region Short addresses
        [Fact]
        public void ADOIsShortAddressDecodesIntoItsPropertiesAndEncodesBackAndADPCSubTypeChangeSwapsTheProperties()
        {
            Import(WriteSCD("station.scd", ""));
            DOITreeNodeSCD ind1 = (DOITreeNodeSCD)Node(0, 1, 1, 0);
            DOITreeNodeSCD alm1 = (DOITreeNodeSCD)Node(0, 1, 1, 1);
            DOITreeNodeSCD pos = (DOITreeNodeSCD)Node(0, 1, 2, 0);
            DOITreeNodeSCD totW = (DOITreeNodeSCD)Node(0, 1, 3, 0);

            // Decoded from the sAddr fields: Ind1's second field, Pos's third field and MV's ninth
            // field give 12, 31 and -100.
            Assert.Equal(12, ((SPSDOIProperties)ind1.NodeProperties).SPAChannelNumber);
            Assert.Equal(31, ((DPCIndicationDOIProperties)pos.NodeProperties).SPAIndicationChannelNumber);
            Assert.Equal(-100, ((MVDOIProperties)totW.NodeProperties).MinLim);
            // The DOI fragments are rebuilt from the decoded properties, so the same strings as
            // written come back.
            Assert.Equal("SPS,12,I,5,0,1", SAddrOf(ind1.DOISCD));
            Assert.Equal("DPC,IND_ONLY,31,I,1,False,3,2,1,0", SAddrOf(pos.DOISCD));
            Assert.Equal("MV,MV_SIMPLE,50,V,1,5,3,2,-100,100", SAddrOf(totW.DOISCD));
            // DPS has no property class: its sAddr stays as read
            Assert.Equal("DPS,1,I,2,3,4,5,6,FALSE", SAddrOf(alm1.DOISCD));

            ((DPCBaseDOIProperties)pos.NodeProperties).SubType = DPCDOTypeSubType.FourSPAPointForOperation;
            Assert.IsType<DPCDOIProperties>(pos.NodeProperties);
            Assert.StartsWith("DPC,SPA_4P,", SAddrOf(pos.DOISCD));
        }
        #endregion

        #region Properties window
        [Fact]
        public void PropertiesOpensTheNodesPropertiesInTheDockedPropertiesWindow()
        {
            Import(WriteSCD("station.scd", ""));

            CidTree.Item(Node(0).ContextMenuStrip.Items, "Properties").PerformClick();
            // The Properties window is docked as the newest Content, on the right.
            Content properties = _dock.Contents[_dock.Contents.Count - 1];
            Assert.Equal("Properties", properties.Text);
            Assert.Equal(DockStyle.Right, properties.ContentWindow.Dock);
            Assert.Same(Node(0).NodeProperties, ((PropertyGrid)properties.Controls[0]).SelectedObject);

            // A second Properties click reuses the open window: the grid shows the new node and no
            // Content is added.
            int contents = _dock.Contents.Count;
            CidTree.Item(Node(0, 1, 3, 0).ContextMenuStrip.Items, "Properties").PerformClick();
            Assert.Same(Node(0, 1, 3, 0).NodeProperties, ((PropertyGrid)properties.Controls[0]).SelectedObject);
            Assert.Equal(contents, _dock.Contents.Count);
        }
        #endregion

        #region A second import
        [Fact]
        public void ASecondImportAsksBeforeItReplacesTheTree()
        {
            // Ind2's DAI has no sAddr, so the import skips that DOI and lists it.
            string file = WriteSCD("skipped.scd", "<DOI name='Ind2'><DAI name='stVal' /></DOI>");
            Import(file);
            // the DOI whose sAddr lacks its class is listed and the window stays open for the next import
            TextBox list = (TextBox)_dock.Contents[1].Controls.Find("textBox1", true)[0];
            Assert.Equal("These data objects were not imported:" + Environment.NewLine + "GGIO1 Ind2", list.Text);

            // The second call finds the import window still docked and uses it again.
            MessageBoxes boxes = Import(file);

            // The replace question is the only message; answered Yes, the tree is rebuilt from the
            // same file.
            Assert.Equal(new string[] { "The SCD tree is not empty. Do you want to replace it with the new SCD file?" }, boxes.Texts);
            Assert.Equal(2, _tree.Nodes[0].Nodes.Count);
            // LD1 still has LLN0, GGIO1, CSWI1 and MMXU1; the skipped Ind2 adds no node.
            Assert.Equal(4, Node(0, 1).Nodes.Count);
            Assert.Equal("SCD File Import", _dock.Contents[1].Text);
        }
        #endregion

        #region CID export
        [Fact]
        public void EachIEDNodesExportItemWritesThatIEDsCIDFromTheSCDFragmentsWhichTheCIDImportTakes()
        {
            Import(WriteSCD("station.scd", ""));
            // one IED after the other, each through its own menu
            for (int ied = 0; ied < 2; ied++)
            {
                _exportedFile = Path.Combine(_folder, Node(ied).Text + ".cid");
                // The old file is removed, so the later loads can only pass on a file written by
                // this run.
                File.Delete(_exportedFile);
                // Showing the menu moves the shared item into this IED's menu; the assertion
                // checks the move before the click uses it.
                Node(ied).ContextMenuStrip.Show(new System.Drawing.Point(0, 0));
                Assert.Same(Node(ied).ContextMenuStrip, _export.GetCurrentParent());
                Node(ied).ContextMenuStrip.Close();

                // The handler writes this IED's CID to the path set above, so IED1.cid is written
                // first and IED2.cid second.
                CidTree.Item(Node(ied).ContextMenuStrip.Items, "Export").PerformClick();
            }

            XmlDocument cid = new XmlDocument();
            // After the loop, _exportedFile is IED2.cid.
            cid.Load(_exportedFile);
            XmlNamespaceManager ns = new XmlNamespaceManager(cid.NameTable);
            ns.AddNamespace("scl", Ns);
            Assert.Equal("SCD-4711", cid.SelectSingleNode("/scl:SCL/scl:Header/@id", ns).Value);
            Assert.Equal("IED2", cid.SelectSingleNode("/scl:SCL/scl:IED[@type='REF542Plus']/@name", ns).Value);
            // Only IED2's elements go into its CID: IED1's IED element, ConnectedAP and LNode are
            // all absent.
            Assert.Null(cid.SelectSingleNode("//scl:IED[@name='IED1'] | //scl:ConnectedAP[@iedName='IED1'] | //scl:LNode[@iedName='IED1']", ns));
            XmlNode ld1 = cid.SelectSingleNode("//scl:IED[@name='IED2']/scl:AccessPoint[@name='AP1']/scl:Server/scl:LDevice[@inst='LD1']", ns);
            // The value is IED2's channel 13, so the CID carries IED2's own DOIs.
            Assert.Equal("SPS,13,I,5,0,1", ld1.SelectSingleNode("scl:LN[@lnClass='GGIO']/scl:DOI[@name='Ind1']/scl:DAI/@sAddr", ns).Value);
            Assert.Equal("DPS,1,I,2,3,4,5,6,FALSE", ld1.SelectSingleNode("scl:LN[@lnClass='GGIO']/scl:DOI[@name='Alm1']/scl:DAI/@sAddr", ns).Value);
            XmlNode lln0 = cid.SelectSingleNode("//scl:IED[@name='IED2']//scl:LDevice[@inst='LD0']/scl:LN0", ns);
            // The DataSet is written before the ReportControl under LD0's LN0.
            Assert.Equal(new string[] { "DataSet", "ReportControl" }, new string[] { lln0.ChildNodes[0].LocalName, lln0.ChildNodes[1].LocalName });
            Assert.NotNull(cid.SelectSingleNode("/scl:SCL/scl:DataTypeTemplates/scl:DOType[@id='MV_T']", ns));
            XmlDocument cid1 = new XmlDocument();
            cid1.Load(Path.Combine(_folder, "IED1.cid"));
            Assert.Equal("IED1", cid1.SelectSingleNode("/scl:SCL/scl:IED[@type='REF542Plus']/@name", ns).Value);

            // the SCL File Import tab (its own Project Explorer) takes the exported CID
            DockManager sclDock = new DockManager();
            sclDock.Dock = DockStyle.Fill;
            _host.Controls.Add(sclDock);
            TreeView sclTree = CidTree.ProjectExplorer(sclDock);
            DongleCIDImport cidImport = new DongleCIDImport();
            cidImport.DockManager = sclDock;
            new ContentWindow(cidImport, DockState.Document);
            using (MessageBoxes boxes = new MessageBoxes())
            {
                // a tree left by an earlier import is replaced
                boxes.Answer = DialogResult.Yes;
                boxes.FileName = _exportedFile;
                ((Button)cidImport.Controls.Find("button2", true)[0]).PerformClick();
            }
            // The tree string shows IED2's LD1 desc as the root text, and all of IED2's LDs, LNs,
            // DOIs, DataSet, RCB and client are read back from the exported CID.
            Assert.Equal("IED2 bay(LD0(LLN0(StatUrg,rcbStatUrg(ReportEnabled(OTHER1)))),LD1(LLN0,GGIO1(Ind1,Alm1),CSWI1(Pos),MMXU1(TotW)))",
                DongleCIDImportTests.Tree(sclTree.Nodes[0].Nodes[0]));
        }
        #endregion
    }
}
