/*
 * Builds reordered copies of SIMG logical-node DOI sets and counts data attributes in SCL type
 * templates. SortSIMGDO and SortGeneralSIMGDO follow one pattern. For each fixed name prefix they
 * collect the numeric suffixes of the matching DOI elements in the input document, sort them
 * ascending, and record them in a flat list of count-then-values groups. They then load the LN for
 * the requested lnType from the SIMG.xml template under FolderPathString and copy it into a fresh
 * document from CreatXmlDocument. Finally they walk the list to append the matching DOIs: prefix
 * by prefix, numbers ascending within each prefix. GetDAICount sums DA entries recursively,
 * following SDO type references.
 */
namespace DRAVEVIO.SCLTool.SCLGenerate
{
    using System;
    using System.IO;
    using System.Xml;
    using System.Collections.Generic;
    using DRAVEVIO.SCLTool.Core.Helper;
    using System.Text.RegularExpressions;
    using System.Collections;
    using DRAVEVIO.SCLTool.Core.Interfaces;
    public partial class LoadSCLData : ISCLGenerate
    {
        /// <summary>
        /// Returns the /SCL/LN nodes of a new document. Its template LN receives the DOIs of doc
        /// regrouped: prefixes in the order of the array below, numbers ascending within each
        /// prefix. When lnType contains TRAFAG or DENSITY, the PresAv DOIs are appended last.
        /// Precondition: SIMG.xml must hold an LN with this lnType, because every append targets
        /// the first /SCL/LN of the new document.
        /// </summary>
        private XmlNodeList SortSIMGDO(XmlDocument doc, string lnType)
        {
            //Sort the File 
            XmlNodeList xNodesSS = null;
            // The order of this array is the output order of the DOI groups. Matching is by
            // starts-with, so a prefix also catches longer names such as PresAlm under Pres; the
            // digit-suffix test below drops those.
            string[] EEHSIM_CondiDOIStr = new string[] { "EEHealth", "Pres", "Tmp", "InsAlm", "InsBlk", "InsTr", "PresAlm", "DenAlm", "TmpAlm", "InsLevMax", "InsLevMin" };

            // Flat layout with one group per prefix: the match count, then that many sorted
            // suffixes, each an empty string (no number) or a number. A prefix with no match
            // contributes a single 0. Example: Tmp3, Tmp1 and Tmp give 3, "", 1, 3. The append
            // loop walks this list with one cursor, so the layout must stay in step with the
            // prefix array.
            ArrayList EEHSIM_Condi_length = new ArrayList();
            for (int i = 0; i < EEHSIM_CondiDOIStr.Length; i++)
            {
                xNodesSS = doc.SelectNodes("/SCL/LN/DOI[starts-with(@name, '" + EEHSIM_CondiDOIStr[i] + "')]");
                if (xNodesSS.Count > 0)
                {
                    //special stuff for status(pres, temprature, inslevel)
                    ArrayList DOI_num = new ArrayList();
                    for (int j = 0; j < xNodesSS.Count; j++)
                    {
                        // Keeps a DOI only if it is not a PresAv entry and the text after the
                        // prefix is digits or nothing. So Pres7 and Pres pass under Pres, while
                        // PresAlm2 does not.
                        if (!(xNodesSS[j].Attributes["name"].Value.StartsWith("PresAv")) &&
                            Regex.IsMatch(xNodesSS[j].Attributes["name"].Value.Substring(EEHSIM_CondiDOIStr[i].Length), @"^\d*$"))
                        {
                            string str_num = "";
                            // No prefix contains a digit, so the first digit run in the whole name
                            // is the suffix. A name with no digits records an empty string.
                            Regex re = new Regex(@"\d+");//extract the number of the DOIname
                            Match ma = re.Match(xNodesSS[j].Attributes["name"].Value.ToString());
                            if (ma.Success)
                            {

                                str_num = ma.Value;
                            }
                            DOI_num.Add(str_num);
                        }
                    }

                    // Exchange sort into ascending order: each pair j<k is swapped when the later
                    // value is smaller, reading an empty entry as 0 so an unnumbered DOI sorts
                    // first. Trace for "3","1","": j=0 swaps with 1, then with "", giving "",3,1;
                    // j=1 swaps 3 and 1, giving "",1,3. Swapped values are stored back as ints,
                    // and 0 as an empty string; the ToString calls treat both alike.
                    for (int j = 0; j < DOI_num.Count; j++)
                    {
                        for (int k = j + 1; k < DOI_num.Count; k++)
                        {
                            int Index_j = 0;
                            int Index_k = 0;
                            if (DOI_num[j].ToString() != "")
                            { Index_j = int.Parse(DOI_num[j].ToString()); }
                            else
                            { Index_j = 0; }
                            if (DOI_num[k].ToString() != "")
                            { Index_k = int.Parse(DOI_num[k].ToString()); }
                            else
                            { Index_k = 0; }
                            //compare the two numbers, if the first one bigger than the second one, then we need to sort them
                            if (Index_k < Index_j)
                            {
                                //sort it, estimate the value is null or not
                                if (Index_k == 0)
                                { DOI_num[j] = ""; }
                                else
                                { DOI_num[j] = Index_k;}
                                if (Index_j == 0)
                                { DOI_num[k] = "";}
                                else
                                { DOI_num[k] = Index_j;}

                            }
                        }
                    }

                    EEHSIM_Condi_length.Add(DOI_num.Count);//save the numbers of the same DO
                    EEHSIM_Condi_length.AddRange(DOI_num);//output the new order
                }
                else
                {
                    // The zero-count marker keeps the group layout aligned for the cursor walk
                    // below.
                    EEHSIM_Condi_length.Add(0);
                }
            }

            XmlDocument EEHSIM_CondiDoc = new XmlDocument();
            // The LN for lnType comes from the SIMG.xml template, not from doc; doc only supplies
            // the DOIs.
            EEHSIM_CondiDoc = LoadDocument(FolderPathString + "ApplicationFolders\\61850 XML File Pool\\SIMG.xml");
            XmlNodeList xmlNodesSelected = XmlHelper.GetDocumentNodes(ref EEHSIM_CondiDoc,
                 "/SCL/LN[@lnType='" + lnType + "']");

            #region for xNodes[i]
            XmlDocument DOCreate = new XmlDocument();
            DOCreate = CreatXmlDocument();
            // Copies the selected template LN under /SCL of the new document; the DOIs below are
            // appended to the first LN there.
            XmlHelper.AppendNode(ref DOCreate, ref xmlNodesSelected, "/SCL", 0);
            // Cursor into EEHSIM_Condi_length. At the top of each prefix iteration it sits on that
            // group's count.
            int isEEHSIM_CondiDOIcount = 0;
            for (int i = 0; i < EEHSIM_CondiDOIStr.Length; i++)
            {
                if (int.Parse(EEHSIM_Condi_length[isEEHSIM_CondiDOIcount].ToString()) != 0 || EEHSIM_Condi_length[isEEHSIM_CondiDOIcount].ToString() == "")
                {
                    int innerLength = 0;
                    if (EEHSIM_Condi_length[isEEHSIM_CondiDOIcount].ToString() != "")
                    {
                        innerLength = int.Parse(EEHSIM_Condi_length[isEEHSIM_CondiDOIcount].ToString());
                    }
                    for (int k = 0; k < innerLength; k++)
                    {
                        // Moves from the count, or from the previous value, to the next sorted
                        // suffix of this group.
                        isEEHSIM_CondiDOIcount++;
                        if (EEHSIM_Condi_length[isEEHSIM_CondiDOIcount].ToString() != "")
                        {
                            int intstrNum = int.Parse(EEHSIM_Condi_length[isEEHSIM_CondiDOIcount].ToString());
                            // Rebuilds the exact name from prefix and number, so DOIs are appended
                            // in sorted order. The search spans every LN in doc.
                            xNodesSS = doc.SelectNodes("/SCL/LN/DOI[@name= '" + EEHSIM_CondiDOIStr[i] + intstrNum.ToString() + "']");
                        }
                        else
                        {
                            xNodesSS = doc.SelectNodes("/SCL/LN/DOI[@name= '" + EEHSIM_CondiDOIStr[i] + "']");
                        }

                        foreach (XmlNode xn in xNodesSS)
                        {
                            // A deep import copies the DOI with its children into DOCreate so it
                            // can be appended there; doc itself is not modified.
                            XmlNode doDOI = DOCreate.ImportNode(xn, true);
                            if (!doDOI.Attributes["name"].Value.StartsWith("PresAv"))
                            {
                                DOCreate.DocumentElement.SelectSingleNode("/SCL/LN").AppendChild(doDOI);
                            }
                        }
                    }
                }
                // Steps past the last value of this group, or past a 0 count, onto the next
                // group's count.
                isEEHSIM_CondiDOIcount++;
            }
            #endregion for xNodes[i]

            // PresAv DOIs are excluded above and are added only here, after all other groups, for
            // these lnTypes. This block builds its own single-group list with the same
            // count-then-values layout and the same sort, but without the digit-suffix filter.
            if (lnType.Contains("TRAFAG") || lnType.Contains("DENSITY"))
            {
                String TesttransformerProk_PresAvDOIStr = "PresAv";
                EEHSIM_Condi_length = new ArrayList();

                xNodesSS = doc.SelectNodes("/SCL/LN/DOI[starts-with(@name, '" + TesttransformerProk_PresAvDOIStr + "')]");
                if (xNodesSS.Count > 0)
                {
                    ArrayList DOI_num = new ArrayList();
                    for (int j = 0; j < xNodesSS.Count; j++)
                    {
                        string str_num = "";
                        Regex re = new Regex(@"\d+");//extract the number of the DOIname
                        Match ma = re.Match(xNodesSS[j].Attributes["name"].Value.ToString());
                        if (ma.Success)
                        {
                            str_num = ma.Value;
                        }
                        DOI_num.Add(str_num);
                    }
                    for (int j = 0; j < DOI_num.Count; j++)
                    {
                        for (int k = j + 1; k < DOI_num.Count; k++)
                        {
                            int Index_j = 0;
                            int Index_k = 0;
                            if (DOI_num[j].ToString() != "")
                            { Index_j = int.Parse(DOI_num[j].ToString()); }
                            else
                            { Index_j = 0; }
                            if (DOI_num[k].ToString() != "")
                            { Index_k = int.Parse(DOI_num[k].ToString()); }
                            else
                            { Index_k = 0; }
                            //compare the two numbers, if the first one bigger than the second one, then we need to sort them
                            if (Index_k < Index_j)
                            {
                                //sort it, estimate the value is null or not
                                if (Index_k == 0)
                                { DOI_num[j] = ""; }
                                else
                                { DOI_num[j] = Index_k; }
                                if (Index_j == 0)
                                { DOI_num[k] = ""; }
                                else
                                { DOI_num[k] = Index_j; }

                            }
                        }
                    }
                    EEHSIM_Condi_length.Add(DOI_num.Count);//save the numbers of the same DO
                    EEHSIM_Condi_length.AddRange(DOI_num);//output the new order
                }
                else
                {
                    EEHSIM_Condi_length.Add(0);
                }
                int xiindex = 0;
                // The list holds only one group, so its count sits at index 0, and each loop step
                // advances to the next sorted number.
                if (int.Parse(EEHSIM_Condi_length[xiindex].ToString()) != 0 || EEHSIM_Condi_length[xiindex].ToString() == "")
                {
                    int innerLength = 0;
                    if (EEHSIM_Condi_length[xiindex].ToString() != "")
                    {
                        innerLength = int.Parse(EEHSIM_Condi_length[xiindex].ToString());
                    }
                    for (int k = 0; k < innerLength; k++)
                    {
                        xiindex++;

                        if (EEHSIM_Condi_length[xiindex].ToString() != "")
                        {
                            int intstrNum = int.Parse(EEHSIM_Condi_length[xiindex].ToString());

                            xNodesSS = doc.SelectNodes("/SCL/LN/DOI[@name= '" + TesttransformerProk_PresAvDOIStr + intstrNum.ToString() + "']");
                        }
                        else
                        {

                            xNodesSS = doc.SelectNodes("/SCL/LN/DOI[@name= '" + TesttransformerProk_PresAvDOIStr + "']");
                        }

                        foreach (XmlNode xn in xNodesSS)
                        {
                            XmlNode doDOI = DOCreate.ImportNode(xn, true);
                            DOCreate.DocumentElement.SelectSingleNode("/SCL/LN").AppendChild(doDOI);
                        }


                    }
                }
                xiindex++;
            }
            // The result is the LN list of the new document, not nodes of doc.
            xNodesSS = XmlHelper.GetDocumentNodes(ref DOCreate, "/SCL/LN");
            return xNodesSS;
        }

