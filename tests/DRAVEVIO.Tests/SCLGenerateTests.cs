/*
 * Runs the SCL generator end to end against the templates under the test assembly's folder and
 * checks the output with XPath. UserXml builds the user XML that each test hands by ref to
 * GenerateSCL, either through the factory loaded by name or through a LoadSCLData instance. Every
 * call runs inside a MessageBoxes scope, and some tests assert on the texts that scope collects.
 * Scl supplies the prefixes the queries need, and Validate saves a result and checks it against
 * the schema pool. The last test points a machine registry value at a copied install folder and
 * sets it back in a finally block.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using DRAVEVIO.SCLTool.Core;
using DRAVEVIO.SCLTool.Core.Helper;
using DRAVEVIO.SCLTool.Core.Interfaces;
using DRAVEVIO.SCLTool.SCLGenerate;
using DRAVEVIO.SCLTool.Utilities;
using Microsoft.Win32;
using Xunit;

namespace DRAVEVIO.Tests
{
    /// <summary>
    /// 014 SCL generation with 016's single-line diagram, on the installation folder's templates.
    /// </summary>
    public class SCLGenerateTests
    {
        /// <summary>
        /// The IEC 61850 SCL namespace; generated elements live in it, so every XPath query reaches
        /// them through the "s" prefix.
        /// </summary>
        private const string Ns = "http://www.iec.ch/61850/2003/SCL";

        /// <summary>
        /// A user XML of device Feeder1: two measurements, a circuit breaker and a disconnector, general status signals
        /// (indications beyond the two named ones when more are asked for), one sensor, station, communication, two report
        /// clients and, with sld, a diagram of two lines, both switches and a text.
        /// </summary>
        private static XmlDocument UserXml(int indications, bool sld)
        {
            // Attribute names such as ProtectionCofig and SensonCofiguration are kept exactly as
            // they appear, because the generator reads them under these names.
            StringBuilder xml = new StringBuilder("<Substation>");
            xml.Append("<Measurement devicereference='Feeder1' channel123NET='1' channel2NET='0' channel3NET='0' channel456NET='0' channel5NET='0' channel6NET='0' channel7NET='0' channel8NET='0' netPower='NET1' ProtectionCofig=''/>");
            // SPARegister '1I4007' reappears in the MMXU sAddr split as "1,I,4007", as the first
            // test asserts.
            xml.Append("<MeasurementData DOIName='A.PhsA' InstanceNumber='1' SPARegister='1I4007' SignalDesignation='IL1'/>");
            xml.Append("<MeasurementData DOIName='A.PhsB' InstanceNumber='1' SPARegister='1I4008' SignalDesignation='IL2'/>");
            // Placeholders: {0} primaryswitchtype, {1} fuplaobjecttype, {2} spachannel, {3}
            // designation; the two rows give Q0 on channel 1 and Q1 on channel 2.
            string sw = "<PrimarySwitch devicereference='Feeder1' primaryswitchtype='{0}' fuplaobjecttype='{1}' controllable='Yes' spachannel='{2}' designation='{3}' SynchByPass='False' Interlockopen='10' Interlockclose='11' interlockopeneventnumber='0 1' interlockcloseeventnumber='2 3' secondspachannel=''/>";
            xml.AppendFormat(sw, "1", "Switching object 2-2", "1", "Q0");
            xml.AppendFormat(sw, "0", "Switching object 2-2 H", "2", "Q1");
            // Placeholders: {0} sensor configuration, {1} LN class, {2} instance, {3} spachannel,
            // {4} DOI name, {5} DOI number, {6} object type, {7} designation, {8} unit.
            string gs = "<GeneralStatusControl devicereference='Feeder1' SensonCofiguration='{0}' LNName='{1}' InstanceNumber='{2}' prefix='' spachannel='{3}' doiname='{4}' doinumber='{5}' fuplaobjecttype='{6}' designation='{7}' EventNumber='0 1' doiallocation='Yes' lninst='1' Unit='{8}'/>";
            xml.AppendFormat(gs, "", "GGIO", "1", "20", "Alm", "1", "Binary Read", "Alarm", "");
            for (int i = 1; i <= indications; i++)
            {
                // Indication i takes channel 20 + i, so Ind1 is on channel 21 (hence "SPS,21,..."
                // in the first test); with 80 indications the channels run from 21 to 100.
                xml.AppendFormat(gs, "", "GGIO", "1", (20 + i).ToString(), "Ind", i.ToString(), "Binary Read", "Signal " + i, "");
            }
            // The sensor row becomes SIMG instance 2 with DOI Pres1, the doiname followed by the
            // doinumber.
            xml.AppendFormat(gs, "1", "SIMG", "2", "30", "Pres", "1", "Trafag:1", "Pressure", "kPa");
            xml.Append("<Station devicereference='Feeder1' iedname='IED1' stationname='S1' voltagelevel='E' voltagelevelindex='1' voltage='20' designation='Bay1'/>");
            xml.Append("<Communication devicereference='Feeder1' channel1ip='127.0.0.1' channel1subnet='255.255.255.0' channel1gateway='127.0.0.1' channel2ip='127.0.0.2' channel2subnet='255.255.255.0' channel2gateway='127.0.0.1' ComtradeFormat='1' sntpClientMode='0' sntpServerIp1='127.0.0.3' sntpServerIp2='' sntpServerIp3='' sntpServerIp4='' timezonecorrection='60' duodriver='0' protocoltype='0' DSTCorrection='60' StartWeekDay='0' StartMonthDay='31' StartMonth='3' StartDay='2' StartMinute='0' StartSecond='0' EndWeekDay='0' EndMonthDay='31' EndMonth='10' EndDay='3' EndMinute='0' EndSecond='0'/>");
            xml.Append("<ReportControl devicereference='Feeder1'");
            // All five client slots are written; slots 3 to 5 get empty names, addresses and
            // subnets.
            for (int i = 1; i <= 5; i++)
            {
                string name = i <= 2 ? "HMI" + i : "";
                string ip = i <= 2 ? "127.0.0." + (3 + i) : "";
                xml.AppendFormat(" client{0}='{1}' client{0}IP='{2}' client{0}IPSubnet='{3}' client{0}IPGateway='{2}'", i, name, ip, ip == "" ? "" : "255.255.255.0");
            }
            xml.Append("/>");
            if (sld)
            {
                // A horizontal thick bus at y=20 and a vertical thin line at x=100; the two switch
                // symbols are placed along that thin line.
                xml.Append("<SLD><GraphicEntity Type='ThickLine' X1='20' Y1='20' X2='200' Y2='20'/><GraphicEntity Type='ThinLine' X1='100' Y1='20' X2='100' Y2='200'/>");
                xml.Append("<GraphicEntity Type='Symbol1' SPAChannel='1' X1='92' Y1='60'/><GraphicEntity Type='Symbol2' SPAChannel='2' X1='92' Y1='120'/>");
                xml.Append("<GraphicEntity Type='text' Text='Feeder' X1='120' Y1='100'/></SLD>");
            }
            xml.Append("</Substation>");
            XmlDocument document = new XmlDocument();
            // Attributes are quoted with apostrophes, which XML accepts just like double quotes.
            document.LoadXml(xml.ToString());
            return document;
        }

        /// <summary>
        /// XPath 1.0 cannot match elements in a default namespace without a prefix, so queries use
        /// "s" for SCL and "esld" for the diagram extension.
        /// </summary>
        private static XmlNamespaceManager Scl(XmlDocument document)
        {
            XmlNamespaceManager manager = new XmlNamespaceManager(document.NameTable);
            manager.AddNamespace("s", Ns);
            manager.AddNamespace("esld", "http://www.dravevio.com/61850/2006/SCL_SLD");
            return manager;
        }

        /// <summary>
        /// The validator takes file paths, so the document is first saved under the temp folder
        /// with the given name.
        /// </summary>
        private static bool Validate(XmlDocument scl, string name, out string message)
        {
            string path = Path.Combine(Path.GetTempPath(), name);
            scl.Save(path);
            // The concatenation relies on GetCurrentAssemblyPath returning a path that ends in a
            // separator.
            string pool = new CurrentAssembly().GetCurrentAssemblyPath() + "SCL schema file pool" + Path.DirectorySeparatorChar;
            return new ValidationHelper().Validate(path, pool + "SCL.xsd", pool + "CommonSA.xsd", out message);
        }

        [Fact]
        public void GenerateCidHoldsTheIedTheSubstationAndTheCommunicationAndValidates()
        {
            // The factory is resolved from an assembly name and a type name, so this test covers
            // the same lookup by strings that callers use.
            ISCLFactory factory = new FactorySelector().LoadFactory("DRAVEVIO.SCLTool.SCLGenerate", "DRAVEVIO.SCLTool.SCLGenerate.CIDGenerateFactory");
            XmlDocument user = UserXml(2, false);
            XmlDocument scl;
            // From here on, every generation call is wrapped in a MessageBoxes scope.
            using (new MessageBoxes())
            {
                scl = factory.GetSCLGenerate().GenerateSCL("Feeder1", ref user);
            }
            XmlNamespaceManager s = Scl(scl);
            string ld1 = "/s:SCL/s:IED[@name='IED1']/s:AccessPoint/s:Server/s:LDevice[@inst='LD1']";

            // The LD0 logical device takes the device reference, Feeder1, as its desc.
            Assert.NotNull(scl.SelectSingleNode("/s:SCL/s:IED/s:AccessPoint/s:Server/s:LDevice[@inst='LD0' and @desc='Feeder1']/s:LN0", s));
            // Q0, with primaryswitchtype '1' on channel 1, becomes a CB-prefixed XCBR whose Pos
            // address starts "DPC,IND_ONLY,1,I,1".
            Assert.Equal("DPC,IND_ONLY,1,I,1,False,0,0,1,0", scl.SelectSingleNode(ld1 + "/s:LN[@prefix='CB' and @lnClass='XCBR' and @inst='1']/s:DOI[@name='Pos']/s:DAI", s).Attributes["sAddr"].Value);
            Assert.StartsWith("WYE,WYE_simple_I,1,I,4007,1,I,4008,0,I,0", scl.SelectSingleNode(ld1 + "/s:LN[@prefix='UI' and @lnClass='MMXU']/s:DOI[@name='A']/s:DAI", s).Attributes["sAddr"].Value);
            Assert.Equal("SPS,21,I,1,0,1", scl.SelectSingleNode(ld1 + "/s:LN[@lnClass='GGIO']/s:DOI[@name='Ind1']/s:DAI", s).Attributes["sAddr"].Value);
            Assert.Equal("MV,MV_simple,1,I,11,39,3,2,-9999999999,9999999999", scl.SelectSingleNode(ld1 + "/s:LN[@lnClass='SIMG' and @inst='2']/s:DOI[@name='Pres1']/s:DAI", s).Attributes["sAddr"].Value);
            // The GGIO node type for Feeder1 instance 1 must declare Ind2 as SPS, taken from the
            // second indication row.
            Assert.NotNull(scl.SelectSingleNode("/s:SCL/s:DataTypeTemplates/s:LNodeType[@id='ABBREF542plus_GGIO_Feeder1_1']/s:DO[@name='Ind2' and @type='SPS']", s));

            string ln0 = "/s:SCL/s:IED/s:AccessPoint/s:Server/s:LDevice[@inst='LD0']/s:LN0";
            Assert.NotNull(scl.SelectSingleNode(ln0 + "/s:DataSet[@name='StatUrg']/s:FCDA[@lnClass='XCBR' and @doName='Pos' and @fc='ST']", s));
            // Each DataSet in LN0 must be matched by exactly one ReportControl.
            Assert.Equal(scl.SelectNodes(ln0 + "/s:DataSet", s).Count, scl.SelectNodes(ln0 + "/s:ReportControl", s).Count);
            // rptID is the IED name followed by "LD0/LLN0$BR$brcb" and the dataset name; client
            // 2's name, HMI2, appears as a ClientLN.
            Assert.NotNull(scl.SelectSingleNode(ln0 + "/s:ReportControl[@datSet='StatUrg' and @rptID='IED1LD0/LLN0$BR$brcbStatUrg']/s:RptEnabled/s:ClientLN[@iedName='HMI2']", s));

            // The VoltageLevel name joins voltagelevel 'E' and voltagelevelindex '1' into "E1";
            // the bay takes the Station designation.
            string bay = "/s:SCL/s:Substation[@name='S1']/s:VoltageLevel[@name='E1']/s:Bay[@name='Bay1']";
            // primaryswitchtype '1' gives a CBR with an XCBR node, and '0' on the next query gives
            // a DIS with XSWI.
            Assert.NotNull(scl.SelectSingleNode(bay + "/s:ConductingEquipment[@name='Q0' and @type='CBR']/s:LNode[@lnClass='XCBR' and @iedName='IED1']", s));
            Assert.NotNull(scl.SelectSingleNode(bay + "/s:ConductingEquipment[@name='Q1' and @type='DIS']/s:LNode[@lnClass='XSWI']", s));
            string uplink = "/s:SCL/s:Communication/s:SubNetwork[@name='UPLINK']";
            // channel1ip becomes the IED's primary address, and channel2ip becomes an IP_Secondary
            // Private element.
            Assert.Equal("127.0.0.1", scl.SelectSingleNode(uplink + "/s:ConnectedAP[@iedName='IED1']/s:Address/s:P[@type='IP']", s).InnerText);
            Assert.Equal("127.0.0.2", scl.SelectSingleNode(uplink + "/s:ConnectedAP[@iedName='IED1']/s:Private[@type='IP_Secondary']", s).InnerText);
            Assert.Equal("127.0.0.5", scl.SelectSingleNode(uplink + "/s:ConnectedAP[@iedName='HMI2']/s:Address/s:P[@type='IP']", s).InnerText);
            // Empty client slots must not produce a ConnectedAP under a placeholder name.
            Assert.Null(scl.SelectSingleNode(uplink + "/s:ConnectedAP[@iedName='Client']", s));

            string message;
            Assert.True(Validate(scl, "dravevio-generated.cid", out message), message);
            XmlNode type = scl.SelectSingleNode("/s:SCL/s:DataTypeTemplates/s:LNodeType[@id='ABBREF542plus_GGIO_Feeder1_1']", s);
            // Removing a referenced node type breaks a schema key reference, so the second
            // validation must fail and name LNodeTypeKey.
            type.ParentNode.RemoveChild(type);
            Assert.False(Validate(scl, "dravevio-broken.cid", out message));
            Assert.Contains("LNodeTypeKey", message);
        }

        [Fact]
        public void TheDiagramGivesPositionsTerminalsAndNodesAndWithoutEntitiesItsPrivateGoes()
        {
            LoadSCLData generator = new LoadSCLData();
            // true selects the mode that uses the user XML's names; the template-mode test sets
            // false and gets TEMPLATE names.
            generator.SCLGenerateType = true;
            XmlDocument user = UserXml(2, true);
            XmlDocument scl;
            using (new MessageBoxes())
            {
                scl = generator.GenerateSCL("Feeder1", ref user);
            }
            XmlNamespaceManager s = Scl(scl);
            string bay = "/s:SCL/s:Substation/s:VoltageLevel/s:Bay";

            Assert.Equal("IEC", scl.SelectSingleNode("/s:SCL/s:Private[@type='DRAVEVIO SLD']/esld:SLD/@symbolsLibrary", s).Value);
            XmlElement breaker = (XmlElement)scl.SelectSingleNode(bay + "/s:ConductingEquipment[@name='Q0']", s);
            // Diagram placement is written as attributes in the esld namespace on the SCL element
            // itself.
            Assert.Equal("north", breaker.GetAttribute("dir", "http://www.dravevio.com/61850/2006/SCL_SLD"));
            Assert.NotEqual("", breaker.GetAttribute("x", "http://www.dravevio.com/61850/2006/SCL_SLD"));
            // Q0 and Q1 sit on the same thin line, so Q0's terminal node must exist as a
            // ConnectivityNode and Q1 must connect to it too.
            string node = ((XmlElement)breaker.SelectSingleNode("s:Terminal", s)).GetAttribute("connectivityNode");
            Assert.NotNull(scl.SelectSingleNode(bay + "/s:ConnectivityNode[@pathName='" + node + "']", s));
            Assert.NotNull(scl.SelectSingleNode(bay + "/s:ConductingEquipment[@name='Q1']/s:Terminal[@connectivityNode='" + node + "']", s));
            // The text entity turns into an annotation inside the bay's Private.
            Assert.NotNull(scl.SelectSingleNode(bay + "/s:Private/esld:Bay/esld:Annotation[@text='Feeder']", s));
            string message;
            Assert.True(Validate(scl, "dravevio-sld.cid", out message), message);

            // The same generator is reused with no SLD; no diagram Private or esld declaration may
            // carry over from the first run.
            user = UserXml(2, false);
            using (new MessageBoxes())
            {
                scl = generator.GenerateSCL("Feeder1", ref user);
            }
            Assert.Null(scl.SelectSingleNode("/s:SCL/s:Private", Scl(scl)));
            Assert.DoesNotContain("xmlns:esld", scl.OuterXml);
        }

        [Fact]
        public void FeedersOffOneBusShareItsNodeAndATransformerInABayWithoutEquipmentStays()
        {
            LoadSCLData generator = new LoadSCLData();
            generator.SCLGenerateType = true;
            XmlDocument user = UserXml(2, false);
            XmlDocumentFragment sld = user.CreateDocumentFragment();
            // Q0's feeder is a thin line at x=60 and Q1's a thin line at x=140 with a dog-leg to
            // x=180; both start on the thick bus at y=20.
            string feeders = "<SLD><GraphicEntity Type='ThinLine' X1='60' Y1='20' X2='60' Y2='100'/><GraphicEntity Type='ThinLine' X1='180' Y1='100' X2='180' Y2='160'/>"
                + "<GraphicEntity Type='ThinLine' X1='140' Y1='100' X2='180' Y2='100'/><GraphicEntity Type='ThinLine' X1='140' Y1='20' X2='140' Y2='100'/>"
                + "<GraphicEntity Type='ThickLine' X1='20' Y1='20' X2='200' Y2='20'/><GraphicEntity Type='Symbol1' SPAChannel='1' X1='52' Y1='50'/><GraphicEntity Type='Symbol2' SPAChannel='2' X1='132' Y1='50'/></SLD>";
            sld.InnerXml = feeders;
            user.DocumentElement.AppendChild(sld);
            XmlDocument scl;
            using (new MessageBoxes())
            {
                scl = generator.GenerateSCL("Feeder1", ref user);
            }
            XmlNamespaceManager s = Scl(scl);
            string bay = "/s:SCL/s:Substation/s:VoltageLevel/s:Bay";
            XmlElement terminal = (XmlElement)scl.SelectSingleNode(bay + "/s:ConductingEquipment[@name='Q0']/s:Terminal", s);
            Assert.NotNull(terminal);
            // Although the switches hang off separate thin lines, both terminals join the bus's
            // node.
            Assert.NotNull(scl.SelectSingleNode(bay + "/s:ConductingEquipment[@name='Q1']/s:Terminal[@connectivityNode='" + terminal.GetAttribute("connectivityNode") + "']", s));

            // The bus drawn as two pieces, the second starting where the first ends: Q0 and Q1 join the same node as before.
            user = UserXml(2, false);
            sld = user.CreateDocumentFragment();
            // Splitting the bus at x=100 touches neither feeder line; the node pathName kept from
            // the first run must still match both switches.
            sld.InnerXml = feeders.Replace("X2='200' Y2='20'", "X2='100' Y2='20'/><GraphicEntity Type='ThickLine' X1='100' Y1='20' X2='200' Y2='20'");
            user.DocumentElement.AppendChild(sld);
            using (new MessageBoxes())
            {
                scl = generator.GenerateSCL("Feeder1", ref user);
            }
            s = Scl(scl);
            Assert.NotNull(scl.SelectSingleNode(bay + "/s:ConductingEquipment[@name='Q0']/s:Terminal[@connectivityNode='" + terminal.GetAttribute("connectivityNode") + "']", s));
            Assert.NotNull(scl.SelectSingleNode(bay + "/s:ConductingEquipment[@name='Q1']/s:Terminal[@connectivityNode='" + terminal.GetAttribute("connectivityNode") + "']", s));

            user = UserXml(2, false);
            foreach (XmlNode primarySwitch in user.SelectNodes("/Substation/PrimarySwitch"))
            {
                user.DocumentElement.RemoveChild(primarySwitch);
            }
            sld = user.CreateDocumentFragment();
            // With every PrimarySwitch row removed, the single Symbol5 entity on channel 9 has no
            // switch row behind it.
            sld.InnerXml = "<SLD><GraphicEntity Type='Symbol5' SPAChannel='9' X1='90' Y1='60'/></SLD>";
            user.DocumentElement.AppendChild(sld);
            using (MessageBoxes boxes = new MessageBoxes())
            {
                scl = generator.GenerateSCL("Feeder1", ref user);
                // That case must raise no message and must still yield a PowerTransformer with a
                // winding.
                Assert.Empty(boxes.Texts);
            }
            Assert.NotNull(scl.SelectSingleNode(bay + "/s:PowerTransformer/s:TransformerWinding", Scl(scl)));
        }

        [Fact]
        public void AGeneralSensorsRowsAndTheFirstNetsMeteringBesideASecondNetAreGenerated()
        {
            XmlDocument user = UserXml(2, false);
            XmlDocumentFragment rows = user.CreateDocumentFragment();
            // Rows with a general object type and instance 4; the test expects them under GGIO
            // instance 4, named doiname plus doinumber, for example EEHealth1.
            string gs = "<GeneralStatusControl devicereference='Feeder1' SensonCofiguration='3' LNName='SIMG' InstanceNumber='4' prefix='' spachannel='{0}' doiname='{1}' doinumber='1' fuplaobjecttype='General:1' designation='{1} 1' EventNumber='0 1' doiallocation='Yes' lninst='1' Unit=''/>";
            rows.InnerXml = string.Format(gs, "40", "EEHealth") + string.Format(gs, "41", "Ind");
            user.DocumentElement.AppendChild(rows);
            // Setting channel456NET to '2' puts a second net beside net 1; the test then expects
            // an MSTA node.
            user.SelectSingleNode("/Substation/Measurement/@channel456NET").Value = "2";
            XmlDocument scl;
            using (new MessageBoxes())
            {
                scl = new LoadSCLData().GenerateSCL("Feeder1", ref user);
            }
            XmlNamespaceManager s = Scl(scl);
            string ld1 = "/s:SCL/s:IED/s:AccessPoint/s:Server/s:LDevice[@inst='LD1']";

            Assert.NotNull(scl.SelectSingleNode(ld1 + "/s:LN[@lnClass='GGIO' and @inst='4']/s:DOI[@name='EEHealth1']", s));
            Assert.NotNull(scl.SelectSingleNode(ld1 + "/s:LN[@lnClass='GGIO' and @inst='4']/s:DOI[@name='Ind1']", s));
            Assert.NotNull(scl.SelectSingleNode(ld1 + "/s:LN[@lnClass='MSTA']", s));
            string message;
            Assert.True(Validate(scl, "dravevio-general.cid", out message), message);
        }

        [Fact]
        public void TemplateModeGivesTheTemplateNamesAlsoOnASecondRun()
        {
            LoadSCLData generator = new LoadSCLData();
            XmlDocument user = UserXml(2, false);
            using (new MessageBoxes())
            {
                // The first run leaves the generator in its default mode; the second run in
                // template mode must not reuse the names from the first.
                generator.GenerateSCL("Feeder1", ref user);
                user = UserXml(2, false);
                generator.SCLGenerateType = false;
                XmlDocument scl = generator.GenerateSCL("Feeder1", ref user);
                XmlNamespaceManager s = Scl(scl);

                Assert.NotNull(scl.SelectSingleNode("/s:SCL/s:IED[@name='TEMPLATE']", s));
                Assert.NotNull(scl.SelectSingleNode("/s:SCL/s:Substation[@name='TEMPLATE']/s:VoltageLevel[@name='E' and s:Voltage='111']/s:Bay[@name='Bay']", s));
                Assert.Equal(0, scl.SelectNodes("//s:LNode[@iedName!='TEMPLATE']", s).Count);
                Assert.Equal("TEMPLATE", ((XmlElement)scl.SelectSingleNode("//s:SubNetwork[@name='UPLINK']/s:ConnectedAP", s)).GetAttribute("iedName"));
                Assert.Equal(1, scl.SelectNodes("//s:SubNetwork[@name='UPLINK']/s:ConnectedAP", s).Count);
                // In template mode the rptID has no IED-name prefix, unlike "IED1LD0/..." in the
                // first test.
                Assert.Equal("LD0/LLN0$BR$brcbStatUrg", ((XmlElement)scl.SelectSingleNode("//s:ReportControl[@datSet='StatUrg']", s)).GetAttribute("rptID"));
            }
        }

        [Fact]
        public void EntriesBeyondADataSetSpillIntoTheNextStatUrgAndTheRestIsListed()
        {
            string excess = new CurrentAssembly().GetCurrentAssemblyPath() + "ApplicationFolders/Missing Dataset FCDA Entries/ExcessDSentriesStatUrg.xml";
            // The file is deleted first, so the later Load can only read a list written by this
            // run.
            File.Delete(excess);
            // 80 indications give more status entries than the StatUrg datasets can hold.
            XmlDocument user = UserXml(80, false);
            XmlDocument scl;
            using (MessageBoxes boxes = new MessageBoxes())
            {
                scl = new FactorySelector().LoadFactory("DRAVEVIO.SCLTool.SCLGenerate", "DRAVEVIO.SCLTool.SCLGenerate.CIDGenerateFactory").GetSCLGenerate().GenerateSCL("Feeder1", ref user);
                Assert.Contains(boxes.Texts, delegate(string text) { return text.Contains("ExcessDSentriesStatUrg.xml"); });
            }
            XmlNamespaceManager s = Scl(scl);
            string ln0 = "/s:SCL/s:IED/s:AccessPoint/s:Server/s:LDevice[@inst='LD0']/s:LN0";
            foreach (string name in SCLToolConstants.StatUrgDataSets)
            {
                XmlNodeList fcdas = scl.SelectNodes(ln0 + "/s:DataSet[@name='" + name + "']/s:FCDA", s);
                // Each StatUrg dataset must hold between 1 and MaxAttribute entries and have its
                // own report control.
                Assert.InRange(fcdas.Count, 1, SCLToolConstants.MaxAttribute);
                Assert.NotNull(scl.SelectSingleNode(ln0 + "/s:ReportControl[@datSet='" + name + "']", s));
            }
            Assert.Null(scl.SelectSingleNode("//s:FCDA/@dotype", s));

            XmlDocument listed = new XmlDocument();
            listed.Load(excess);
            File.Delete(excess);
            XmlNodeList rest = listed.SelectNodes("/SCL/DataSet[@name='DatasetResidual']/FCDA");
            Assert.NotEmpty(rest);
            // The last listed residual entry must appear in no dataset of LN0.
            Assert.Null(scl.SelectSingleNode(ln0 + "/s:DataSet/s:FCDA[@doName='" + ((XmlElement)rest[rest.Count - 1]).GetAttribute("doName") + "']", s));
            string message;
            Assert.True(Validate(scl, "dravevio-spill.cid", out message), message);

            user = UserXml(2, false);
            using (MessageBoxes boxes = new MessageBoxes())
            {
                // With only two indications, the expected message still names StatUrgA, and only
                // StatUrgA is created.
                scl = new LoadSCLData().GenerateSCL("Feeder1", ref user);
                Assert.Contains(boxes.Texts, delegate(string text) { return text.Contains("StatUrgA"); });
            }
            s = Scl(scl);
            Assert.NotNull(scl.SelectSingleNode(ln0 + "/s:DataSet[@name='StatUrgA']", s));
            Assert.Null(scl.SelectSingleNode(ln0 + "/s:DataSet[@name='StatUrgB']", s));
        }

        [Fact]
        public void AMissingTemplateGivesTheGeneratorsMessage()
        {
            string install = new CurrentAssembly().GetCurrentAssemblyPath();
            string copy = Path.Combine(Path.GetTempPath(), "dravevio-install-copy") + Path.DirectorySeparatorChar;
            string pool = copy + "ApplicationFolders" + Path.DirectorySeparatorChar + "61850 XML File Pool" + Path.DirectorySeparatorChar;
            // The generator's template pool is copied into a temp install folder, and
            // Measurement.xml is then removed from the copy.
            Directory.CreateDirectory(pool);
            foreach (string file in Directory.GetFiles(install + "ApplicationFolders/61850 XML File Pool"))
            {
                File.Copy(file, pool + Path.GetFileName(file), true);
            }
            File.Delete(pool + "Measurement.xml");
            // Writing under LocalMachine needs write access to that hive; the generator finds its
            // install folder through SCLToolPath.
            RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\DRAVEVIO\Products\SA Connectivity Packages\REF542Plus\1.1");
            key.SetValue("SCLToolPath", copy);
            try
            {
                XmlDocument user = UserXml(2, false);
                // The missing template must surface as a FileNotFoundException whose message names
                // Measurement.xml.
                FileNotFoundException error = Assert.Throws<FileNotFoundException>(delegate { new LoadSCLData().GenerateSCL("Feeder1", ref user); });
                Assert.StartsWith("The template file is missing:", error.Message);
                Assert.EndsWith("Measurement.xml", error.Message);
            }
            finally
            {
                // Runs even when the assertions fail, so later tests read templates from the real
                // install folder again.
                key.SetValue("SCLToolPath", install);
                key.Close();
            }
        }
    }
}
