/*
 * Builds the primary-switch and measurement parts of the generated SCL document by copying
 * logical-node templates into the LDevice "LD1" of SCLXMLDOC. PrimarySwitchPart reads each
 * PrimarySwitch entry for a device from UserXmlDoc and picks LN templates from the primary switch
 * template file by switch type, object type and controllability. It then rewrites their inst, desc
 * and prefix attributes, prunes DAI children through RemoveDAI and fills sAddr placeholders
 * through AttributeUpdates before appending them. addAdditonalFunction copies named DOI elements
 * from a template document under a measurement LN chosen by a category name.
 */
using System;
using System.Collections;
using System.Xml;
using System.Windows.Forms;
using DRAVEVIO.SCLTool.Core.Interfaces;
using DRAVEVIO.SCLTool.SCLGenerate;
using DRAVEVIO.SCLTool.SLDGenerate;
using DRAVEVIO.SCLTool.Utilities;
using DRAVEVIO.SCLTool.Core.Helper;
namespace DRAVEVIO.SCLTool.SCLGenerate
{
    public partial class LoadSCLData : ISCLGenerate
    {
        public void addAdditonalFunction(ref XmlDocument sclXml,  ref XmlDocument tempXml,
            ArrayList tempArrayList, string name)
        {
            // Any failure, such as an invalid XPath or a missing target node, is rethrown to the
            // caller.
            try
            {
                string strQuery = String.Empty;
                XmlNodeList tempNodeList;
                strQuery = "/SCL/DOIs/DOI[";
                foreach (string val in tempArrayList)
                {
                    strQuery += "@name='" + val + "' or  ";
                }
                // Each value adds a trailing "or  " of which the last four characters are cut
                // here, leaving one space before the closing bracket, which XPath ignores.
                strQuery = strQuery.Substring(0, strQuery.Length - 4);
                strQuery += "]";

                // The query is already built before this switch, but it is run only for the four
                // known category names.
                switch (name)
                {
                    case "Current":
                        tempNodeList = XmlHelper.GetDocumentNodes(ref tempXml, strQuery);
                        XmlHelper.AppendNode(ref SCLXMLDOC, ref tempNodeList,
                            "/SCL/IED/AccessPoint/Server/LDevice[@inst='LD1']/LN[@lnClass='MSTA']");
                        break;
                    case "Voltage":
                        tempNodeList = XmlHelper.GetDocumentNodes(ref tempXml, strQuery);
                        XmlHelper.AppendNode(ref SCLXMLDOC, ref tempNodeList,
                            "/SCL/IED/AccessPoint/Server/LDevice[@inst='LD1']/LN[@lnClass='MHAI']");
                        break;
                    case "Power":
                        tempNodeList = XmlHelper.GetDocumentNodes(ref tempXml, strQuery);
                        XmlHelper.AppendNode(ref SCLXMLDOC, ref tempNodeList,
                            "/SCL/IED/AccessPoint/Server/LDevice[@inst='LD1']/LN[@lnClass='MSTA']");
                        break;
                    case "Energy":
                        tempNodeList = XmlHelper.GetDocumentNodes(ref tempXml, strQuery);
                        XmlHelper.AppendNode(ref SCLXMLDOC, ref tempNodeList,
                            "/SCL/IED/AccessPoint/Server/LDevice[@inst='LD1']/LN[@lnClass='MMTR']");
                        break;
                }
            }
            catch (Exception exec)
            {
                throw exec;
            }
        }