        /// <summary>
        /// Same regrouping as SortSIMGDO for the prefixes EEHealth, AnIn, Alm and Ind. There is no
        /// digit-suffix filter, no PresAv exclusion and no lnType-specific extra block. The first
        /// digit run of each name becomes its sort key, e.g. Ind12 gives 12. SIMG.xml must again
        /// contain an LN with LnType.
        /// </summary>
        private XmlNodeList SortGeneralSIMGDO(XmlDocument LNDoc, string LnType)
        {
            XmlNodeList xNodes = null;
            string[] EEHSIM_CondiDOIStr = new string[] { "EEHealth", "AnIn", "Alm", "Ind" };
            ArrayList EEHSIM_Condi_length = new ArrayList();
            for (int i = 0; i < EEHSIM_CondiDOIStr.Length; i++)
            {
                //search the nodes with the string
                xNodes = LNDoc.SelectNodes("/SCL/LN/DOI[starts-with(@name, '" + EEHSIM_CondiDOIStr[i] + "')]");
                if (xNodes.Count > 0)
                {
                    ArrayList DOI_num = new ArrayList();
                    for (int j = 0; j < xNodes.Count; j++)
                    {
                        string str_num = "";
                        Regex re = new Regex(@"\d+");//extract the number of the DOIname
                        Match ma = re.Match(xNodes[j].Attributes["name"].Value.ToString());
                        if (ma.Success)
                        {
                            str_num = ma.Value;
                        }
                        DOI_num.Add(str_num);
                    }

                    // Same ascending exchange sort as in SortSIMGDO, with empty entries first.
                    for (int j = 0; j < DOI_num.Count; j++)
                    {
                        for (int k = j + 1; k < DOI_num.Count; k++)
                        {
                            int Index_j = 0;
                            int Index_k = 0;
                            if (DOI_num[j].ToString() != "")
                            { Index_j = int.Parse(DOI_num[j].ToString()); }
                            else
                            { Index_j = 0; }
                            if (DOI_num[k].ToString() != "")
                            { Index_k = int.Parse(DOI_num[k].ToString()); }
                            else
                            { Index_k = 0; }
                            //compare the two numbers, if the first one bigger than the second one, then we need to sort them
                            if (Index_k < Index_j)
                            {
                                //sort it, estimate the value is null or not
                                if (Index_k == 0)
                                { DOI_num[j] = ""; }
                                else
                                { DOI_num[j] = Index_k; }
                                if (Index_j == 0)
                                { DOI_num[k] = ""; }
                                else
                                { DOI_num[k] = Index_j; }

                            }
                        }
                    }
                    EEHSIM_Condi_length.Add(DOI_num.Count);//save the numbers of the same DO
                    EEHSIM_Condi_length.AddRange(DOI_num);//output the new order
                }
                else
                {
                    EEHSIM_Condi_length.Add(0);
                }
            }

            // Creat the content of SIMGDO
            XmlDocument EEHSIM_CondiDoc = new XmlDocument();
            // The template LN comes from SIMG.xml; LNDoc only supplies the DOIs appended below.
            EEHSIM_CondiDoc = LoadDocument(FolderPathString + "ApplicationFolders\\61850 XML File Pool\\SIMG.xml");
            XmlNodeList xmlNodesSelected = XmlHelper.GetDocumentNodes(ref EEHSIM_CondiDoc,
                 "/SCL/LN[@lnType='" + LnType + "']");

            #region Loop to create SIMG DO Nodes 
            XmlDocument DOCreate = new XmlDocument();
            DOCreate = CreatXmlDocument();
            XmlHelper.AppendNode(ref DOCreate, ref xmlNodesSelected, "/SCL", 0);

            //Create LN nodes with the above DOI names in the SIMG
            int isEEHSIM_CondiDOIcount = 0;
            // The cursor is on a group count at the start of each iteration and moves onto the
            // next count at its end, exactly as in SortSIMGDO.
            for (int i = 0; i < EEHSIM_CondiDOIStr.Length; i++)
            {
                if (int.Parse(EEHSIM_Condi_length[isEEHSIM_CondiDOIcount].ToString()) != 0 || EEHSIM_Condi_length[isEEHSIM_CondiDOIcount].ToString() == "")
                {
                    int innerLength = 0;
                    if (EEHSIM_Condi_length[isEEHSIM_CondiDOIcount].ToString() != "")
                    {
                        innerLength = int.Parse(EEHSIM_Condi_length[isEEHSIM_CondiDOIcount].ToString());
                    }
                    for (int k = 0; k < innerLength; k++)
                    {
                        isEEHSIM_CondiDOIcount++;
                        if (EEHSIM_Condi_length[isEEHSIM_CondiDOIcount].ToString() != "")
                        {
                            int intstrNum = int.Parse(EEHSIM_Condi_length[isEEHSIM_CondiDOIcount].ToString());
                            xNodes = LNDoc.SelectNodes("/SCL/LN/DOI[@name= '" + EEHSIM_CondiDOIStr[i] + intstrNum.ToString() + "']");
                        }
                        else
                        {
                            xNodes = LNDoc.SelectNodes("/SCL/LN/DOI[@name= '" + EEHSIM_CondiDOIStr[i] + "']");
                        }

                        foreach (XmlNode xn in xNodes)
                        {
                            XmlNode doDOI = DOCreate.ImportNode(xn, true);
                            DOCreate.DocumentElement.SelectSingleNode("/SCL/LN").AppendChild(doDOI);
                        }
                    }
                }
                isEEHSIM_CondiDOIcount++;
            }
            #endregion
            xNodes = XmlHelper.GetDocumentNodes(ref DOCreate, "/SCL/LN");

            return xNodes;
        }

