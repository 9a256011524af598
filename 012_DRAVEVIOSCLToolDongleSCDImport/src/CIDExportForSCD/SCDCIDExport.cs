using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DRAVEVIO.SCLTool.Core.Helper;
using DRAVEVIO.SCLTool.TreeNodesForSCD;
using DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties;
using DRAVEVIO.SCLTool.Utilities;

namespace DRAVEVIO.SCLTool.CIDExportForSCD
{
    /// <summary>
    /// Writes the CID file of one IED of an imported SCD from the SCD fragments that its tree nodes hold
    /// and validates it against the SCL schema file pool.
    /// </summary>
    public class SCDCIDExport
    {
        #region private fields
        private const string _sToolId = "REF542plus SCL Tool 2.x";
        private const string _strNs = "http://www.iec.ch/61850/2003/SCL";
        private const string _iedType = "REF542Plus";
        private IEDTreeNodeForSCD _exportIEDTreeNode;
        private string _fileName = string.Empty;
        private CurrentAssembly _currentAssembly = new CurrentAssembly();
        #endregion

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="iedTreeNode">IED node of the SCD tree to export</param>
        /// <param name="fileName">path of the CID file to write</param>
        public SCDCIDExport(IEDTreeNodeForSCD iedTreeNode, string fileName)
        {
            _exportIEDTreeNode = iedTreeNode;
            _fileName = fileName;
        }

        /// <summary>
        /// Writes the CID file and validates it; a file that fails the schema is deleted and the exception tells why.
        /// </summary>
        public void Export()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement scl = doc.CreateElement("SCL", _strNs);
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            doc.AppendChild(scl);
            AppendFragments(scl, _exportIEDTreeNode.SLDHeaderInfo);
            XmlElement header = doc.CreateElement("Header", _strNs);
            header.SetAttribute("id", SCLToolConstants.ImportedSCDID);
            header.SetAttribute("version", SCLToolConstants.ImportedSCDVersion);
            header.SetAttribute("toolID", _sToolId);
            header.SetAttribute("nameStructure", "IEDName");
            scl.AppendChild(header);
            AppendFragments(scl, _exportIEDTreeNode.SubstationSCD);
            AppendFragments(scl, _exportIEDTreeNode.CommunicationSCD);
            scl.AppendChild(CreateIED(doc));
            AppendFragments(scl, _exportIEDTreeNode.OtherIEDSCD);
            AppendFragments(scl, _exportIEDTreeNode.DataTypeTemplates);
            doc.Save(_fileName);
            ValidateSCL(_fileName);
        }

        /// <summary>
        /// Builds the IED element: its Privates, Services and one access point whose server holds the logical devices.
        /// </summary>
        private XmlElement CreateIED(XmlDocument doc)
        {
            XmlElement ied = doc.CreateElement("IED", _strNs);
            ied.SetAttribute("name", _exportIEDTreeNode.IEDName);
            ied.SetAttribute("type", _iedType);
            string desc = ((IEDNodeProperties)_exportIEDTreeNode.NodeProperties).IEDDesc;
            if (desc != string.Empty)
            {
                ied.SetAttribute("desc", desc);
            }
            // in the order in which the CID import reads them, the AEClasses (kept in PrivateScalesfortypeconversion) after them;
            // where the SCD held none, those of the generated CIDs
            string[] privates = new string[] { _exportIEDTreeNode.PrivateSCD, _exportIEDTreeNode.PrivatePCMCompatibleSection,
                _exportIEDTreeNode.PrivateFBDescription, _exportIEDTreeNode.PrivateFunctionListDescriptions,
                _exportIEDTreeNode.PrivateScalesfortypeconversion1, string.Empty, _exportIEDTreeNode.PrivateScalesfortypeconversion };
            string[] generatedPrivates = new string[] { "<Private type=\"DRAVEVIO_PCMObjectTypeName\">REF542plus</Private>", string.Empty,
                "<Private type=\"DRAVEVIO_CommonSA_FBDescription\" />", "<Private type=\"DRAVEVIO_CommonSA_FunctionListDescriptions\" />",
                "<Private type=\"Scales_for_the_type_conversion\" />", "<Private type=\"Scales\" />", string.Empty };
            string written = string.Empty;
            for (int i = 0; i < privates.Length; i++)
            {
                string privateSCD = (privates[i] != string.Empty) ? privates[i] : generatedPrivates[i];
                // PrivateSCD may already hold the other Privates of the IED
                if (written.IndexOf(privateSCD) == -1)
                {
                    AppendFragments(ied, privateSCD);
                    written = written + privateSCD;
                }
            }
            AppendFragments(ied, _exportIEDTreeNode.ServicesSCD);

            XmlElement accessPoint = doc.CreateElement("AccessPoint", _strNs);
            accessPoint.SetAttribute("name", GetAccessPointName());
            XmlElement server = doc.CreateElement("Server", _strNs);
            if (_exportIEDTreeNode.ServicesAuthentication != string.Empty)
            {
                AppendFragments(server, _exportIEDTreeNode.ServicesAuthentication);
            }
            else
            {
                server.AppendChild(doc.CreateElement("Authentication", _strNs));
            }
            foreach (TreeNode node in _exportIEDTreeNode.Nodes)
            {
                if (node is LDTreeNodeSCD)
                {
                    server.AppendChild(CreateLDevice(doc, (LDTreeNodeSCD)node));
                }
            }
            accessPoint.AppendChild(server);
            ied.AppendChild(accessPoint);
            return ied;
        }

