/*
 * Builds the Substation and Communication sections of the shared SCLXMLDOC for one device. It
 * loads a template file into TempXmlDoc, copies its Substation and Communication parts into
 * SCLXMLDOC, and then overwrites values with attributes read from UserXmlDoc elements whose
 * devicereference matches. The flag _bSCLGenerateType picks the mode: when true, names, addresses,
 * SNTP, daylight-saving and client settings come from the user data; when false, fixed "TEMPLATE"
 * placeholders are written and most of those settings are skipped. Next it fills a Bay under
 * VoltageLevel with LNode references. These are taken from the LD1 logical device already present
 * in SCLXMLDOC, so the IED section must be built before this method runs. Last, each PrimarySwitch
 * entry becomes one ConductingEquipment element.
 */
using System;
using System.Xml;
using DRAVEVIO.SCLTool.Core.Helper;
using DRAVEVIO.SCLTool.Core.Interfaces;
using System.Resources;
using System.Windows.Forms;
using DRAVEVIO.SCLTool.Utilities;
using DRAVEVIO.SCLTool.SLDGenerate;

namespace DRAVEVIO.SCLTool.SCLGenerate
{
    public partial class LoadSCLData : ISCLGenerate
    {
        /// <summary>
        /// Works only through shared fields: it replaces TempXmlDoc, reads UserXmlDoc, and modifies
        /// SCLXMLDOC in place. deviceReference is placed directly inside XPath predicates, so it
        /// selects the Communication, Station, ReportControl and PrimarySwitch entries of one
        /// device. Exceptions raised before the try block reach the caller unchanged. Those raised
        /// inside it are reported through a resource message.
        /// </summary>
        private void SubStationCommuncation(string deviceReference)
        {
            // The folder path is joined by plain string concatenation, so FolderPathString must
            // already end with a backslash for this file path to resolve. The loaded document
            // replaces whatever TempXmlDoc held before, and every later copy into SCLXMLDOC reads
            // from it.
            TempXmlDoc = LoadDocument(FolderPathString + "ApplicationFolders\\61850 XML File Pool\\Substation and Communication.xml");

            //Remove Client Node Here
            XmlElement root = TempXmlDoc.DocumentElement;
            // SelectSingleNode returns only the first SubNetwork, so the Client entry is removed
            // from that SubNetwork alone. It is removed from the template copy before anything is
            // copied into SCLXMLDOC.
            XmlNode node1 = root.SelectSingleNode("/SCL/Communication/SubNetwork");
            // The template is expected to contain a ConnectedAP whose iedName is exactly 'Client'.
            // Numbered entries such as Client1 are not matched by this predicate and stay in place
            // for the report-client settings below.
            node1.RemoveChild(node1.SelectSingleNode("ConnectedAP[@iedName='Client']"));

            // Template mode only: this trims the ConnectedAP list so that only entries for the
            // REF542Plus IED remain in the copied Communication section.
            if (!_bSCLGenerateType)
            {
                // Navigates by position rather than by XPath. ChildNodes counts every node kind,
                // including the XML declaration, comments and any preserved whitespace, so this
                // works only while the template file keeps its exact layout of top-level and
                // nested nodes.
                XmlNode node2 = TempXmlDoc.ChildNodes[2].ChildNodes[1].ChildNodes[0];
                // Walks backwards so that removing a child does not shift the indexes still to be
                // visited. For example, with children at 0, 1 and 2, removing index 2 and then
                // index 1 leaves index 0 valid.
                for (int i = node2.ChildNodes.Count - 1; i >= 0; i--)
                {
                    XmlNode node = node2.ChildNodes[i];
                    // Non-element children such as text or comments have null Attributes and are
                    // kept. Every element child must carry an iedName attribute, because its Value
                    // is read directly.
                    if (node.Attributes != null && node.Attributes["iedName"].Value != "REF542Plus")
                    {
                        node2.RemoveChild(node);
                    }
                }
            }

            XmlNodeList nodeList1 = XmlHelper.GetDocumentNodes(ref TempXmlDoc, "/SCL");
            // Selects the device's Communication entry in the user document. Only nodeList2[0] is
            // used afterwards, for channel, COMTRADE, SNTP and daylight-saving values, so at least
            // one match must exist. Otherwise the first indexing inside the try block fails and is
            // reported through the resource message.
            XmlNodeList nodeList2 = XmlHelper.GetDocumentNodes(ref UserXmlDoc, "/Substation/Communication[@devicereference='" + deviceReference + "']");

            // Passes SCLXMLDOC and the template with the same Substation path on both sides. This
            // call still sits outside the try block, so a failure here is not wrapped with the
            // device reference.
            XmlHelper.ReplaceNode(ref SCLXMLDOC, ref TempXmlDoc, "/SCL/Substation", "/SCL/Substation");
            try
            {
                // Reads the Substation element from the template, not from SCLXMLDOC, so the
                // attributes copied below are the template's originals.
                XmlNode nSoureNode = TempXmlDoc.DocumentElement.SelectSingleNode("/SCL/Substation");
                // Copies each template attribute onto SCLXMLDOC's Substation, one call per
                // attribute, passing a two-element name/value array. With no attributes on the
                // template element, the loop does nothing.
                for (int iAttriCount = 0; iAttriCount < nSoureNode.Attributes.Count; iAttriCount++)
                {
                    XmlAttribute oSoureAttri = nSoureNode.Attributes[iAttriCount];
                    // LocalName is used, so any namespace prefix on the template attribute is not
                    // carried over into the name given to CreateAttribute.
                    XmlHelper.CreateAttribute(ref SCLXMLDOC, "/SCL/Substation", new object[] { oSoureAttri.LocalName, oSoureAttri.Value.ToString() });
                }
                // Same step as for Substation, now for the Communication subtree. The template was
                // already trimmed above, so only the ConnectedAP entries that survived trimming
                // come across.
                XmlHelper.ReplaceNode(ref SCLXMLDOC, ref TempXmlDoc, "/SCL/Communication", "/SCL/Communication");

                // Station entry for this device. It supplies the IED name, station name, voltage
                // level data and, later, the Bay designation.
                nodeList1 = XmlHelper.GetDocumentNodes(ref UserXmlDoc, "/Substation/Station[@devicereference='" + deviceReference + "']");
                // Keeps a second reference to the Station list because nodeList1 is reassigned
                // several times below. The Bay creation step still needs stationNodeList[0].
                XmlNodeList stationNodeList = nodeList1;
                // Stays empty unless generate mode finds a non-empty iedname, or becomes
                // "TEMPLATE" in template mode. It is later written into every LNode and into the
                // SNTP and daylight-saving XPaths.
                string iedNameAttrValue = string.Empty;
                nSoureNode = TempXmlDoc.DocumentElement.SelectSingleNode("/SCL/Communication");
                // Repeats the attribute copy for the Communication element so that its root
                // attributes in SCLXMLDOC match the template.
                for (int iAttriCount = 0; iAttriCount < nSoureNode.Attributes.Count; iAttriCount++)
                {
                    XmlAttribute oSoureAttri = nSoureNode.Attributes[iAttriCount];
                    XmlHelper.CreateAttribute(ref SCLXMLDOC, "/SCL/Communication", new object[] { oSoureAttri.LocalName, oSoureAttri.Value.ToString() });
                }



                // Scratch XPath string, reassigned before each UpdateNodeValue or UpdateAttribute
                // call.
                string vpath = string.Empty;
                if (_bSCLGenerateType)
                {
                    // The Count check guards only this read. The following lines index
                    // nodeList1[0] without a check, so a device without a Station entry fails at
                    // the voltage-level line and lands in the catch.
                    if (nodeList1.Count > 0 && nodeList1[0].Attributes["iedname"].Value != "")
                    {
                        iedNameAttrValue = nodeList1[0].Attributes["iedname"].Value;
                    }
                    // The VoltageLevel name is the two attributes concatenated with no separator.
                    // For example, voltagelevel "E" and voltagelevelindex "1" give "E1".
                    string voltageLevelValue = nodeList1[0].Attributes["voltagelevel"].Value + nodeList1[0].Attributes["voltagelevelindex"].Value;
                    XmlHelper.CreateAttribute(ref SCLXMLDOC, "/SCL/Substation", new object[] { "name", nodeList1[0].Attributes["stationname"].Value });
                    // Overwrites the name attribute on VoltageLevel. The next line sets the
                    // Voltage element's text from the station's voltage attribute.
                    XmlHelper.UpdateAttribute(ref SCLXMLDOC, "name", voltageLevelValue, "/SCL/Substation/VoltageLevel");
                    XmlHelper.UpdateNodeValue(ref SCLXMLDOC, (nodeList1[0].Attributes["voltage"].InnerText), "/SCL/Substation/VoltageLevel/Voltage");
                    // These two lines read iedname again rather than using iedNameAttrValue. An
                    // empty iedname is therefore still written into both UPLINK and DOWNLINK
                    // ConnectedAP iedName attributes.
                    XmlHelper.UpdateAttribute(ref SCLXMLDOC, "iedName", nodeList1[0].Attributes["iedname"].Value, "/SCL/Communication/SubNetwork[@name='UPLINK']/ConnectedAP");
                    XmlHelper.UpdateAttribute(ref SCLXMLDOC, "iedName", nodeList1[0].Attributes["iedname"].Value, "/SCL/Communication/SubNetwork[@name='DOWNLINK']/ConnectedAP");
                }

                //Channel1 parameters
                vpath = "/SCL/Communication/SubNetwork[@name='UPLINK']/ConnectedAP/Address/P[@type='IP']";
                // Channel 1 settings are written in both modes. The XPath has no apName or iedName
                // filter, so it targets ConnectedAP entries in UPLINK generally, with the IP,
                // subnet and gateway held as Address/P elements distinguished by type.
                XmlHelper.UpdateNodeValue(ref SCLXMLDOC, (nodeList2[0].Attributes["channel1ip"].Value), vpath);
                vpath = "/SCL/Communication/SubNetwork[@name='UPLINK']/ConnectedAP/Address/P[@type='IP-SUBNET']";
                XmlHelper.UpdateNodeValue(ref SCLXMLDOC, (nodeList2[0].Attributes["channel1subnet"].Value), vpath);
                vpath = "/SCL/Communication/SubNetwork[@name='UPLINK']/ConnectedAP/Address/P[@type='IP-GATEWAY']";
                XmlHelper.UpdateNodeValue(ref SCLXMLDOC, (nodeList2[0].Attributes["channel1gateway"].Value), vpath);

                //Channel2 parameters
                vpath = "/SCL/Communication/SubNetwork[@name='UPLINK']/ConnectedAP[@apName='LD0']/Private[@type='IP_Secondary']";
                // Channel 2 is not stored in Address. It goes into Private elements of the
                // ConnectedAP whose apName is LD0, using the _Secondary type names.
                XmlHelper.UpdateNodeValue(ref SCLXMLDOC, (nodeList2[0].Attributes["channel2ip"].Value), vpath);
                vpath = "/SCL/Communication/SubNetwork[@name='UPLINK']/ConnectedAP[@apName='LD0']/Private[@type='IP-SUBNET_Secondary']";
                XmlHelper.UpdateNodeValue(ref SCLXMLDOC, (nodeList2[0].Attributes["channel2subnet"].Value), vpath);
                vpath = "/SCL/Communication/SubNetwork[@name='UPLINK']/ConnectedAP[@apName='LD0']/Private[@type='IP-GATEWAY_Secondary']";
                XmlHelper.UpdateNodeValue(ref SCLXMLDOC, (nodeList2[0].Attributes["channel2gateway"].Value), vpath);

                //COMTRADE Format
                vpath = "/SCL/Communication/SubNetwork[@name='UPLINK']/ConnectedAP[@apName='LD0']/Private[@type='ComtradeFormat']";
                // The COMTRADE setting is copied as given, in both modes, into a Private element
                // of the LD0 access point.
                XmlHelper.UpdateNodeValue(ref SCLXMLDOC, (nodeList2[0].Attributes["ComtradeFormat"].Value), vpath);

                if (_bSCLGenerateType)
                {
                    //SNTP - SntpMode
                    vpath = "/SCL/Communication/SubNetwork[@name='UPLINK']/ConnectedAP[@iedName='" + iedNameAttrValue + "']/Private[@type='SntpMode']";
                    // From here to the end of this branch, paths filter on iedName =
                    // iedNameAttrValue. They match only if the earlier ConnectedAP iedName update
                    // wrote that same value, which it does because both come from the Station's
                    // iedname.
                    XmlHelper.UpdateNodeValue(ref SCLXMLDOC, (nodeList2[0].Attributes["sntpClientMode"].Value), vpath);
                    // Attribute InnerText equals its Value. A client mode of "0" writes all four
                    // server addresses, even empty ones. Any other mode writes only server 1, and
                    // only when it is non-empty, leaving the template's value otherwise.
                    if (nodeList2[0].Attributes["sntpClientMode"].InnerText == "0")
                    {
                        // Each SNTP server is addressed by its own ConnectedAP, whose iedName is
                        // SNTPServerIP1 to SNTPServerIP4. Its IP is stored like a device address
                        // under Address/P type IP.
                        vpath = "/SCL/Communication/SubNetwork[@name='UPLINK']/ConnectedAP[@iedName='" + "SNTPServerIP1" + "']/Address/P[@type='IP']";
                        XmlHelper.UpdateNodeValue(ref SCLXMLDOC, (nodeList2[0].Attributes["sntpServerIp1"].Value), vpath);
                        vpath = "/SCL/Communication/SubNetwork[@name='UPLINK']/ConnectedAP[@iedName='" + "SNTPServerIP2" + "']/Address/P[@type='IP']";
                        XmlHelper.UpdateNodeValue(ref SCLXMLDOC, (nodeList2[0].Attributes["sntpServerIp2"].Value), vpath);
                        vpath = "/SCL/Communication/SubNetwork[@name='UPLINK']/ConnectedAP[@iedName='" + "SNTPServerIP3" + "']/Address/P[@type='IP']";
                        XmlHelper.UpdateNodeValue(ref SCLXMLDOC, (nodeList2[0].Attributes["sntpServerIp3"].Value), vpath);
                        vpath = "/SCL/Communication/SubNetwork[@name='UPLINK']/ConnectedAP[@iedName='" + "SNTPServerIP4" + "']/Address/P[@type='IP']";
                        XmlHelper.UpdateNodeValue(ref SCLXMLDOC, (nodeList2[0].Attributes["sntpServerIp4"].Value), vpath);
                    }
                    else
                    {
                        vpath = "/SCL/Communication/SubNetwork[@name='UPLINK']/ConnectedAP[@iedName='" + "SNTPServerIP1" + "']/Address/P[@type='IP']";
                        string value = nodeList2[0].Attributes["sntpServerIp1"].Value;
                        // An empty first server address in non-zero modes is skipped, so the value
                        // copied from the template stays in place.
                        if (value != "")
                        {
                            XmlHelper.UpdateNodeValue(ref SCLXMLDOC, (nodeList2[0].Attributes["sntpServerIp1"].Value), vpath);
                        }
                    }

                    //SNTP - TimeZoneCorrection
                    vpath = "/SCL/Communication/SubNetwork[@name='UPLINK']/ConnectedAP/Private[@type='TimeZoneCorrection']";
                    // Unlike the neighbouring SNTP paths, this one has no iedName filter, so it
                    // addresses the TimeZoneCorrection Private of any UPLINK ConnectedAP.
                    XmlHelper.UpdateNodeValue(ref SCLXMLDOC, (nodeList2[0].Attributes["timezonecorrection"].Value), vpath);

                    //DUODRIVER - Topology
                    vpath = "/SCL/Communication/SubNetwork[@name='UPLINK']/ConnectedAP[@iedName='" + iedNameAttrValue + "']/Private[@type='Topology']";
                    // The duodriver attribute is stored under the Private type "Topology", and the
                    // next step stores protocoltype under "Protocol-Type". The output type names
                    // do not follow the user attribute names.
                    XmlHelper.UpdateNodeValue(ref SCLXMLDOC, (nodeList2[0].Attributes["duodriver"].Value), vpath);

                    //IEC 61850 Protocol
                    vpath = "/SCL/Communication/SubNetwork[@name='UPLINK']/ConnectedAP[@iedName='" + iedNameAttrValue + "']/Private[@type='Protocol-Type']";
                    XmlHelper.UpdateNodeValue(ref SCLXMLDOC, (nodeList2[0].Attributes["protocoltype"].Value), vpath);

                    //DSType - DSTCorrection
                    vpath = "/SCL/Communication/SubNetwork[@name='UPLINK']/ConnectedAP[@iedName='" + iedNameAttrValue + "']/Private[@type='DstCorrection']";
                    XmlHelper.UpdateNodeValue(ref SCLXMLDOC, (nodeList2[0].Attributes["DSTCorrection"].Value), vpath);

                    // Each daylight-saving start and end field is written by an explicit pair of
                    // user attribute name and Private type. Nothing pairs them by name pattern, so
                    // each pair must be checked individually when either side changes.
                    vpath = "/SCL/Communication/SubNetwork[@name='UPLINK']/ConnectedAP[@iedName='" + iedNameAttrValue + "']/Private[@type='StartOfDSTwDay']";
                    XmlHelper.UpdateNodeValue(ref SCLXMLDOC, (nodeList2[0].Attributes["StartWeekDay"].Value), vpath);

                    vpath = "/SCL/Communication/SubNetwork[@name='UPLINK']/ConnectedAP[@iedName='" + iedNameAttrValue + "']/Private[@type='StartOfDSTmDay']";
                    XmlHelper.UpdateNodeValue(ref SCLXMLDOC, (nodeList2[0].Attributes["StartMonthDay"].Value), vpath);

                    vpath = "/SCL/Communication/SubNetwork[@name='UPLINK']/ConnectedAP[@iedName='" + iedNameAttrValue + "']/Private[@type='StartOfDSTmonth']";
                    XmlHelper.UpdateNodeValue(ref SCLXMLDOC, (nodeList2[0].Attributes["StartMonth"].Value), vpath);

                    vpath = "/SCL/Communication/SubNetwork[@name='UPLINK']/ConnectedAP[@iedName='" + iedNameAttrValue + "']/Private[@type='StartOfDSThour']";
                    XmlHelper.UpdateNodeValue(ref SCLXMLDOC, (nodeList2[0].Attributes["StartDay"].Value), vpath);

                    vpath = "/SCL/Communication/SubNetwork[@name='UPLINK']/ConnectedAP[@iedName='" + iedNameAttrValue + "']/Private[@type='StartOfDSTmin']";
                    XmlHelper.UpdateNodeValue(ref SCLXMLDOC, (nodeList2[0].Attributes["StartMinute"].Value), vpath);

                    vpath = "/SCL/Communication/SubNetwork[@name='UPLINK']/ConnectedAP[@iedName='" + iedNameAttrValue + "']/Private[@type='StartOfDSTsec']";
                    XmlHelper.UpdateNodeValue(ref SCLXMLDOC, (nodeList2[0].Attributes["StartSecond"].Value), vpath);

                    vpath = "/SCL/Communication/SubNetwork[@name='UPLINK']/ConnectedAP[@iedName='" + iedNameAttrValue + "']/Private[@type='EndOfDSTwDay']";
                    XmlHelper.UpdateNodeValue(ref SCLXMLDOC, (nodeList2[0].Attributes["EndWeekDay"].Value), vpath);

                    vpath = "/SCL/Communication/SubNetwork[@name='UPLINK']/ConnectedAP[@iedName='" + iedNameAttrValue + "']/Private[@type='EndOfDSTmDay']";
                    XmlHelper.UpdateNodeValue(ref SCLXMLDOC, (nodeList2[0].Attributes["EndMonthDay"].Value), vpath);

                    vpath = "/SCL/Communication/SubNetwork[@name='UPLINK']/ConnectedAP[@iedName='" + iedNameAttrValue + "']/Private[@type='EndOfDSTmonth']";
                    XmlHelper.UpdateNodeValue(ref SCLXMLDOC, (nodeList2[0].Attributes["EndMonth"].Value), vpath);

                    vpath = "/SCL/Communication/SubNetwork[@name='UPLINK']/ConnectedAP[@iedName='" + iedNameAttrValue + "']/Private[@type='EndOfDSThour']";
                    XmlHelper.UpdateNodeValue(ref SCLXMLDOC, (nodeList2[0].Attributes["EndDay"].Value), vpath);

                    vpath = "/SCL/Communication/SubNetwork[@name='UPLINK']/ConnectedAP[@iedName='" + iedNameAttrValue + "']/Private[@type='EndOfDSTmin']";
                    XmlHelper.UpdateNodeValue(ref SCLXMLDOC, (nodeList2[0].Attributes["EndMinute"].Value), vpath);

                    vpath = "/SCL/Communication/SubNetwork[@name='UPLINK']/ConnectedAP[@iedName='" + iedNameAttrValue + "']/Private[@type='EndOfDSTsec']";
                    XmlHelper.UpdateNodeValue(ref SCLXMLDOC, (nodeList2[0].Attributes["EndSecond"].Value), vpath);

                    // ReportControl entry for the device. It holds settings for up to five report
                    // clients as client1..client5 attributes. When no entry exists, all client
                    // ConnectedAPs keep their template values.
                    nodeList1 = XmlHelper.GetDocumentNodes(ref UserXmlDoc, "/Substation/ReportControl[@devicereference='" + deviceReference + "']");
                    if (nodeList1.Count > 0)
                    {
                        // The index is 0-based while attribute and iedName suffixes are 1-based.
                        // For example, i = 0 reads client1IP, client1IPSubnet, client1IPGateway
                        // and client1 and targets the ConnectedAP whose iedName is Client1.
                        for (int i = 0; i < 5; i++)
                        {
                            // Update Client IP
                            vpath = "/SCL/Communication/SubNetwork[@name='UPLINK']/ConnectedAP[@iedName='Client" + (i + 1) + "']/Address/P[@type='IP']";
                            // A missing IP attribute skips the whole client. When it is present,
                            // the subnet, gateway and name attributes are read without a null
                            // check, so they must exist too.
                            if (nodeList1[0].Attributes["client" + (i + 1) + "IP"] != null)
                            {
                                // Empty values are skipped for every field, leaving the template's
                                // address data in place for that client.
                                if (nodeList1[0].Attributes["client" + (i + 1) + "IP"].Value != "")
                                {
                                    XmlHelper.UpdateNodeValue(ref SCLXMLDOC, (nodeList1[0].Attributes["client" + (i + 1) + "IP"].InnerText), vpath);
                                }
                                // Update Client IPSubnet
                                vpath = "/SCL/Communication/SubNetwork[@name='UPLINK']/ConnectedAP[@iedName='Client" + (i + 1) + "']/Address/P[@type='IP-SUBNET']";
                                if (nodeList1[0].Attributes["client" + (i + 1) + "IPSubnet"].Value != "")
                                {
                                    XmlHelper.UpdateNodeValue(ref SCLXMLDOC, (nodeList1[0].Attributes["client" + (i + 1) + "IPSubnet"].InnerText), vpath);
                                }
                                // Update Client IPGateway
                                vpath = "/SCL/Communication/SubNetwork[@name='UPLINK']/ConnectedAP[@iedName='Client" + (i + 1) + "']/Address/P[@type='IP-GATEWAY']";
                                if (nodeList1[0].Attributes["client" + (i + 1) + "IPGateway"].Value != "")
                                {
                                    XmlHelper.UpdateNodeValue(ref SCLXMLDOC, (nodeList1[0].Attributes["client" + (i + 1) + "IPGateway"].InnerText), vpath);
                                }
                                // Update Client Name
                                vpath = "/SCL/Communication/SubNetwork[@name='UPLINK']/ConnectedAP[@iedName='Client" + (i + 1) + "']";
                                // The rename runs last on purpose. The IP, subnet and gateway
                                // XPaths above locate the access point by its template iedName
                                // ClientN, and renaming first would stop them from matching.
                                if (nodeList1[0].Attributes["client" + (i + 1) + ""].Value != "")
                                {
                                    XmlHelper.UpdateAttribute(ref SCLXMLDOC, "iedName", nodeList1[0].Attributes["client" + (i + 1) + ""].InnerText, vpath);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Template mode writes fixed placeholders: "TEMPLATE" as IED and substation
                    // name, "E" as VoltageLevel name and "111" as voltage text. iedNameAttrValue
                    // is also set here, so every LNode created below is tagged "TEMPLATE".
                    iedNameAttrValue = "TEMPLATE";
                    XmlHelper.CreateAttribute(ref SCLXMLDOC, "/SCL/Substation", new object[] { "name", "TEMPLATE" });
                    XmlHelper.UpdateAttribute(ref SCLXMLDOC, "name", "E", "/SCL/Substation/VoltageLevel");
                    XmlHelper.UpdateNodeValue(ref SCLXMLDOC, "111", "/SCL/Substation/VoltageLevel/Voltage");
                }

                // Scratch values reused by the LNode loops and, for prefix, by the switch loop,
                // which stores the spachannel text in it.
                string prefix = string.Empty;
                string lnClass = string.Empty;
                string instClass = string.Empty;


                // Reads the IED section that is already in SCLXMLDOC. The Bay is created only if
                // LD1 has an LLN0. The LPHD, other-LN and switch steps below still append to the
                // Bay path even when this step created none.
                vpath = "/SCL/IED/AccessPoint/Server/LDevice[@inst='LD1']/LN0[@lnClass='LLN0']";
                nodeList1 = XmlHelper.GetDocumentNodes(ref SCLXMLDOC, vpath);
                if (nodeList1.Count > 0)
                {
                    if (_bSCLGenerateType)
                    {
                        // In generate mode the Bay name comes from the Station's designation, so
                        // stationNodeList must hold at least one entry. Template mode always names
                        // it "Bay".
                        XmlHelper.CreateNode(ref SCLXMLDOC, "Bay", "/SCL/Substation/VoltageLevel", new object[] { "name", stationNodeList[0].Attributes["designation"].InnerText });
                    }
                    else
                    {
                        XmlHelper.CreateNode(ref SCLXMLDOC, "Bay", "/SCL/Substation/VoltageLevel", new object[] { "name", "Bay" });
                    }


                    // Each LLN0 becomes one LNode referencing LD1 with its lnClass and inst. No
                    // prefix attribute is written for LLN0 entries.
                    for (int i = 0; i < nodeList1.Count; i++)
                    {
                        lnClass = nodeList1[i].Attributes["lnClass"].InnerText;
                        instClass = nodeList1[i].Attributes["inst"].InnerText;

                        XmlHelper.CreateNode(ref SCLXMLDOC, "LNode", "/SCL/Substation/VoltageLevel/Bay", new object[] { "iedName", iedNameAttrValue, "ldInst", "LD1", "lnClass", lnClass, "lnInst", instClass });
                    }
                }

                // LPHD nodes are listed separately so that they can be left out of the general LN
                // query that follows.
                vpath = "/SCL/IED/AccessPoint/Server/LDevice[@inst='LD1']/LN[@lnClass='LPHD']";
                nodeList1 = XmlHelper.GetDocumentNodes(ref SCLXMLDOC, vpath);
                if (nodeList1.Count > 0)
                {
                    for (int i = 0; i < nodeList1.Count; i++)
                    {
                        lnClass = nodeList1[i].Attributes["lnClass"].InnerText;
                        instClass = nodeList1[i].Attributes["inst"].InnerText;

                        XmlHelper.CreateNode(ref SCLXMLDOC, "LNode", "/SCL/Substation/VoltageLevel/Bay", new object[] { "iedName", iedNameAttrValue, "ldInst", "LD1", "lnClass", lnClass, "lnInst", instClass });
                    }
                }

                // Selects every other LN in LD1 except LPHD, which was handled above, and CILO,
                // XCBR, CSWI and XSWI. The switch loop below attaches those four classes under
                // ConductingEquipment, so excluding them here keeps them from also being listed
                // directly in the Bay.
                vpath = "/SCL/IED/AccessPoint/Server/LDevice[@inst='LD1']/LN[not(@lnClass='LPHD' or  @lnClass='CILO' or @lnClass='XCBR' or @lnClass='CSWI' or @lnClass='XSWI')]";
                nodeList1 = XmlHelper.GetDocumentNodes(ref SCLXMLDOC, vpath);
                if (nodeList1.Count > 0)
                {
                    for (int i = 0; i < nodeList1.Count; i++)
                    {
                        // These LNs must carry a prefix attribute. Its absence would raise an
                        // exception and send control to the catch.
                        prefix = nodeList1[i].Attributes["prefix"].InnerText;
                        lnClass = nodeList1[i].Attributes["lnClass"].InnerText;
                        instClass = nodeList1[i].Attributes["inst"].InnerText;

                        XmlHelper.CreateNode(ref SCLXMLDOC, "LNode", "/SCL/Substation/VoltageLevel/Bay", new object[] { "iedName", iedNameAttrValue, "ldInst", "LD1", "prefix", prefix, "lnClass", lnClass, "lnInst", instClass });
                    }
                }
                // In template mode the ConnectedAP iedName attributes are set to "TEMPLATE" only
                // after the Substation part is built, matching the iedName used in every LNode.
                if (!_bSCLGenerateType)
                {

                    XmlHelper.UpdateAttribute(ref SCLXMLDOC, "iedName", "TEMPLATE", "/SCL/Communication/SubNetwork[@name='UPLINK']/ConnectedAP");
                    XmlHelper.UpdateAttribute(ref SCLXMLDOC, "iedName", "TEMPLATE", "/SCL/Communication/SubNetwork[@name='DOWNLINK']/ConnectedAP");
                }

                // All PrimarySwitch entries for the device, handled in document order. Each one
                // that matches a known key adds one ConductingEquipment to the Bay.
                nodeList1 = XmlHelper.GetDocumentNodes(ref UserXmlDoc, "/Substation/PrimarySwitch[@devicereference='" + deviceReference + "']");
                string sStatus = string.Empty;
                XmlDocument oVoltLevelBayXMLDoc = new XmlDocument();
                // Separate 1-based counters for breakers, disconnectors and earthing switches feed
                // the "no." text in desc. A counter grows only when its kind is emitted, so
                // unknown keys do not leave gaps.
                int vCBSerNo = 1;
                int vDISerNo = 1;
                int vEarSerNo = 1;
                if (nodeList1.Count > 0)
                {
                    foreach (XmlNode oPriSwitchXmlNode in nodeList1)
                    {
                        // A fresh scratch document per switch. The later query on
                        // "/SCL/ConductingEquipment" then returns only this switch's element
                        // before it is appended to SCLXMLDOC's Bay.
                        oVoltLevelBayXMLDoc = CreatXmlDocument();
                        // The dispatch key joins three attributes with no separator. For example,
                        // primaryswitchtype "1", fuplaobjecttype "Switching object 2-2" and
                        // controllable "Yes" give "1Switching object 2-2Yes". The leading digit
                        // selects breaker (1), disconnector (0) or earthing switch (2), as the
                        // desc texts show.
                        sStatus = oPriSwitchXmlNode.Attributes["primaryswitchtype"].InnerText;
                        sStatus = sStatus + oPriSwitchXmlNode.Attributes["fuplaobjecttype"].InnerText;
                        sStatus = sStatus + oPriSwitchXmlNode.Attributes["controllable"].InnerText;
                        // prefix now holds the raw spachannel text. It is used unchanged as lnInst
                        // in every mode and in the generate-mode desc.
                        prefix = oPriSwitchXmlNode.Attributes["spachannel"].InnerText;
                        // Int16.Parse throws on non-numeric text or on values outside -32768 to
                        // 32767. That exception is caught and reported through the resource
                        // message.
                        int iSpaChannelfordesc = Int16.Parse(prefix);
                        // Channels above 200 are shifted down by 200 for display only. For
                        // example, 205 becomes 5, while 200 itself stays 200.
                        if (iSpaChannelfordesc > 200)
                        {
                            iSpaChannelfordesc = iSpaChannelfordesc - 200;
                        }
                        string sDesignationValue = oPriSwitchXmlNode.Attributes["designation"].InnerText;
                        // In template mode the ":xx" placeholder in the designation is replaced
                        // with the shifted channel. For example, "Q0:xx" with spachannel 205
                        // becomes "Q0:5". Generate mode keeps the designation as given.
                        if (!_bSCLGenerateType)
                        {
                            sDesignationValue = sDesignationValue.Replace(":xx", ":" + iSpaChannelfordesc);
                        }
                        // fuplaobjecttype is repeated inside desc, so the "H" and "4-4" variants
                        // produce different desc texts even where their LNode sets are the same.
                        string sPriSwitchType = oPriSwitchXmlNode.Attributes["fuplaobjecttype"].InnerText;

                        // Controllable "Yes" cases add a CILO LNode and "No" cases omit it.
                        // Breakers use prefix CB with CSWI and XCBR. Disconnectors use DCO and
                        // earthing switches ESW, both with CSWI and XSWI, and both use type "DIS".
                        // A key matching no case adds nothing.
                        switch (sStatus)
                        {
                            case "1Switching object 2-2Yes":
                                if (_bSCLGenerateType)
                                {
                                    // Generate mode puts the raw spachannel after the colon in
                                    // desc, while template mode uses the shifted channel.
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "ConductingEquipment", "/SCL", new object[] { "name", sDesignationValue, "desc", "Circuit Breaker no." + vCBSerNo + " " + sPriSwitchType + " : " + prefix, "type", "CBR" });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", iedNameAttrValue, "ldInst", "LD1", "prefix", "CB", "lnClass", "CILO", "lnInst", prefix });
                                }
                                else
                                {

                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "ConductingEquipment", "/SCL", new object[] { "name", sDesignationValue, "desc", "Circuit Breaker no." + vCBSerNo + " " + sPriSwitchType + " : " + iSpaChannelfordesc, "type", "CBR" });

                                    // The literal "TEMPLATE" here equals iedNameAttrValue in
                                    // template mode, so all LNodes of this switch carry the same
                                    // IED name in both modes.
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", "TEMPLATE", "ldInst", "LD1", "prefix", "CB", "lnClass", "CILO", "lnInst", prefix });

                                }

                                // The CSWI and XCBR LNodes are shared by both modes and follow the
                                // mode-specific CILO entry, giving the order CILO, CSWI, XCBR
                                // inside the element.
                                XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", iedNameAttrValue, "ldInst", "LD1", "prefix", "CB", "lnClass", "CSWI", "lnInst", prefix });
                                XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", iedNameAttrValue, "ldInst", "LD1", "prefix", "CB", "lnClass", "XCBR", "lnInst", prefix });

                                // Takes the single ConductingEquipment built in the scratch
                                // document and hands it to AppendNode for SCLXMLDOC's Bay. Output
                                // order therefore follows the PrimarySwitch order in the user
                                // document.
                                XmlNodeList oNodeList = XmlHelper.GetDocumentNodes(ref oVoltLevelBayXMLDoc, "/SCL/ConductingEquipment");
                                XmlHelper.AppendNode(ref SCLXMLDOC, ref oNodeList, "/SCL/Substation/VoltageLevel/Bay");
                                vCBSerNo++;

                                break;
                            // Non-controllable breaker: same as above but without the CILO LNode.
                            case "1Switching object 2-2No":
                                if (_bSCLGenerateType)
                                {
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "ConductingEquipment", "/SCL", new object[] { "name", sDesignationValue, "desc", "Circuit Breaker no." + vCBSerNo + " " + sPriSwitchType + " : " + prefix, "type", "CBR" });
                                }
                                else
                                {

                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "ConductingEquipment", "/SCL", new object[] { "name", sDesignationValue, "desc", "Circuit Breaker no." + vCBSerNo + " " + sPriSwitchType + " : " + iSpaChannelfordesc, "type", "CBR" });

                                }
                                XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", iedNameAttrValue, "ldInst", "LD1", "prefix", "CB", "lnClass", "CSWI", "lnInst", prefix });
                                XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", iedNameAttrValue, "ldInst", "LD1", "prefix", "CB", "lnClass", "XCBR", "lnInst", prefix });

                                oNodeList = XmlHelper.GetDocumentNodes(ref oVoltLevelBayXMLDoc, "/SCL/ConductingEquipment");
                                XmlHelper.AppendNode(ref SCLXMLDOC, ref oNodeList, "/SCL/Substation/VoltageLevel/Bay");
                                vCBSerNo++;

                                break;
                            // Controllable disconnector: CILO, CSWI and XSWI LNodes with prefix
                            // DCO.
                            case "0Switching object 2-2Yes":
                                if (_bSCLGenerateType)
                                {
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "ConductingEquipment", "/SCL", new object[] { "name", sDesignationValue, "desc", "Disconnector no." + vDISerNo + " " + sPriSwitchType + " : " + prefix, "type", "DIS" });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", iedNameAttrValue, "ldInst", "LD1", "prefix", "DCO", "lnClass", "CILO", "lnInst", prefix });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", iedNameAttrValue, "ldInst", "LD1", "prefix", "DCO", "lnClass", "CSWI", "lnInst", prefix });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", iedNameAttrValue, "ldInst", "LD1", "prefix", "DCO", "lnClass", "XSWI", "lnInst", prefix });

                                }
                                else
                                {
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "ConductingEquipment", "/SCL", new object[] { "name", sDesignationValue, "desc", "Disconnector no." + vDISerNo + " " + sPriSwitchType + " : " + iSpaChannelfordesc, "type", "DIS" });

                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", "TEMPLATE", "ldInst", "LD1", "prefix", "DCO", "lnClass", "CILO", "lnInst", prefix });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", "TEMPLATE", "ldInst", "LD1", "prefix", "DCO", "lnClass", "CSWI", "lnInst", prefix });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", "TEMPLATE", "ldInst", "LD1", "prefix", "DCO", "lnClass", "XSWI", "lnInst", prefix });
                                }
                                oNodeList = XmlHelper.GetDocumentNodes(ref oVoltLevelBayXMLDoc, "/SCL/ConductingEquipment");
                                XmlHelper.AppendNode(ref SCLXMLDOC, ref oNodeList, "/SCL/Substation/VoltageLevel/Bay");
                                vDISerNo++;

