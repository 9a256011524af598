/*
 * Builds the tree of the sample CID through CidTree.Import without a dock, with RptEnabled
 * stripped from the report control block, and keeps its nodes in fields by position. The tests
 * round-trip each kind of DOI short address through its property class and check that grid edits
 * and sub type changes rewrite the DOI's SCL. They also check event codes reported in
 * SCLToolConstants.EventNumberMessage, the nodes' Properties, Expand, Collapse, Delete and New
 * menus, report clients and IED properties. Static state (the tool's culture, the event message,
 * ClientConverter.allvalues, the Client5CommNode instance and the thread culture) is set in the
 * constructor or restored in finally blocks.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using DRAVEVIO.SCLTool.TreeNodes;
using DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties;
using DRAVEVIO.SCLTool.Utilities;
using WeifenLuo.WinFormsUI;
using Xunit;

namespace DRAVEVIO.Tests
{
    /// <summary>
    /// 017 TreeNodes: the nodes of an imported CID (IED, LD, LN, DOI, DataSet, RCB, Report Enabled, report
    /// client), built as 011 DongleCIDImport builds them, their menus and the property objects of the grid.
    /// </summary>
    public class TreeNodeTests : IDisposable
    {
        /// <summary>
        /// This is the SCL namespace of the DOI fragments that AddDOI writes, the same value as
        /// CidTree.Ns.
        /// </summary>
        private const string Ns = "http://www.iec.ch/61850/2003/SCL";

        /// <summary>
        /// The IED node is placed in a TreeView so that expanding and collapsing its nodes takes
        /// effect.
        /// </summary>
        private readonly TreeView _tree = new TreeView();
        private readonly IEDTreeNode _ied;
        private readonly LDTreeNode _ld1;
        private readonly LNTreeNode _lln0;
        private readonly LNTreeNode _ggio;
        private readonly DSTreeNode _ds;
        private readonly RCBTreeNode _rcb;

        /// <summary>
        /// The sample CID imported (its report control block without Report Enabled): IED1 -> LD0 -> LLN0 ->
        /// DataSet StatUrg + RCB rcbStatUrg; IED1 -> LD1 -> GGIO1 -> DOIs Ind1, Pos.
        /// </summary>
        public TreeNodeTests()
        {
            LHClass.cul = new System.Globalization.CultureInfo("en-US");
            // Without removes the first RptEnabled element, so the report control block starts
            // with no Report Enabled node and the report client test can add one.
            _ied = CidTree.Import(CidTree.Without(CidTree.Cid(), "RptEnabled"));
            // The message is cleared after the import, so each test's comparison with string.Empty
            // sees only messages raised by the test itself.
            SCLToolConstants.EventNumberMessage = string.Empty;
            _tree.Nodes.Add(_ied);
            // The indexes follow the sample CID's order: IED1's first LD is LD0, whose LLN0 holds
            // the DataSet (Nodes[0]) and the RCB (Nodes[1]). In LD1, GGIO1 comes after LLN0 at
            // Nodes[1].
            _lln0 = (LNTreeNode)_ied.Nodes[0].Nodes[0];
            _ds = (DSTreeNode)_lln0.Nodes[0];
            _rcb = (RCBTreeNode)_lln0.Nodes[1];
            _ld1 = (LDTreeNode)_ied.Nodes[1];
            _ggio = (LNTreeNode)_ld1.Nodes[1];
            // Everything starts expanded, so a Collapse command has a visible effect on
            // IsExpanded.
            _tree.ExpandAll();
        }

        public void Dispose()
        {
            _tree.Dispose();
        }

        #region The tree as 011 builds it
        /// <summary>
        /// The node is added to GGIO1 before its type and SCL are set, with DOISCL assigned last,
        /// after DOType and any sub type. The tests read NodeProperties right after this method
        /// returns.
        /// </summary>
        private DOITreeNode AddDOI(string name, string doType, string sAddr)
        {
            DOITreeNode doi = new DOITreeNode();
            doi.Text = doi.Caption = name;
            _ggio.Nodes.Add(doi);
            doi.DOType = doType;
            // The first field names the common data class. For DPC and ACD the second field names
            // the sub type; for example, "DPC,IND_ONLY,31,…" gives fields[1] = "IND_ONLY".
            string[] fields = sAddr.Split(',');
            if (fields[0] == "DPC")
            {
                doi.DPCSubType = ConvertEnumTypes.GetDPCDOTypeSubType(fields[1]);
            }
            if (fields[0] == "ACD")
            {
                doi.ACDSubType = ConvertEnumTypes.GetACDDOTypeSubType(fields[1]);
            }
            // The whole short address goes into the stVal DAI of a one-DAI DOI fragment.
            doi.DOISCL = "<DOI xmlns='" + Ns + "' name='" + name + "'><DAI name='stVal' sAddr='" + sAddr + "' /></DOI>";
            return doi;
        }

        /// <summary>
        /// This reads the sAddr of the first DAI in the node's current DOISCL, which is where grid
        /// edits must end up.
        /// </summary>
        private static string SAddrOf(DOITreeNode doi)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(doi.DOISCL);
            return ((XmlElement)doc.GetElementsByTagName("DAI")[0]).GetAttribute("sAddr");
        }
        #endregion

        #region SAddr of a DOI
        /// <summary>
        /// Each row gives a DO type, an sAddr and the property class expected for it. The DPC rows
        /// differ only by sub type and map to five different classes. Each address must decode into
        /// its class and encode back byte for byte, both in ShortAddress and in DOISCL, with no
        /// event message.
        /// </summary>
        [Theory]
        [InlineData("SPS_1", "SPS,12,I,5,0,1", "SPSDOIProperties")]
        [InlineData("DPC_1", "DPC,SPA_4P,30,I,1,False,3,2,1,0,30,I,2,12,13,30,O,6,7,11,11,10,0,I,0", "DPCDOIProperties")]
        [InlineData("DPC_1", "DPC,IND_ONLY,31,I,1,False,3,2,1,0", "DPCIndicationDOIProperties")]
        [InlineData("DPC_1", "DPC,SPA_1P,32,I,1,False,7,5,4,6,32,I,2,12,13,32,O,3,6,7,11,11,10,-1,-1,-1,-1,-1,32,I,4,1,0", "DPCSinglePoint")]
        [InlineData("DPC_1", "DPC,SPA_4P_ByPass,33,I,1,False,7,5,4,6,33,V,2,12,13,33,V,6,7,11,11,10,0,V,0,0,0,6,V,16,1,0", "DPCDOIBypass")]
        [InlineData("SPC_1", "SPC,SPA_1P,40,I,1,1,0,40,O,2,0,1", "SPCSinglePointDOIProperties")]
        [InlineData("MV_1", "MV,MV_SIMPLE,50,V,1,5,3,2,-100,100", "MVDOIProperties")]
        [InlineData("CMV_1", "CMV,CMV_SIMPLE,51,V,2,29,0,1,-65535,65535", "CMVDOIProperties")]
        [InlineData("INS_1", "INS,60,I,1,Beh_scale", "INSDOIProperties")]
        [InlineData("INC_1", "INC,61,I,1,61,O,2", "INCDOIProperties")]
        [InlineData("ACT_1", "ACT,SPS,70,I,1,1,0,70,I,2,1,0,70,I,3,1,0,70,I,4,1,0,70,I,5,1,0", "ACTDOIProperties")]
        [InlineData("ACD_1", "ACD,SPS,80,I,1,1,0,80,I,2,1,0,80,I,3,1,0,80,I,4,1,0,80,I,5,1,0,S1,3", "ACDDOIProperties")]
        [InlineData("ACD_1", "ACD,SPS_WITH_DIRECTION,50,I,1,1,0,81,I,1,2,3,4,5,50,I,2,1,0,81,I,2,2,3,4,50,I,3,1,0,81,I,3,2,3,4,50,I,4,1,0,81,I,4,2,3,4,50,I,5,1,0,81,I,5,2,3,4", "ACDWithDirection")]
        [InlineData("WYE_1", "WYE,WYE_simple_U,1,I,1,1,I,2,1,I,3,1,I,4,29,3,0,29,3,0,-9999999999,9999999999,-99999,99999", "WYEDOIProperties")]
        [InlineData("DEL_1", "DEL,DEL_SIMPLE,1,I,1,1,I,2,1,I,3,29,3,0,-9999999999,9999999999", "DELDOIProperties")]
        [InlineData("DPL_1", "DPL,True,DRAVEVIO,False,1.0,False,2.1,True,1234,False,Bay 1", "DPLDOIProperties")]
        [InlineData("LPL_1", "LPL,False,DRAVEVIO,True,2.1,False,Feeder", "LPLDOIProperties")]
        [InlineData("RSS", "RSS,90,I,1,True,1,0,91,I,2,False,1,0,92,I,3,93,I,4", "RSSDOIProperties")]
        public void EachKindOfSAddrDecodesIntoItsPropertiesAndEncodesBackUnchanged(string doType, string sAddr, string propertyClass)
        {
            DOITreeNode doi = AddDOI("Xyz", doType, sAddr);

            Assert.Equal(propertyClass, doi.NodeProperties.GetType().Name);
            Assert.Equal(sAddr, ((DOIProperties)doi.NodeProperties).ShortAddress);
            Assert.Equal(sAddr, SAddrOf(doi));
            Assert.Equal(string.Empty, SCLToolConstants.EventNumberMessage);
        }

        [Fact]
        public void AGridEditChangesTheSAddrAndASubTypeChangeSwapsTheProperties()
        {
            // Only the second field changes: "SPS,12,I,5,0,1" with channel 13 becomes
            // "SPS,13,I,5,0,1".
            DOITreeNode ind = (DOITreeNode)_ggio.Nodes[0];
            ((SPSDOIProperties)ind.NodeProperties).SPAChannelNumber = 13;
            Assert.Equal("SPS,13,I,5,0,1", SAddrOf(ind));

            DOITreeNode pos = (DOITreeNode)_ggio.Nodes[1];
            ((DPCBaseDOIProperties)pos.NodeProperties).SubType = DPCDOTypeSubType.FourSPAPointForOperation;
            Assert.IsType<DPCDOIProperties>(pos.NodeProperties);
            Assert.StartsWith("DPC,SPA_4P,", SAddrOf(pos));

            DOITreeNode spc = AddDOI("SPCSO1", "SPC_1", "SPC,SPA_1P,40,I,1,1,0,40,O,2,0,1");
            ((SPCBaseDOIProperties)spc.NodeProperties).SubType = BSCAndSPCDOTypeSubType.TwoSPAPointForOperation;
            Assert.IsType<SPCDOIProperties>(spc.NodeProperties);
            Assert.StartsWith("SPC,SPA_2P,", SAddrOf(spc));
        }

        [Fact]
        public void AFractionalMVLimitStaysOneFieldOfTheSAddrUnderACommaDecimalCulture()
        {
            // The thread culture is saved and restored in finally, so later tests keep the culture
            // they started with.
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                // de-DE uses a comma as its decimal separator, so a culture-formatted -100.5 would
                // become "-100,5" and split into two sAddr fields. The test expects the dot to
                // stay.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                DOITreeNode mv = AddDOI("TotW", "MV_1", "MV,MV_SIMPLE,50,V,1,5,3,2,-100.5,100");
                ((MVDOIProperties)mv.NodeProperties).SPAChannelNumber = 51;
                Assert.Equal("MV,MV_SIMPLE,51,V,1,5,3,2,-100.5,100", SAddrOf(mv));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void AnEventCodeThatImportEventsDoesNotAllowIsReported()
        {
            // An SPS whose event codes are allowed adds nothing to the message. The second DOI's
            // codes must produce one line per missing event, naming the channel, the class and the
            // DOI.
            AddDOI("EnaOpn", "SPS_1", "SPS,12,I,6,36,37");
            Assert.Equal(string.Empty, SCLToolConstants.EventNumberMessage);

            AddDOI("EnaCls", "SPS_1", "SPS,12,I,7,0,1");
            // The text is compared exactly, including the missing space before "is" and the
            // newline after each line.
            Assert.Equal("Event 38 (GeneralSPAOffEventCode)is not configured for channel 12 in SPS(EnaCls)\n"
                + "Event 39 (GeneralSPAOnEventCode)is not configured for channel 12 in SPS(EnaCls)\n", SCLToolConstants.EventNumberMessage);
        }
        #endregion

        #region Properties grid, Expand, Collapse
        [Fact]
        public void PropertiesShowsTheNodeInTheDockedGridAndExpandCollapseWork()
        {
            // The dock fills a shown host form, so that docking content into it works.
            using (Form host = new Form())
            {
                DockManager dock = new DockManager();
                dock.Dock = DockStyle.Fill;
                host.Controls.Add(dock);
                host.Show();
                DOITreeNode ind = (DOITreeNode)_ggio.Nodes[0];
                // Both nodes get the same dock, so the second Properties command can reuse the
                // first command's content.
                ind.ContentDockManager = dock;
                _ggio.ContentDockManager = dock;

                // The first Properties command docks a content named "Properties" on the right,
                // holding a PropertyGrid with the node's properties. The second command only
                // changes the grid's SelectedObject, so the dock still has a single content.
                CidTree.Item(ind.ContextMenuStrip.Items, "Properties").PerformClick();
                Content content = dock.Contents[0];
                PropertyGrid grid = (PropertyGrid)content.Controls[0];
                Assert.Equal("Properties", content.Text);
                Assert.Equal(DockStyle.Right, content.ContentWindow.Dock);
                Assert.Same(ind.NodeProperties, grid.SelectedObject);

                CidTree.Item(_ggio.ContextMenuStrip.Items, "Properties").PerformClick();
                Assert.Single(dock.Contents);
                Assert.Same(_ggio.NodeProperties, grid.SelectedObject);

                CidTree.Item(_ggio.ContextMenuStrip.Items, "Collapse").PerformClick();
                Assert.False(_ggio.IsExpanded);
                CidTree.Item(_ggio.ContextMenuStrip.Items, "Expand").PerformClick();
                Assert.True(_ggio.IsExpanded);
            }
        }
        #endregion

        #region Delete
        [Fact]
        public void DeletingADOIAnLNOrADataSetRemovesTheNodeAndItsReferences()
        {
            // Both confirmations inside this block are answered Yes, which gives two recorded
            // texts. Deleting the Pos DOI must drop its type from the templates and its FCDA from
            // StatUrg. Deleting GGIO1 must drop its node type, its LN, its LNode and the remaining
            // FCDAs.
            using (MessageBoxes boxes = new MessageBoxes())
            {
                boxes.Answer = DialogResult.Yes;
                CidTree.Item(_ggio.Nodes[1].ContextMenuStrip.Items, "Delete").PerformClick();
                Assert.Single(_ggio.Nodes);
                Assert.DoesNotContain("\"Pos\"", _ied.DataTypeTemplates);
                Assert.DoesNotContain("Pos", _ds.DataSetSCL);

                CidTree.Item(_ggio.ContextMenuStrip.Items, "Delete").PerformClick();
                Assert.False(_ld1.Nodes.Contains(_ggio));
                Assert.DoesNotContain("GGIO_1", _ied.DataTypeTemplates);
                Assert.DoesNotContain("GGIO", _ld1.LDCID);
                Assert.DoesNotContain("GGIO", _ied.SubstationSCL);
                Assert.DoesNotContain("FCDA", _ds.DataSetSCL);
                Assert.Equal(2, boxes.Texts.Count);
            }

            // This delete runs outside a MessageBoxes block. It is expected to ask nothing,
            // because an open box would block the test.
            CidTree.Item(_ds.ContextMenuStrip.Items, "Delete").PerformClick();
            Assert.Empty(_lln0.Nodes);
            ((IEDProperties)_ied.NodeProperties).IEDName = "IED2";
            Assert.Equal("IED1LD0/LLN0$BR$rcbStatUrg", _rcb.rptID);

            // The emptied LLN0 offers StatUrg again; adding it brings back Expand.
            Open(_lln0);
            // After the DataSet is deleted, the emptied LLN0 offers StatUrg under Add DataSet.
            // Once StatUrg is added, the next name offered is StatUrgA.
            ToolStripMenuItem addDataSet = CidTree.Item(_lln0.ContextMenuStrip.Items, "Add DataSet");
            CidTree.Item(addDataSet.DropDownItems, "StatUrg").PerformClick();
            Assert.Equal("StatUrg", _lln0.Nodes[0].Text);
            Assert.Equal("StatUrgA", addDataSet.DropDownItems[0].Text);
            Open(_lln0);
            Assert.True(CidTree.Item(_lln0.ContextMenuStrip.Items, "Expand").Available);
        }

        /// <summary>
        /// The menu is shown and closed as a user opening it would. The test looks up menu items
        /// only after this.
        /// </summary>
        private static void Open(TreeNode node)
        {
            node.ContextMenuStrip.Show(new System.Drawing.Point(0, 0));
            node.ContextMenuStrip.Close();
        }
        #endregion

        #region Report Enabled and report clients
        [Fact]
        public void ReportEnabledTakesFiveClientsTheFifthAsksItsAddressAndClientNamesComeFromTheCID()
        {
            // The client names are replaced by five entries, two of them empty, and restored in
            // finally.
            string[] clients = ClientConverter.allvalues;
            ClientConverter.allvalues = new string[] { "OPC1", "Client2", string.Empty, string.Empty, "Dummy" };
            // The timer answers each Client5CommNodeBox with the current value of address,
            // captured by the delegate. While address is null the box is cancelled.
            Timer answer = new Timer();
            answer.Interval = 50;
            string address = null;
            answer.Tick += delegate { AnswerClient5CommNodeBox(address); };
            try
            {
                // The new Report Enabled node must write RptEnabled with max 5 into the RCB's SCL.
                CidTree.Item(CidTree.Item(_rcb.ContextMenuStrip.Items, "New").DropDownItems, "Report Enabled").PerformClick();
                ReportEnabledTreeNode enabled = (ReportEnabledTreeNode)_rcb.Nodes[0];
                Assert.Contains("<RptEnabled max=\"5\"", _rcb.ReportControlBlockSCL);

                ToolStripMenuItem addClient = CidTree.Item(CidTree.Item(enabled.ContextMenuStrip.Items, "New").DropDownItems, "Report Client");
                answer.Start();
                // Of the five clicks, the first four add clients. The fifth opens the address box,
                // which is cancelled while address is null, so four clients remain.
                for (int i = 0; i < 5; i++)
                {
                    addClient.PerformClick();
                }
                // The fifth client's address cancelled: no fifth client.
                Assert.Equal(4, enabled.Nodes.Count);
                // With an address set, the same click adds the fifth client, named after the fifth
                // entry of allvalues.
                address = "127.0.0.5";
                addClient.PerformClick();
                Assert.Equal(5, enabled.Nodes.Count);
                Assert.Equal(5, ((ReportEnabledProperties)enabled.NodeProperties).Max);
                // Splitting on "<ClientLN" gives one more piece than there are client elements, so
                // five clients give six pieces.
                Assert.Equal(5, _rcb.ReportControlBlockSCL.Split(new string[] { "<ClientLN" }, StringSplitOptions.None).Length - 1);
                Assert.Equal("Dummy", enabled.Nodes[4].Text);
                Assert.True(Client5CommNode.GetInnstance().IsAdded);
                Assert.Equal("127.0.0.5", Client5CommNode.GetInnstance().IPAddr);

                RCBClientTreeNode client = (RCBClientTreeNode)enabled.Nodes[0];
                RCBClientProperties properties = (RCBClientProperties)client.NodeProperties;
                // The IEDName drop-down offers OPC1, Client2 and Dummy in order; the two empty
                // entries are not offered.
                System.ComponentModel.TypeConverter names = System.ComponentModel.TypeDescriptor.GetProperties(properties)["IEDName"].Converter;
                Assert.Equal(new object[] { "OPC1", "Client2", "Dummy" }, new System.Collections.ArrayList(names.GetStandardValues(null)).ToArray());
                properties.IEDName = "Client2";
                Assert.Equal("Client2", client.Text);
                using (MessageBoxes boxes = new MessageBoxes())
                {
                    // A name that is not one of the client IEDs is refused with a message, and the
                    // client keeps Client2.
                    properties.IEDName = "Client9";
                    Assert.Equal(new string[] { "The IED name must be one of the client IEDs of the CID file." }, boxes.Texts);
                }
                Assert.Equal("Client2", properties.IEDName);

                using (MessageBoxes boxes = new MessageBoxes())
                {
                    boxes.Answer = DialogResult.Yes;
                    // Deleting Report Enabled, confirmed with Yes, removes the node together with
                    // its RptEnabled element.
                    CidTree.Item(enabled.ContextMenuStrip.Items, "Delete").PerformClick();
                }
                Assert.Empty(_rcb.Nodes);
                Assert.DoesNotContain("RptEnabled", _rcb.ReportControlBlockSCL);
            }
            finally
            {
                answer.Dispose();
                ClientConverter.allvalues = clients;
                // The Client5CommNode instance is reset, so its IsAdded and IP address do not
                // carry into later tests.
                Client5CommNode.GetInnstance().ResetClient5CommNode();
            }
        }

        /// <summary>
        /// Enters the IP address into an open Client5CommNodeBox and presses OK, or presses Cancel when
        /// the address is null.
        /// </summary>
        private static void AnswerClient5CommNodeBox(string ipAddress)
        {
            // The open forms are copied into a list first, because pressing a button closes the
            // box and changes Application.OpenForms.
            foreach (Form form in new System.Collections.Generic.List<Form>(OpenForms()))
            {
                if (form is Client5CommNodeBox)
                {
                    foreach (Control control in form.Controls)
                    {
                        // Only the first text box of the box receives the address.
                        if (control is TextBox && ipAddress != null)
                        {
                            control.Text = ipAddress;
                            break;
                        }
                    }
                    foreach (Control control in form.Controls)
                    {
                        // With no address the Cancel button is pressed; otherwise OK is pressed.
                        if (control is Button && control.Text == (ipAddress == null ? "Cancel" : "OK"))
                        {
                            ((Button)control).PerformClick();
                        }
                    }
                }
            }
        }

        private static System.Collections.Generic.IEnumerable<Form> OpenForms()
        {
            foreach (Form form in Application.OpenForms)
            {
                yield return form;
            }
        }
        #endregion

        #region IEDProperties
        [Fact]
        public void IEDPropertiesRefuseAnSNTPServerThatIsNoIPAddressAndRenameTheReportIds()
        {
            IEDProperties properties = (IEDProperties)_ied.NodeProperties;
            using (MessageBoxes boxes = new MessageBoxes())
            {
                properties.SNTPServer1 = "192.168.2.10";
                properties.SNTPServer2 = "192.168.2.300";
                Assert.Equal(new string[] { "'192.168.2.300' is not a valid IP address for an SNTP server." }, boxes.Texts);
            }
            Assert.Equal("192.168.2.10", properties.SNTPServer1);
            Assert.Equal(string.Empty, properties.SNTPServer2);

            // Renaming the IED replaces the IED part of the report ID:
            // "IED1LD0/LLN0$BR$rcbStatUrg" becomes "Bay7LD0/LLN0$BR$rcbStatUrg".
            properties.IEDName = "Bay7";
            Assert.Equal("Bay7LD0/LLN0$BR$rcbStatUrg", _rcb.rptID);
        }
        #endregion
    }
}
