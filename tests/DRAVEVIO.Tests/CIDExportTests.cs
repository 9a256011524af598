using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DRAVEVIO.SCLTool.CIDExport;
using DRAVEVIO.SCLTool.TreeNodes;
using DRAVEVIO.SCLTool.Utilities;
using Xunit;

namespace DRAVEVIO.Tests
{
    /// <summary>
    /// 007 CIDExport: the edited tree of a CID imported by 011 written back as a CID file through the window's
    /// Write button and its save dialog.
    /// </summary>
    public class CIDExportTests : IDisposable
    {
        /// <summary>
        /// The sample CID with a name plate in LD0's LLN0, a second report control block without report id and clients,
        /// and a circuit breaker with its connectivity node in the bay.
        /// </summary>
        private static readonly string Cid = CidTree.Cid()
            .Replace("<LDevice inst='LD0'><LN0 lnClass='LLN0' inst='' lnType='LLN0_1'>", "<LDevice inst='LD0'><LN0 lnClass='LLN0' inst='' lnType='LLN0_1'>"
                + "<DOI name='NamPlt'><DAI name='vendor' sAddr='LPL,FALSE,DRAVEVIO,FALSE,1.0,FALSE,Bay'><Val>DRAVEVIO</Val></DAI><DAI name='configRev'><Val>4</Val></DAI></DOI>")
            .Replace("</RptEnabled></ReportControl>", "</RptEnabled></ReportControl>"
                + "<ReportControl name='urcbStatUrg' datSet='StatUrg' confRev='1' buffered='false'><TrgOps dchg='true' /><OptFields seqNum='true' /></ReportControl>")
            .Replace("</Bay>", "<ConductingEquipment name='QA1' desc='CB: 1' type='CBR'><Terminal connectivityNode='S1/V1/B1/L1' substationName='S1' voltageLevelName='V1' bayName='B1' cNodeName='L1' />"
                + "</ConductingEquipment><ConnectivityNode name='L1' pathName='S1/V1/B1/L1' /></Bay>")
            .Replace("<LNodeType id='LLN0_1' lnClass='LLN0'>", "<LNodeType id='LLN0_1' lnClass='LLN0'><DO name='NamPlt' type='LPL_1' />")
            .Replace("<DAType ", "<DOType id='LPL_1' cdc='LPL'>" + CidTree.Da("vendor", "VisString255", "DC") + CidTree.Da("configRev", "VisString255", "DC") + "</DOType><DAType ");

        private readonly string _file = Path.Combine(Path.GetTempPath(), "dravevio-export-" + Guid.NewGuid().ToString("N") + ".cid");
        private readonly IEDTreeNode _ied;
        private CIDExport _export;

        /// <summary>
        /// The tree of the CID above, imported as the SCL tool's import does, which keeps a copy of the file for the export.
        /// </summary>
        public CIDExportTests()
        {
            LHClass.cul = new System.Globalization.CultureInfo("en-US");
            SCLToolConstants.EventNumberMessage = string.Empty;
            CIDExport.callFromPCM = false;
            Copy("CIDExport", Cid);
            _ied = CidTree.Import(Cid);
        }

        /// <summary>
        /// Keeps (or with null removes) the copy of the imported file in this folder of the local application data.
        /// </summary>
        private static void Copy(string folder, string cid)
        {
            string copy = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "REF542plus/3.0/" + folder);
            Directory.CreateDirectory(copy);
            File.Delete(Path.Combine(copy, "compareCID.xml"));
            if (cid != null)
            {
                File.WriteAllText(Path.Combine(copy, "compareCID.xml"), cid);
            }
        }

        public void Dispose()
        {
            File.Delete(_file);
        }

        /// <summary>
        /// Opens the export window for the IED node, presses Write and saves as the test's file.
        /// </summary>
        private void Write(MessageBoxes boxes)
        {
            _export = new CIDExport();
            _export.ExportIEDTreeNode = _ied;
            _export.Show();
            boxes.FileName = _file;
            foreach (Control control in _export.Controls)
            {
                if (control.Text == "Write")
                {
                    ((Button)control).PerformClick();
                }
            }
        }