        // This recursion function calculate the DA number of the node 
        private int GetDAICount(ref XmlDocument xDoc, XmlNodeList xNodes)
        {

            // Sums over the given children. Each DA counts 1 unless it is named d, range, rangeC
            // or dataNs. Each SDO adds the recursive count of the DOType whose id equals its type
            // attribute, and any other node adds nothing. Example: DA stVal, q, t and d plus an
            // SDO whose DOType holds DA stVal and q gives 3 + 2 = 5. Every SDO type must resolve
            // in xDoc, because the lookup result is dereferenced.
            int datacount = 0;
            XmlNode xnode = null;

            if (xNodes.Count > 0)
            {
                foreach (XmlNode _xn in xNodes)
                {
                    if (_xn.Name == "DA")
                    {

                        if (!(_xn.Attributes["name"].Value == "d" ||
                              _xn.Attributes["name"].Value == "range" ||
                              _xn.Attributes["name"].Value == "rangeC" ||
                              _xn.Attributes["name"].Value == "dataNs"))
                        {

                            datacount++;
                        }
                    }
                    else if (_xn.Name == "SDO")
                    {
                        // The XPath is absolute, so the DOType is searched in DataTypeTemplates
                        // wherever the SDO sits.
                        xnode = xDoc.DocumentElement.SelectSingleNode("/SCL/DataTypeTemplates/DOType[@id='" + _xn.Attributes["type"].Value + "']");
                        datacount = datacount + GetDAICount(ref xDoc, xnode.ChildNodes);

                    }
                }

            }

            return datacount;
        }
    }
}