                                break;
                            case "0Switching object 2-2No":
                                if (_bSCLGenerateType)
                                {
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "ConductingEquipment", "/SCL", new object[] { "name", sDesignationValue, "desc", "Disconnector no." + vDISerNo + " " + sPriSwitchType + " : " + prefix, "type", "DIS" });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", iedNameAttrValue, "ldInst", "LD1", "prefix", "DCO", "lnClass", "CSWI", "lnInst", prefix });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", iedNameAttrValue, "ldInst", "LD1", "prefix", "DCO", "lnClass", "XSWI", "lnInst", prefix });

                                }
                                else
                                {
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "ConductingEquipment", "/SCL", new object[] { "name", sDesignationValue, "desc", "Disconnector no." + vDISerNo + " " + sPriSwitchType + " : " + iSpaChannelfordesc, "type", "DIS" });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", "TEMPLATE", "ldInst", "LD1", "prefix", "DCO", "lnClass", "CSWI", "lnInst", prefix });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", "TEMPLATE", "ldInst", "LD1", "prefix", "DCO", "lnClass", "XSWI", "lnInst", prefix });
                                }

                                oNodeList = XmlHelper.GetDocumentNodes(ref oVoltLevelBayXMLDoc, "/SCL/ConductingEquipment");
                                XmlHelper.AppendNode(ref SCLXMLDOC, ref oNodeList, "/SCL/Substation/VoltageLevel/Bay");
                                vDISerNo++;

                                break;

                            // Earthing switches use the disconnector element type "DIS" and are
                            // told apart only by the ESW prefix and the desc text.
                            case "2Switching object 2-2Yes":
                                if (_bSCLGenerateType)
                                {
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "ConductingEquipment", "/SCL", new object[] { "name", sDesignationValue, "desc", "Earthing Switch no." + vEarSerNo + " " + sPriSwitchType + " : " + prefix, "type", "DIS" });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", iedNameAttrValue, "ldInst", "LD1", "prefix", "ESW", "lnClass", "CILO", "lnInst", prefix });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", iedNameAttrValue, "ldInst", "LD1", "prefix", "ESW", "lnClass", "CSWI", "lnInst", prefix });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", iedNameAttrValue, "ldInst", "LD1", "prefix", "ESW", "lnClass", "XSWI", "lnInst", prefix });

                                }
                                else
                                {
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "ConductingEquipment", "/SCL", new object[] { "name", sDesignationValue, "desc", "Earthing Switch no." + vEarSerNo + " " + sPriSwitchType + " : " + iSpaChannelfordesc, "type", "DIS" });

                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", "TEMPLATE", "ldInst", "LD1", "prefix", "ESW", "lnClass", "CILO", "lnInst", prefix });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", "TEMPLATE", "ldInst", "LD1", "prefix", "ESW", "lnClass", "CSWI", "lnInst", prefix });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", "TEMPLATE", "ldInst", "LD1", "prefix", "ESW", "lnClass", "XSWI", "lnInst", prefix });

                                }
                                oNodeList = XmlHelper.GetDocumentNodes(ref oVoltLevelBayXMLDoc, "/SCL/ConductingEquipment");
                                XmlHelper.AppendNode(ref SCLXMLDOC, ref oNodeList, "/SCL/Substation/VoltageLevel/Bay");
                                vEarSerNo++;

                                break;
                            case "2Switching object 2-2No":
                                if (_bSCLGenerateType)
                                {
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "ConductingEquipment", "/SCL", new object[] { "name", sDesignationValue, "desc", "Earthing Switch no." + vEarSerNo + " " + sPriSwitchType + " : " + prefix, "type", "DIS" });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", iedNameAttrValue, "ldInst", "LD1", "prefix", "ESW", "lnClass", "CSWI", "lnInst", prefix });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", iedNameAttrValue, "ldInst", "LD1", "prefix", "ESW", "lnClass", "XSWI", "lnInst", prefix });

                                }
                                else
                                {
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "ConductingEquipment", "/SCL", new object[] { "name", sDesignationValue, "desc", "Earthing Switch no." + vEarSerNo + " " + sPriSwitchType + " : " + iSpaChannelfordesc, "type", "DIS" });

                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", "TEMPLATE", "ldInst", "LD1", "prefix", "ESW", "lnClass", "CSWI", "lnInst", prefix });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", "TEMPLATE", "ldInst", "LD1", "prefix", "ESW", "lnClass", "XSWI", "lnInst", prefix });

                                }

                                oNodeList = XmlHelper.GetDocumentNodes(ref oVoltLevelBayXMLDoc, "/SCL/ConductingEquipment");
                                XmlHelper.AppendNode(ref SCLXMLDOC, ref oNodeList, "/SCL/Substation/VoltageLevel/Bay");
                                vEarSerNo++;

                                break;

                            // The "H" variant of the 2-2 disconnector emits the same LNode set as
                            // the plain 2-2 case. Only its key and desc text differ.
                            case "0Switching object 2-2 HYes":
                                if (_bSCLGenerateType)
                                {
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "ConductingEquipment", "/SCL", new object[] { "name", sDesignationValue, "desc", "Disconnector no." + vDISerNo + " " + sPriSwitchType + " : " + prefix, "type", "DIS" });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", iedNameAttrValue, "ldInst", "LD1", "prefix", "DCO", "lnClass", "CILO", "lnInst", prefix });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", iedNameAttrValue, "ldInst", "LD1", "prefix", "DCO", "lnClass", "CSWI", "lnInst", prefix });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", iedNameAttrValue, "ldInst", "LD1", "prefix", "DCO", "lnClass", "XSWI", "lnInst", prefix });


                                }
                                else
                                {
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "ConductingEquipment", "/SCL", new object[] { "name", sDesignationValue, "desc", "Disconnector no." + vDISerNo + " " + sPriSwitchType + " : " + iSpaChannelfordesc, "type", "DIS" });

                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", "TEMPLATE", "ldInst", "LD1", "prefix", "DCO", "lnClass", "CILO", "lnInst", prefix });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", "TEMPLATE", "ldInst", "LD1", "prefix", "DCO", "lnClass", "CSWI", "lnInst", prefix });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", "TEMPLATE", "ldInst", "LD1", "prefix", "DCO", "lnClass", "XSWI", "lnInst", prefix });

                                }

                                oNodeList = XmlHelper.GetDocumentNodes(ref oVoltLevelBayXMLDoc, "/SCL/ConductingEquipment");
                                XmlHelper.AppendNode(ref SCLXMLDOC, ref oNodeList, "/SCL/Substation/VoltageLevel/Bay");
                                vDISerNo++;

                                break;
                            case "0Switching object 2-2 HNo":
                                if (_bSCLGenerateType)
                                {
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "ConductingEquipment", "/SCL", new object[] { "name", sDesignationValue, "desc", "Disconnector no." + vDISerNo + " " + sPriSwitchType + " : " + prefix, "type", "DIS" });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", iedNameAttrValue, "ldInst", "LD1", "prefix", "DCO", "lnClass", "CSWI", "lnInst", prefix });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", iedNameAttrValue, "ldInst", "LD1", "prefix", "DCO", "lnClass", "XSWI", "lnInst", prefix });


                                }
                                else
                                {
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "ConductingEquipment", "/SCL", new object[] { "name", sDesignationValue, "desc", "Disconnector no." + vDISerNo + " " + sPriSwitchType + " : " + iSpaChannelfordesc, "type", "DIS" });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", "TEMPLATE", "ldInst", "LD1", "prefix", "DCO", "lnClass", "CSWI", "lnInst", prefix });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", "TEMPLATE", "ldInst", "LD1", "prefix", "DCO", "lnClass", "XSWI", "lnInst", prefix });

                                }

                                oNodeList = XmlHelper.GetDocumentNodes(ref oVoltLevelBayXMLDoc, "/SCL/ConductingEquipment");
                                XmlHelper.AppendNode(ref SCLXMLDOC, ref oNodeList, "/SCL/Substation/VoltageLevel/Bay");
                                vDISerNo++;
                                break;

                            // The 4-4 H disconnector cases mirror the 2-2 ones, with CILO present
                            // only when controllable.
                            case "0Switching object 4-4 HYes":
                                if (_bSCLGenerateType)
                                {
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "ConductingEquipment", "/SCL", new object[] { "name", sDesignationValue, "desc", "Disconnector no." + vDISerNo + " " + sPriSwitchType + " : " + prefix, "type", "DIS" });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", iedNameAttrValue, "ldInst", "LD1", "prefix", "DCO", "lnClass", "CILO", "lnInst", prefix });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", iedNameAttrValue, "ldInst", "LD1", "prefix", "DCO", "lnClass", "CSWI", "lnInst", prefix });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", iedNameAttrValue, "ldInst", "LD1", "prefix", "DCO", "lnClass", "XSWI", "lnInst", prefix });

                                }
                                else
                                {
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "ConductingEquipment", "/SCL", new object[] { "name", sDesignationValue, "desc", "Disconnector no." + vDISerNo + " " + sPriSwitchType + " : " + iSpaChannelfordesc, "type", "DIS" });

                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", "TEMPLATE", "ldInst", "LD1", "prefix", "DCO", "lnClass", "CILO", "lnInst", prefix });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", "TEMPLATE", "ldInst", "LD1", "prefix", "DCO", "lnClass", "CSWI", "lnInst", prefix });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", "TEMPLATE", "ldInst", "LD1", "prefix", "DCO", "lnClass", "XSWI", "lnInst", prefix });

                                }

                                oNodeList = XmlHelper.GetDocumentNodes(ref oVoltLevelBayXMLDoc, "/SCL/ConductingEquipment");
                                XmlHelper.AppendNode(ref SCLXMLDOC, ref oNodeList, "/SCL/Substation/VoltageLevel/Bay");
                                vDISerNo++;

                                break;

                            case "0Switching object 4-4 HNo":
                                if (_bSCLGenerateType)
                                {
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "ConductingEquipment", "/SCL", new object[] { "name", sDesignationValue, "desc", "Disconnector no." + vDISerNo + " " + sPriSwitchType + " : " + prefix, "type", "DIS" });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", iedNameAttrValue, "ldInst", "LD1", "prefix", "DCO", "lnClass", "CSWI", "lnInst", prefix });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", iedNameAttrValue, "ldInst", "LD1", "prefix", "DCO", "lnClass", "XSWI", "lnInst", prefix });

                                }
                                else
                                {
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "ConductingEquipment", "/SCL", new object[] { "name", sDesignationValue, "desc", "Disconnector no." + vDISerNo + " " + sPriSwitchType + " : " + iSpaChannelfordesc, "type", "DIS" });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", "TEMPLATE", "ldInst", "LD1", "prefix", "DCO", "lnClass", "CSWI", "lnInst", prefix });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", "TEMPLATE", "ldInst", "LD1", "prefix", "DCO", "lnClass", "XSWI", "lnInst", prefix });

                                }

                                oNodeList = XmlHelper.GetDocumentNodes(ref oVoltLevelBayXMLDoc, "/SCL/ConductingEquipment");
                                XmlHelper.AppendNode(ref SCLXMLDOC, ref oNodeList, "/SCL/Substation/VoltageLevel/Bay");
                                vDISerNo++;

                                break;

                            // 4-4 H earthing switch cases mirror the 2-2 earthing switch cases.
                            case "2Switching object 4-4 HYes":
                                if (_bSCLGenerateType)
                                {
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "ConductingEquipment", "/SCL", new object[] { "name", sDesignationValue, "desc", "Earthing Switch no." + vEarSerNo + " " + sPriSwitchType + " : " + prefix, "type", "DIS" });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", iedNameAttrValue, "ldInst", "LD1", "prefix", "ESW", "lnClass", "CILO", "lnInst", prefix });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", iedNameAttrValue, "ldInst", "LD1", "prefix", "ESW", "lnClass", "CSWI", "lnInst", prefix });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", iedNameAttrValue, "ldInst", "LD1", "prefix", "ESW", "lnClass", "XSWI", "lnInst", prefix });

                                }
                                else
                                {
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "ConductingEquipment", "/SCL", new object[] { "name", sDesignationValue, "desc", "Earthing Switch no." + vEarSerNo + " " + sPriSwitchType + " : " + iSpaChannelfordesc, "type", "DIS" });

                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", "TEMPLATE", "ldInst", "LD1", "prefix", "ESW", "lnClass", "CILO", "lnInst", prefix });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", "TEMPLATE", "ldInst", "LD1", "prefix", "ESW", "lnClass", "CSWI", "lnInst", prefix });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", "TEMPLATE", "ldInst", "LD1", "prefix", "ESW", "lnClass", "XSWI", "lnInst", prefix });

                                }

                                oNodeList = XmlHelper.GetDocumentNodes(ref oVoltLevelBayXMLDoc, "/SCL/ConductingEquipment");
                                XmlHelper.AppendNode(ref SCLXMLDOC, ref oNodeList, "/SCL/Substation/VoltageLevel/Bay");
                                vEarSerNo++;

                                break;
                            case "2Switching object 4-4 HNo":
                                if (_bSCLGenerateType)
                                {
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "ConductingEquipment", "/SCL", new object[] { "name", sDesignationValue, "desc", "Earthing Switch no." + vEarSerNo + " " + sPriSwitchType + " : " + prefix, "type", "DIS" });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", iedNameAttrValue, "ldInst", "LD1", "prefix", "ESW", "lnClass", "CSWI", "lnInst", prefix });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", iedNameAttrValue, "ldInst", "LD1", "prefix", "ESW", "lnClass", "XSWI", "lnInst", prefix });

                                }
                                else
                                {
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "ConductingEquipment", "/SCL", new object[] { "name", sDesignationValue, "desc", "Earthing Switch no." + vEarSerNo + " " + sPriSwitchType + " : " + iSpaChannelfordesc, "type", "DIS" });

                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", "TEMPLATE", "ldInst", "LD1", "prefix", "ESW", "lnClass", "CSWI", "lnInst", prefix });
                                    XmlHelper.CreateNode(ref oVoltLevelBayXMLDoc, "LNode", "/SCL/ConductingEquipment", new object[] { "iedName", "TEMPLATE", "ldInst", "LD1", "prefix", "ESW", "lnClass", "XSWI", "lnInst", prefix });

                                }

                                oNodeList = XmlHelper.GetDocumentNodes(ref oVoltLevelBayXMLDoc, "/SCL/ConductingEquipment");
                                XmlHelper.AppendNode(ref SCLXMLDOC, ref oNodeList, "/SCL/Substation/VoltageLevel/Bay");
                                oVoltLevelBayXMLDoc = CreatXmlDocument();
                                vEarSerNo++;

                                break;
                            // Unrecognised keys are skipped silently, and no counter changes.
                            default:
                                break;
                        }
                    }
                }
            }
            catch
            {
                // Any exception in the try block, such as a missing attribute, an empty node list
                // or a parse failure, is replaced by a new Exception. The original exception is
                // not attached as inner exception.
                string sErrorMessage = GetStringFromResourceFile("CIDGenerate_CIDGenerate_MS_ES_27");
                // The message is the device reference followed directly by the resource text, with
                // no separator added here.
                throw new Exception(deviceReference + sErrorMessage);
            }
        }
    }
}