        [Fact]
        public void WriteSavesTheEditedTreeAsAValidCid()
        {
            LNTreeNode lln0 = CidTree.Child<LNTreeNode>(_ied.Nodes[0], "LLN0");
            CidTree.Child<DOITreeNode>(CidTree.Child<LNTreeNode>(_ied.Nodes[1], "GGIO1"), "Ind1").sAddr = "SPS,14,I,9,0,1";
            RCBTreeNode rcb = CidTree.Child<RCBTreeNode>(lln0, "rcbStatUrg");
            ((RCBProperties)rcb.NodeProperties).IntegrityPeriod = "2000";
            ((IEDProperties)_ied.NodeProperties).Bay_Designation = "B2";
            ((IEDProperties)_ied.NodeProperties).TimeZoneCorrection = "120";
            RCBClientProperties second = (RCBClientProperties)((CommonTreeNode)rcb.Nodes[0].Nodes[1]).NodeProperties;
            second.IsImport = true;
            second.IEDName = ClientConverter.allvalues[4];

            using (MessageBoxes boxes = new MessageBoxes())
            {
                Write(boxes);
                Assert.Empty(boxes.Texts);
            }

            Assert.True(_export.HasExported);
            Assert.Equal(_file, _export.ExportedSCLFilename);
            XmlDocument doc = new XmlDocument();
            doc.Load(_file);
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("s", CidTree.Ns);
            XmlElement ied = (XmlElement)doc.SelectSingleNode("/s:SCL/s:IED[@name='IED1']", ns);
            Assert.Equal("SPS,14,I,9,0,1", Value(ied, "s:AccessPoint/s:Server/s:LDevice[@inst='LD1']/s:LN[@lnClass='GGIO']/s:DOI[@name='Ind1']/s:DAI/@sAddr", ns));
            Assert.Equal("5", Value(ied, ".//s:LN0/s:DOI[@name='NamPlt']/s:DAI[@name='configRev']/s:Val", ns));
            Assert.Equal("Ind1", Value(ied, ".//s:LN0/s:DataSet[@name='StatUrg']/s:FCDA/@doName", ns));
            XmlElement rcbElement = (XmlElement)ied.SelectSingleNode(".//s:LN0/s:ReportControl", ns);
            Assert.Equal("IED1LD0/LLN0$BR$rcbStatUrg", rcbElement.GetAttribute("rptID"));
            Assert.Equal("2000", rcbElement.GetAttribute("intgPd"));
            Assert.Equal("OPC1", Value(rcbElement, "s:RptEnabled/s:ClientLN/@iedName", ns));
            Assert.EndsWith("urcbStatUrg", Value(ied, ".//s:ReportControl[@name='urcbStatUrg']/@rptID", ns));
            Assert.Equal("Dummy", Value(rcbElement, "s:RptEnabled/s:ClientLN[2]/@iedName", ns));
            Assert.Equal(Client5CommNode.GetInnstance().IPAddr, Value(doc, "//s:ConnectedAP[@iedName='Dummy']/s:Address/s:P[@type='IP']", ns));
            Assert.Equal("120", Value(doc, "//s:ConnectedAP[@iedName='IED1']/s:Private[@type='TimeZoneCorrection']", ns));
            Assert.Equal("B2", Value(doc, "//s:Bay/@name", ns));
            Assert.Equal("S1/V1/B2/L1", Value(doc, "//s:ConnectivityNode/@pathName", ns));
        }

        private static string Value(XmlNode node, string xpath, XmlNamespaceManager ns)
        {
            return node.SelectSingleNode(xpath, ns).InnerText;
        }

        [Fact]
        public void AnEmptyDataSetOrAnInvalidFileIsRefused()
        {
            LNTreeNode lln0 = CidTree.Child<LNTreeNode>(_ied.Nodes[0], "LLN0");
            DSTreeNode ds = CidTree.Child<DSTreeNode>(lln0, "StatUrg");
            string entries = ds.DataSetSCL;
            ds.DataSetSCL = "<DataSet xmlns='" + CidTree.Ns + "' name='StatUrg' />";
            using (MessageBoxes boxes = new MessageBoxes())
            {
                Write(boxes);
                Assert.Contains("StatUrg", Assert.Single(boxes.Texts));
            }
            Assert.False(File.Exists(_file));

            ds.DataSetSCL = entries;
            RCBClientTreeNode client = (RCBClientTreeNode)CidTree.Child<RCBTreeNode>(lln0, "rcbStatUrg").Nodes[0].Nodes[0];
            ((RCBClientProperties)client.NodeProperties).LDInstanceName = string.Empty;
            using (MessageBoxes boxes = new MessageBoxes())
            {
                Write(boxes);
                Assert.Contains("Validation failed", Assert.Single(boxes.Texts));
            }
            Assert.False(File.Exists(_file));
            Assert.False(_export.HasExported);
        }

        [Fact]
        public void CalledFromPcmTheExportReadsThePcmWizardsCopy()
        {
            Copy("CIDExport", null);
            Copy("PCMCIDExport", Cid);
            CIDExport.callFromPCM = true;
            using (MessageBoxes boxes = new MessageBoxes())
            {
                Write(boxes);
                Assert.Empty(boxes.Texts);
            }
            Assert.True(_export.HasExported);
            Assert.False(CIDExport.callFromPCM);
        }
    }
}