        /// <summary>
        /// Processes every PrimarySwitch entry in UserXmlDoc whose devicereference matches, in
        /// document order. For each one it builds a key from type, object type and controllable
        /// flag, selects template LNs from the primary switch template, edits them and appends them
        /// to LD1 of SCLXMLDOC. Entries whose key matches no case are skipped without appending
        /// anything.
        /// </summary>
        private void PrimarySwitchPart(string deviceReference)
        {
            XmlNodeList UserXMLConfigList;
            XmlNodeList tempNodeList = null;
            //Load user switch configuration file 
            //User SCL Configuration File

            UserXMLConfigList = XmlHelper.GetDocumentNodes(ref UserXmlDoc,
                "/Substation/PrimarySwitch[@ devicereference='" + deviceReference + "']");

            String strSwitchType = String.Empty;
            string switchtype = string.Empty, switchtype1 = string.Empty, nccswitch = string.Empty;
            //Hold values Verfiy for four input values

            if (UserXMLConfigList.Count > 0)
            {
                string fuplaObjectType = string.Empty, fuplaObjectType1 = string.Empty;
                string spaChannel = string.Empty, spaChannel1 = string.Empty;

                // Compares every pair of entries for the same fuplaobjecttype and spachannel,
                // stopping the inner scan at the first match; a missing attribute on any entry
                // throws here, before any template is loaded.
                for (int i = 0; i < UserXMLConfigList.Count; i++)
                {
                    fuplaObjectType = UserXMLConfigList[i].Attributes["fuplaobjecttype"].InnerText;
                    spaChannel = UserXMLConfigList[i].Attributes["spachannel"].InnerText;
                    for (int k = i + 1; k < UserXMLConfigList.Count; k++)
                    {
                        fuplaObjectType1 = UserXMLConfigList[k].Attributes["fuplaobjecttype"].InnerText;
                        spaChannel1 = UserXMLConfigList[k].Attributes["spachannel"].InnerText;
                        if (fuplaObjectType == fuplaObjectType1 && spaChannel == spaChannel1)
                        {
                            short spaChannelNumber = short.Parse(UserXMLConfigList[k].Attributes["spachannel"].InnerText);
                            break;
                        }

                    }
                }

            }

            // One slot per matching entry, filled in entry order with that entry's "controllable"
            // text, even for entries later skipped by the default case.
            _isControllablePriSwitch = new string[UserXMLConfigList.Count];
            int j = 0;
            foreach (XmlNode xmlNode in UserXMLConfigList)
            {

                // The template is loaded again for each switch, and the LN nodes selected from it
                // are edited in place and then appended.
                TempXmlDoc = null;

                TempXmlDoc = LoadDocument(FolderPathString + "ApplicationFolders\\61850 XML File Pool\\Primary Switch.xml");

                try
                {
                    //Determines type of Primary Switch
                    //Get Type of Switch from Primary Xml
                    strSwitchType = xmlNode.Attributes["primaryswitchtype"].InnerText;
                    // primaryswitchtype is stored as a code: "0" is Disconnector, "1" Circuit
                    // Breaker and "2" Earthing Switch; any other text is kept as it is and then
                    // matches no case below.
                    if (strSwitchType == "0")
                    {
                        strSwitchType = "Disconnector";
                    }
                    if (strSwitchType == "1")
                    {
                        strSwitchType = "Circuit Breaker";
                    }
                    if (strSwitchType == "2")
                    {
                        strSwitchType = "Earthing Switch";
                    }
                    //Comparison with UI Values
                    strSwitchType = strSwitchType + xmlNode.Attributes["fuplaobjecttype"].InnerText;
                    // switchtype keeps the key without the controllable flag, for example "Circuit
                    // BreakerSwitching object 2-2", and RemoveDAI later compares DAI desc values
                    // against it.
                    switchtype = strSwitchType;
                    // Full key example: primaryswitchtype "1", fuplaobjecttype "Switching object
                    // 2-2" and controllable "Yes" give "Circuit BreakerSwitching object 2-2Yes".
                    strSwitchType = strSwitchType + xmlNode.Attributes["controllable"].InnerText;
                    _isControllablePriSwitch[j] = xmlNode.Attributes["controllable"].InnerText;
                    j += 1;
                }
                catch (System.IO.FileNotFoundException ex)
                {
                    throw ex;
                }
                catch (System.Exception exee)
                {
                    // A missing attribute on the entry ends up here; the resource message is
                    // prefixed with the device reference so the failing switch can be identified.
                    String message = GetStringFromResourceFile("CIDGenerate_CIDGenerate_MS_ES_16");
                    throw new System.Exception("" + deviceReference + message);
                }

                // Controllable ("Yes") keys take CILO, CSWI and the switch LN (XCBR for breakers,
                // XSWI otherwise), while "No" keys take NCCSWI and the switch LN. nccswitch
                // becomes the LN prefix: CB, DCO or ESW.
                switch (strSwitchType)
                {
                    //   teplate and UI used combination

                    case "Circuit BreakerSwitching object 2-2Yes"://Circuit Breaker yes

                        // For circuit breakers with SynchByPass "True", the name RemoveDAI matches
                        // becomes for example "Circuit BreakerSwitching object 2-2SynchBypass", so
                        // only the DAIs described for the bypass variant are kept.
                        if (xmlNode.Attributes["SynchByPass"].Value == "True")
                        {
                            switchtype = switchtype + "SynchBypass";
                        }
                        tempNodeList = XmlHelper.GetDocumentNodes(ref TempXmlDoc, "/SCL/LN[@lnType='ABBREF542plus_CILO' or @lnType='ABBREF542plus_CSWI' or @lnType='ABBREF542plus_XCBR']");
                        nccswitch = "CB";
                        break;
                    case "Circuit BreakerSwitching object 2-2No"://Circuit Breaker No
                        if (xmlNode.Attributes["SynchByPass"].Value == "True")
                        {
                            switchtype = switchtype + "SynchBypass";
                        }
                        tempNodeList = XmlHelper.GetDocumentNodes(ref TempXmlDoc, "/SCL/LN[@lnType='ABBREF542plus_NCCSWI' or @lnType='ABBREF542plus_XCBR']");
                        nccswitch = "CB";

                        break;
                    case "DisconnectorSwitching object 2-2Yes"://Disconnector yes
                        tempNodeList = XmlHelper.GetDocumentNodes(ref TempXmlDoc, "/SCL/LN[@lnType='ABBREF542plus_CILO' or @lnType='ABBREF542plus_CSWI' or @lnType='ABBREF542plus_XSWI']");
                        nccswitch = "DCO";
                        break;
                    case "DisconnectorSwitching object 2-2No"://Disconnector No
                        tempNodeList = XmlHelper.GetDocumentNodes(ref TempXmlDoc, "/SCL/LN[@lnType='ABBREF542plus_NCCSWI' or @lnType='ABBREF542plus_XSWI']");
                        nccswitch = "DCO";
                        break;
                    case "Earthing SwitchSwitching object 2-2Yes"://Earthing switch yes
                        tempNodeList = XmlHelper.GetDocumentNodes(ref TempXmlDoc, "/SCL/LN[@lnType='ABBREF542plus_CILO' or @lnType='ABBREF542plus_CSWI' or @lnType='ABBREF542plus_XSWI']");
                        nccswitch = "ESW";
                        break;
                    case "Earthing SwitchSwitching object 2-2No"://Earthing switch No
                        tempNodeList = XmlHelper.GetDocumentNodes(ref TempXmlDoc, "/SCL/LN[@lnType='ABBREF542plus_NCCSWI' or @lnType='ABBREF542plus_XSWI']");
                        nccswitch = "ESW";
                        break;
                    case "DisconnectorSwitching object 2-2 HYes"://Disconnector yes
                        tempNodeList = XmlHelper.GetDocumentNodes(ref TempXmlDoc, "/SCL/LN[@lnType='ABBREF542plus_CILO' or @lnType='ABBREF542plus_CSWI' or @lnType='ABBREF542plus_XSWI']");
                        nccswitch = "DCO";
                        break;
                    case "DisconnectorSwitching object 2-2 HNo"://Disconnector No
                        tempNodeList = XmlHelper.GetDocumentNodes(ref TempXmlDoc, "/SCL/LN[@lnType='ABBREF542plus_NCCSWI' or @lnType='ABBREF542plus_XSWI']");
                        nccswitch = "DCO";
                        break;
                    case "DisconnectorSwitching object 4-4 HYes"://Disconnector yes
                        tempNodeList = XmlHelper.GetDocumentNodes(ref TempXmlDoc, "/SCL/LN[@lnType='ABBREF542plus_CILO' or @lnType='ABBREF542plus_CSWI' or @lnType='ABBREF542plus_XSWI']");
                        nccswitch = "DCO";
                        break;
                    case "DisconnectorSwitching object 4-4 HNo"://Disconnector No
                        tempNodeList = XmlHelper.GetDocumentNodes(ref TempXmlDoc, "/SCL/LN[@lnType='ABBREF542plus_NCCSWI' or @lnType='ABBREF542plus_XSWI']");
                        nccswitch = "DCO";
                        break;
                    case "Earthing SwitchSwitching object 4-4 HYes"://Earthing switch yes
                        tempNodeList = XmlHelper.GetDocumentNodes(ref TempXmlDoc, "/SCL/LN[@lnType='ABBREF542plus_CILO' or @lnType='ABBREF542plus_CSWI' or @lnType='ABBREF542plus_XSWI']");
                        nccswitch = "ESW";
                        break;
                    case "Earthing SwitchSwitching object 4-4 HNo"://Earthing switch No
                        tempNodeList = XmlHelper.GetDocumentNodes(ref TempXmlDoc, "/SCL/LN[@lnType='ABBREF542plus_NCCSWI' or @lnType='ABBREF542plus_XSWI']");
                        nccswitch = "ESW";
                        break;

                    default:
                        // An unknown key skips straight to the next entry, so nothing is appended
                        // for it and tempNodeList is not used.
                        continue;

                }
                string ttype = String.Empty;
                XmlNodeList attrList = null;
                try
                {
                    // Every selected template LN gets this switch's channel as inst, a desc built
                    // from the entry, and the prefix chosen above; afterwards its DOI/DAI values
                    // are adjusted by LN type.
                    foreach (XmlNode tempNode in tempNodeList)
                    {
                        ttype = tempNode.Attributes["lnType"].InnerText;
                        string spaChannel = xmlNode.Attributes["spachannel"].InnerText;
                        tempNode.Attributes["inst"].InnerText = spaChannel;
                        string switchType = xmlNode.Attributes["primaryswitchtype"].InnerText;

                        if (switchType == "0")
                        {
                            switchType = "Disconnector";
                        }
                        if (switchType == "1")
                        {
                            switchType = "Circuit Breaker";
                        }
                        if (switchType == "2")
                        {
                            switchType = "Earthing Switch";
                        }

                        // Channels above 200 are reduced by 200 for the designation text, for
                        // example 205 gives 5; a non-numeric channel throws and is reported
                        // through the catch below.
                        short mm = short.Parse(spaChannel);
                        if (mm > 200)
                            mm = (short)(mm - 200);
                        // With _bSCLGenerateType set, the designation is used as written;
                        // otherwise its ":xx" placeholder is replaced by the reduced channel, for
                        // example "Q0:xx" with channel 205 becomes "Q0:5".
                        if (_bSCLGenerateType)
                        {
                            tempNode.Attributes["desc"].InnerText = xmlNode.Attributes["fuplaobjecttype"].InnerText + " " + switchType + " " + xmlNode.Attributes["designation"].InnerText;
                        }
                        else
                        {

                            string str = xmlNode.Attributes["designation"].InnerText;
                            str = str.Replace(":xx", ":" + mm);
                            tempNode.Attributes["desc"].InnerText = xmlNode.Attributes["fuplaobjecttype"].InnerText + " " + switchType + " " + str;
                        }
                        tempNode.Attributes["prefix"].InnerText = nccswitch;
                        switch (ttype)
                        {
                            case "ABBREF542plus_CILO":
                                // The XPath starts at the document root, so it selects the DAIs of
                                // every LN in the template document that has this lnType, not only
                                // those under tempNode.
                                attrList = tempNode.SelectNodes("/SCL/LN[@lnType='" + ttype + "']/DOI/DAI");
                                XmlNode xmlNodetemp = xmlNode;
                                AttributeUpdates(ref attrList, ref xmlNodetemp, "Primary");
                                break;
                            case "ABBREF542plus_CBR":
                                attrList = tempNode.SelectNodes("/SCL/LN[@lnType='" + ttype + "']/DOI/DAI");
                                xmlNodetemp = xmlNode;
                                AttributeUpdates(ref attrList, ref xmlNodetemp, "Primary");
                                break;
                            default:
                                // For other LN types, the DOIs named Pos, OpCnt and SwTyp first
                                // lose every DAI whose desc differs from switchtype; the DAI list
                                // is then queried again so that only the remaining DAIs get their
                                // sAddr filled.
                                attrList = tempNode.SelectNodes("/SCL/LN[@lnType='" + ttype + "']/DOI");
                                for (int i = 0; i < attrList.Count; i++)
                                {
                                    var str = attrList[i].Attributes["name"].InnerText;
                                    if (str == "Pos" || str == "OpCnt" || str == "SwTyp")
                                    {
                                        XmlNode tempdoinode = attrList[i];
                                        RemoveDAI(ref attrList, i, switchtype);
                                    }
                                }
                                attrList = tempNode.SelectNodes("/SCL/LN[@lnType='" + ttype + "']/DOI/DAI");
                                xmlNodetemp = xmlNode;
                                AttributeUpdates(ref attrList, ref xmlNodetemp, "Primary");
                                break;
                        }
                    }
                    // The edited nodes are appended under LD1 only after all of them have been
                    // processed, so a failure part-way through appends none of this switch's
                    // nodes.
                    XmlHelper.AppendNode(ref SCLXMLDOC, ref tempNodeList,
                        "/SCL/IED/AccessPoint/Server/LDevice[@inst='LD1']");
                }
                catch
                {
                    // Any failure while editing, such as a missing lnType, inst, desc or prefix
                    // attribute, is replaced by this single resource message, and the original
                    // exception is discarded.
                    String configmessage = GetStringFromResourceFile("CIDGenerate_CIDGenerate_MS_ES_17");
                    throw new System.Exception(configmessage);
                }
            }
        }

