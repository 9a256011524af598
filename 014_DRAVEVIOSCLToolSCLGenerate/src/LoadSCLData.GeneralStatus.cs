/*
 * Builds the general status and control part of the generated SCL for one device reference from
 * the GeneralStatusControl entries of the user document. A first pass collects each distinct pair
 * of instance number and prefix among the entries that have no sensor configuration and are not
 * SIMG. A second pass handles each pair. For an ordinary logical node it merges paired SPCSO/ISCSO
 * entries, orders the entries by DO name and number, and fills placeholder DOIs from the "General
 * Status and Control.xml" template into a new LN appended under LD1. For XCBR it adds the
 * ClsColFlt/OpnColFlt DOIs from "Primary Switch.xml" to the XCBR LN already under LD1.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Resources;
using System.Collections;
using System.Windows.Forms;


using DRAVEVIO.SCLTool.Core.Interfaces;
using DRAVEVIO.SCLTool.Core.Helper;
using DRAVEVIO.SCLTool.SLDGenerate;

#region Class LoadSCLData

namespace DRAVEVIO.SCLTool.SCLGenerate
{
    /// <summary>
    ///Generate SCL
    /// </summary>
    public partial class LoadSCLData : ISCLGenerate
	{
        #region Variables

            /// <summary>
            /// Root folder of the application; file paths are built by appending
            /// "ApplicationFolders" directly, so it has to end with a path separator.
            /// </summary>
            public string FolderPathString;

            /// <summary>
            /// Helper through which every XPath query and node append of this class goes.
            /// </summary>
            public XMLHelper XmlHelper;

            bool ClsColFlt = false;

            bool OpnColFlt = false;

            /// <summary>
            /// Target SCL document; the finished LNs and the XCBR DOIs are appended under its
            /// LDevice with inst LD1.
            /// </summary>
            public XmlDocument SCLXMLDOC;

            /// <summary>
            /// User configuration read through /Substation/GeneralStatusControl; GeneralStatus
            /// changes it by adding attributes to merged entries and removing their partner
            /// entries.
            /// </summary>
            public XmlDocument UserXmlDoc;

            /// <summary>
            /// Template document; it is reloaded before every DOI lookup, because the edits below
            /// change the template's DOI in place and the next entry needs the unedited
            /// placeholders.
            /// </summary>
            public XmlDocument TempXmlDoc;

        #endregion

        #region GeneralStatus

            /// <summary>
            /// Runs in two try blocks: collecting the instances of the device and generating their
            /// SCL. Each block turns a failure into an exception carrying the device reference and
            /// its own resource message.
            /// </summary>
            private void GeneralStatus(string deviceReference)
            {
                #region Variable

                    XmlNodeList listNodes;

                    string doiName = string.Empty;

                    // One object[] per distinct instance: instance number, prefix, SPA channel and
                    // LN name of the first entry seen with that number and prefix.
                    ArrayList InstanceNumberArraylist = new ArrayList();

                    // Replaced by a fresh four-element array for each instance added, so the
                    // entries already added to the list are never shared or overwritten.
                    object[] ValuesObj = new object[5];

                    int InstanceNumber;

                    string Prefix = string.Empty;

                    bool InstanceFlag = false;

                    XmlDocument userTempXmldoc = new XmlDocument();

                    // Receives each stored entry during the duplicate search.
                    object[] ArrValue = new object[3];

                #endregion

                // Only this first query filters by device reference; the later queries in this
                // method match on instance number and prefix alone.
                listNodes = XmlHelper.GetDocumentNodes(ref UserXmlDoc, "/Substation/GeneralStatusControl[@devicereference='" + deviceReference + "']");

                try
                {
                    if (listNodes.Count > 0)
                    {
                        for (int nodeCounter = 0; nodeCounter < listNodes.Count; nodeCounter++)
                        {
                            #region Get logical nodes without sensor configuration

                                // Entries that carry a sensor configuration, and SIMG entries, are
                                // left out, so they never create an instance here.
                                string sensorConfig = listNodes[nodeCounter].Attributes["SensonCofiguration"].InnerText;

                                doiName = listNodes[nodeCounter].Attributes["LNName"].InnerText;

                                if (sensorConfig == string.Empty && doiName != "SIMG")
                                {
                                    InstanceFlag = false;

                                    // Int16.Parse accepts only -32768 to 32767; a number outside
                                    // that range, a non-numeric value or a missing attribute goes
                                    // to the general catch below.
                                    InstanceNumber = Int16.Parse(listNodes[nodeCounter].Attributes["InstanceNumber"].InnerText);

                                    Prefix = listNodes[nodeCounter].Attributes["prefix"].InnerText;

                                    #region Create ArrayList

                                        // Linear search for an instance already added with the
                                        // same number and prefix; two entries "3"/"A" and "3"/"B"
                                        // give two instances, a second "3"/"A" gives none.
                                        for (int arrCounter = 0; arrCounter < InstanceNumberArraylist.Count; arrCounter++)
                                        {
                                            ArrValue = (object[])InstanceNumberArraylist[arrCounter];
                                            // The stored number is a boxed int, so the cast to int
                                            // unboxes it without conversion.
                                            if (InstanceNumber == (int)ArrValue[0] && Prefix == ArrValue[1].ToString())
                                            {
                                                InstanceFlag = true;
                                                break;
                                            }
                                        }

                                        // Only the first entry of a number and prefix pair is
                                        // stored, so its spachannel and LNName stand for the whole
                                        // instance.
                                        if (InstanceFlag == false)
                                        {
                                            ValuesObj = new object[4];
                                            ValuesObj[0] = InstanceNumber;
                                            ValuesObj[1] = listNodes[nodeCounter].Attributes["prefix"].InnerText;
                                            ValuesObj[2] = listNodes[nodeCounter].Attributes["spachannel"].InnerText;
                                            ValuesObj[3] = listNodes[nodeCounter].Attributes["LNName"].InnerText;
                                            InstanceNumberArraylist.Add(ValuesObj);
                                        }

                                    #endregion

                                }
                            #endregion
                        }
                    }
                }
                catch (FileNotFoundException exc)
                {
                    // A missing file passes out as FileNotFoundException instead of being wrapped
                    // in the device message.
                    throw exc;
                }
                catch (Exception)
                {
                    // Any other failure of the collection pass is reported as the device reference
                    // followed by the text of resource CIDGenerate_CIDGenerate_MS_ES_21.
                    string CIDGenerate_Error_1 = GetStringFromResourceFile("CIDGenerate_CIDGenerate_MS_ES_21");
                    throw new Exception("" + deviceReference + CIDGenerate_Error_1);
                }

            try
            {
                // Generation pass: each collected instance becomes either a new LN or a set of
                // DOIs added to the XCBR LN.
                for (int ArraylistCounter = 0; ArraylistCounter < InstanceNumberArraylist.Count; ArraylistCounter++)
                {
                    #region Insert GeneralStatusControl

                        object[] objArray1 = (object[])InstanceNumberArraylist[ArraylistCounter];
                        // The branch is chosen by the LN name of the first entry stored for the
                        // instance.
                        if (objArray1[3].ToString() != "XCBR")
                        {
                            #region Create GeneralStatus SCL

                                XmlDocument GeneralStatusXmldoc = new XmlDocument();
                                // Fresh document for this instance's LN, built by
                                // CreatXmlDocument; the template LN and its DOIs are assembled in
                                // it before it is copied into SCLXMLDOC.
                                GeneralStatusXmldoc = CreatXmlDocument();

                                listNodes = XmlHelper.GetDocumentNodes(ref UserXmlDoc, "/Substation/GeneralStatusControl[@InstanceNumber='" + (int)objArray1[0] + "' and @prefix='" + objArray1[1].ToString() + "']");

                                #region GeneralStatusControl First and Second SPA Mapping

                                // Merges two entries that share a DO name and number into the
                                // first one: SPCSO with number 2 on channels 10 and 11 becomes one
                                // entry with spachannel 10 and secondspachannel 11.
                                if (listNodes.Count > 0)
                                {
                                    string FirstDoiName = string.Empty;
                                    string FirstDoiNumber = string.Empty;
                                    for (int FirstDoiNameCOunter = 0; FirstDoiNameCOunter < listNodes.Count; FirstDoiNameCOunter++)
                                    {
                                        FirstDoiName = listNodes[FirstDoiNameCOunter].Attributes["doiname"].InnerText;
                                        FirstDoiNumber = listNodes[FirstDoiNameCOunter].Attributes["doinumber"].InnerText;
                                        // Only SPCSO and ISCSO entries are merged; this test
                                        // ignores case, the partner test below compares names
                                        // exactly.
                                        if (FirstDoiName.ToUpper() == "SPCSO" || FirstDoiName.ToUpper() == "ISCSO")
                                        {
                                            for (int SecondDoiNAmeCounter = FirstDoiNameCOunter + 1; SecondDoiNAmeCounter < listNodes.Count; SecondDoiNAmeCounter++)
                                            {
                                                if (FirstDoiName == listNodes[SecondDoiNAmeCounter].Attributes["doiname"].InnerText && FirstDoiNumber == listNodes[SecondDoiNAmeCounter].Attributes["doinumber"].InnerText)
                                                {
                                                    // Creating new attribute and setting datavalue.
                                                    XmlAttribute newAttr = UserXmlDoc.CreateAttribute("secondspachannel");
                                                    newAttr.Value = listNodes[SecondDoiNAmeCounter].Attributes["spachannel"].InnerText;
                                                    XmlNode newNode = listNodes[FirstDoiNameCOunter];
                                                    // The new secondspachannel attribute is what UUU
                                                    // placeholders in the DOI descriptions are later
                                                    // replaced with, so those placeholders rely on this
                                                    // merge.
                                                    newNode.Attributes.SetNamedItem(newAttr);
                                                    // The partner's object type is appended to the first
                                                    // entry's, so the DOI template looked up later is
                                                    // the one named by the combined string.
                                                    listNodes[FirstDoiNameCOunter].Attributes["fuplaobjecttype"].InnerText += listNodes[SecondDoiNAmeCounter].Attributes["fuplaobjecttype"].InnerText;
                                                    // An empty event number is taken from the partner; a
                                                    // filled one is kept.
                                                    if (listNodes[FirstDoiNameCOunter].Attributes["EventNumber"].InnerText == "")
                                                    {
                                                        listNodes[FirstDoiNameCOunter].Attributes["EventNumber"].InnerText = listNodes[SecondDoiNAmeCounter].Attributes["EventNumber"].InnerText;
                                                    }
                                                    // Allocation is taken from the partner unless the
                                                    // first entry already says "Yes", so the merged
                                                    // entry is "Yes" if the first one is.
                                                    if (listNodes[FirstDoiNameCOunter].Attributes["doiallocation"].InnerText != "Yes")
                                                    {
                                                        listNodes[FirstDoiNameCOunter].Attributes["doiallocation"].InnerText = listNodes[SecondDoiNAmeCounter].Attributes["doiallocation"].InnerText;
                                                    }
                                                    // The partner is removed from the user document
                                                    // itself, so every later query, including those for
                                                    // other instances, no longer sees it.
                                                    listNodes[SecondDoiNAmeCounter].ParentNode.RemoveChild(listNodes[SecondDoiNAmeCounter]);
                                                    // Each entry takes at most one partner, the first
                                                    // later match.
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                #endregion


                                // Queried again so the list reflects the merged entries and omits
                                // the removed partners.
                                listNodes = XmlHelper.GetDocumentNodes(ref UserXmlDoc, "/Substation/GeneralStatusControl[@InstanceNumber='" + (int)objArray1[0] + "' and @prefix='" + objArray1[1].ToString() + "']");
                                
                                TempXmlDoc = LoadDocument(FolderPathString + "ApplicationFolders" + "\\" + "61850 XML File Pool" + "\\" + "General Status and Control.xml");

                                XmlNodeList lnNode = XmlHelper.GetDocumentNodes(ref TempXmlDoc, "/SCL/LN");

                                // The template LN becomes the root of this instance's LN; its DOIs
                                // are appended to it below.
                                XmlHelper.AppendNode(ref GeneralStatusXmldoc, ref lnNode, "/SCL", 0);
                                // Order in which DOIs are written into the LN: DO names in this
                                // order, each sorted by DO number.
                                string[] DoiList = { "AnIn", "SPCSO", "DPCSO", "ISCSO", "IntIn", "Alm", "Ind" };

                                // Flat run-length list: for each name of DoiList its entry count,
                                // followed by that many sorted numbers; AnIn with numbers 2 and 1
                                // and no other names gives 2, 1, 2, 0, 0, 0, 0, 0, 0.
                                ArrayList CountandDoi = new ArrayList();
                                for (int NodeListCount = 0; NodeListCount < DoiList.Length; NodeListCount++)
                                {
                                    listNodes = XmlHelper.GetDocumentNodes(ref UserXmlDoc, "/Substation/GeneralStatusControl[@InstanceNumber='" + (int)objArray1[0] + "' and @prefix='" + objArray1[1].ToString() + "' and @doiname = '" + DoiList[NodeListCount] + "']");
                                    if (listNodes.Count > 0)
                                    {
                                        ArrayList strAray = new ArrayList();
                                        for (int counter = 0; counter < listNodes.Count; counter++)
                                        {
                                            // The DO numbers are kept as strings; an empty number
                                            // stays an empty string.
                                            strAray.Add(listNodes[counter].Attributes["doinumber"].Value.ToString());
                                        }
                                        // Exchange sort by ascending number, with an empty number
                                        // counted as 0 so it sorts first: "3", "", "1" becomes "",
                                        // 1, 3.
                                        for (int AraayCounter1 = 0; AraayCounter1 < strAray.Count; AraayCounter1++)
                                        {
                                            for (int ArrayCount2 = AraayCounter1 + 1; ArrayCount2 < strAray.Count; ArrayCount2++)
                                            {
                                                int arr1 = 0;
                                                int arr2 = 0;
                                                if (strAray[AraayCounter1].ToString() != "")
                                                {
                                                    arr1 = int.Parse(strAray[AraayCounter1].ToString());
                                                }
                                                else
                                                {
                                                    arr1 = 0;
                                                }
                                                if (strAray[ArrayCount2].ToString() != "")
                                                {
                                                    arr2 = int.Parse(strAray[ArrayCount2].ToString());
                                                }
                                                else
                                                {
                                                    arr2 = 0;
                                                }
                                                // After a swap, 0 goes back as an empty string and
                                                // other numbers as ints, so later reads convert each
                                                // element with ToString.
                                                if (arr2 < arr1)
                                                {
                                                    if (arr2 == 0)
                                                    {
                                                        strAray[AraayCounter1] = "";
                                                    }
                                                    else
                                                    {
                                                        strAray[AraayCounter1] = arr2;
                                                    }
                                                    if (arr1 == 0)
                                                    {
                                                        strAray [ArrayCount2] = "";
                                                    }
                                                    else
                                                    {
                                                        strAray[ArrayCount2] = arr1;
                                                    }
                                                }
                                            }
                                        }
                                        CountandDoi.Add(strAray.Count);
                                        CountandDoi.AddRange(strAray);
                                    }
                                    else
                                    {
                                        // A name without entries still gets a count of 0, so the
                                        // cursor below stays aligned with DoiList.
                                        CountandDoi.Add(0);
                                    }
                                }
                                XmlDocument tempXmldoc = new XmlDocument();
                                // Scratch document into which copies of the entries are imported
                                // in output order.
                                tempXmldoc.LoadXml("<?xml version=\"1.0\" ?><Substation></Substation>");

                                listNodes = XmlHelper.GetDocumentNodes(ref UserXmlDoc, "/Substation/GeneralStatusControl");

                                // Cursor into CountandDoi: it stands on a count, moves across that
                                // count's numbers, then the increment at the end of the loop moves
                                // it to the next count.
                                int ArrayListCount = 0;
                                for (int DoiListCount = 0; DoiListCount < DoiList.Length; DoiListCount++)
                                {
                                    // Counts are always ints, so the empty-string test never holds
                                    // and only non-zero counts enter.
                                    if (int.Parse(CountandDoi[ArrayListCount].ToString()) != 0 || CountandDoi[ArrayListCount].ToString() == "")
                                    {
                                        int statCount=0;
                                        if(CountandDoi[ArrayListCount].ToString()!="")
                                        {
                                            statCount = int.Parse(CountandDoi[ArrayListCount].ToString());
                                        }
                                        for (int DoiCounter = 0; DoiCounter < statCount; DoiCounter++)
                                        {
                                            ArrayListCount = ArrayListCount + 1;
                                            // An empty number is queried with doinumber='' so
                                            // entries without a number are still found.
                                            if (CountandDoi[ArrayListCount].ToString() != "")
                                            {
                                                int aray = int.Parse(CountandDoi[ArrayListCount].ToString());
                                                // The query returns every entry of this instance
                                                // with this name and number; each is imported at the
                                                // end of the scratch document.
                                                listNodes = XmlHelper.GetDocumentNodes(ref UserXmlDoc, "/Substation/GeneralStatusControl[@InstanceNumber='" + (int)objArray1[0] + "' and @prefix='" + objArray1[1].ToString() + "' and @doiname = '" + DoiList[DoiListCount] + "' and @doinumber='" + aray + "']");
                                            }
                                            else
                                            {
                                                string str = "";
                                                listNodes = XmlHelper.GetDocumentNodes(ref UserXmlDoc, "/Substation/GeneralStatusControl[@InstanceNumber='" + (int)objArray1[0] + "' and @prefix='" + objArray1[1].ToString() + "' and @doiname = '" + DoiList[DoiListCount] + "' and @doinumber='" + str + "']");
                                            }
                                            foreach (XmlNode InstanceNomnode in listNodes)
                                            {
                                                XmlNode InstanceNomnodecopy = tempXmldoc.ImportNode(InstanceNomnode, true);
                                                tempXmldoc.DocumentElement.SelectSingleNode("/Substation").AppendChild(InstanceNomnodecopy);
                                            }
                                        }
                                    }
                                    ArrayListCount++;
                                }
                                listNodes = XmlHelper.GetDocumentNodes(ref tempXmldoc, "/Substation/GeneralStatusControl");

                                // Each sorted entry selects a template DOI, fills its placeholders
                                // and appends it to the LN.
                                for (int nodeCounter = 0; nodeCounter < listNodes.Count; nodeCounter++)
                                {
                                    #region Update Attributes
                                    XmlNode tempnode = listNodes[nodeCounter];

                                    // Template DOIs are named by DO name plus object type: doiname
                                    // SPCSO with fuplaobjecttype X looks up DOI name 'SPCSOX'.
                                    string doiPath = "/SCL/DOIs/DOI[@name='" + listNodes[nodeCounter].Attributes["doiname"].InnerText + "";
                                    doiPath = doiPath + "" + listNodes[nodeCounter].Attributes["fuplaobjecttype"].InnerText + "']";
                                    TempXmlDoc = LoadDocument(FolderPathString + "ApplicationFolders" + "\\" + "61850 XML File Pool" + "\\" + "General Status and Control.xml");
                                    
                                    XmlNodeList doiNode = XmlHelper.GetDocumentNodes(ref TempXmlDoc, doiPath);

                                    // An entry without a matching template DOI produces no DOI.
                                    if (doiNode.Count > 0)
                                    {
                                        for (int SubCounter = 0; SubCounter < doiNode[0].Attributes.Count; SubCounter++)
                                        {

                                            // Only the name and desc attributes of the template
                                            // DOI are rewritten; other attributes stay as in the
                                            // template.
                                            switch (doiNode[0].Attributes[SubCounter].LocalName)
                                            {
                                                case "name":
                                                    // Value 
                                                    if (tempnode.Attributes["doiname"].InnerText.StartsWith("DPCSO"))
                                                    {
                                                        // Every DPCSO variant is named DPCSO plus its
                                                        // number; other DOIs are named name plus number,
                                                        // such as SPCSO with number 2 giving SPCSO2.
                                                        doiNode[0].Attributes["name"].InnerText = "DPCSO" + tempnode.Attributes["doinumber"].InnerText;
                                                    }
                                                    else
                                                    {
                                                        doiNode[0].Attributes["name"].InnerText = tempnode.Attributes["doiname"].InnerText + tempnode.Attributes["doinumber"].InnerText;
                                                    }
                                                    break;
                                                case "desc":

                                                    #region Update DOI Description

                                                        // SPA address
                                                        string spa = string.Empty;


                                                        string dio_description = string.Empty;

                                                        spa = doiNode[0].Attributes[SubCounter].InnerText;
                                                        // The description is a colon-separated list;
                                                        // placeholder parts are replaced with the entry's
                                                        // SPA channels.
                                                        string[] DOIvalue = spa.Split(':');

                                                        #region Mapping Second SPA Attribute

                                                        // With three or more parts, placeholder words inside
                                                        // the second part are replaced too; with one or two
                                                        // parts only whole parts are replaced.
                                                        if (DOIvalue.Length > 2)
                                                        {
                                                            string description = DOIvalue[1];
                                                            string[] descriptionWords = description.Split(' ');

                                                            for (int wordIndex = 0; wordIndex < descriptionWords.Length; wordIndex++)
                                                            {
                                                                switch (descriptionWords[wordIndex].ToString())
                                                                {
                                                                    case "XXX":
                                                                        descriptionWords[wordIndex] = tempnode.Attributes["spachannel"].InnerText;
                                                                        break;
                                                                    case "UUU":
                                                                        descriptionWords[wordIndex] = tempnode.Attributes["secondspachannel"].InnerText;
                                                                        break;
                                                                }
                                                            }
                                                            for (int SpltVal = 0; SpltVal < descriptionWords.Length; SpltVal++)
                                                            {
                                                                dio_description = dio_description + descriptionWords[SpltVal].ToString() + " ";
                                                            }
                                                            // Removes the trailing space left by the rejoin
                                                            // loop.
                                                            dio_description = dio_description.Substring(0, dio_description.Length - 1);
                                                            DOIvalue[1] = dio_description;
                                                        }
                                                        #endregion

                                                        #region Updating SPA Address

                                                        // Whole parts equal to DDD or XXX take the SPA
                                                        // channel and UUU the second one: "P:ch XXX:DDD"
                                                        // with channel 5 becomes "P:ch 5:5".
                                                        for (int i = 0; i < DOIvalue.Length; i++)
                                                        {
                                                            switch (DOIvalue[i].ToString())
                                                            {
                                                                case "DDD":
                                                                case "XXX":
                                                                    DOIvalue[i] = tempnode.Attributes["spachannel"].InnerText;
                                                                    break;
                                                                case "UUU":
                                                                    DOIvalue[i] = tempnode.Attributes["secondspachannel"].InnerText;
                                                                    break;

                                                            }
                                                        }
                                                        // Starting from null works because concatenating
                                                        // null with a string gives the string.
                                                        dio_description = null;
                                                        for (int splitvalue = 0; splitvalue < DOIvalue.Length; splitvalue++)
                                                        {
                                                            dio_description = dio_description + DOIvalue[splitvalue].ToString() + ":";
                                                        }
                                                        // Removes the trailing colon added by the rejoin
                                                        // loop.
                                                        dio_description = dio_description.Substring(0, dio_description.Length - 1);
                                                        doiNode[0].Attributes["desc"].InnerText = dio_description;
                                                        #endregion
                                                    #endregion
                                                    break;

                                                default:
                                                    break;
                                            }
                                        }

                                        // A path starting with // searches the whole template
                                        // document, not only this DOI, so every Val reading EEE in
                                        // it gets the designation.
                                        XmlNodeList desgNode = doiNode[0].SelectNodes("//Val");
                                        for (int DesgCount = 0; DesgCount < desgNode.Count; DesgCount++)
                                        {
                                            if (desgNode[DesgCount].InnerText == "EEE")
                                            {
                                                desgNode[DesgCount].InnerText = tempnode.Attributes["designation"].InnerText;
                                            }
                                        }
                                        XmlNodeList childNodes = doiNode[0].ChildNodes;
                                        #region Update Alarm, Indication and General Status

                                            // AttributeUpdates gets the child nodes of the DOI,
                                            // the entry and the mode "General".
                                            AttributeUpdates(ref childNodes, ref tempnode, "General");

                                        #endregion

                                        // The filled DOI goes under the instance's LN in the
                                        // instance document.
                                        XmlHelper.AppendNode(ref GeneralStatusXmldoc, ref doiNode, "/SCL/LN");
                                    }
                                    #endregion
                                }
                                XmlNodeList LNodes = XmlHelper.GetDocumentNodes(ref GeneralStatusXmldoc, "/SCL/LN");
                                // The LN takes the prefix and instance number of this instance.
                                LNodes[0].Attributes["prefix"].InnerText = (string)objArray1[1];
                                string InstancValue = objArray1[0].ToString();
                                LNodes[0].Attributes["inst"].InnerText = InstancValue; 
                                if (((string)objArray1[1]).Trim() != string.Empty)
                                {
                                    // The type is made unique per device and instance: template
                                    // type T, device D1, prefix P and instance 3 give T_D1_P_3; a
                                    // blank prefix gives T_D1_3.
                                    LNodes[0].Attributes["lnType"].InnerText = LNodes[0].Attributes["lnType"].InnerText + "_" + deviceReference + "_" + (string)objArray1[1] + "_" + InstancValue + "";
                                }
                                else
                                {
                                    LNodes[0].Attributes["lnType"].InnerText = LNodes[0].Attributes["lnType"].InnerText + "_" + deviceReference + "_" + InstancValue + "";
                                }
                                
                                // The completed LN is appended to logical device LD1 of the SCL
                                // being generated.
                                XmlHelper.AppendNode(ref SCLXMLDOC, ref LNodes, "/SCL/IED/AccessPoint/Server/LDevice[@inst='LD1']");


                            #endregion

                        }
                        else if (objArray1[3].ToString() == "XCBR")
                        {
                            #region Create GeneralStatus SCL
                            // XCBR instances only get these two DOIs, written in this order,
                            // OpnColFlt first.
                            string[] BayOpendClose = { "OpnColFlt", "ClsColFlt" };

                            listNodes = XmlHelper.GetDocumentNodes(ref UserXmlDoc, "/Substation/GeneralStatusControl[@InstanceNumber='" + (int)objArray1[0] + "'and @prefix='" + objArray1[1].ToString() + "']");

                            // Scratch document holding copies of the entries in the order of
                            // BayOpendClose.
                            XmlDocument tempXmldoc = new XmlDocument();
                            tempXmldoc.LoadXml("<?xml version=\"1.0\" ?><Substation></Substation>");

                            for (int dioname = 0; dioname < BayOpendClose.Length; dioname++)
                            {
                                listNodes = XmlHelper.GetDocumentNodes(ref UserXmlDoc, "/Substation/GeneralStatusControl[@InstanceNumber='" + (int)objArray1[0] + "'and @prefix='" + objArray1[1].ToString() + "' and @doiname = '" + BayOpendClose[dioname] + "']");

                                foreach (XmlNode InstanceNomnode in listNodes)
                                {
                                    XmlNode InstanceNomnodecopy = tempXmldoc.ImportNode(InstanceNomnode, true);
                                    tempXmldoc.DocumentElement.SelectSingleNode("/Substation").AppendChild(InstanceNomnodecopy);
                                }
                            }

                            listNodes = XmlHelper.GetDocumentNodes(ref tempXmldoc, "/Substation/GeneralStatusControl");

                            for (int nodeCounter = 0; nodeCounter < listNodes.Count; nodeCounter++)
                            {
                                XmlNode tempnode = listNodes[nodeCounter];

                                string doiPath = "/SCL/DOIs/DOI[@name='" + listNodes[nodeCounter].Attributes["doiname"].InnerText + "";
                                doiPath = doiPath + "" + listNodes[nodeCounter].Attributes["fuplaobjecttype"].InnerText + "']";
                                // Circuit breaker DOIs come from the primary switch template,
                                // reloaded for each entry so its placeholders are unedited.
                                TempXmlDoc = LoadDocument(FolderPathString + "ApplicationFolders" + "\\" + "61850 XML File Pool" + "\\" + "Primary Switch.xml");
                                
                                XmlNodeList doiNode = XmlHelper.GetDocumentNodes(ref TempXmlDoc, doiPath);

                                if (doiNode.Count > 0)
                                {
                                    for (int SubCounter = 0; SubCounter < doiNode[0].Attributes.Count; SubCounter++)
                                    {

                                        switch (doiNode[0].Attributes[SubCounter].LocalName)
                                        {
                                            case "name":
                                                // Value 
                                                if (tempnode.Attributes["doiname"].InnerText.StartsWith("ClsColFlt"))
                                                {
                                                    doiNode[0].Attributes["name"].InnerText = "ClsColFlt";
                                                }
                                                else if (tempnode.Attributes["doiname"].InnerText.StartsWith("OpnColFlt"))
                                                {
                                                    doiNode[0].Attributes["name"].InnerText = "OpnColFlt";
                                                }
                                                else
                                                {
                                                    doiNode[0].Attributes["name"].InnerText = tempnode.Attributes["doiname"].InnerText + tempnode.Attributes["doinumber"].InnerText;
                                                }
                                                break;
                                            case "desc":

                                                #region Update DOI Description

                                                    // SPA address
                                                    string spa = string.Empty;


                                                    string dio_description = string.Empty;

                                                    spa = doiNode[0].Attributes[SubCounter].InnerText;
                                                    string[] DOIvalue = spa.Split(':');

                                                    #region Mapping Second SPA Attribute

                                                    // Same placeholder handling as for ordinary LNs:
                                                    // words in the second part when there are three or
                                                    // more parts, then whole parts.
                                                    if (DOIvalue.Length > 2)
                                                    {
                                                        string description = DOIvalue[1];
                                                        string[] descriptionWords = description.Split(' ');

                                                        for (int wordIndex = 0; wordIndex < descriptionWords.Length; wordIndex++)
                                                        {
                                                            switch (descriptionWords[wordIndex].ToString())
                                                            {
                                                                case "XXX":
                                                                    descriptionWords[wordIndex] = tempnode.Attributes["spachannel"].InnerText;
                                                                    break;
                                                                case "UUU":
                                                                    descriptionWords[wordIndex] = tempnode.Attributes["secondspachannel"].InnerText;
                                                                    break;
                                                            }
                                                        }
                                                        for (int SpltVal = 0; SpltVal < descriptionWords.Length; SpltVal++)
                                                        {
                                                            dio_description = dio_description + descriptionWords[SpltVal].ToString() + " ";
                                                        }
                                                        dio_description = dio_description.Substring(0, dio_description.Length - 1);
                                                        DOIvalue[1] = dio_description;
                                                    }
                                                    #endregion

                                                    #region Updating SPA Address

                                                    for (int i = 0; i < DOIvalue.Length; i++)
                                                    {
                                                        switch (DOIvalue[i].ToString())
                                                        {
                                                            case "DDD":
                                                            case "XXX":
                                                                DOIvalue[i] = tempnode.Attributes["spachannel"].InnerText;
                                                                break;
                                                            case "UUU":
                                                                DOIvalue[i] = tempnode.Attributes["secondspachannel"].InnerText;
                                                                break;

                                                        }
                                                    }
                                                    // Starting from null works because concatenating
                                                    // null with a string gives the string.
                                                    dio_description = null;
                                                    for (int splitvalue = 0; splitvalue < DOIvalue.Length; splitvalue++)
                                                    {
                                                        dio_description = dio_description + DOIvalue[splitvalue].ToString() + ":";
                                                    }
                                                    dio_description = dio_description.Substring(0, dio_description.Length - 1);
                                                    doiNode[0].Attributes["desc"].InnerText = dio_description;
                                                    #endregion
                                                #endregion
                                                break;

                                            default:
                                                break;
                                        }
                                    }

                                    // As above, this path searches the whole reloaded template for
                                    // Val elements reading EEE.
                                    XmlNodeList desgNode = doiNode[0].SelectNodes("//Val");
                                    for (int DesgCount = 0; DesgCount < desgNode.Count; DesgCount++)
                                    {
                                        if (desgNode[DesgCount].InnerText == "EEE")
                                        {
                                            desgNode[DesgCount].InnerText = tempnode.Attributes["designation"].InnerText;
                                        }
                                    }
                                    XmlNodeList childNodes = doiNode[0].ChildNodes;
                                    #region Update Alarm, Indication and General Status

                                        AttributeUpdates(ref childNodes, ref tempnode, "General");

                                    #endregion

                                    // The DOIs are appended straight to the LN with lnClass XCBR
                                    // under LD1 of the target SCL, not to a new LN.
                                    XmlHelper.AppendNode(ref SCLXMLDOC, ref doiNode, "/SCL/IED/AccessPoint/Server/LDevice[@inst='LD1']/LN[@lnClass='XCBR']");

                                }
                            }
                            #endregion
                        }
                    #endregion
                }
            }
            catch (Exception exc)
            {
                // Any failure in generating the device's LNs is reported as the device reference,
                // resource message CIDGenerate_CIDGenerate_MS_ES_22, "Or" and the original message
                // on separate lines.
                string GenerateError = GetStringFromResourceFile("CIDGenerate_CIDGenerate_MS_ES_22");
                throw new Exception(" " + deviceReference + GenerateError + Environment.NewLine + "Or" + Environment.NewLine + exc.Message);
            }
            
            }
        #endregion
	}

    #endregion
}
