/*
 * Builds SCL logical-node (LN) elements for sensor objects from the template file SIMG.xml and
 * appends them to the shared SCLXMLDOC under the LD1 logical device. SIMGDensity handles objects
 * whose SensonCofiguration is "2" with the ABBREF542plus_SIMG_DENSITY template LN, and SIMGGeneral
 * handles configuration "3" with the ABBREF542plus_GGIO template LN. Both copy the template LN
 * into a scratch document from CreatXmlDocument. For each matching object node they edit a
 * template DOI (designation, numbered name, sAddr placeholders) and pass it to
 * XmlHelper.AppendNode; then they add Warning DOIs, sort the DOIs, and stamp prefix, inst and a
 * device-specific lnType on the LN. The template is kept in the shared TempXmlDoc field and
 * reloaded through LoadDocument before most lookups, and both methods return a count h built from
 * the DOIs they matched.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DRAVEVIO.SCLTool.Core.Helper;
using DRAVEVIO.SCLTool.Core.Interfaces;
using DRAVEVIO.SCLTool.SLDGenerate;
using DRAVEVIO.SCLTool.Utilities;



namespace DRAVEVIO.SCLTool.SCLGenerate
{
    public partial class LoadSCLData : ISCLGenerate
    {
        #region SIMG - DENSITY
        /// <summary>
        /// CREATES SIMG LN 
        /// </summary>
        /// <param name="TempNode">current node in sld</param>
        /// <param name="devicereference">device refernce</param>
        /// <param name="Nodelist">object list</param>
        /// <param name="i">variable used in loop</param>
        /// <returns></returns>
        private int SIMGDensity(XmlNode TempNode, string devicereference, XmlNodeList Nodelist, int i)
        {
            // h is the returned count: one per configuration-"2" node of this object matched in
            // the first loop, plus one from the Warning pass only when that count is still zero.
            int h = 0;
            try
            {
                string path = string.Empty;
                string doiName = string.Empty;
                string sAddr = string.Empty;
                string desc = string.Empty;
                XmlNode tempNode = null;
                ArrayList templist = new ArrayList();
                // Every attribute read from TempNode here must exist, since each is dereferenced
                // directly; a missing one throws and the exception goes back to the caller.
                string attributeText = TempNode.Attributes["SensonCofiguration"].InnerText;
                string fuplaobjecttype = TempNode.Attributes["fuplaobjecttype"].InnerText;
                string instancenumber = TempNode.Attributes["InstanceNumber"].InnerText;
                string prefix = TempNode.Attributes["prefix"].InnerText;
                string doinumber = TempNode.Attributes["doinumber"].InnerText;
                string LNName = TempNode.Attributes["LNName"].InnerText;

                // Unit drives the SIUnit and Multiplier substitution below: the whole string is
                // tried as a unit first, then its first character is taken as a multiplier and the
                // rest as the unit.
                var unit = TempNode.Attributes["Unit"].InnerText;


                // The second colon-separated part of the object type replaces the SSNN token in
                // sAddr, so fuplaobjecttype needs at least one ':' whenever a matched DOI has an
                // sAddr; "A:07" gives "07".
                var objarray = fuplaobjecttype.Split(':');

                string datatype = "ABBREF542plus_SIMG_DENSITY";
                // This first load supplies the template LN and the DOINames list used by the
                // Warning pass; TempXmlDoc is a shared field that later loads overwrite.
                TempXmlDoc = TempXmlDoc = this.LoadDocument(FolderPathString + "ApplicationFolders\\61850 XML File Pool\\SIMG.xml");
                // Selects the template LN whose lnType equals datatype; when the template has
                // none, nothing is built or appended and 0 is returned.
                XmlNodeList LNType = XmlHelper.GetDocumentNodes(ref TempXmlDoc, "/SCL/LN" + "[" + "@" + "lnType" + "=" + "'" + datatype + "'" + "]");
                // DOINames comes from this first load only; the Warning pass matches names against
                // it but edits nodes fetched from a later reload.
                XmlNodeList DOINames = XmlHelper.GetDocumentNodes(ref TempXmlDoc, "/SCL/DOIs/DOI");

                // Insert values to the tLN type
                if (LNType.Count > 0)
                {
                    // Add object type to templist
                    templist.Add(fuplaobjecttype);

                    // The new XmlDocument is replaced at once by the result of CreatXmlDocument,
                    // which becomes the scratch document holding this LN.
                    XmlDocument tempdoc = new XmlDocument();
                    tempdoc = this.CreatXmlDocument();
                    // The template LN goes under /SCL at index 0, so the DOIs appended later to
                    // /SCL/LN land inside it.
                    XmlHelper.AppendNode(ref tempdoc, ref LNType, "/SCL", 0);

                    string queryString = string.Empty;
                    XmlNodeList doiTypes = null;


                    // Assince doi attributes based on doiname and LNName 
                    for (; i < Nodelist.Count; i++)
                    {

                        // Scanning starts at the caller's index i and runs to the end of Nodelist;
                        // nodes without a doiname attribute are skipped, and any node that has one
                        // must also carry SensonCofiguration.
                        if (Nodelist[i].Attributes["doiname"] != null)
                        {
                            // Check for sensor configuration '2' 
                            if (Nodelist[i].Attributes["SensonCofiguration"].Value == "2")
                            {
                                // Only non-Warning nodes with exactly the same object type as
                                // TempNode belong to this LN here; Warning nodes are taken by the
                                // separate pass further down.
                                if (Nodelist[i].Attributes["fuplaobjecttype"].Value.Equals(fuplaobjecttype) && !Nodelist[i].Attributes["fuplaobjecttype"].Value.Contains("Warning"))
                                {
                                    // Finds the template DOIs that bear this node's doiname.
                                    queryString = "/SCL/DOIs/DOI[@name=" + "'" + Nodelist[i].Attributes["doiname"].InnerText + "'" + "]";
                                   
                                    // Reloading before each match is needed because an edited DOI
                                    // is renamed to doiname plus doinumber and would no longer
                                    // answer the name query for a later node with the same
                                    // doiname.
                                    TempXmlDoc = this.LoadDocument(FolderPathString + "ApplicationFolders\\61850 XML File Pool\\SIMG.xml");
                                    doiTypes = XmlHelper.GetDocumentNodes(ref TempXmlDoc, queryString);
                                    for (int j = 0; j < doiTypes.Count; j++)
                                    {
                                        // This repeats the XPath name filter, so every DOI
                                        // returned passes and each template DOI with this name is
                                        // edited and appended.
                                        if (doiTypes[j].Attributes["name"].Value == Nodelist[i].Attributes["doiname"].Value)
                                        {
                                            doiName = Nodelist[i].Attributes["doiname"].Value.ToString();
                                            desc = doiTypes[j].Attributes["desc"].Value;
                                            queryString = "/SCL/DOIs/DOI[@desc=" + "'" + desc + "'" + "]";
                                            // The DOI is fetched again by its desc and only the
                                            // first hit, DescNodeList[0], is edited; an empty
                                            // result would throw at the next index.
                                            XmlNodeList DescNodeList = XmlHelper.GetDocumentNodes(ref TempXmlDoc, queryString);

                                            // Assign designation value 
                                            path = "//SCL/DOIs/DOI[@desc=" + "'" + desc + "'" + "]/DAI[@name=" + "'" + "d" + "'" + "]/" + @"Val";
                                            // path is absolute, so SelectSingleNode searches the
                                            // whole template for the Val of the d DAI under the
                                            // DOI with this desc; when there is none the
                                            // designation is not written.
                                            tempNode = DescNodeList[0].SelectSingleNode(path);
                                            if (tempNode != null)
                                            {
                                                tempNode.InnerText = Nodelist[i].Attributes["designation"].Value;
                                            }
                                            // Assign doiname 
                                            for (int k = 0; k < DescNodeList[0].Attributes.Count; k++)
                                            {
                                                switch (DescNodeList[0].Attributes[k].LocalName)
                                                {
                                                    case "name":
                                                        // The loop only checks that a name attribute exists;
                                                        // the DOI is renamed to doiname followed by this
                                                        // node's doinumber, so "ABC" and "01" give "ABC01".
                                                        DescNodeList[0].Attributes["name"].InnerText = doiName + Nodelist[i].Attributes["doinumber"].InnerText;
                                                        break;
                                                }
                                            }

                                            // Assign sAddr
                                            if (DescNodeList[0].ChildNodes[0].Attributes["sAddr"] != null)
                                            {
                                                // Only the first child of the DOI is inspected; a
                                                // DOI whose first child has no sAddr keeps its
                                                // address as it is in the template.
                                                sAddr = DescNodeList[0].ChildNodes[0].Attributes["sAddr"].Value;
                                                sAddr = sAddr.Replace("SSNN", objarray[1]);

                                                // Unit tokens are filled only when the address holds
                                                // both SIUnit and Multiplier; otherwise only SSNN
                                                // was replaced.
                                                if (sAddr.Contains("SIUnit") && sAddr.Contains("Multiplier"))
                                                {
                                                    // Any DOI other than Tmp takes its unit from
                                                    // TempNode's Unit; a Tmp DOI always gets SIUnit 23
                                                    // and Multiplier 0 whatever Unit says.
                                                    if (doiName != "Tmp")
                                                    {
                                                        
                                                        // Both comparisons test against the empty string, so
                                                        // this branch runs for any non-empty unit; an empty
                                                        // unit falls to the else and gets SIUnit 1 and
                                                        // Multiplier 0.
                                                        if (unit != "" || unit != string.Empty)
                                                        {
                                                    // For "kV" the split gives multiplier "k" and SIUnit
                                                    // "V"; a one-character unit leaves SIUnit empty,
                                                    // which is why the tail branch below requires Length
                                                    // > 1.
                                                    string multiplier = unit.Substring(0, 1);
                                                    string SIUnit = unit.Substring(1,(unit.Length-1));
                                                    
                                                            // Lookup order: the full unit in unitType wins with
                                                            // Multiplier 0; otherwise the tail is looked up and
                                                            // the first character mapped through multiplierType.
                                                            // With "kV", no "kV" key and a "V" key, SIUnit takes
                                                            // unitType["V"] and Multiplier takes
                                                            // multiplierType["k"], or 0 when "k" is unknown.
                                                            if (unitType.Contains(unit))
                                                            {
                                                            
                                                            
                                                         sAddr = sAddr.Replace("SIUnit", unitType[unit].ToString());
                                                         sAddr = sAddr.Replace("Multiplier", "0");
                                                            }
                                                            else if(unit.Length>1 && unitType.Contains(SIUnit))
                                                            {
                                                            
                                                         sAddr = sAddr.Replace("SIUnit", unitType[SIUnit].ToString());
                                                            if (multiplierType.Contains(multiplier))
                                                            {
                                                             sAddr = sAddr.Replace("Multiplier", multiplierType[multiplier].ToString());
                                                            }
                                                            else
                                                            {
                                                                    sAddr = sAddr.Replace("Multiplier", "0");
                                                            }
                                                            }
                                                            else
                                                            {
                                                              // Neither the full unit nor its tail is known, so
                                                              // the address gets SIUnit 1 and Multiplier 0.
                                                              sAddr = sAddr.Replace("SIUnit", "1");
                                                            sAddr = sAddr.Replace("Multiplier", "0");
                                                            }
                                                        }
                                                        else
                                                        {
                                                         sAddr = sAddr.Replace("SIUnit", "1");
                                                            sAddr = sAddr.Replace("Multiplier", "0");
                                                        }
                                                       
                                                    }
                                                    else if (doiName == "Tmp")
                                                    {
                                                        sAddr = sAddr.Replace("SIUnit", "23");
                                                        sAddr = sAddr.Replace("Multiplier", "0");
                                                    }
                                                }

                                                // The edited address is written back into the
                                                // template node before it is appended.
                                                DescNodeList[0].ChildNodes[0].Attributes["sAddr"].InnerText = sAddr;
                                            }

                                            //AppendNode
                                            XmlHelper.AppendNode(ref tempdoc, ref DescNodeList, "/SCL/LN");
                                        }
                                    }
                                    // h rises once per matched object node, even when the template
                                    // held no DOI with its doiname.
                                    h++;
                                }
                            }
                        }
                    }

                    // Do I have checkbox in configuration '2'

                    bool flag = false;
                    // The Contains test holds for any doiname, so flag ends true exactly when some
                    // node anywhere in Nodelist, not just from i onward, has SensonCofiguration
                    // "2".
                    for (int j = 0; j < Nodelist.Count; j++)
                    {
                        // Every node in Nodelist must carry doiname and SensonCofiguration here,
                        // as neither is checked for null before use.
                        string doiname = Nodelist[j].Attributes["doiname"].Value.ToString();
                        string _SensonCofiguration = Nodelist[j].Attributes["SensonCofiguration"].Value.ToString();

                        if (doiname.Contains(doiname) && _SensonCofiguration.Equals("2"))
                        {
                            flag = true;
                        }
                    }

                    // The Warning pass scans the whole Nodelist from index 0 and keeps
                    // configuration-"2" Warning nodes whose prefix and InstanceNumber match
                    // TempNode, so warnings join the LN by prefix and instance rather than by
                    // object type.
                    for (int j = 0; j < Nodelist.Count; j++)
                    {
                        // Reloaded per node for the same reason as in the first loop, because
                        // DescNodeList below is taken from this load and its DOIs get renamed.
                        TempXmlDoc = TempXmlDoc = this.LoadDocument(FolderPathString + "ApplicationFolders\\61850 XML File Pool\\SIMG.xml");
                        string fuplaobjecttype1 = Nodelist[j].Attributes["fuplaobjecttype"].InnerText;
                        string configtype = Nodelist[j].Attributes["SensonCofiguration"].Value.ToString();
                        // spachannel needs at least three characters for any Warning node that
                        // reaches the sAddr edit, since its first three replace the 50CC token.
                        string spachannel = Nodelist[j].Attributes["spachannel"].InnerText;

                        // If fuplaobjecttype contains 'Warning':NN like parameter
                        if (fuplaobjecttype1.Contains("Warning"))
                        {
                            if (flag == true)
                            {
                                if (configtype.Equals("2") && prefix == Nodelist[j].Attributes["prefix"].Value && instancenumber == Nodelist[j].Attributes["InstanceNumber"].Value)
                                {
                                    // objarray1 needs three parts: the second must be non-empty
                                    // for object_name and the third replaces NN in the child desc.
                                    var objarray1 = fuplaobjecttype1.Split(':');

                                    var object_name = objarray1[0] + ":" + objarray1[1].Substring(0, 1);
                                    if (fuplaobjecttype1.Contains("Warning"))
                                    {
                                        for (int k = 0; k < DOINames.Count; k++)
                                        {
                                            // The first DOINames entry with this doiname whose
                                            // desc mentions neither "Binary Read" nor "Switching
                                            // object 0-1" is used; entries with those descs are
                                            // passed over.
                                            if (DOINames[k].Attributes["name"].Value == Nodelist[j].Attributes["doiname"].Value)
                                            {
                                                if (!DOINames[k].Attributes["desc"].Value.Contains("Binary Read") && !DOINames[k].Attributes["desc"].Value.Contains("Switching object 0-1"))
                                                {
                                                    doiName = Nodelist[j].Attributes["doiname"].Value.ToString();

                                                    desc = DOINames[k].Attributes["desc"].Value;

                                                    queryString = "/SCL/DOIs/DOI[@desc=" + "'" + desc + "'" + "]";

                                                    // The node edited is the one with the same desc in
                                                    // the freshly loaded TempXmlDoc, not the DOINames
                                                    // entry itself.
                                                    XmlNodeList DescNodeList = XmlHelper.GetDocumentNodes(ref TempXmlDoc, queryString);

                                                    // Assign designation value 
                                                    path = "//SCL/DOIs/DOI[@desc=" + "'" + desc + "'" + "]/DAI[@name=" + "'" + "d" + "'" + "]/" + @"Val";
                                                    tempNode = DescNodeList[0].SelectSingleNode(path);
                                                    if (tempNode != null)
                                                    {
                                                        tempNode.InnerText = Nodelist[j].Attributes["designation"].Value;
                                                    }

                                                    // Assign doiname 
                                                    for (int d = 0; d < DescNodeList[0].Attributes.Count; d++)
                                                    {
                                                        switch (DescNodeList[0].Attributes[d].LocalName)
                                                        {
                                                            case "name":
                                                                DescNodeList[0].Attributes["name"].InnerText = doiName + Nodelist[j].Attributes["doinumber"].InnerText;
                                                                break;
                                                        }
                                                    }

                                                    if (DescNodeList[0].ChildNodes[0].Attributes["sAddr"] != null)
                                                    {
                                                        sAddr = DescNodeList[0].ChildNodes[0].Attributes["sAddr"].Value;
                                                        // 50CC becomes the first three characters of
                                                        // spachannel; a spachannel of "123X" puts "123" in
                                                        // its place.
                                                        DescNodeList[0].ChildNodes[0].Attributes["sAddr"].InnerText = sAddr.Replace("50CC", spachannel.Substring(0, 3));
                                                    }

                                                    if (DescNodeList[0].ChildNodes[0].Attributes["desc"] != null)
                                                    {
                                                        desc = DescNodeList[0].ChildNodes[0].Attributes["desc"].Value;
                                                        // Only the first child's desc is edited; NN becomes
                                                        // the third part of the object type, so "A:B:05"
                                                        // gives "05".
                                                        DescNodeList[0].ChildNodes[0].Attributes["desc"].InnerText = desc.Replace("NN", objarray1[2]);
                                                    }

                                                    XmlHelper.AppendNode(ref tempdoc, ref DescNodeList, "/SCL/LN");

                                                    // Both paths leave the DOINames loop, so each
                                                    // Warning node adds at most one DOI; h grows only
                                                    // when it was zero, so warnings add at most one to
                                                    // the result overall.
                                                    if (h != 0)
                                                    {
                                                        break;
                                                    }

                                                    h++;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }


                    }

                    // Sort SIMG with DO sequence
                    XmlNodeList _SortedNoticeList = SortSIMGDO(tempdoc, datatype);

                    // The first node returned by SortSIMGDO is taken as the LN and must carry
                    // prefix, inst and lnType attributes, which are overwritten from TempNode.
                    _SortedNoticeList[0].Attributes["prefix"].InnerText = prefix;
                    _SortedNoticeList[0].Attributes["inst"].InnerText = instancenumber;

                    // lnType gets a suffix per device, prefix and instance: with devicereference
                    // "D1", prefix "P" and instance "2", ABBREF542plus_SIMG_DENSITY becomes
                    // ABBREF542plus_SIMG_DENSITY_D1_P_2; with an empty prefix it becomes
                    // ABBREF542plus_SIMG_DENSITY_D1_2.
                    if (prefix != string.Empty)
                    {
                        _SortedNoticeList[0].Attributes["lnType"].InnerText = _SortedNoticeList[0].Attributes["lnType"].InnerText + "_" + devicereference + "_" + prefix + "_" + instancenumber + "";
                    }
                    else
                    {
                        _SortedNoticeList[0].Attributes["lnType"].InnerText = _SortedNoticeList[0].Attributes["lnType"].InnerText + "_" + devicereference + "_" + instancenumber + "";
                    }

                    // The LN is added to LD1 of SCLXMLDOC only when it has more than four child
                    // nodes; otherwise nothing is appended, yet h is still returned.
                    if (_SortedNoticeList[0].ChildNodes.Count > 4)
                    {
                        XmlHelper.AppendNode(ref SCLXMLDOC, ref _SortedNoticeList, "/SCL/IED/AccessPoint/Server/LDevice[@inst=" + "'" + "LD1" + "'" + "]");
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as one from a missing attribute or an empty DescNodeList, is
                // passed on to the caller.
                throw ex;
            }

            // The caller gets the count of matched object nodes, whether or not the LN was
            // appended.
            return h;
        }
        #endregion
        #region General Sensor -SIMG
        /// <summary>
        /// GENERAL SENSOR SIMGN
        /// </summary>
        /// <param name="TempNode">current node</param>
        /// <param name="devicereference">device reference</param>
        /// <param name="Nodelist">object list</param>
        /// <param name="i">variable used in loop</param>
        /// <returns></returns>
        private int SIMGGeneral(XmlNode TempNode, string devicereference, XmlNodeList Nodelist, int i)
        {
            // j keeps the caller's start index because the first loop advances i; the second loop
            // resumes from j + h.
            int h = 0, j = i;
            try
            {
                string path = string.Empty;
                string doiName = string.Empty;
                string sAddr = string.Empty;
                string desc = string.Empty;
                string objDecString = string.Empty;
                XmlNode tempNode = null;
                ArrayList templist = new ArrayList();

                // As in SIMGDensity, every attribute read from TempNode must exist or the method
                // throws.
                string attributeText = TempNode.Attributes["SensonCofiguration"].InnerText;
                string fuplaobjecttype = TempNode.Attributes["fuplaobjecttype"].InnerText;
                string instancenumber = TempNode.Attributes["InstanceNumber"].InnerText;
                string prefix = TempNode.Attributes["prefix"].InnerText;
                string doinumber = TempNode.Attributes["doinumber"].InnerText;
                string LNName = TempNode.Attributes["LNName"].InnerText;
                var unit = TempNode.Attributes["Unit"].InnerText;
                var objarray = fuplaobjecttype.Split(':');

                // Same template file as SIMGDensity, but the LN chosen is the one typed
                // ABBREF542plus_GGIO.
                string datatype = "ABBREF542plus_GGIO";
                TempXmlDoc = TempXmlDoc = this.LoadDocument(FolderPathString + "ApplicationFolders\\61850 XML File Pool\\SIMG.xml");
                XmlNodeList LNType = XmlHelper.GetDocumentNodes(ref TempXmlDoc, "/SCL/LN" + "[" + "@" + "lnType" + "=" + "'" + datatype + "'" + "]");
                // DOINames comes from this first load only and is used for name matching in the
                // Warning pass.
                XmlNodeList DOINames = XmlHelper.GetDocumentNodes(ref TempXmlDoc, "/SCL/DOIs/DOI");

                // Insert values to the tLN type
                if (LNType.Count > 0)
                {
                    // Add object type to templist
                    templist.Add(fuplaobjecttype);

                    XmlDocument tempdoc = new XmlDocument();
                    tempdoc = this.CreatXmlDocument();
                    XmlHelper.AppendNode(ref tempdoc, ref LNType, "/SCL", 0);

                    string queryString = string.Empty, attrvalue = string.Empty, query = string.Empty;
                    // doiNamecount indexes doiTypes, so the n-th matched object node takes the
                    // n-th template DOI bearing the start node's doiname, up to three.
                    int doiNamecount = 0;
                    XmlNodeList doiTypes = null;


                    // Assince doi attributes based on doiname and LNName 
                    queryString = "/SCL/DOIs/DOI[@name=" + "'" + Nodelist[i].Attributes["doiname"].InnerText + "'" + "]";
                    // doiTypes is queried once, by the doiname of the node at the start index, so
                    // the first loop can only match nodes sharing that doiname.
                    TempXmlDoc = this.LoadDocument(FolderPathString + "ApplicationFolders\\61850 XML File Pool\\SIMG.xml");
                    doiTypes = XmlHelper.GetDocumentNodes(ref TempXmlDoc, queryString);

                    // i is advanced here; that is why j holds the start index.
                    for (; i < Nodelist.Count; i++)
                    {
                        // For SIMGenericObjectConfigType3, requires ILind , SIMGPopIndLED , SIMGAlarmLED numbered as 01 first.

                        if (Nodelist[i] != null && Nodelist[i].Attributes["SensonCofiguration"].Value == "3")
                        {
                            if (Nodelist[i].Attributes["fuplaobjecttype"].Value.Equals(fuplaobjecttype) && !Nodelist[i].Attributes["fuplaobjecttype"].Value.Contains("Warning"))
                            {
                                // If the start node and the next two matching nodes carry doiname
                                // X and the template holds three DOIs named X, they take
                                // doiTypes[0], [1] and [2]; a fourth stops at doiNamecount 3, and
                                // a different doiname leaves doiNamecount unchanged.
                                if (doiNamecount < 3 && doiNamecount < doiTypes.Count && doiTypes[doiNamecount].Attributes["name"].Value == Nodelist[i].Attributes["doiname"].Value)
                                {
                                    doiName = Nodelist[i].Attributes["doiname"].Value.ToString();
                                    desc = doiTypes[doiNamecount].Attributes["desc"].Value;
                                    queryString = "/SCL/DOIs/DOI[@desc=" + "'" + desc + "'" + "]";
                                    // The DOI is fetched again by desc and the first hit is
                                    // edited, so the template DOIs picked here need distinct descs
                                    // to end up as distinct edited nodes.
                                    XmlNodeList DescNodeList = XmlHelper.GetDocumentNodes(ref TempXmlDoc, queryString);

                                    // Assign designation value 
                                    path = "//SCL/DOIs/DOI[@desc=" + "'" + desc + "'" + "]/DAI[@name=" + "'" + "d" + "'" + "]/" + @"Val";
                                    tempNode = DescNodeList[0].SelectSingleNode(path);
                                    if (tempNode != null)
                                    {
                                        tempNode.InnerText = Nodelist[i].Attributes["designation"].Value;
                                    }

                                    // Assign doiname 
                                    for (int k = 0; k < DescNodeList[0].Attributes.Count; k++)
                                    {
                                        switch (DescNodeList[0].Attributes[k].LocalName)
                                        {
                                            case "name":
                                                DescNodeList[0].Attributes["name"].InnerText = doiName + Nodelist[i].Attributes["doinumber"].InnerText;
                                                break;
                                        }
                                    }

                                    // Assign sAddr
                                    if (DescNodeList[0].ChildNodes[0].Attributes["sAddr"] != null)
                                    {
                                        sAddr = DescNodeList[0].ChildNodes[0].Attributes["sAddr"].Value;
                                        // SSNN takes the second part of TempNode's object type for
                                        // every DOI matched in this loop.
                                        sAddr = sAddr.Replace("SSNN", objarray[1]);

                                        // Same unit rules as in SIMGDensity: full unit first, then
                                        // multiplier plus tail, then SIUnit 1 and Multiplier 0,
                                        // with Tmp fixed at SIUnit 23.
                                        if (sAddr.Contains("SIUnit") && sAddr.Contains("Multiplier"))
                                        {
                                            if (doiName != "Tmp")
                                            {
                                                // Both comparisons test for the empty string, so an
                                                // empty unit takes the else branch.
                                                if (unit != "" || unit != string.Empty)
                                                {
                                                    string multiplier = unit.Substring(0, 1);
                                                    string SIUnit = unit.Substring(1,(unit.Length-1));
                                                    
                                                   if (unitType.Contains(unit))
                                                            {
                                                            
                                                            
                                                         sAddr = sAddr.Replace("SIUnit", unitType[unit].ToString());
                                                         sAddr = sAddr.Replace("Multiplier", "0");
                                                            }
                                                            else if(unit.Length>1 && unitType.Contains(SIUnit))
                                                            {
                                                            
                                                         sAddr = sAddr.Replace("SIUnit", unitType[SIUnit].ToString());
                                                            if (multiplierType.Contains(multiplier))
                                                            {
                                                             sAddr = sAddr.Replace("Multiplier", multiplierType[multiplier].ToString());
                                                            }
                                                            else
                                                            {
                                                                    sAddr = sAddr.Replace("Multiplier", "0");
                                                            }
                                                            }
                                                            else
                                                            {
                                                              sAddr = sAddr.Replace("SIUnit", "1");
                                                            sAddr = sAddr.Replace("Multiplier", "0");
                                                            }
                                                }
                                                else
                                                {
                                                    sAddr = sAddr.Replace("SIUnit", "1");
                                                    sAddr = sAddr.Replace("Multiplier", "0");
                                                }
                                            }
                                            else if (doiName == "Tmp")
                                            {
                                                sAddr = sAddr.Replace("SIUnit", "23");
                                                sAddr = sAddr.Replace("Multiplier", "0");
                                            }
                                        }

                                        DescNodeList[0].ChildNodes[0].Attributes["sAddr"].InnerText = sAddr;
                                    }

                                    //AppendNode
                                    XmlHelper.AppendNode(ref tempdoc, ref DescNodeList, "/SCL/LN");
                                    // h counts the DOIs appended in this loop and fixes where the
                                    // second loop resumes.
                                    h++;
                                    doiNamecount++;
                                }
                            }
                        }
                    }

                    // Check for sensor configuration '3' 
                    int doiIndex = 0;
                    // Starting at j + h skips as many entries as the first loop appended; a start
                    // of 5 with three matches resumes at 8.
                    for (int k = h + j; k < Nodelist.Count; k++)
                    {
                        // Nodes here join the LN by matching prefix and InstanceNumber, not by
                        // object type, so other configuration-"3" objects of the same instance are
                        // collected too.
                        if (prefix == Nodelist[k].Attributes["prefix"].Value && instancenumber == Nodelist[k].Attributes["InstanceNumber"].Value)
                        {
                            if (Nodelist[k].Attributes["SensonCofiguration"].Value == "3")
                            {

                                // Warning nodes are left for the final pass.
                                if (!Nodelist[k].Attributes["fuplaobjecttype"].Value.Contains("Warning"))
                                {
                                    templist.Add(Nodelist[k].Attributes["fuplaobjecttype"].Value);
                                    queryString = "/SCL/DOIs/DOI[@name=" + "'" + Nodelist[k].Attributes["doiname"].InnerText + "'" + "]";
                                    // A new load per node is needed because DOIs edited for
                                    // earlier nodes have been renamed and would miss the name
                                    // query.
                                    TempXmlDoc = this.LoadDocument(FolderPathString + "ApplicationFolders\\61850 XML File Pool\\SIMG.xml");
                                    doiTypes = XmlHelper.GetDocumentNodes(ref TempXmlDoc, queryString);
                                    // doiIndex is shared by all nodes in this loop and rises after
                                    // each match; after two matches a node whose doiname has only
                                    // one or two template DOIs appends nothing.
                                    for (int d = doiIndex; d < doiTypes.Count; d++)
                                    {
                                        if (doiTypes[d].Attributes["name"].Value == Nodelist[k].Attributes["doiname"].Value)
                                        {
                                            doiName = Nodelist[k].Attributes["doiname"].Value.ToString();
                                            desc = doiTypes[d].Attributes["desc"].Value;
                                            queryString = "/SCL/DOIs/DOI[@desc=" + "'" + desc + "'" + "]";
                                            XmlNodeList DescNodeList = XmlHelper.GetDocumentNodes(ref TempXmlDoc, queryString);

                                            // Assign designation value 
                                            path = "//SCL/DOIs/DOI[@desc=" + "'" + desc + "'" + "]/DAI[@name=" + "'" + "d" + "'" + "]/" + @"Val";
                                            tempNode = DescNodeList[0].SelectSingleNode(path);
                                            if (tempNode != null)
                                            {
                                                tempNode.InnerText = Nodelist[k].Attributes["designation"].Value;
                                            }

                                            // Assign doiname 
                                            for (int f = 0; f < DescNodeList[0].Attributes.Count; f++)
                                            {
                                                switch (DescNodeList[0].Attributes[f].LocalName)
                                                {
                                                    case "name":
                                                        DescNodeList[0].Attributes["name"].InnerText = doiName + Nodelist[k].Attributes["doinumber"].InnerText;
                                                        break;
                                                }
                                            }

                                            // Assign sAddr
                                            if (DescNodeList[0].ChildNodes[0].Attributes["sAddr"] != null)
                                            {
                                                sAddr = DescNodeList[0].ChildNodes[0].Attributes["sAddr"].Value;

                                                // objarray is split again from this node's own
                                                // object type, so SSNN takes the second part of this
                                                // node's fuplaobjecttype rather than TempNode's.
                                                objarray = Nodelist[k].Attributes["fuplaobjecttype"].Value.Split(':');
                                                sAddr = sAddr.Replace("SSNN", objarray[1]);

                                                if (sAddr.Contains("SIUnit") && sAddr.Contains("Multiplier"))
                                                {
                                                    if (doiName != "Tmp")
                                                    {
                                                        // The unit still comes from TempNode, so every node
                                                        // collected here uses the start node's Unit.
                                                        if (unit != "" || unit != string.Empty)
                                                        {
                                                    string multiplier = unit.Substring(0, 1);
                                                    string SIUnit = unit.Substring(1,(unit.Length-1));
                                                            if (unitType.Contains(unit))
                                                            {
                                                            
                                                            
                                                         sAddr = sAddr.Replace("SIUnit", unitType[unit].ToString());
                                                         sAddr = sAddr.Replace("Multiplier", "0");
                                                            }
                                                            else if(unit.Length>1 && unitType.Contains(SIUnit))
                                                            {
                                                            
                                                         sAddr = sAddr.Replace("SIUnit", unitType[SIUnit].ToString());
                                                            if (multiplierType.Contains(multiplier))
                                                            {
                                                             sAddr = sAddr.Replace("Multiplier", multiplierType[multiplier].ToString());
                                                            }
                                                            else
                                                            {
                                                                    sAddr = sAddr.Replace("Multiplier", "0");
                                                            }
                                                            }
                                                            else
                                                            {
                                                              sAddr = sAddr.Replace("SIUnit", "1");
                                                            sAddr = sAddr.Replace("Multiplier", "0");
                                                            }
                                                        }
                                                        else
                                                        {
                                                         sAddr = sAddr.Replace("SIUnit", "1");
                                                            sAddr = sAddr.Replace("Multiplier", "0");
                                                        }
                                                      
                                                    }
                                                    else if (doiName == "Tmp")
                                                    {
                                                        sAddr = sAddr.Replace("SIUnit", "23");
                                                        sAddr = sAddr.Replace("Multiplier", "0");
                                                    }
                                                }
                                                DescNodeList[0].ChildNodes[0].Attributes["sAddr"].InnerText = sAddr;
                                            }

                                            //AppendNode
                                            XmlHelper.AppendNode(ref tempdoc, ref DescNodeList, "/SCL/LN");
                                            // The break limits each object node to one DOI, and
                                            // doiIndex moves the next node's search one place
                                            // further.
                                            doiIndex++;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Warning pass: like SIMGDensity's but for configuration "3", with no flag
                    // check, scanning the whole Nodelist from index 0.
                    for (int k = 0; k < Nodelist.Count; k++)
                    {
                        TempXmlDoc = TempXmlDoc = this.LoadDocument(FolderPathString + "ApplicationFolders\\61850 XML File Pool\\SIMG.xml");
                        string fuplaobjecttype1 = Nodelist[k].Attributes["fuplaobjecttype"].InnerText;
                        string configtype = Nodelist[k].Attributes["SensonCofiguration"].Value.ToString();
                        string spachannel = Nodelist[k].Attributes["spachannel"].InnerText;

                        // If fuplaobjecttype contains 'Warning':NN like parameter
                        if (fuplaobjecttype1.Contains("Warning"))
                        {
                            // Splitting happens before the configuration and instance checks, so
                            // every Warning node in Nodelist needs a non-empty second part or
                            // Substring throws.
                            var objarray1 = fuplaobjecttype1.Split(':');

                            var object_name = objarray1[0] + ":" + objarray1[1].Substring(0, 1);
                            if (fuplaobjecttype1.Contains("Warning") && configtype.Equals("3") && prefix == Nodelist[k].Attributes["prefix"].Value && instancenumber == Nodelist[k].Attributes["InstanceNumber"].Value)
                            {
                                for (int m = 0; m < DOINames.Count; m++)
                                {
                                    if (DOINames[m].Attributes["name"].Value == Nodelist[k].Attributes["doiname"].Value)
                                    {
                                        if (!DOINames[m].Attributes["desc"].Value.Contains("Binary Read") && !DOINames[m].Attributes["desc"].Value.Contains("Switching object 0-1"))
                                        {
                                            doiName = Nodelist[k].Attributes["doiname"].Value.ToString();

                                            desc = DOINames[m].Attributes["desc"].Value;

                                            queryString = "/SCL/DOIs/DOI[@desc=" + "'" + desc + "'" + "]";

                                            XmlNodeList DescNodeList = XmlHelper.GetDocumentNodes(ref TempXmlDoc, queryString);

                                            // Assign designation value 
                                            path = "//SCL/DOIs/DOI[@desc=" + "'" + desc + "'" + "]/DAI[@name=" + "'" + "d" + "'" + "]/" + @"Val";
                                            tempNode = DescNodeList[0].SelectSingleNode(path);
                                            if (tempNode != null)
                                            {
                                                tempNode.InnerText = Nodelist[k].Attributes["designation"].Value;
                                            }

                                            // Assign doiname 
                                            for (int d = 0; d < DescNodeList[0].Attributes.Count; d++)
                                            {
                                                switch (DescNodeList[0].Attributes[d].LocalName)
                                                {
                                                    case "name":
                                                        DescNodeList[0].Attributes["name"].InnerText = doiName + Nodelist[k].Attributes["doinumber"].InnerText;
                                                        break;
                                                }
                                            }

                                            if (DescNodeList[0].ChildNodes[0].Attributes["sAddr"] != null)
                                            {
                                                sAddr = DescNodeList[0].ChildNodes[0].Attributes["sAddr"].Value;
                                                DescNodeList[0].ChildNodes[0].Attributes["sAddr"].InnerText = sAddr.Replace("50CC", spachannel.Substring(0, 3));
                                            }
                                            else if (DescNodeList[0].ChildNodes[1].Attributes["sAddr"] != null)
                                            {
                                                if (doiName == "Ind" || doiName == "Alm")
                                                {
                                                    sAddr = DescNodeList[0].ChildNodes[1].Attributes["sAddr"].Value;
                                                    DescNodeList[0].ChildNodes[1].Attributes["sAddr"].InnerText = sAddr.Replace("50CC", spachannel.Substring(0, 3));
                                                }
                                            }

                                            if (DescNodeList[0].ChildNodes[0].Attributes["desc"] != null)
                                            {
                                                desc = DescNodeList[0].ChildNodes[0].Attributes["desc"].Value;
                                                DescNodeList[0].ChildNodes[0].Attributes["desc"].InnerText = desc.Replace("NN", objarray1[2]);
                                            }
                                            else if (DescNodeList[0].ChildNodes[1].Attributes["desc"] != null)
                                            {
                                                // The desc fallback to the second child follows the
                                                // same Ind and Alm rule as the sAddr fallback.
                                                if (doiName == "Ind" || doiName == "Alm")
                                                {
                                                    desc = DescNodeList[0].ChildNodes[1].Attributes["desc"].Value;
                                                    DescNodeList[0].ChildNodes[1].Attributes["desc"].InnerText = desc.Replace("NN", objarray1[2]);
                                                }
                                            }

                                            XmlHelper.AppendNode(ref tempdoc, ref DescNodeList, "/SCL/LN");

                                            // As in SIMGDensity, each Warning node adds one DOI at
                                            // most, and h gains one only if it was zero.
                                            if (h != 0)
                                            {
                                                break;
                                            }

                                            h++;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Sort SIMG with DO sequence
                    XmlNodeList _SortedNoticeList = SortGeneralSIMGDO(tempdoc, datatype);
                    // The first sorted node is taken as the LN and gets TempNode's prefix and
                    // instance.
                    _SortedNoticeList[0].Attributes["prefix"].InnerText = prefix;
                    _SortedNoticeList[0].Attributes["inst"].InnerText = instancenumber;
                    if (prefix != string.Empty)
                    {
                        // With devicereference "D1", prefix "P" and instance "2",
                        // ABBREF542plus_GGIO becomes ABBREF542plus_GGIO_D1_P_2; an empty prefix
                        // gives ABBREF542plus_GGIO_D1_2.
                        _SortedNoticeList[0].Attributes["lnType"].InnerText = _SortedNoticeList[0].Attributes["lnType"].InnerText + "_" + devicereference + "_" + prefix + "_" + instancenumber + "";
                    }
                    else
                    {
                        _SortedNoticeList[0].Attributes["lnType"].InnerText = _SortedNoticeList[0].Attributes["lnType"].InnerText + "_" + devicereference + "_" + instancenumber + "";
                    }

                    // An LN with four or fewer child nodes is not added to LD1.
                    if (_SortedNoticeList[0].ChildNodes.Count > 4)
                    {
                        XmlHelper.AppendNode(ref SCLXMLDOC, ref _SortedNoticeList, "/SCL/IED/AccessPoint/Server/LDevice[@inst=" + "'" + "LD1" + "'" + "]");
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from missing attributes, short object types or empty lookups are
                // passed on to the caller.
                throw ex;
            }

            // h holds the first-loop matches plus at most one from the Warning pass; DOIs appended
            // by the second loop do not change it.
            return h;
        }
        #endregion
    }
}