        /// <summary>
        /// Rewrites the sAddr attribute of each node in switchList by replacing placeholder tokens
        /// in its comma-separated value with values from the configuration entry in nodes.
        /// switchType "Primary" takes channels from spachannel and event numbers from the two
        /// interlock event attributes. "General" takes channels from lninst or InstanceNumber and
        /// event numbers from EventNumber. Tokens that are not placeholders are kept as they are.
        /// </summary>
        private void AttributeUpdates(ref XmlNodeList switchList, ref XmlNode nodes, string switchType)
        {

            string attrinnerText = null;
            string[] attrArray;

            int igb = 0;
            string[] _eventNoArray;
            string[] _eventNoArrayForclose;
            string _OpenEveno = string.Empty;
            string _OpenEveno1 = string.Empty;
            string _CloseEveno = string.Empty;
            string _CloseEveno1 = string.Empty;
            string AttrString = string.Empty;
            string attrStringForClose = string.Empty;
            string attrStringForClose1 = string.Empty;

            // These resource messages are loaded up front and used when a channel or instance
            // number cannot be parsed as a short.
            String alert = GetStringFromResourceFile("CIDGenerate_CIDGenerate_MS_ES_19");
            String alert1 = GetStringFromResourceFile("CIDGenerate_CIDGenerate_MS_ES_20");
            String alert2 = string.Empty;


            // Event-number attributes hold up to two space-separated numbers; the first becomes
            // the primary value and the second the alternate, and anything after the second is
            // ignored. Example: "12 13" gives 12 and 13, while "12" alone leaves the second one
            // empty.
            if (switchType == "Primary")
            {
                attrStringForClose1 = nodes.Attributes["interlockopeneventnumber"].InnerText;
                if (attrStringForClose1 != "")
                {
                    _eventNoArrayForclose = attrStringForClose1.Split(" ".ToCharArray()); 
                    _OpenEveno = _eventNoArrayForclose[0];
                    if (_eventNoArrayForclose.Length > 1)
                    {
                        _OpenEveno1 = _eventNoArrayForclose[1];
                    }
                }
                attrStringForClose = nodes.Attributes["interlockcloseeventnumber"].InnerText;
                if (attrStringForClose != "")
                {
                    _eventNoArray = attrStringForClose.Split(" ".ToCharArray());
                    _CloseEveno = _eventNoArray[0];
                    if (_eventNoArray.Length > 1)
                    {
                        _CloseEveno1 = _eventNoArray[1];
                    }
                }
            }
            else
            {

                alert2 = nodes.Attributes["EventNumber"].InnerText;
                if (alert2 != "")
                {
                    _eventNoArrayForclose = alert2.Split(" ".ToCharArray());
                    _OpenEveno = _eventNoArrayForclose[0];
                    if (_eventNoArrayForclose.Length > 1)
                    {
                        _OpenEveno1 = _eventNoArrayForclose[1];
                    }
                }

            }

            // Only attributes whose local name is sAddr are rewritten; every other attribute of
            // the node is left untouched.
            foreach (XmlNode tNodes in switchList)
            {
                for (int i = 0; i < tNodes.Attributes.Count; i++)
                {
                    if (tNodes.Attributes[i].LocalName == "sAddr")
                    {
                        attrinnerText = tNodes.Attributes[i].InnerText;
                        attrArray = attrinnerText.Split(',');


                        AttrString = string.Empty;
                        for (int j = 0; j < attrArray.Length; j++)
                        {
                            switch (attrArray[j].ToString())
                            {
                                // XXX becomes the parsed spachannel, reduced by 200 when it is 200
                                // or more, so "203" gives "3" and "200" gives "0".
                                case "XXX":
                                    try
                                    {
                                        igb = short.Parse(nodes.Attributes["spachannel"].InnerText);
                                    }
                                    catch
                                    {
                                        String alert3 = GetStringFromResourceFile("CIDGenerate_CIDGenerate_MS_ES_18");
                                        throw new System.Exception(alert3);
                                    }
                                    // igb is shared by all tokens and all nodes, so a later token
                                    // that sets neither branch, because switchType is neither
                                    // Primary nor General, reuses the last value.
                                    if (igb >= 200)
                                        igb = igb - 200;
                                    attrArray[j] = igb.ToString();
                                    break;
                                // AAA and BBB are replaced with the entry's Interlockopen and
                                // Interlockclose text as they are, with no parsing.
                                case "AAA":
                                    attrArray[j] = nodes.Attributes["Interlockopen"].InnerText;
                                    break;
                                case "BBB":
                                    attrArray[j] = nodes.Attributes["Interlockclose"].InnerText;
                                    break;
                                // The final value written for YYY is the first open event number,
                                // which is empty when no event numbers were given.
                                case "YYY":
                                    if (switchType == "Primary")
                                    {
                                        try
                                        {
                                            igb = short.Parse(nodes.Attributes["spachannel"].InnerText);
                                        }
                                        catch
                                        {
                                            throw new System.Exception(alert);
                                        }
                                        if (igb >= 200)
                                            igb = igb - 200;
                                    }
                                    if (switchType == "General")
                                    {
                                        try
                                        {
                                            igb = short.Parse(nodes.Attributes["lninst"].InnerText);
                                        }
                                        catch
                                        {
                                            throw new System.Exception(alert1);
                                        }
                                        if (igb >= 200)
                                            igb = igb - 200;
                                    }
                                    igb = ((igb - 1) * 2) + 1;
                                    attrArray[j] = igb.ToString();
                                    //to make the value to index value 
                                    attrArray[j] = _OpenEveno.ToString();
                                    break;
                                // ZZZ ends up as the second open event number, KKK as the first
                                // close event number and LLL as the second close event number.
                                case "ZZZ":

                                    if (switchType == "Primary")
                                    {
                                        try
                                        {
                                            igb = short.Parse(nodes.Attributes["spachannel"].InnerText);
                                        }
                                        catch
                                        {
                                            throw new System.Exception(alert);
                                        }
                                        if (igb >= 200)
                                            igb = igb - 200;
                                    }
                                    if (switchType == "General")
                                    {
                                        try
                                        {
                                            igb = short.Parse(nodes.Attributes["lninst"].InnerText);
                                        }
                                        catch
                                        {
                                            throw new System.Exception(alert1);
                                        }
                                        if (igb >= 200)
                                            igb = igb - 200;
                                    }
                                    igb = ((igb - 1) * 2);
                                    attrArray[j] = igb.ToString();
                                    attrArray[j] = _OpenEveno1.ToString();
                                    break;
                                case "KKK":

                                    if (switchType == "Primary")
                                    {
                                        try
                                        {
                                            igb = short.Parse(nodes.Attributes["spachannel"].InnerText);
                                        }
                                        catch
                                        {
                                            throw new System.Exception(alert);
                                        }
                                        if (igb >= 200)
                                            igb = igb - 200;
                                    }
                                    if (switchType == "General")
                                    {
                                        try
                                        {
                                            igb = short.Parse(nodes.Attributes["lninst"].InnerText);
                                        }
                                        catch
                                        {
                                            throw new System.Exception(alert1);
                                        }
                                        if (igb >= 200)
                                            igb = igb - 200;
                                    }
                                    igb = ((igb - 1) * 2) + 1;
                                    attrArray[j] = igb.ToString();
                                    attrArray[j] = _CloseEveno.ToString();
                                    break;
                                case "LLL":

                                    if (switchType == "Primary")
                                    {
                                        try
                                        {
                                            igb = short.Parse(nodes.Attributes["spachannel"].InnerText);
                                        }
                                        catch
                                        {
                                            throw new System.Exception(alert);
                                        }
                                        if (igb >= 200)
                                            igb = igb - 200;
                                    }
                                    if (switchType == "General")
                                    {
                                        try
                                        {
                                            igb = short.Parse(nodes.Attributes["lninst"].InnerText);
                                        }
                                        catch
                                        {
                                            throw new System.Exception(alert1);
                                        }
                                        if (igb >= 200)
                                            igb = igb - 200;
                                    }
                                    igb = ((igb - 1) * 2);
                                    attrArray[j] = igb.ToString();
                                    attrArray[j] = _CloseEveno1.ToString();
                                    break;

                                // 111 and 222 produce a derived index that a configured event
                                // number overrides. With channel 3 and no open event numbers, 111
                                // gives (3-1)*2+1 = 5 and 222 gives (3-1)*2 = 4. With open event
                                // numbers "12 13" they give 12 and 13 instead.
                                case "111":
                                    if (switchType == "Primary")
                                    {
                                        try
                                        {
                                            igb = short.Parse(nodes.Attributes["spachannel"].InnerText);
                                        }
                                        catch
                                        {
                                            throw new System.Exception(alert);
                                        }
                                        if (igb >= 200)
                                            igb = igb - 200;
                                    }
                                    if (switchType == "General")
                                    {
                                        // For General entries, 111 and 222 read InstanceNumber,
                                        // while YYY, ZZZ, KKK and LLL read lninst.
                                        try
                                        {
                                            igb = short.Parse(nodes.Attributes["InstanceNumber"].InnerText);
                                        }
                                        catch
                                        {
                                            throw new System.Exception(alert1);
                                        }
                                        if (igb >= 200)
                                            igb = igb - 200;
                                    }
                                    igb = ((igb - 1) * 2) + 1;
                                    attrArray[j] = igb.ToString(); 
                                    if (_OpenEveno.ToString() != "")
                                    {
                                        attrArray[j] = _OpenEveno.ToString();
                                    }
                                    break;
                                case "222":
                                    if (switchType == "Primary")
                                    {
                                        try
                                        {
                                            igb = short.Parse(nodes.Attributes["spachannel"].InnerText);
                                        }
                                        catch
                                        {
                                            throw new System.Exception(alert);
                                        }
                                        if (igb >= 200)
                                            igb = igb - 200;
                                    }
                                    if (switchType == "General")
                                    {
                                        try
                                        {
                                            igb = short.Parse(nodes.Attributes["InstanceNumber"].InnerText);
                                        }
                                        catch
                                        {
                                            throw new System.Exception(alert1);
                                        }
                                        if (igb >= 200)
                                            igb = igb - 200;
                                    }
                                    igb = ((igb - 1) * 2);
                                    attrArray[j] = igb.ToString();
                                    if (_OpenEveno1.ToString() != "")
                                    {
                                        attrArray[j] = _OpenEveno1.ToString();
                                    }
                                    break;
                                case "DDD":

                                    // DDD is the raw spachannel text for General entries and the
                                    // Interlockopen text for Primary entries.
                                    if (switchType == "General")
                                    {
                                        attrArray[j] = nodes.Attributes["spachannel"].InnerText;
                                    }
                                    if (switchType == "Primary")
                                    { attrArray[j] = nodes.Attributes["Interlockopen"].InnerText; }

                                    break;
                                // UUU copies secondspachannel as it is, for either switch type.
                                case "UUU":
                                    attrArray[j] = nodes.Attributes["secondspachannel"].InnerText;
                                    break;

                            }

                        }
                        // Rejoins the tokens with commas, replaced or not, in their original
                        // order. Split always returns at least one element, so dropping the last
                        // comma is safe here. Example: "1,XXX,111" with channel 203 becomes
                        // "1,3,5".
                        AttrString = string.Empty;
                        for (int k = 0; k < attrArray.Length; k++)
                            AttrString += (attrArray[k].ToString() + ",");
                        AttrString = AttrString.Substring(0, AttrString.Length - 1);
                        tNodes.Attributes[i].InnerText = AttrString;
                    }
                }
            }
        }

