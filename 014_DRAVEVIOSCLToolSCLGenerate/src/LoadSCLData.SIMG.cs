/*
 * Builds SIMG logical nodes for an SCL output document from the user's GeneralStatusControl
 * entries of one device. SIMGpart fills the unit and multiplier lookup tables, selects the
 * device's entries and groups them by channel, meaning the pair of InstanceNumber and prefix.
 * Depending on SensonCofiguration it either hands a channel to SIMGTrafrag, SIMGDensity or
 * SIMGGeneral, or builds a generic SIMG node itself for "Binary Read" and "Switching object 0-1"
 * entries. Each path copies an LN and its DOIs from the SIMG.xml template, rewrites names,
 * designations and address strings, orders the result with SortSIMGDO, stamps prefix, inst and
 * lnType, and appends it under LDevice LD1 of SCLXMLDOC. The tables must be filled before
 * SIMGTrafrag runs, because it reads them.
 */
using System;
using System.Collections;
using System.Xml;
using DRAVEVIO.SCLTool.Core.Interfaces;
using DRAVEVIO.SCLTool.Core.Helper;
namespace DRAVEVIO.SCLTool.SCLGenerate
{
  public partial class LoadSCLData:ISCLGenerate    
    {
        #region SIMG
        /// <summary>
        /// Entry point for one device. It fills unitType and multiplierType, then walks the
        /// device's GeneralStatusControl nodes so that each channel is turned into at most one LN,
        /// and appends every LN it builds to SCLXMLDOC. The entries are added with no check for
        /// keys already present, so the tables are expected to be empty when this is called.
        /// </summary>
        private void SIMGpart(string devicereference)
        {
            // Maps a unit text, as written in a node's Unit attribute, to the number that
            // SIMGTrafrag writes in place of the "SIUnit" placeholder. Matching is case sensitive,
            // so "S" and "s", or "M" and "m", are separate entries.
            unitType.Add("m", "2");
            unitType.Add("kg", "3");
            unitType.Add("s", "4");
            unitType.Add("A", "5");
            unitType.Add("K", "6");
            unitType.Add("mol", "7");
            unitType.Add("cd", "8");
            unitType.Add("deg", "9");
            unitType.Add("rad", "10");
            unitType.Add("sr", "11");
            unitType.Add("Gy", "21");
            unitType.Add("q", "22");
            // Two spellings map to the same code "23". SIMGTrafrag also writes "23" directly for a
            // DOI named "Tmp", without looking at the Unit attribute.
            unitType.Add("^°C", "23");
            unitType.Add("oC", "23");
            unitType.Add("Sv", "24");
            unitType.Add("F", "25");
            unitType.Add("C", "26");
            unitType.Add("S", "27");
            unitType.Add("H", "28");
            unitType.Add("V", "29");
            unitType.Add("ohm", "30");
            unitType.Add("J", "31");
            unitType.Add("N", "32");
            unitType.Add("Hz", "33");
            unitType.Add("lx", "34");
            unitType.Add("Lm", "35");
            unitType.Add("Wb", "36");
            unitType.Add("T", "37");
            unitType.Add("W", "38");
            unitType.Add("Pa", "39");
            unitType.Add("m^2", "41");
            unitType.Add("m^3", "42");
            unitType.Add("m/s", "43");
            unitType.Add("m/s^2", "44");
            unitType.Add("m^3/s", "45");
            unitType.Add("m/m^3", "46");
            unitType.Add("M", "47");
            unitType.Add("kg/m^3", "48");
            unitType.Add("m^2/s", "49");
            unitType.Add("W/m K", "50");
            unitType.Add("J/K", "51");
            unitType.Add("ppm", "52");
            unitType.Add("1/s", "53");
            unitType.Add("rad/s", "54");
            unitType.Add("VA", "61");
            unitType.Add("Watts", "62");
            unitType.Add("VAr", "63");
            unitType.Add("theta", "64");
            unitType.Add("cos(theta)", "65");
            unitType.Add("Vs", "66");
            unitType.Add("V^2", "67");
            unitType.Add("As", "68");
            unitType.Add("A^2", "69");
            unitType.Add("A^2t", "70");
            unitType.Add("VAh", "71");
            unitType.Add("Wh", "72");
            unitType.Add("VArh", "73");
            unitType.Add("V/Hz", "74");


            // Maps a single prefix letter to the number that SIMGTrafrag writes in place of the
            // "Multiplier" placeholder. The prefix is looked up only when the whole unit text is
            // missing from unitType. So "m", "M" and "T" resolve as units when they stand alone,
            // and as prefixes only in front of another unit, as in "mA".
            multiplierType.Add("y", "-24");
            multiplierType.Add("z", "-21");
            multiplierType.Add("a", "-18");
            multiplierType.Add("f", "-15");
            multiplierType.Add("p", "-12");
            multiplierType.Add("n", "-9");
            multiplierType.Add("u", "-6");
            multiplierType.Add("m", "-3");
            multiplierType.Add("c", "-2");
            multiplierType.Add("d", "-1");
            multiplierType.Add("da", "1");
            multiplierType.Add("h", "2");
            multiplierType.Add("k", "3");
            multiplierType.Add("M", "6");
            multiplierType.Add("G", "9");
            multiplierType.Add("T", "12");
            multiplierType.Add("P", "15");
            multiplierType.Add("E", "18");
            multiplierType.Add("Z", "21");
            multiplierType.Add("Y", "24");


            string selectDOIName = string.Empty;
            string ChageDoiName = string.Empty;
            string selectnodes = string.Empty;
            string ModifyDesignation = string.Empty;
            XmlNode NextnodeValues = null;
            // Holds one object[3] per channel already handled: InstanceNumber, prefix and
            // spachannel. It lets later nodes of the same channel be recognised and skipped.
            ArrayList LNList = new ArrayList();
            // Set only by the search loop below and cleared only in the already-handled branch. It
            // must be reset there, or every node after the first repeat would also be treated as
            // already handled.
            Boolean IsExistChannel = false;


            // Reused as the loop's scratch entry. After a successful search it holds the matching
            // LNList entry. Otherwise a fresh array is built for the new channel.
            object[] ExistChannel = new object[3];
            object[] FinalChannel = new object[5];

            // Selects the user's GeneralStatusControl nodes for this device. The device reference
            // is placed straight into the XPath string literal.
            XmlNodeList MainNodelist = XmlHelper.GetDocumentNodes(ref UserXmlDoc, "/Substation/GeneralStatusControl[@devicereference='" + devicereference + "']");
            if (MainNodelist.Count > 0)
            {
                // There is no increment in the header. Each branch below advances i itself: by the
                // count returned from a sensor routine, by one after a generic SIMG build, or by
                // one when the channel was already handled.
                for (int i = 0; i < MainNodelist.Count; )
                {
                    XmlNode TempSIMGNode = MainNodelist[i];
                    // Each node must carry SensonCofiguration, fuplaobjecttype, InstanceNumber,
                    // prefix, doinumber and LNName. A missing attribute gives a null indexer
                    // result, and reading InnerText on it throws.
                    string SCStr = MainNodelist[i].Attributes["SensonCofiguration"].InnerText;
                    string SCStrtypeNo = MainNodelist[i].Attributes["fuplaobjecttype"].InnerText;
                    string INo = MainNodelist[i].Attributes["InstanceNumber"].InnerText;
                    string prefix = MainNodelist[i].Attributes["prefix"].InnerText;
                    string Tail = MainNodelist[i].Attributes["doinumber"].InnerText;
                    string LNName = MainNodelist[i].Attributes["LNName"].InnerText;

                    string[] TypeNumber = SCStrtypeNo.Split(':');

                    //Get Current Data
                    for (int intEDCount = 0; intEDCount < LNList.Count; intEDCount++)
                    {
                        // Linear search of the channels seen so far. A channel matches only when
                        // both InstanceNumber and prefix are equal.
                        ExistChannel = (object[])LNList[intEDCount];
                        if (INo == ExistChannel[0].ToString() && prefix == ExistChannel[1].ToString())
                        {
                            IsExistChannel = true;
                            break;
                        }
                    }
                    // First node of a new channel. The channel is recorded before any work is
                    // done, so the nodes of the same channel that the builders below consume are
                    // skipped when the main loop reaches them.
                    if (IsExistChannel == false)
                    {
                        //Prepare ExistChannel Array List
                        ExistChannel = new Object[3];
                        ExistChannel[0] = INo;
                        ExistChannel[1] = MainNodelist[i].Attributes["prefix"].InnerText;
                        ExistChannel[2] = MainNodelist[i].Attributes["spachannel"].InnerText;
                        LNList.Add(ExistChannel);

                        string SliceSIMGType;
                        int LoopCheck;

                        // An empty SensonCofiguration means no sensor routine applies. The node is
                        // then considered for the generic SIMG LN in the else branch.
                        if (SCStr != "")
                        {
                            // "1" must match exactly, while "2" and "3" only need to occur
                            // somewhere. For example "12" is not "1" but contains "2", so it goes
                            // to SIMGDensity. A value that fits none of the three leaves i
                            // unchanged.
                            if (SCStr.Equals("1"))
                            {
                                LoopCheck = SIMGTrafrag(TempSIMGNode, devicereference, MainNodelist, i);
                                // The routine returns how many nodes it consumed. If it returns 0,
                                // or the configuration matched no routine, i stays put. The next
                                // pass then finds this channel in LNList, takes the
                                // already-handled branch and steps by one, so the loop still ends.
                                i += LoopCheck;
                            }
                            else if (SCStr.Contains("2"))
                            {
                                LoopCheck = SIMGDensity(TempSIMGNode, devicereference, MainNodelist, i);
                                i += LoopCheck;
                            }
                            else if (SCStr.Contains("3"))
                            {
                                LoopCheck = SIMGGeneral(TempSIMGNode, devicereference, MainNodelist, i);
                                i += LoopCheck;
                            }
                        }
                        else
                        {
                            //Create Additional Objects
                            if (LNName.Contains("SIMG"))
                            {
                                // Only these two exact object types start a generic SIMG LN. Any
                                // other empty-configuration node, and any node whose LNName lacks
                                // "SIMG", is passed over by the i++ below.
                                if (SCStrtypeNo.Equals("Binary Read") || SCStrtypeNo.Equals("Switching object 0-1"))
                                {
                                    string simgLnType = "ABBREF542plus_SIMG_GEN";
                                    // Loads the template pool and picks the LN whose lnType is the
                                    // generic SIMG type. When the template has no such LN, nothing
                                    // is built for this channel.
                                    TempXmlDoc = LoadDocument(FolderPathString + @"ApplicationFolders\61850 XML File Pool\SIMG.xml");
                                    XmlNodeList SIMGLNDOI = XmlHelper.GetDocumentNodes(ref TempXmlDoc, "/SCL/LN[@lnType='" + simgLnType.ToString() + "']");
                                    if (SIMGLNDOI.Count > 0)
                                    {
                                        XmlDocument tempUserXmlDoc = new XmlDocument();
                                        tempUserXmlDoc = CreatXmlDocument();
                                        // Starts a scratch document holding a copy of the template
                                        // LN. The matching DOIs are appended under its /SCL/LN,
                                        // and the whole result is later sorted and moved into
                                        // SCLXMLDOC.
                                        XmlHelper.AppendNode(ref tempUserXmlDoc, ref SIMGLNDOI, "/SCL", 0);
                                        string Inst = MainNodelist[i].Attributes["spachannel"].InnerText;
                                        // The first node's own DOI is handled here. Other nodes of
                                        // the same channel are collected by the scan that starts
                                        // after this node.
                                        if (SCStrtypeNo.Equals("Binary Read"))
                                        {
                                            selectnodes = "/SCL/DOIs/DOI[@name='" + MainNodelist[i].Attributes["doiname"].InnerText + "']";

                                            // The template is reloaded before each lookup. The
                                            // name and designation edits below are made in
                                            // TempXmlDoc, so a fresh copy keeps each DOI starting
                                            // from the template values.
                                            TempXmlDoc = LoadDocument(FolderPathString + @"ApplicationFolders\61850 XML File Pool\SIMG.xml");
                                            XmlNodeList NodeList = XmlHelper.GetDocumentNodes(ref TempXmlDoc, selectnodes);
                                            for (int k = 0; k < NodeList.Count; k++)
                                            {
                                                // A template DOI is used only when its name equals
                                                // the node's doiname and its desc contains "Binary
                                                // Read". A name that exists only under another desc
                                                // adds nothing.
                                                if (NodeList[k].Attributes["name"].Value == MainNodelist[i].Attributes["doiname"].Value && (NodeList[k].Attributes["desc"].Value.Contains("Binary Read")))
                                                {
                                                    ChageDoiName = MainNodelist[i].Attributes["doiname"].Value.ToString();
                                                    SliceSIMGType = NodeList[k].Attributes["desc"].Value;
                                                    // The DOI is fetched again by its desc, and only the
                                                    // first hit, nodelist[0], is edited and appended.
                                                    // This lookup expects at least one hit.
                                                    selectnodes = "/SCL/DOIs/DOI[@desc='" + SliceSIMGType + "']";
                                                    XmlNodeList nodelist = XmlHelper.GetDocumentNodes(ref TempXmlDoc, selectnodes);

                                                    // Writes the node's designation into the Val under
                                                    // the DOI's DAI named "d", when that element exists.
                                                    ModifyDesignation = "//SCL/DOIs/DOI[@desc='" + SliceSIMGType + "']" + "/DAI[@name='d']" + "/Val";
                                                    NextnodeValues = nodelist[0].SelectSingleNode(ModifyDesignation);
                                                    if (NextnodeValues != null)
                                                    {
                                                        NextnodeValues.InnerText = MainNodelist[i].Attributes["designation"].Value;
                                                    }
                                                    // Only the attribute called "name" is changed. It
                                                    // becomes the doiname followed by the node's
                                                    // doinumber, so doiname "Ind" with doinumber "3"
                                                    // gives "Ind3".
                                                    for (int j = 0; j < nodelist[0].Attributes.Count; j++)
                                                    {
                                                        String s1 = nodelist[0].Attributes[j].LocalName;
                                                        switch (s1)
                                                        {
                                                            case "name":
                                                                nodelist[0].Attributes["name"].InnerText = (ChageDoiName + Tail);
                                                                break;
                                                        }
                                                    }
                                                    XmlNodeList ChildNodeList = nodelist[0].ChildNodes;
                                                    // Hands the DOI's children and the source node to
                                                    // AttributeUpdates with the "General" mode before
                                                    // the DOI is appended.
                                                    AttributeUpdates(ref ChildNodeList, ref TempSIMGNode, "General");
                                                    // Appends the edited DOI under the scratch LN.
                                                    XmlHelper.AppendNode(ref tempUserXmlDoc, ref nodelist, "/SCL/LN");
                                                }
                                            }
                                            // Collects the rest of the channel: every later node
                                            // with the same prefix and InstanceNumber, wherever it
                                            // sits in the list. These nodes are later skipped by
                                            // the main loop through LNList.
                                            for (int k = (i + 1); k < MainNodelist.Count; k++)
                                            {
                                                if (prefix == MainNodelist[k].Attributes["prefix"].Value && INo == MainNodelist[k].Attributes["InstanceNumber"].Value)
                                                {
                                                    selectnodes = "/SCL/DOIs/DOI[@name='" + MainNodelist[k].Attributes["doiname"].InnerText + "']";

                                                    TempXmlDoc = LoadDocument(FolderPathString + @"ApplicationFolders\61850 XML File Pool\SIMG.xml");
                                                    NodeList = XmlHelper.GetDocumentNodes(ref TempXmlDoc, selectnodes);
                                                    for (int m = 0; m < NodeList.Count; m++)
                                                    {
                                                        // A later node is accepted for either object type,
                                                        // but only when its fuplaobjecttype and the template
                                                        // desc agree. A "Binary Read" node only pairs with a
                                                        // "Binary Read" DOI, and a switching node only with
                                                        // a switching DOI.
                                                        if (NodeList[m].Attributes["name"].Value == MainNodelist[k].Attributes["doiname"].Value && (NodeList[m].Attributes["desc"].Value.Contains("Binary Read")) && MainNodelist[k].Attributes["fuplaobjecttype"].Value.Contains("Binary Read"))
                                                        {
                                                            ChageDoiName = MainNodelist[k].Attributes["doiname"].Value.ToString();
                                                            SliceSIMGType = NodeList[m].Attributes["desc"].Value;
                                                            selectnodes = "/SCL/DOIs/DOI[@desc='" + SliceSIMGType + "']";
                                                            XmlNodeList nodelist = XmlHelper.GetDocumentNodes(ref TempXmlDoc, selectnodes);

                                                            ModifyDesignation = "//SCL/DOIs/DOI[@desc='" + SliceSIMGType + "']" + "/DAI[@name='d']" + "/Val";
                                                            NextnodeValues = nodelist[0].SelectSingleNode(ModifyDesignation);
                                                            if (NextnodeValues != null)
                                                            {
                                                                NextnodeValues.InnerText = MainNodelist[k].Attributes["designation"].Value;
                                                            }
                                                            for (int j = 0; j < nodelist[0].Attributes.Count; j++)
                                                            {
                                                                String s1 = nodelist[0].Attributes[j].LocalName;
                                                                switch (s1)
                                                                {
                                                                    case "name":
                                                                        // Later nodes take their suffix from their own
                                                                        // doinumber. The first node used Tail, which is its
                                                                        // own doinumber.
                                                                        nodelist[0].Attributes["name"].InnerText = (ChageDoiName + MainNodelist[k].Attributes["doinumber"].InnerText);
                                                                        break;
                                                                }
                                                            }
                                                            // TempSIMGNode is moved to the later node, so
                                                            // AttributeUpdates reads the attributes of the node
                                                            // that owns this DOI.
                                                            TempSIMGNode = MainNodelist[k];
                                                            XmlNodeList ChildNodeList = nodelist[0].ChildNodes;
                                                            AttributeUpdates(ref ChildNodeList, ref TempSIMGNode, "General");
                                                            XmlHelper.AppendNode(ref tempUserXmlDoc, ref nodelist, "/SCL/LN");
                                                        }
                                                        else if ((NodeList[m].Attributes["name"].Value == MainNodelist[k].Attributes["doiname"].Value && (NodeList[m].Attributes["desc"].Value.Contains("Switching object 0-1"))) && MainNodelist[k].Attributes["fuplaobjecttype"].Value.Contains("Switching object 0-1"))
                                                        {
                                                            ChageDoiName = MainNodelist[k].Attributes["doiname"].Value.ToString();
                                                            SliceSIMGType = NodeList[m].Attributes["desc"].Value;
                                                            selectnodes = "/SCL/DOIs/DOI[@desc='" + SliceSIMGType + "']";
                                                            XmlNodeList nodelist = XmlHelper.GetDocumentNodes(ref TempXmlDoc, selectnodes);

                                                            ModifyDesignation = "//SCL/DOIs/DOI[@desc='" + SliceSIMGType + "']" + "/DAI[@name='d']" + "/Val";
                                                            NextnodeValues = nodelist[0].SelectSingleNode(ModifyDesignation);
                                                            if (NextnodeValues != null)
                                                            {
                                                                NextnodeValues.InnerText = MainNodelist[k].Attributes["designation"].Value;
                                                            }
                                                            for (int j = 0; j < nodelist[0].Attributes.Count; j++)
                                                            {
                                                                String s1 = nodelist[0].Attributes[j].LocalName;
                                                                switch (s1)
                                                                {
                                                                    case "name":
                                                                        nodelist[0].Attributes["name"].InnerText = (ChageDoiName + MainNodelist[k].Attributes["doinumber"].InnerText);
                                                                        break;
                                                                }
                                                            }
                                                            TempSIMGNode = MainNodelist[k];
                                                            XmlNodeList ChildNodeList = nodelist[0].ChildNodes;
                                                            AttributeUpdates(ref ChildNodeList, ref TempSIMGNode, "General");
                                              
                                                            XmlHelper.AppendNode(ref tempUserXmlDoc, ref nodelist, "/SCL/LN");
                                                        }
                                                    }
                                                }

                                            }
                                        }
                                        // Mirrors the "Binary Read" block for a channel whose
                                        // first node is a switching object. Only one of the two
                                        // blocks can run, because the object type equals one exact
                                        // string.
                                        if (SCStrtypeNo.Equals("Switching object 0-1"))
                                        {
                                            selectnodes = "/SCL/DOIs/DOI[@name='" + MainNodelist[i].Attributes["doiname"].InnerText + "']";

                                            TempXmlDoc = LoadDocument(FolderPathString + @"ApplicationFolders\61850 XML File Pool\SIMG.xml");
                                            XmlNodeList NodeList = XmlHelper.GetDocumentNodes(ref TempXmlDoc, selectnodes);
                                            for (int k = 0; k < NodeList.Count; k++)
                                            {
                                                if (NodeList[k].Attributes["name"].Value == MainNodelist[i].Attributes["doiname"].Value && (NodeList[k].Attributes["desc"].Value.Contains("Switching object 0-1")))
                                                {
                                                    ChageDoiName = MainNodelist[i].Attributes["doiname"].Value.ToString();
                                                    SliceSIMGType = NodeList[k].Attributes["desc"].Value;
                                                    selectnodes = "/SCL/DOIs/DOI[@desc='" + SliceSIMGType + "']";
                                                    XmlNodeList nodelist = XmlHelper.GetDocumentNodes(ref TempXmlDoc, selectnodes);

                                                    ModifyDesignation = "//SCL/DOIs/DOI[@desc='" + SliceSIMGType + "']" + "/DAI[@name='d']" + "/Val";
                                                    NextnodeValues = nodelist[0].SelectSingleNode(ModifyDesignation);
                                                    if (NextnodeValues != null)
                                                    {
                                                        NextnodeValues.InnerText = MainNodelist[i].Attributes["designation"].Value;
                                                    }
                                                    for (int j = 0; j < nodelist[0].Attributes.Count; j++)
                                                    {
                                                        String s1 = nodelist[0].Attributes[j].LocalName;
                                                        switch (s1)
                                                        {
                                                            case "name":
                                                                nodelist[0].Attributes["name"].InnerText = (ChageDoiName + Tail);
                                                                break;
                                                        }
                                                    }
                                                    XmlNodeList ChildNodeList = nodelist[0].ChildNodes;
                                                    AttributeUpdates(ref ChildNodeList, ref TempSIMGNode, "General");
                                                    XmlHelper.AppendNode(ref tempUserXmlDoc, ref nodelist, "/SCL/LN");
                                                }
                                            }
                                            // Same channel collection as above. Here too, both
                                            // object types are accepted for the later nodes.
                                            for (int k = (i + 1); k < MainNodelist.Count; k++)
                                            {
                                                if(prefix == MainNodelist[k].Attributes["prefix"].Value && INo == MainNodelist[k].Attributes["InstanceNumber"].Value)
                                                {
                                                    selectnodes = "/SCL/DOIs/DOI[@name='" + MainNodelist[k].Attributes["doiname"].InnerText + "']";

                                                    TempXmlDoc = LoadDocument(FolderPathString + @"ApplicationFolders\61850 XML File Pool\SIMG.xml");
                                                    NodeList = XmlHelper.GetDocumentNodes(ref TempXmlDoc, selectnodes);
                                                    for (int m = 0; m < NodeList.Count; m++)
                                                    {
                                                        if ((NodeList[m].Attributes["name"].Value == MainNodelist[k].Attributes["doiname"].Value && (NodeList[m].Attributes["desc"].Value.Contains("Switching object 0-1")) && MainNodelist[k].Attributes["fuplaobjecttype"].Value.Contains("Switching object 0-1")))
                                                        {
                                                            ChageDoiName = MainNodelist[k].Attributes["doiname"].Value.ToString();
                                                            SliceSIMGType = NodeList[m].Attributes["desc"].Value;
                                                            selectnodes = "/SCL/DOIs/DOI[@desc='" + SliceSIMGType + "']";
                                                            XmlNodeList nodelist = XmlHelper.GetDocumentNodes(ref TempXmlDoc, selectnodes);

                                                            ModifyDesignation = "//SCL/DOIs/DOI[@desc='" + SliceSIMGType + "']" + "/DAI[@name='d']" + "/Val";
                                                            NextnodeValues = nodelist[0].SelectSingleNode(ModifyDesignation);
                                                            if (NextnodeValues != null)
                                                            {
                                                                NextnodeValues.InnerText = MainNodelist[k].Attributes["designation"].Value;
                                                            }
                                                            for (int j = 0; j < nodelist[0].Attributes.Count; j++)
                                                            {
                                                                String s1 = nodelist[0].Attributes[j].LocalName;
                                                                switch (s1)
                                                                {
                                                                    case "name":
                                                                        nodelist[0].Attributes["name"].InnerText = (ChageDoiName + MainNodelist[k].Attributes["doinumber"].InnerText);
                                                                        break;
                                                                }
                                                            }
                                                            TempSIMGNode = MainNodelist[k];
                                                            XmlNodeList ChildNodeList = nodelist[0].ChildNodes;
                                                            AttributeUpdates(ref ChildNodeList, ref TempSIMGNode, "General");
                                                            XmlHelper.AppendNode(ref tempUserXmlDoc, ref nodelist, "/SCL/LN");
                                                        }
                                                        else if ((NodeList[m].Attributes["name"].Value == MainNodelist[k].Attributes["doiname"].Value && (NodeList[m].Attributes["desc"].Value.Contains("Binary Read"))) && MainNodelist[k].Attributes["fuplaobjecttype"].Value.Contains("Binary Read"))
                                                        {
                                                            ChageDoiName = MainNodelist[k].Attributes["doiname"].Value.ToString();
                                                            SliceSIMGType = NodeList[m].Attributes["desc"].Value;
                                                            selectnodes = "/SCL/DOIs/DOI[@desc='" + SliceSIMGType + "']";
                                                            XmlNodeList nodelist = XmlHelper.GetDocumentNodes(ref TempXmlDoc, selectnodes);

                                                            ModifyDesignation = "//SCL/DOIs/DOI[@desc='" + SliceSIMGType + "']" + "/DAI[@name='d']" + "/Val";
                                                            NextnodeValues = nodelist[0].SelectSingleNode(ModifyDesignation);
                                                            if (NextnodeValues != null)
                                                            {
                                                                NextnodeValues.InnerText = MainNodelist[k].Attributes["designation"].Value;
                                                            }
                                                            for (int j = 0; j < nodelist[0].Attributes.Count; j++)
                                                            {
                                                                String s1 = nodelist[0].Attributes[j].LocalName;
                                                                switch (s1)
                                                                {
                                                                    case "name":
                                                                        nodelist[0].Attributes["name"].InnerText = (ChageDoiName + MainNodelist[k].Attributes["doinumber"].InnerText);
                                                                        break;
                                                                }
                                                            }
                                                            TempSIMGNode = MainNodelist[k];
                                                            XmlNodeList ChildNodeList = nodelist[0].ChildNodes;
                                                            AttributeUpdates(ref ChildNodeList, ref TempSIMGNode, "General");
                                                         
                                                            XmlHelper.AppendNode(ref tempUserXmlDoc, ref nodelist, "/SCL/LN");
                                                        }
                                                    }
                                                }

                                            }
                                        }

                                        // SortSIMGDO returns the finished LN list from the scratch
                                        // document. Only its first entry is stamped and used.
                                        XmlNodeList SGLNList = SortSIMGDO(tempUserXmlDoc, simgLnType);
                                        // The LN takes the channel's prefix and InstanceNumber as
                                        // its prefix and inst.
                                        SGLNList[0].Attributes["prefix"].InnerText = prefix;
                                        SGLNList[0].Attributes["inst"].InnerText = INo;

                                        // Makes the lnType unique per device and channel. For
                                        // example, "ABBREF542plus_SIMG_GEN" with device "D1",
                                        // prefix "Q" and instance "2" becomes
                                        // "ABBREF542plus_SIMG_GEN_D1_Q_2". With an empty prefix it
                                        // becomes "ABBREF542plus_SIMG_GEN_D1_2".
                                        if (prefix != string.Empty)
                                        {
                                            XmlAttribute TypeAttributes = SGLNList[0].Attributes["lnType"];
                                            string s = TypeAttributes.InnerText;
                                            TypeAttributes.InnerText = s + "_" + devicereference + "_" + prefix + "_" + INo + "";
                                        }
                                        else
                                        {
                                            XmlAttribute TypeAttributes = SGLNList[0].Attributes["lnType"];
                                            string s = TypeAttributes.InnerText;
                                            TypeAttributes.InnerText = s + "_" + devicereference  + "_" + INo + "";
                                        }
                                        // Moves the finished LN into the output under logical
                                        // device LD1.
                                        XmlHelper.AppendNode(ref SCLXMLDOC, ref SGLNList, "/SCL/IED/AccessPoint/Server/LDevice[@inst='LD1']");
                                    }
                                }
                            }
                            // Every empty-configuration node of a new channel advances by one
                            // here, whether or not an LN was built. Nodes consumed by the scans
                            // above are skipped later through LNList.
                            i++;
                        }

                    }
                    else
                    {
                        // Already-handled channel. All three sub-branches do the same thing: step
                        // by one and clear the flag for the next node.
                        if (SCStr.Contains("1") || SCStr.Contains("3"))
                        {
                            i++;
                            IsExistChannel = false;
                            continue;
                        }
                        else if (SCStr.Contains("2"))
                        {
                            i++;
                            IsExistChannel = false;
                            continue;
                        }
                        else
                        {
                            i++;
                            IsExistChannel = false;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Builds the LN of the TRAFAG template type for the channel of TempNode. It first adds one
        /// DOI for each matching plain node, filling the "SIUnit" and "Multiplier" placeholders
        /// from the node's Unit. It then adds warning threshold DOIs. The returned count is what
        /// SIMGpart adds to its index. It counts each node used in the first loop, plus one for a
        /// warning DOI only when that count would otherwise be zero. The i parameter is a copy, so
        /// moving it here leaves the caller's index unchanged.
        /// </summary>
        private int SIMGTrafrag(XmlNode TempNode,string devicereference, XmlNodeList Nodelist, int i)
        {
            
            try
            {

                

                int result = 0;
                string selectDOIName = string.Empty;
                string ChageDoiName = string.Empty;
                string selectnodes = string.Empty;
                string ModifyDesignation = string.Empty;
                string AdditionalValues = string.Empty;
                string SliceSIMGType = string.Empty;
                XmlNode NextnodeValues = null;
                ArrayList CheckGeneralCount = new ArrayList();

                // The attributes are read from the starting node. prefix, InstanceNumber and
                // fuplaobjecttype set which nodes the loops below accept.
                string SCStr = TempNode.Attributes["SensonCofiguration"].InnerText;
                string SCStrtypeNo = TempNode.Attributes["fuplaobjecttype"].InnerText;
                string INo = TempNode.Attributes["InstanceNumber"].InnerText;
                string prefix = TempNode.Attributes["prefix"].InnerText;
                string Tail = TempNode.Attributes["doinumber"].InnerText;
                string LNName = TempNode.Attributes["LNName"].InnerText;
                // Unit must exist on the starting node. It is applied to every DOI of the channel,
                // not read again per node.
                string Unit = TempNode.Attributes["Unit"].InnerText;

                // The part after the first ':' replaces "SSNN" in address strings. The object type
                // therefore needs at least one ':'.
                string[] TypeNumber = SCStrtypeNo.Split(':');

                string simgLnType = "ABBREF542plus_SIMG_TRAFAG";
                // Looks up the TRAFAG LN in the template. If the template has none, nothing is
                // built and 0 is returned.
                TempXmlDoc = LoadDocument(FolderPathString + @"ApplicationFolders\61850 XML File Pool\SIMG.xml");
                XmlNodeList SIMGLNDOI = XmlHelper.GetDocumentNodes(ref TempXmlDoc, "/SCL/LN[@lnType='" + simgLnType.ToString() + "']");

                // All template DOIs from this first load. The warning search below matches against
                // this list. The DOI edits here all go to later reloads, so its names and descs
                // stay as in the template.
                XmlNodeList totalnodelist = XmlHelper.GetDocumentNodes(ref TempXmlDoc, "/SCL/DOIs/DOI");

                if (SIMGLNDOI.Count > 0)
                {
                    CheckGeneralCount.Add(SCStrtypeNo);
                    XmlDocument tempNewXmlDoc = new XmlDocument();
                    tempNewXmlDoc = CreatXmlDocument();
                    // Starts the scratch document with a copy of the template LN, as in SIMGpart.
                    XmlHelper.AppendNode(ref tempNewXmlDoc, ref SIMGLNDOI, "/SCL", 0);
                    string SubscriptToChangeName = string.Empty;
                    XmlNodeList NodeListOFSIMG = null;
                    // Scans from the starting node to the end of the list.
                    for (; i < Nodelist.Count; i++)
                    {
                       
                        // A node is accepted when it has a doiname, its configuration is exactly
                        // "1", its object type equals the starting node's and contains no
                        // "Warning", and it shares prefix and InstanceNumber. The doiname null
                        // check covers only that one attribute.
                        if (Nodelist[i].Attributes["doiname"] != null && Nodelist[i].Attributes["SensonCofiguration"].Value == "1" && Nodelist[i].Attributes["fuplaobjecttype"].Value.Equals(SCStrtypeNo) && !Nodelist[i].Attributes["fuplaobjecttype"].Value.Contains("Warning") && prefix == Nodelist[i].Attributes["prefix"].Value && INo == Nodelist[i].Attributes["InstanceNumber"].Value)
                        {
                            SubscriptToChangeName = "/SCL/DOIs/DOI[@name='" + Nodelist[i].Attributes["doiname"].InnerText + "']";

                            // Reloaded per node so each renamed and readdressed DOI comes from the
                            // unedited template.
                            TempXmlDoc = LoadDocument(FolderPathString + @"ApplicationFolders\61850 XML File Pool\SIMG.xml");
                            NodeListOFSIMG = XmlHelper.GetDocumentNodes(ref TempXmlDoc, SubscriptToChangeName);
                            for (int temp = 0; temp < NodeListOFSIMG.Count; temp++)
                            {
                                if (NodeListOFSIMG[temp].Attributes["name"].Value == Nodelist[i].Attributes["doiname"].Value)
                                {
                                    ChageDoiName = Nodelist[i].Attributes["doiname"].Value.ToString();
                                    SliceSIMGType = NodeListOFSIMG[temp].Attributes["desc"].Value;
                                    // The DOI is refetched by desc, and the first match is the one
                                    // edited and appended.
                                    SubscriptToChangeName = "/SCL/DOIs/DOI[@desc='" + SliceSIMGType + "']";
                                    XmlNodeList ChangeDOINameNodes = XmlHelper.GetDocumentNodes(ref TempXmlDoc, SubscriptToChangeName);

                                    ModifyDesignation = "//SCL/DOIs/DOI[@desc='" + SliceSIMGType + "']" + "/DAI[@name='d']" + "/Val";
                                    NextnodeValues = ChangeDOINameNodes[0].SelectSingleNode(ModifyDesignation);
                                    if (NextnodeValues != null)
                                    {
                                        NextnodeValues.InnerText = Nodelist[i].Attributes["designation"].Value;
                                    }
                                    for (int j = 0; j < ChangeDOINameNodes[0].Attributes.Count; j++)
                                    {
                                        String s1 = ChangeDOINameNodes[0].Attributes[j].LocalName;
                                        switch (s1)
                                        {
                                            case "name":
                                                // Renames the DOI to doiname plus the node's
                                                // doinumber, for example "Tmp" and "1" give "Tmp1".
                                                ChangeDOINameNodes[0].Attributes["name"].InnerText = (ChageDoiName + Nodelist[i].Attributes["doinumber"].InnerText);
                                                break;

                                        }
                                    }

                                    // The address string sits on the DOI's first child node. DOIs
                                    // whose first child has no sAddr are appended unchanged apart
                                    // from name and designation.
                                    if (ChangeDOINameNodes[0].ChildNodes[0].Attributes["sAddr"] != null)
                                    {
                                        AdditionalValues = ChangeDOINameNodes[0].ChildNodes[0].Attributes["sAddr"].Value;
                                        // For example, an object type "X:5" turns "SSNN" into "5".
                                        AdditionalValues = AdditionalValues.Replace("SSNN", TypeNumber[1]);
                                        // Unit codes are filled in only when both placeholders are
                                        // present. Otherwise only the "SSNN" replacement is
                                        // written back.
                                        if (AdditionalValues.Contains("SIUnit") && AdditionalValues.Contains("Multiplier"))
                                        {
                                            // The checked name is the template doiname before the
                                            // doinumber suffix.
                                            if (ChageDoiName != "Tmp")
                                            {
                                                // Both sides compare with the empty string, so this
                                                // is true exactly when Unit is non-empty. That guard
                                                // also keeps the Substring calls below in range.
                                                if (Unit != string.Empty || Unit != "")
                                                {
                                                    // Splits the unit into its first character and the
                                                    // rest. For example "kV" gives "k" and "V". A
                                                    // one-character unit gives an empty rest.
                                                    string noSpecialChars = Unit.Substring(0, 1);
                                                    string noSpecialCharsInSeconds = Unit.Substring(1, Unit.Length - 1);
                                                    // An exact unit match is tried first and always
                                                    // takes multiplier "0". For example "V" gives SIUnit
                                                    // "29", and "Pa" gives "39" rather than being read
                                                    // as prefix "P".
                                                    if (unitType.Contains(Unit))
                                                    {
                                                        AdditionalValues = AdditionalValues.Replace("SIUnit", unitType[Unit].ToString());
                                                        AdditionalValues = AdditionalValues.Replace("Multiplier", "0");
                                                    }
                                                    else if (Unit.Length > 1 && unitType.Contains(noSpecialCharsInSeconds))
                                                    {
                                                        // The whole text is unknown but its tail is a unit.
                                                        // For example "kWh" gives SIUnit "72" from "Wh", and
                                                        // "mA" gives "5" from "A".
                                                        AdditionalValues = AdditionalValues.Replace("SIUnit", unitType[noSpecialCharsInSeconds].ToString());
                                                        // The prefix is one character, so "kWh" takes
                                                        // multiplier "3" from "k". An unknown first
                                                        // character, for example "xV", leaves multiplier
                                                        // "0".
                                                        if (multiplierType.Contains(noSpecialChars))
                                                        {
                                                            AdditionalValues = AdditionalValues.Replace("Multiplier", multiplierType[noSpecialChars].ToString());
                                                        }
                                                        else
                                                        {
                                                            AdditionalValues = AdditionalValues.Replace("Multiplier", "0");
                                                        }
                                                    }
                                                    else
                                                    {

                                                        // Unknown unit: SIUnit "1" and multiplier "0". For
                                                        // example "daN" has an unknown tail "aN" and ends
                                                        // here.
                                                        AdditionalValues = AdditionalValues.Replace("SIUnit", "1");
                                                        AdditionalValues = AdditionalValues.Replace("Multiplier", "0");
                                                    }
                                                }
                                                else
                                                {
                                                    // Empty Unit gets the same SIUnit "1" and multiplier
                                                    // "0" as an unknown unit.
                                                    AdditionalValues = AdditionalValues.Replace("SIUnit", "1");
                                                    AdditionalValues = AdditionalValues.Replace("Multiplier", "0");
                                                }
                                            }
                                            else if (ChageDoiName == "Tmp")
                                            {
                                                // A DOI named "Tmp" always gets code "23", the value
                                                // unitType holds for "oC", whatever the Unit
                                                // attribute says.
                                                AdditionalValues = AdditionalValues.Replace("SIUnit", "23");
                                                AdditionalValues = AdditionalValues.Replace("Multiplier", "0");
                                            }
                                        }
                                        // Writes the finished address back onto the DOI's first
                                        // child before the DOI is appended.
                                        ChangeDOINameNodes[0].ChildNodes[0].Attributes["sAddr"].InnerText = AdditionalValues;
                                    }

                                    
                                    // Appends the DOI under the scratch LN's /SCL/LN.
                                    XmlHelper.AppendNode(ref tempNewXmlDoc, ref ChangeDOINameNodes, "/SCL/LN");
                                }
                            }
                            // Counts the accepted node itself, not the DOIs appended for it. A
                            // node whose doiname matches no template DOI still adds one.
                            result++;
                                
                        }
                        
                    }
                    //Threshold DOI Creation
                    Boolean check = false;
                    // Warning DOIs are added only when some node anywhere in the list, not just in
                    // this channel, has configuration "1" and a doiname containing "InsAlm". Every
                    // node must carry doiname and SensonCofiguration here.
                    for (int j = 0; j < Nodelist.Count; j++)
                    {
                        string doiName = Nodelist[j].Attributes["doiname"].Value.ToString();
                        string SCData = Nodelist[j].Attributes["SensonCofiguration"].Value.ToString();
                        if (doiName.Contains("InsAlm") && SCData.Equals("1"))
                        {
                            check = true;
                        }

                    }
                    // Scans the whole list from the start again, independent of i, looking for
                    // warning nodes of this channel.
                    for (int m = 0; m < Nodelist.Count; m++)
                    {
                        // Reloaded on every pass, so each warning DOI is edited in a fresh
                        // template copy.
                        TempXmlDoc = LoadDocument(FolderPathString + @"ApplicationFolders\61850 XML File Pool\SIMG.xml");
                        string SCStrType1 = Nodelist[m].Attributes["fuplaobjecttype"].InnerText;
                        string SCData = Nodelist[m].Attributes["SensonCofiguration"].Value.ToString();
                        if (SCStrType1.Contains("Warning"))
                        {
                                // A warning node counts only when the InsAlm flag is set, its
                                // configuration is exactly "1" and it shares prefix and
                                // InstanceNumber.
                                if (check && SCData.Equals("1") && prefix == Nodelist[m].Attributes["prefix"].Value && INo == Nodelist[m].Attributes["InstanceNumber"].Value)
                            {
                                // The first three characters of spachannel replace "50CC" below,
                                // so spachannel must be at least three characters long.
                                string Inst = Nodelist[m].Attributes["spachannel"].InnerText;
                                // The third ':' field replaces "NN" in the child's desc, so the
                                // object type needs at least two colons. For example "A:B:7"
                                // yields "7".
                                string[] GetornetType = SCStrType1.Split(':');
                                string SplitString1 = GetornetType[0] + ":" + GetornetType[1].Substring(0, 1);
                                if (SCStrType1.Contains("Warning"))
                                {
                                        // Searches the first-load DOI list for a template DOI with
                                        // this doiname whose desc is neither a "Binary Read" nor a
                                        // "Switching object 0-1" entry.
                                        for (int k = 0; k < totalnodelist.Count; k++)
                                        {
                                            if (totalnodelist[k].Attributes["name"].Value == Nodelist[m].Attributes["doiname"].Value && (!totalnodelist[k].Attributes["desc"].Value.Contains("Binary Read")) && (!totalnodelist[k].Attributes["desc"].Value.Contains("Switching object 0-1")))
                                            {
                                                ChageDoiName = Nodelist[m].Attributes["doiname"].Value.ToString();
                                                SliceSIMGType = totalnodelist[k].Attributes["desc"].Value;
                                                SubscriptToChangeName = "/SCL/DOIs/DOI[@desc='" + SliceSIMGType + "']";
                                                // The DOI is refetched by desc from the fresh load,
                                                // and its first hit is the one edited.
                                                XmlNodeList ChangeDOINameNodes = XmlHelper.GetDocumentNodes(ref TempXmlDoc, SubscriptToChangeName);

                                                ModifyDesignation = "//SCL/DOIs/DOI[@desc='" + SliceSIMGType + "']" + "/DAI[@name='d']" + "/Val";
                                                NextnodeValues = ChangeDOINameNodes[0].SelectSingleNode(ModifyDesignation);
                                                if (NextnodeValues != null)
                                                {
                                                    NextnodeValues.InnerText = Nodelist[m].Attributes["designation"].Value;
                                                }
                                                for (int j = 0; j < ChangeDOINameNodes[0].Attributes.Count; j++)
                                                {
                                                    String s1 = ChangeDOINameNodes[0].Attributes[j].LocalName;
                                                    switch (s1)
                                                    {
                                                        case "name":
                                                            ChangeDOINameNodes[0].Attributes["name"].InnerText = (ChageDoiName + Nodelist[m].Attributes["doinumber"].InnerText);
                                                            break;

                                                    }
                                                }

                                                if (ChangeDOINameNodes[0].ChildNodes[0].Attributes["sAddr"] != null)
                                                {
                                                    AdditionalValues = ChangeDOINameNodes[0].ChildNodes[0].Attributes["sAddr"].Value;
                                                    // Inserts the channel digits into the address. For
                                                    // example spachannel "123x" turns "50CC" into "123".
                                                    ChangeDOINameNodes[0].ChildNodes[0].Attributes["sAddr"].InnerText = AdditionalValues.Replace("50CC", Inst.Substring(0, 3));
                                                }
                                                if (ChangeDOINameNodes[0].ChildNodes[0].Attributes["desc"] != null)
                                                {
                                                    selectDOIName = ChangeDOINameNodes[0].ChildNodes[0].Attributes["desc"].Value;
                                                    // Inserts the third object-type field into the first
                                                    // child's desc.
                                                    ChangeDOINameNodes[0].ChildNodes[0].Attributes["desc"].InnerText = selectDOIName.Replace("NN", GetornetType[2]);
                                                }

                                                XmlHelper.AppendNode(ref tempNewXmlDoc, ref ChangeDOINameNodes, "/SCL/LN");
                                                // Only the first matching template DOI is taken for
                                                // each warning node. The count rises by one only if
                                                // it was still zero, so warning DOIs never add more
                                                // than one to the returned count. For example 3
                                                // stays 3 and 0 becomes 1.
                                                if (result != 0)
                                                    break;
                                                result++;
                                                break;
                                            }
                                        }


                                }

                            }
                        }
                
                    }
                    // Orders the scratch LN's content and returns it. Stamping prefix, inst and
                    // lnType follows the same rule as in SIMGpart.
                    XmlNodeList FinalSIMGLN = SortSIMGDO(tempNewXmlDoc, simgLnType);

                   FinalSIMGLN[0].Attributes["prefix"].InnerText = prefix;
                   FinalSIMGLN[0].Attributes["inst"].InnerText = INo;

                    if (prefix != string.Empty)
                    {
                        XmlAttribute TypeAttributes = FinalSIMGLN[0].Attributes["lnType"];
                        string s = TypeAttributes.InnerText;
                        // For example, the TRAFAG type with device "D1", prefix "Q" and instance
                        // "2" gets the suffix "_D1_Q_2". With an empty prefix the suffix is
                        // "_D1_2".
                        TypeAttributes.InnerText = s + "_" + devicereference + "_" + prefix + "_" + INo + "";
                    }
                    else
                    {
                        XmlAttribute TypeAttributes = FinalSIMGLN[0].Attributes["lnType"];
                        string s = TypeAttributes.InnerText;
                        TypeAttributes.InnerText = s + "_" + devicereference  + "_" + INo + "";
                    }

                    // The LN is added to the output only when it has more than four child nodes.
                    // The count is returned either way, so the caller still steps past those
                    // nodes.
                    if (FinalSIMGLN[0].ChildNodes.Count > 4)
                    {
                        XmlHelper.AppendNode(ref SCLXMLDOC, ref FinalSIMGLN, "/SCL/IED/AccessPoint/Server/LDevice[@inst='LD1']");
                    }
                }
                // Returns 0 when the template has no TRAFAG LN. In that case SIMGpart moves on
                // only through its already-handled branch.
                return result;
            }
            catch(Exception e)
            {
                throw e;
            }
        }

        #endregion
    }
}