        /// <summary>
        /// Puts the DataSets, report control blocks and DOIs of the LN nodes back into the LDevice the LD node holds.
        /// </summary>
        private XmlElement CreateLDevice(XmlDocument doc, LDTreeNodeSCD ldNode)
        {
            XmlElement lDevice = (XmlElement)doc.ImportNode(LoadFragments(ldNode.LDCID).FirstChild, true);
            foreach (TreeNode node in ldNode.Nodes)
            {
                XmlElement ln = FindLN(lDevice, node.Text);
                if (!(node is LNTreeNodeSCD) || ln == null)
                {
                    continue;
                }
                // schema order: DataSet, ReportControl, LogControl, DOI, then Inputs and the LN0 control blocks
                XmlNode doiAnchor = null;
                XmlNode dataSetAnchor = null;
                foreach (XmlNode child in ln.ChildNodes)
                {
                    if (dataSetAnchor == null && child.LocalName == "LogControl")
                    {
                        dataSetAnchor = child;
                    }
                    if (doiAnchor == null && Array.IndexOf(new string[] { "Inputs", "GSEControl", "SampledValueControl", "SettingControl", "SCLControl", "Log" }, child.LocalName) != -1)
                    {
                        doiAnchor = child;
                    }
                }
                if (dataSetAnchor == null)
                {
                    dataSetAnchor = doiAnchor;
                }
                foreach (TreeNode child in node.Nodes)
                {
                    if (child is DSTreeNodeSCD)
                    {
                        InsertFragment(ln, ((DSTreeNodeSCD)child).DataSetSCL, dataSetAnchor);
                    }
                    else if (child is RCBTreeNodeSCD)
                    {
                        InsertFragment(ln, ((RCBTreeNodeSCD)child).ReportControlBlockSCL, dataSetAnchor);
                    }
                    else if (child is DOITreeNodeSCD)
                    {
                        InsertFragment(ln, ((DOITreeNodeSCD)child).DOISCD, doiAnchor);
                    }
                }
            }
            return lDevice;
        }

        /// <summary>
        /// The LN0 or LN element whose prefix, class and instance make the name of the LN node.
        /// </summary>
        private XmlElement FindLN(XmlElement lDevice, string lnName)
        {
            foreach (XmlNode child in lDevice.ChildNodes)
            {
                XmlElement ln = child as XmlElement;
                if (ln != null && (ln.LocalName == "LN0" || ln.LocalName == "LN")
                    && ln.GetAttribute("prefix") + ln.GetAttribute("lnClass") + ln.GetAttribute("inst") == lnName)
                {
                    return ln;
                }
            }
            return null;
        }

        /// <summary>
        /// Name of the IED's access point in the Communication section, "AP1" if it has none there.
        /// </summary>
        private string GetAccessPointName()
        {
            if (_exportIEDTreeNode.CommunicationSCD != string.Empty)
            {
                foreach (XmlElement connectedAP in LoadFragments(_exportIEDTreeNode.CommunicationSCD).GetElementsByTagName("ConnectedAP"))
                {
                    if (connectedAP.GetAttribute("iedName") == _exportIEDTreeNode.IEDName)
                    {
                        return connectedAP.GetAttribute("apName");
                    }
                }
            }
            return "AP1";
        }

        /// <summary>
        /// Parses SCD fragments (one or more elements) under a wrapping element.
        /// </summary>
        private XmlElement LoadFragments(string fragments)
        {
            XmlDocument fragmentDoc = new XmlDocument();
            fragmentDoc.LoadXml("<Fragments xmlns=\"" + _strNs + "\">" + fragments + "</Fragments>");
            return fragmentDoc.DocumentElement;
        }

        private void AppendFragments(XmlElement parent, string fragments)
        {
            InsertFragment(parent, fragments, null);
        }

        /// <summary>
        /// Inserts the elements of the fragments before the anchor, or at the end when there is none.
        /// </summary>
        private void InsertFragment(XmlElement parent, string fragments, XmlNode anchor)
        {
            if (fragments == null || fragments == string.Empty)
            {
                return;
            }
            foreach (XmlNode node in LoadFragments(fragments).ChildNodes)
            {
                parent.InsertBefore(parent.OwnerDocument.ImportNode(node, true), anchor);
            }
        }

        /// <summary>
        /// The method will validate the iec 61850 file against the schema files; an invalid file is deleted.
        /// </summary>
        private void ValidateSCL(string path)
        {
            string schemaPath = _currentAssembly.GetCurrentAssemblyPath();
            string commonSchemaPath = schemaPath + "\\SCL schema file pool\\CommonSA.xsd";
            schemaPath += "\\SCL schema file pool\\SCL.xsd";
            if (!File.Exists(schemaPath) || !File.Exists(commonSchemaPath))
            {
                throw new Exception("InvalidSchemaPath");
            }
            string validationResult;
            if (!new ValidationHelper().Validate(path, schemaPath, commonSchemaPath, out validationResult))
            {
                File.Delete(path);
                throw new Exception(validationResult);
            }
        }
    }
}