        /// <summary>
        /// Removes from the DOI at the given position every child that has a desc attribute
        /// different from daistring. Children without a desc attribute, and those whose desc equals
        /// daistring, are kept.
        /// </summary>
        private void RemoveDAI(ref XmlNodeList removeNodeList, int position, String daistring)
        {
            XmlNode tempNode1 = removeNodeList[position];
            XmlNode childNode;
            // The original child count sets how many passes the loop makes, so each original child
            // is visited once even as children are removed.
            int i = tempNode1.ChildNodes.Count;
            int loopcount = -1;
            int k = -1;
            bool removenode = true;

            // A DOI with no children is left alone; the loop below would otherwise index an empty
            // child list.
            if (tempNode1.ChildNodes.Count > 0)
                while (removenode)
                {
                    k++;
                    loopcount++;
                    childNode = null;
                    childNode = tempNode1.ChildNodes[k];
                    for (int j = 0; j < childNode.Attributes.Count; j++)
                    {
                        if (childNode.Attributes[j].LocalName == "desc")
                            if (childNode.Attributes[j].InnerText != daistring)
                            {
                                tempNode1.RemoveChild(childNode);
                                // After a removal the next child has moved into position k, so k
                                // steps back to read that child on the next pass.
                                k--;
                            }
                    }

                    // The loop stops after the last original child has been checked, however many
                    // children were removed.
                    if (loopcount >= i - 1)
                        removenode = false;
                }

        }


    }

}
