/*
 * Builds the SCL document for one device: it loads an SCL skeleton and the data type templates
 * from the application's XML pool folder, lets the section builders fill in the IED from the user
 * XML, and then finishes the result. After the sections run, NameIED, CreateLNodeTypes and
 * CreateDataSets run in that order. CreateLNodeTypes must precede CreateDataSets, which looks up
 * DO types through each LN's lnType. NameIED must also precede it, because CreateDataSets reads
 * the IED name for report IDs. The working documents and caches are instance fields that each
 * GenerateSCL call rebuilds, and SCLGenerateType must be set before that call.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Xml;
using DRAVEVIO.SCLTool.Core.Helper;
using DRAVEVIO.SCLTool.Core.Interfaces;
using DRAVEVIO.SCLTool.SLDGenerate;
using DRAVEVIO.SCLTool.Utilities;

namespace DRAVEVIO.SCLTool.SCLGenerate
{
    public partial class LoadSCLData : ISCLGenerate
    {
        #region Variables

            /// <summary>
            /// Namespace of the SCL file that GenerateSCL returns.
            /// </summary>
            private const string SCLNamespace = "http://www.iec.ch/61850/2003/SCL";

            /// <summary>
            /// True: CID (the IED, station, voltage level and bay names come from the user XML);
            /// false: template (ICD) with the TEMPLATE names.
            /// </summary>
            private bool _bSCLGenerateType = false;

            private string[] _isControllablePriSwitch;

            /// <summary>
            /// Recreated empty at the start of every GenerateSCL call.
            /// </summary>
            private Hashtable unitType;

            private Hashtable multiplierType;

            /// <summary>
            /// DA count of each DOType id, for the attribute limit of a DataSet.
            /// </summary>
            private Hashtable htDoType;

            private ArrayList StaticCurrentDOIList = new ArrayList();

            private ArrayList DynamicCurrentDOIList = new ArrayList();

            private ArrayList VoltageDOIList = new ArrayList();

            private ArrayList PowerDOIList = new ArrayList();

            private ArrayList EnergyDOIList = new ArrayList();

            private bool CurrentFlag = false;

            private bool VoltageFlag = false;

        #endregion

        #region Properties

            /// <summary>
            /// True generates a CID, false a template (ICD).
            /// </summary>
            public bool SCLGenerateType
            {
                get { return _bSCLGenerateType; }
                // Read by NameIED and CreateDataSets during GenerateSCL, so it has to be set
                // before that call to take effect.
                set { _bSCLGenerateType = value; }
            }

        #endregion

        #region ISCLGenerate Members

            /// <summary>
            /// Loads an XML file; a missing file gives the generator's own message.
            /// </summary>
            /// <param name="XmlFileName">path of the file</param>
            /// <returns>the document</returns>
            public XmlDocument LoadDocument(String XmlFileName)
            {
                // Checked up front so a missing file reports the localized message together with
                // the path, rather than the reader's own exception.
                if (!File.Exists(XmlFileName))
                {
                    throw new FileNotFoundException(GetStringFromResourceFile("CIDGenerate_CIDGenerate_MS_ES_13") + " " + XmlFileName, XmlFileName);
                }
                XmlDocument xmlDocument = new XmlDocument();
                // The using block closes the file once the document is loaded; the returned
                // XmlDocument does not hold it open.
                using (StreamReader reader = new StreamReader(XmlFileName))
                {
                    xmlDocument.Load(reader);
                }
                return xmlDocument;
            }

            /// <summary>
            /// Generates the SCL document of one device from the user XML (root Substation): the IED with its
            /// LNs, DataSets and report control blocks, the data type templates, the substation with the
            /// single-line diagram, and the communication.
            /// </summary>
            /// <param name="DeviceReference">device reference of the REF542plus</param>
            /// <param name="Xdoc">the user XML</param>
            /// <returns>the SCL document</returns>
            public XmlDocument GenerateSCL(String DeviceReference, ref XmlDocument Xdoc)
            {
                // Shared fields are reset here so a reused instance carries no cached DA counts or
                // unit tables from a previous device.
                UserXmlDoc = Xdoc;
                XmlHelper = new XMLHelper();
                FolderPathString = new CurrentAssembly().GetCurrentAssemblyPath();
                unitType = new Hashtable();
                multiplierType = new Hashtable();
                htDoType = new Hashtable();

                string poolPath = FolderPathString + "ApplicationFolders\\61850 XML File Pool\\";
                SCLXMLDOC = LoadDocument(poolPath + "SCL Template.xml");
                TempXmlDoc = LoadDocument(poolPath + "Data Type Templates.xml");
                // The template types go under /SCL before any section runs, because
                // CreateLNodeTypes and CreateDataSets look up LNodeType and DOType there.
                XmlNodeList typeNodes = XmlHelper.GetDocumentNodes(ref TempXmlDoc, "/SCL/DataTypeTemplates");
                XmlHelper.AppendNode(ref SCLXMLDOC, ref typeNodes, "/SCL");

                Measurement(DeviceReference);
                PrimarySwitchPart(DeviceReference);
                GeneralStatus(DeviceReference);
                SIMGpart(DeviceReference);
                SubStationCommuncation(DeviceReference);
                NameIED(DeviceReference);
                // Must come before CreateDataSets, which resolves each LN's lnType and would not
                // find the per-device types before they exist.
                CreateLNodeTypes(DeviceReference);
                CreateDataSets(DeviceReference, poolPath);

                new SLDGenerateController().GenerateSLDInfo(ref SCLXMLDOC, ref UserXmlDoc);

                // The default namespace is added only at the end, because every XPath above uses
                // unprefixed names that match only elements without a namespace. Inserting at
                // index 4 turns "<SCL version=…" into "<SCL xmlns="…" version=…". Reloading from
                // DocumentElement drops the XML declaration.
                SCLXMLDOC.LoadXml(SCLXMLDOC.DocumentElement.OuterXml.Insert("<SCL".Length, " xmlns=\"" + SCLNamespace + "\""));
                return SCLXMLDOC;
            }

        #endregion

        #region Private methods

            /// <summary>
            /// Names the IED and the header (IED name of the station, or TEMPLATE) and gives the LDs the device reference.
            /// </summary>
            private void NameIED(string deviceReference)
            {
                string iedName = "TEMPLATE";
                if (_bSCLGenerateType)
                {
                    // For a CID the user XML must contain a Station with this devicereference; its
                    // first match supplies the IED name.
                    XmlNodeList stationNodes = XmlHelper.GetDocumentNodes(ref UserXmlDoc, "/Substation/Station[@devicereference='" + deviceReference + "']");
                    iedName = stationNodes[0].Attributes["iedname"].Value;
                }
                XmlHelper.UpdateAttribute(ref SCLXMLDOC, "name", iedName, "/SCL/IED");
                XmlHelper.UpdateAttribute(ref SCLXMLDOC, "id", iedName, "/SCL/Header");
                // Both logical devices get the same description, the device reference.
                XmlHelper.UpdateAttribute(ref SCLXMLDOC, "desc", deviceReference, "/SCL/IED/AccessPoint/Server/LDevice[@inst='LD0']");
                XmlHelper.UpdateAttribute(ref SCLXMLDOC, "desc", deviceReference, "/SCL/IED/AccessPoint/Server/LDevice[@inst='LD1']");
            }

            /// <summary>
            /// Writes an LNodeType for each lnType the sections renamed (template type + "_" + device reference + ...):
            /// one DO per DOI of the LNs, typed as the template's DO of that name, or of that name without its number.
            /// </summary>
            private void CreateLNodeTypes(string deviceReference)
            {
                XmlNodeList lnNodes = XmlHelper.GetDocumentNodes(ref SCLXMLDOC, "/SCL/IED/AccessPoint/Server/LDevice/LN");
                foreach (XmlNode lnNode in lnNodes)
                {
                    string lnType = lnNode.Attributes["lnType"].Value;
                    // A renamed type holds "_" + deviceReference + "_". With reference "D1", the
                    // type "XCBR_D1_1" matches at index 4, giving the base type "XCBR". LNs
                    // without that marker keep their template type unchanged.
                    int baseEnd = lnType.IndexOf("_" + deviceReference + "_");
                    if (baseEnd < 0)
                    {
                        continue;
                    }
                    XmlNode baseType = SCLXMLDOC.DocumentElement.SelectSingleNode("/SCL/DataTypeTemplates/LNodeType[@id='" + lnType.Substring(0, baseEnd) + "']");
                    XmlElement newType = (XmlElement)SCLXMLDOC.DocumentElement.SelectSingleNode("/SCL/DataTypeTemplates/LNodeType[@id='" + lnType + "']");
                    // Several LNs can share one renamed lnType, so the type is created once and
                    // later LNs only add the DOs it still lacks.
                    if (newType == null)
                    {
                        newType = SCLXMLDOC.CreateElement("LNodeType");
                        newType.SetAttribute("id", lnType);
                        newType.SetAttribute("lnClass", baseType.Attributes["lnClass"].Value);
                        // Placed right after its base type, keeping related LNodeTypes together in
                        // DataTypeTemplates.
                        baseType.ParentNode.InsertAfter(newType, baseType);
                    }
                    foreach (XmlNode doiNode in lnNode.SelectNodes("DOI"))
                    {
                        string doiName = doiNode.Attributes["name"].Value;
                        // Skips DOs already added by an earlier LN of the same type, so no DO name
                        // appears twice.
                        if (newType.SelectSingleNode("DO[@name='" + doiName + "']") != null)
                        {
                            continue;
                        }
                        XmlNode baseDO = baseType.SelectSingleNode("DO[@name='" + doiName + "']");
                        if (baseDO == null)
                        {
                            // Numbered DOIs fall back to the base DO with trailing digits trimmed;
                            // for example "Ind12" is typed like "Ind".
                            baseDO = baseType.SelectSingleNode("DO[@name='" + doiName.TrimEnd("0123456789".ToCharArray()) + "']");
                        }
                        if (baseDO == null)
                        {
                            // A DOI with no matching DO under either name stops generation; the
                            // message names the type and the DOI.
                            throw new Exception(GetStringFromResourceFile("CIDGenerate_CIDGenerate_MS_ES_14") + " " + lnType + "." + doiName);
                        }
                        XmlElement doElement = SCLXMLDOC.CreateElement("DO");
                        doElement.SetAttribute("name", doiName);
                        doElement.SetAttribute("type", baseDO.Attributes["type"].Value);
                        newType.AppendChild(doElement);
                    }
                }
            }

            /// <summary>
            /// Puts the status data objects of LD1 (those with an ST attribute, besides Mod, Beh, Health and NamPlt, of the
            /// LNs that are neither LPHD nor measurements) into the StatUrg DataSet of LD0/LLN0; what exceeds its attribute
            /// limit goes to the next StatUrg DataSets. Each DataSet gets its report control block from Report Control
            /// Block.xml, with the report clients of the user XML.
            /// </summary>
            private void CreateDataSets(string deviceReference, string poolPath)
            {
                string ln0Path = "/SCL/IED/AccessPoint/Server/LDevice[@inst='LD0']/LN0";
                // Scratch documents with an SCL root let FCDAs be built and queried under
                // "/SCL/DataSet" before they are moved into the SCL.
                XmlDocument residualDoc = CreatXmlDocument();
                XmlHelper.CreateNode(ref residualDoc, "DataSet", "/SCL", "name", "DatasetResidual");
                XmlDocument firstDataSetDoc = CreatXmlDocument();
                XmlHelper.CreateNode(ref firstDataSetDoc, "DataSet", "/SCL", "name", SCLToolConstants.StatUrgDataSets[0]);
                // Running sum of DA counts of every FCDA placed so far, compared against
                // SCLToolConstants.MaxAttribute.
                int bitCount = 0;

                // LPHD and every lnClass starting with "M" are left out, so only switch and status
                // LNs of LD1 contribute.
                XmlNodeList lnNodes = XmlHelper.GetDocumentNodes(ref SCLXMLDOC, "/SCL/IED/AccessPoint/Server/LDevice[@inst='LD1']/LN[not(@lnClass='LPHD' or starts-with(@lnClass, 'M'))]");
                foreach (XmlNode lnNode in lnNodes)
                {
                    foreach (XmlNode doiNode in lnNode.SelectNodes("DOI[not(@name='Mod' or @name='Beh' or @name='Health' or @name='NamPlt')]"))
                    {
                        string doName = doiNode.Attributes["name"].Value;
                        XmlNode doNode = SCLXMLDOC.DocumentElement.SelectSingleNode("/SCL/DataTypeTemplates/LNodeType[@id='" + lnNode.Attributes["lnType"].Value + "']/DO[@name='" + doName + "']");
                        XmlNode doTypeNode = SCLXMLDOC.DocumentElement.SelectSingleNode("/SCL/DataTypeTemplates/DOType[@id='" + doNode.Attributes["type"].Value + "']");
                        // Only DO types with at least one ST-constrained DA can appear here, since
                        // each FCDA is written with fc "ST".
                        if (doTypeNode.SelectSingleNode("DA[@fc='ST']") == null)
                        {
                            continue;
                        }
                        string doType = doTypeNode.Attributes["id"].Value;
                        // Counts are cached per DOType id, so GetDAICount runs once per type
                        // within a call.
                        if (htDoType[doType] == null)
                        {
                            htDoType[doType] = GetDAICount(ref SCLXMLDOC, doTypeNode.ChildNodes);
                        }
                        bitCount += (int)htDoType[doType];

                        XmlDocument targetDoc = firstDataSetDoc;
                        // The sum never decreases, so once it passes the limit this FCDA and every
                        // later one go to the residual set. With a limit of 100 and counts 40, 40,
                        // 30, the third DO makes 110 and moves to the residual set, as does any
                        // later DO, however small.
                        if (bitCount > SCLToolConstants.MaxAttribute)
                        {
                            targetDoc = residualDoc;
                        }
                        XmlHelper.CreateNodeAtLast(ref targetDoc, "FCDA", "/SCL/DataSet", "ldInst", "LD1", "prefix", lnNode.Attributes["prefix"].Value,
                            "lnClass", lnNode.Attributes["lnClass"].Value, "lnInst", lnNode.Attributes["inst"].Value, "doName", doName, "fc", "ST");
                        if (targetDoc == residualDoc)
                        {
                            // Residual FCDAs keep their DOType id so AddToOtherStatUrgs can weigh
                            // them when spreading them over the further StatUrg DataSets.
                            XmlHelper.CreateAttribute(ref residualDoc, "/SCL/DataSet/FCDA[last()]", "dotype", doType);
                        }
                    }
                }

                XmlNodeList fcdaNodes = XmlHelper.GetDocumentNodes(ref firstDataSetDoc, "/SCL/DataSet/FCDA");
                // The first StatUrg DataSet is written only when it has entries; residual entries
                // are handled only inside this branch.
                if (fcdaNodes.Count > 0)
                {
                    XmlHelper.CreatePrependNode(ref SCLXMLDOC, "DataSet", ln0Path, "name", SCLToolConstants.StatUrgDataSets[0], "desc", "Primary Switch and General Status");
                    XmlHelper.AppendNode(ref SCLXMLDOC, ref fcdaNodes, ln0Path + "/DataSet[@name='" + SCLToolConstants.StatUrgDataSets[0] + "']");
                    if (XmlHelper.GetDocumentNodes(ref residualDoc, "/SCL/DataSet/FCDA").Count > 0)
                    {
                        // Seeded with the first DataSet's name followed by a comma before the
                        // remaining StatUrg DataSets are filled.
                        string RCBQuery = SCLToolConstants.StatUrgDataSets[0] + ",";
                        AddToOtherStatUrgs(ref RCBQuery, ref residualDoc);
                    }
                }

                #region Report control blocks

                XmlDocument rcbDoc = LoadDocument(poolPath + "Report Control Block.xml");
                // Only the first matching ReportControl element of the user XML is read for client
                // names.
                XmlNodeList clientNodes = XmlHelper.GetDocumentNodes(ref UserXmlDoc, "/Substation/ReportControl[@devicereference='" + deviceReference + "']");
                string iedName = SCLXMLDOC.DocumentElement.SelectSingleNode("/SCL/IED").Attributes["name"].Value;
                XmlNode ln0Node = SCLXMLDOC.DocumentElement.SelectSingleNode(ln0Path);
                foreach (XmlNode dataSetNode in ln0Node.SelectNodes("DataSet"))
                {
                    // Every DataSet under LD0/LN0, including those added by the section builders,
                    // needs a ReportControl with the same datSet in Report Control Block.xml.
                    XmlElement rcbNode = (XmlElement)rcbDoc.DocumentElement.SelectSingleNode("/SCL/ReportControl[@datSet='" + dataSetNode.Attributes["name"].Value + "']");
                    XmlNodeList clientLNs = rcbNode.GetElementsByTagName("ClientLN");
                    if (_bSCLGenerateType)
                    {
                        // The prefix is replaced with the IED name with no separator added, so the
                        // report ID becomes the IED name directly followed by the rest of the
                        // template ID.
                        rcbNode.SetAttribute("rptID", rcbNode.GetAttribute("rptID").Replace("REF542plus_", iedName));
                        // The i-th ClientLN takes the attribute "client" + (i+1), e.g. client1 for
                        // the first. Missing or empty attributes leave the template's iedName, and
                        // extra client attributes beyond the ClientLN count are ignored.
                        for (int i = 0; i < clientLNs.Count && clientNodes.Count > 0; i++)
                        {
                            XmlAttribute clientName = clientNodes[0].Attributes["client" + (i + 1)];
                            if (clientName != null && clientName.Value != "")
                            {
                                ((XmlElement)clientLNs[i]).SetAttribute("iedName", clientName.Value);
                            }
                        }
                    }
                    else
                    {
                        rcbNode.SetAttribute("rptID", rcbNode.GetAttribute("rptID").Replace("REF542plus_", ""));
                        // Removal runs backwards because GetElementsByTagName returns a live list;
                        // removing forwards would shift the indexes and skip entries.
                        for (int i = clientLNs.Count - 1; i >= 0; i--)
                        {
                            clientLNs[i].ParentNode.RemoveChild(clientLNs[i]);
                        }
                    }
                    // Inserting before the first DOI keeps report control blocks ahead of the
                    // DOIs, as the SCL schema orders LN content. When LN0 has no DOI, the null
                    // reference node makes InsertBefore append at the end.
                    ln0Node.InsertBefore(SCLXMLDOC.ImportNode(rcbNode, true), ln0Node.SelectSingleNode("DOI"));
                }

                #endregion
            }

            /// <summary>
            /// A new document with an empty SCL root.
            /// </summary>
            private XmlDocument CreatXmlDocument()
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?><SCL></SCL>");
                return xmlDocument;
            }

            private string GetStringFromResourceFile(string id)
            {
                // A new manager is built for each lookup from a base name ending in the Name of
                // LHClass.cul, and it is released right after reading. A missing id yields null.
                ResourceManager resourceData = new ResourceManager("DRAVEVIO.SCLTool.SCLGenerate.CIDGenerateResources-" + LHClass.cul.Name, Assembly.GetExecutingAssembly());
                string value = resourceData.GetString(id);
                resourceData.ReleaseAllResources();
                return value;
            }

        #endregion
    }
}
