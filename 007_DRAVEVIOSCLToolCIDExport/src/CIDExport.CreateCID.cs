/*
 * Builds the exported SCL file from a stored copy of the imported file. The Substation,
 * Communication, DataTypeTemplates and logical-device parts are taken from the XML strings that
 * the tree nodes hold and spliced into that copy, which is then saved and validated. CreateCID
 * drives the run, CreateLDevices rebuilds each LDevice from its LD node, and CreateReportControl
 * fills a ReportControl element from an RCB node's properties. ImportSCLPart, ReplaceSCLPart and
 * InsertSCLPart all import into the shared field _doc, so _doc must be loaded before any of them
 * is called.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using DRAVEVIO.SCLTool.Utilities;
using DRAVEVIO.SCLTool.TreeNodes;

namespace DRAVEVIO.SCLTool.CIDExport
{
    /// <summary>
    /// Writes the IED tree as an iec 61850 file.
    /// </summary>
    public partial class CIDExport
    {
        /// <summary>
        /// The two-argument XmlElement indexer matches both the local name and this namespace URI,
        /// so every child looked up this way must be in the SCL namespace.
        /// </summary>
        private const string _sSCLNamespace = "http://www.iec.ch/61850/2003/SCL";

        #region CreateCID

        /// <summary>
        /// Writes the IED tree to the file chosen in the dialogue and validates it. The copy of the imported file
        /// (kept by the import, or by the PCM wizard when called from PCM) gives the parts that the tree does not
        /// hold: the header, the IED's access point and the other IEDs.
        /// </summary>
        private void CreateCID ()
        {
            try
            {
                // An empty string means the dataset check found nothing. Any other text is shown
                // to the user, and the export stops before anything is changed or written.
                string sEmptyDataset = CheckEmptyDataset ();
                if (sEmptyDataset != string.Empty)
                {
                    _sclToolMsgBox.SCLToolInformationMessage (sEmptyDataset);
                    return;
                }
                IncConfRevision ();
                IEDProperties iedProperties = (IEDProperties) _exportIEDTreeNode.NodeProperties;
                // The base file sits under the user's local application data, and callFromPCM
                // picks the subfolder. For a plain export the path ends in
                // CIDExport\compareCID.xml.
                string sCompareCID = Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData) + "\\REF542plus\\3.0\\";
                sCompareCID += (callFromPCM ? "PCMCIDExport" : "CIDExport") + "\\compareCID.xml";
                // _doc is replaced on each export, and the part helpers below import into it, so
                // it has to be set before any of them run.
                _doc = new XmlDocument ();
                _doc.Load (sCompareCID);
                ((XmlElement) _doc.GetElementsByTagName ("Header") [0]).SetAttribute ("toolID", _sToolId);
                _cidExportProgressBar1.Increment (10);

                // When SubstationSCL is empty, the Substation section of the loaded file is kept
                // as it is.
                if (_exportIEDTreeNode.SubstationSCL != string.Empty)
                {
                    // The tree's Substation replaces the loaded one, and then its names are
                    // overwritten from the IED properties. Only the first VoltageLevel and its
                    // first Bay are renamed; a missing VoltageLevel or Bay throws into the catch
                    // below.
                    XmlElement xelemSubstation = ReplaceSCLPart (_doc.DocumentElement, "Substation", _exportIEDTreeNode.SubstationSCL);
                    xelemSubstation.SetAttribute ("name", iedProperties.Substation_Name);
                    XmlElement xelemVoltageLevel = xelemSubstation ["VoltageLevel", _sSCLNamespace];
                    xelemVoltageLevel.SetAttribute ("name", iedProperties.Voltage_Level_Designation);
                    // Voltage is optional here, so its text is set only when the element exists.
                    if (xelemVoltageLevel ["Voltage", _sSCLNamespace] != null)
                    {
                        xelemVoltageLevel ["Voltage", _sSCLNamespace].InnerText = iedProperties.Voltage_Level_Value;
                    }
                    xelemVoltageLevel ["Bay", _sSCLNamespace].SetAttribute ("name", iedProperties.Bay_Designation);
                    ChangeBayNameInSLD (ref _doc, iedProperties.Bay_Designation);
                }

                if (_exportIEDTreeNode.CommunicationSCL != string.Empty)
                {
                    ReplaceSCLPart (_doc.DocumentElement, "Communication", _exportIEDTreeNode.CommunicationSCL);
                    UpdateCommunicationSCL (_doc, _exportIEDTreeNode);
                    XmlNodeList xnlstConnectedAP = _doc.GetElementsByTagName ("ConnectedAP");
                    // The loop runs backwards because GetElementsByTagName returns a live list.
                    // Removing an entry shifts the later ones down, so a forward loop would skip
                    // the entry after each removal.
                    for (int i = xnlstConnectedAP.Count - 1; i >= 0; i--)
                    {
                        if (((XmlElement) xnlstConnectedAP [i]).GetAttribute ("iedName") == "Dummy")
                        {
                            xnlstConnectedAP [i].ParentNode.RemoveChild (xnlstConnectedAP [i]);
                        }
                    }
                    if (CheckForDummyNodes ())
                    {
                        AddClientNode (_doc);
                    }
                }
                _cidExportProgressBar1.Increment (10);

                // Only the IED whose name equals the tree node's IEDName has its LDevices rebuilt
                // and is renamed from the IED properties. Other IEDs in the file stay as loaded.
                foreach (XmlElement xelemIED in _doc.GetElementsByTagName ("IED"))
                {
                    if (xelemIED.GetAttribute ("name") == _exportIEDTreeNode.IEDName)
                    {
                        CreateLDevices ((XmlElement) xelemIED.GetElementsByTagName ("Server") [0]);
                        xelemIED.SetAttribute ("name", iedProperties.IEDName);
                        break;
                    }
                }
                // Each iedName attribute anywhere in the file that still holds the old name is
                // renamed as well, so references keep matching the renamed IED.
                foreach (XmlAttribute xattrIedName in _doc.SelectNodes ("//@iedName"))
                {
                    if (xattrIedName.Value == _exportIEDTreeNode.IEDName)
                    {
                        xattrIedName.Value = iedProperties.IEDName;
                    }
                }
                // Unlike the Substation and Communication parts, this part is replaced without an
                // empty check.
                ReplaceSCLPart (_doc.DocumentElement, "DataTypeTemplates", _exportIEDTreeNode.DataTypeTemplates);

                _doc.Save (_sIedNameToExport);
                ValidateSCL (_doc, _sIedNameToExport);
                // ExportedSCLFilename and HasExported are set only when saving and ValidateSCL
                // both return without throwing.
                ExportedSCLFilename = _sIedNameToExport;
                HasExported = true;
                // The bar is first advanced by 10, 10 and 5 per LN, and is then set to its maximum
                // once the file is saved.
                _cidExportProgressBar1.Value = _cidExportProgressBar1.Maximum;

                if (SCLToolConstants.EventNumberMessage != string.Empty)
                {
                    ErrorInformation eiEventNumbers = new ErrorInformation (GetStringFromResourceFile ("CIDExport_CIDExport_MS_EM_6"), SCLToolConstants.EventNumberMessage, true);
                    eiEventNumbers.ShowDialog ();
                }
            }
            catch (Exception ex)
            {
                // An exception from any step ends the export. Its message goes to the text box and
                // to an error box, and HasExported is left unchanged.
                _cidExportErrorDisplayTextBox1.Text = ex.Message;
                _sclToolMsgBox.SCLToolErrorMessage (GetStringFromResourceFile ("CIDExport_CIDExport_MS_ES_5") + ex.Message);
            }
        }

        /// <summary>
        /// Replaces the server's logical devices by those of the tree: each LD's SCL with the DOIs, DataSets and
        /// report control blocks of its logical nodes put back in
        /// </summary>
        private void CreateLDevices (XmlElement xelemServer)
        {
            // Holds the node that followed the removed LDevices, so the new ones are inserted at
            // the same place. If it stays null, InsertBefore appends them at the end.
            XmlNode xnodeAfterLDevices = null;
            XmlNodeList xnlstLDevice = xelemServer.GetElementsByTagName ("LDevice");
            // Removing entry 0 shrinks the live list until it is empty. Each pass overwrites the
            // saved sibling, which leaves the one after the last removed LDevice.
            while (xnlstLDevice.Count > 0)
            {
                xnodeAfterLDevices = xnlstLDevice [0].NextSibling;
                xelemServer.RemoveChild (xnlstLDevice [0]);
            }

            // Each LD node yields one LDevice built from its stored SCL. All of them go before the
            // same node, so they keep the tree's order.
            foreach (LDTreeNode ldNode in _exportIEDTreeNode.Nodes)
            {
                XmlElement xelemLDevice = ImportSCLPart (ldNode.LDCID);
                foreach (LNTreeNode lnNode in ldNode.Nodes)
                {
                    _cidExportProgressBar1.Increment (5);
                    XmlElement xelemLN = null;
                    foreach (XmlElement xelemChild in xelemLDevice.SelectNodes ("*"))
                    {
                        // The LN element is found by comparing prefix + lnClass + inst as one
                        // joined string; for example, prefix "", lnClass "GGIO" and inst "1" give
                        // "GGIO1". If several children match, the last one wins.
                        if (xelemChild.GetAttribute ("prefix") + xelemChild.GetAttribute ("lnClass") + xelemChild.GetAttribute ("inst") == lnNode.Prefix + lnNode.LNClass + lnNode.Inst)
                        {
                            xelemLN = xelemChild;
                        }
                    }
                    foreach (CommonTreeNode childNode in lnNode.Nodes)
                    {
                        // Child nodes of any other type add nothing. Each insert skips the leading
                        // children named in its list, so DataSets go before ReportControls and
                        // DOIs go after the control blocks.
                        switch (childNode.TreeNodeType)
                        {
                        case TreeNodeTypes.DOI:
                            InsertSCLPart (xelemLN, ImportSCLPart (((DOITreeNode) childNode).DOISCL), "Text Private DataSet ReportControl LogControl DOI");
                            break;
                        case TreeNodeTypes.DS:
                            InsertSCLPart (xelemLN, ImportSCLPart (((DSTreeNode) childNode).DataSetSCL), "Text Private DataSet");
                            break;
                        case TreeNodeTypes.RCB:
                            InsertSCLPart (xelemLN, CreateReportControl ((RCBTreeNode) childNode), "Text Private DataSet ReportControl");
                            break;
                        }
                    }
                }
                xelemServer.InsertBefore (xelemLDevice, xnodeAfterLDevices);
            }
        }

        /// <summary>
        /// The report control block with the properties, report id and report clients of its tree node
        /// </summary>
        private XmlElement CreateReportControl (RCBTreeNode rcbNso)
        {
            RCBProperties rcbProperties = (RCBProperties) rcbNso.NodeProperties;
            // An empty report id is generated first, so the rptID attribute written below always
            // comes from the node.
            if (rcbNso.rptID == string.Empty)
            {
                SetReportIdForRcb (rcbNso);
            }
            XmlElement xelemRCB = ImportSCLPart (rcbNso.ReportControlBlockSCL);
            xelemRCB.SetAttribute ("rptID", rcbNso.rptID);
            xelemRCB.SetAttribute ("buffered", GetString (rcbProperties.Buffered));
            // These four attributes are written only when the property is non-empty. An empty
            // property keeps whatever value the stored SCL already holds.
            string[] sAttributes = { "datSet", "confRev", "bufTime", "intgPd" };
            string[] sValues = { rcbProperties.DataSetName, rcbProperties.ConfigurationRevision, rcbProperties.BufferTime, rcbProperties.IntegrityPeriod };
            for (int i = 0; i < sAttributes.Length; i++)
            {
                if (sValues [i] != string.Empty)
                {
                    xelemRCB.SetAttribute (sAttributes [i], sValues [i]);
                }
            }

            // TrgOps and OptFields are expected in the stored SCL, and all of their flags are
            // overwritten.
            XmlElement xelemTrgOps = xelemRCB ["TrgOps", _sSCLNamespace];
            xelemTrgOps.SetAttribute ("dchg", GetString (rcbProperties.DataChange));
            xelemTrgOps.SetAttribute ("qchg", GetString (rcbProperties.QualityChange));
            xelemTrgOps.SetAttribute ("dupd", GetString (rcbProperties.DataUpdate));
            xelemTrgOps.SetAttribute ("period", GetString (rcbProperties.Period));
            XmlElement xelemOptFields = xelemRCB ["OptFields", _sSCLNamespace];
            xelemOptFields.SetAttribute ("seqNum", GetString (rcbProperties.SequenceNumber));
            xelemOptFields.SetAttribute ("timeStamp", GetString (rcbProperties.TimeStamp));
            xelemOptFields.SetAttribute ("dataSet", GetString (rcbProperties.DataSet));
            xelemOptFields.SetAttribute ("reasonCode", GetString (rcbProperties.ReasonCode));
            xelemOptFields.SetAttribute ("dataRef", GetString (rcbProperties.DataRef));
            xelemOptFields.SetAttribute ("entryID", GetString (rcbProperties.EntryID));
            xelemOptFields.SetAttribute ("configRef", GetString (rcbProperties.ConfigReference));

            XmlElement xelemRptEnabled = xelemRCB ["RptEnabled", _sSCLNamespace];
            // RptEnabled is optional. The RCB node's first child supplies max, and the j-th
            // ClientLN is paired with that node's j-th client child, so their counts and order
            // must match.
            if (xelemRptEnabled != null)
            {
                CommonTreeNode rptEnabledNode = (CommonTreeNode) rcbNso.Nodes [0];
                xelemRptEnabled.SetAttribute ("max", ((ReportEnabledProperties) rptEnabledNode.NodeProperties).Max.ToString ());
                XmlNodeList xnlstClientLN = xelemRptEnabled.GetElementsByTagName ("ClientLN");
                for (int j = 0; j < xnlstClientLN.Count; j++)
                {
                    UpdateReportClientProperties (xnlstClientLN [j], (RCBClientTreeNode) rptEnabledNode.Nodes [j]);
                }
            }
            return xelemRCB;
        }

        #endregion

        #region SCL parts

        /// <summary>
        /// Makes an SCL part that a tree node holds as a string a node of the document to be written
        /// </summary>
        private XmlElement ImportSCLPart (string sPartSCL)
        {
            // The string is parsed into a document of its own and then deep-imported into _doc, so
            // the result can be inserted there. The xmlns attribute is then removed from the copy.
            XmlDocument xdocPart = new XmlDocument ();
            xdocPart.LoadXml (sPartSCL);
            XmlElement xelemPart = (XmlElement) _doc.ImportNode (xdocPart.DocumentElement, true);
            xelemPart.RemoveAttribute ("xmlns");
            return xelemPart;
        }

        /// <summary>
        /// Replaces the child element of the given name by the SCL part that the tree holds
        /// </summary>
        private XmlElement ReplaceSCLPart (XmlElement xelemParent, string sName, string sPartSCL)
        {
            XmlElement xelemPart = ImportSCLPart (sPartSCL);
            // The old child must exist under the SCL namespace, and the new part takes its place
            // in the parent's order.
            xelemParent.ReplaceChild (xelemPart, xelemParent [sName, _sSCLNamespace]);
            return xelemPart;
        }

        /// <summary>
        /// Inserts a part into a logical node at its place in the schema's order, after the children of the given names
        /// </summary>
        private void InsertSCLPart (XmlElement xelemLN, XmlElement xelemPart, string sPrecedingNames)
        {
            // Leading children whose local names are in the list are skipped, and the part goes
            // before the first other child; if every child matches, xnodeNext is null and the part
            // is appended. For example, with the list "Text Private DataSet" and the children
            // DataSet, ReportControl, DOI, a new DataSet lands before ReportControl.
            XmlNode xnodeNext = xelemLN.FirstChild;
            while (xnodeNext != null && Array.IndexOf (sPrecedingNames.Split (' '), xnodeNext.LocalName) >= 0)
            {
                xnodeNext = xnodeNext.NextSibling;
            }
            xelemLN.InsertBefore (xelemPart, xnodeNext);
        }

        #endregion
    }
}
