/*
 * Builds the measurement logical nodes of one device in the SCL output. Measurement reads the
 * device's Measurement entries and every MeasurementData row from UserXmlDoc, copies template
 * nodes from Measurement.xml through TempXmlDoc, edits them and appends them to SCLXMLDOC under
 * the LDevice with inst LD1. A first pass per instance prunes and fills an MMXU node: instance "1"
 * runs when any channel attribute is "1", and instance "2" when any is "2". CurrentFlag and
 * VoltageFlag, set by that pass, then pick the MSTA, MHAI and MMTR nodes and DOI lists passed to
 * addAdditonalFunction. A second pass per instance builds a GGIO node of optional AnIn DOIs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using DRAVEVIO.SCLTool.Core.Interfaces;
using DRAVEVIO.SCLTool.SLDGenerate;
using DRAVEVIO.SCLTool.Utilities;
using System.Xml;
namespace DRAVEVIO.SCLTool.SCLGenerate
{
    public partial class LoadSCLData : ISCLGenerate
    {
        #region Measurement
        private void Measurement(string deviceReference)
        {
            #region Measument Variable's
            // Holds "1" or "2", depending on which config block is running. It is written into the
            // inst attribute and the lnType suffix of each appended node. It is also compared with
            // the InstanceNumber of MeasurementData rows when the optional AnIn DOIs are chosen.
            string measurementInstance = string.Empty;
            // These eight strings receive the channel attributes of a Measurement node. The config
            // blocks test them only for the exact values "1" and "2". A node whose channels are
            // all "1", for example, runs only the instance 1 blocks, and any other value counts
            // for neither instance.
            string measurement123Net1 = string.Empty;
            string measurement2Net1 = string.Empty;
            string measurement3Net1 = string.Empty;
            string measurement456Net2 = string.Empty;
            string measurement5Net2 = string.Empty;
            string measurement6Net2 = string.Empty;
            string measurement7Net2 = string.Empty;
            string measurement8Net2 = string.Empty;
            string measurementInstance1 = string.Empty;
            string measurementInstance2 = string.Empty;
            // Reused as a scratch holder for each XPath string in the optional AnIn section. Its
            // value at any point is simply the last query that was built.
            string energyProtectionValue = string.Empty;
            string doiName = string.Empty;
            string sAddrValue = string.Empty;
            string signalDesignation = string.Empty;
            string spaRegister = string.Empty;

            // The two coil lists hold SPARegister values. They choose the Unit and Multiplier
            // replacements in the sAddr of optional AnIn DOIs. The Net1 and Net2 lists collect the
            // renamed DOI names appended for instance 1 and instance 2. They are declared outside
            // the loop over Measurement nodes, so they accumulate across every node handled in one
            // call.
            ArrayList optionalAiCoilList = new ArrayList();
            ArrayList optionalAnInCoilList = new ArrayList();
            ArrayList Net1OptionalAiCoilList = new ArrayList();
            ArrayList Net2OptionalAiCoilList = new ArrayList();
            // Set when the instance 1 section appends SPCSO102 or SPCSO103. The instance 2 section
            // then skips adding the same DOI again. Both flags are declared before the loop and
            // never reset, so one Measurement node that sets them also suppresses those DOIs for
            // later nodes in the same call.
            bool SCL1ConfigFlag = false;
            bool SCL2ConfigFlag = false;

            XmlNodeList nodeList = null;
            // Collects the phase labels of every current (A) entry, such as PhsA or neut, seen
            // while filling MMXU. Instance 1 adds each label as found, and instance 2 adds only
            // labels not already present. After both config blocks, the list decides which
            // demand-current DOI names move from the dynamic list to the static list.
            ArrayList currentList = new ArrayList();
            string netvalue = string.Empty;

            // Sixteen registers in two groups of eight, 1I10xx and 1I11xx. A matching AnIn
            // register gets Unit "5" and Multiplier "0" below. For example, "1I1009" is in this
            // list, so its sAddr receives 5 and 0.
            optionalAiCoilList.Add("1I1006");
            optionalAiCoilList.Add("1I1007");
            optionalAiCoilList.Add("1I1008");
            optionalAiCoilList.Add("1I1009");
            optionalAiCoilList.Add("1I1010");
            optionalAiCoilList.Add("1I1011");
            optionalAiCoilList.Add("1I1033");
            optionalAiCoilList.Add("1I1035");

            optionalAiCoilList.Add("1I1106");
            optionalAiCoilList.Add("1I1107");
            optionalAiCoilList.Add("1I1108");
            optionalAiCoilList.Add("1I1109");
            optionalAiCoilList.Add("1I1110");
            optionalAiCoilList.Add("1I1111");
            optionalAiCoilList.Add("1I1133");
            optionalAiCoilList.Add("1I1135");

            // Thirty registers, fifteen in the 1I10xx range and fifteen in the 1I11xx range. This
            // list is checked only after the exact 1I87/1I88/1I175-1I178 tests and after
            // optionalAiCoilList. A match such as "1I1020" gets Unit "29" and Multiplier "0".
            optionalAnInCoilList.Add("1I1020");
            optionalAnInCoilList.Add("1I1021");
            optionalAnInCoilList.Add("1I1022");
            optionalAnInCoilList.Add("1I1023");
            optionalAnInCoilList.Add("1I1024");
            optionalAnInCoilList.Add("1I1025");
            optionalAnInCoilList.Add("1I1026");
            optionalAnInCoilList.Add("1I1027");
            optionalAnInCoilList.Add("1I1028");
            optionalAnInCoilList.Add("1I1029");
            optionalAnInCoilList.Add("1I1030");
            optionalAnInCoilList.Add("1I1031");
            optionalAnInCoilList.Add("1I1032");
            optionalAnInCoilList.Add("1I1034");
            optionalAnInCoilList.Add("1I1036");
            optionalAnInCoilList.Add("1I1120");
            optionalAnInCoilList.Add("1I1121");
            optionalAnInCoilList.Add("1I1122");
            optionalAnInCoilList.Add("1I1123");
            optionalAnInCoilList.Add("1I1124");
            optionalAnInCoilList.Add("1I1125");
            optionalAnInCoilList.Add("1I1126");
            optionalAnInCoilList.Add("1I1127");
            optionalAnInCoilList.Add("1I1128");
            optionalAnInCoilList.Add("1I1129");
            optionalAnInCoilList.Add("1I1130");
            optionalAnInCoilList.Add("1I1131");
            optionalAnInCoilList.Add("1I1132");
            optionalAnInCoilList.Add("1I1134");
            optionalAnInCoilList.Add("1I1136");

            // Each instance string is compared with the InstanceNumber attribute of
            // MeasurementData rows, so both sides must be the same plain digit text, without
            // padding or spaces.
            measurementInstance1 = "1";
            measurementInstance2 = "2";
            #endregion
            try
            {

                // The device reference is concatenated straight into the XPath predicate. A
                // reference containing an apostrophe produces an invalid expression, and that
                // exception reaches the general catch below. A reference that matches nothing
                // yields an empty list, so the method appends nothing.
                XmlNodeList measurementNodeList = XmlHelper.GetDocumentNodes(ref UserXmlDoc, "/Substation/Measurement[@devicereference='" + deviceReference + "']");
                // MeasurementData rows are global to the substation document and are not filtered
                // by device. Every Measurement node therefore sees the same rows, and only their
                // InstanceNumber separates instance 1 from instance 2.
                XmlNodeList measurementData = XmlHelper.GetDocumentNodes(ref UserXmlDoc, "/Substation/MeasurementData");

                // With no MeasurementData rows at all, the whole method does nothing. No MMXU,
                // MSTA, MHAI, MMTR or GGIO node is added, even when the device has Measurement
                // entries.
                if (measurementData.Count != 0)
                {
                    // Each matching Measurement node runs the full sequence below, and each
                    // appends its own nodes. Two nodes for the same device would append two sets
                    // with the same lnType suffix.
                    foreach (XmlNode measurementNode in measurementNodeList)
                    {
                        // All eight channel attributes must exist on the Measurement node. A
                        // missing one makes the indexer return null, and the InnerText access then
                        // throws. The catch below turns that into the device-reference error
                        // message.
                        measurement123Net1 = measurementNode.Attributes["channel123NET"].InnerText;
                        measurement2Net1 = measurementNode.Attributes["channel2NET"].InnerText;
                        measurement3Net1 = measurementNode.Attributes["channel3NET"].InnerText;
                        measurement456Net2 = measurementNode.Attributes["channel456NET"].InnerText;
                        measurement5Net2 = measurementNode.Attributes["channel5NET"].InnerText;
                        measurement6Net2 = measurementNode.Attributes["channel6NET"].InnerText;
                        measurement7Net2 = measurementNode.Attributes["channel7NET"].InnerText;
                        measurement8Net2 = measurementNode.Attributes["channel8NET"].InnerText;

                        //ArrayList for AI Measurement Netpower
                        ArrayList totWList = new ArrayList();
                        // hzList and hzList2 only need to be non-empty. They record whether a Hz
                        // row exists for instance "1" or instance "2", and that decides whether
                        // the frequency DAI is filled or its DOI is dropped later.
                        ArrayList hzList = new ArrayList();
                        ArrayList hzList2 = new ArrayList();

                        // Every MeasurementData row must carry DOIName, and any row named Hz must
                        // also carry InstanceNumber. totWList gathers the TotW, TotVAr, TotVA and
                        // TotPF names regardless of instance, so a total listed only for instance
                        // 2 still counts for instance 1.
                        foreach (XmlNode measurementDataNode in measurementData) // For DOINAme validation from Data
                        {
                            if (measurementDataNode.Attributes["DOIName"].InnerText == "TotW" || measurementDataNode.Attributes["DOIName"].InnerText == "TotVAr" || measurementDataNode.Attributes["DOIName"].InnerText == "TotVA" || measurementDataNode.Attributes["DOIName"].InnerText == "TotPF")
                            {
                                totWList.Add(measurementDataNode.Attributes["DOIName"].Value);
                            }
                            if (measurementDataNode.Attributes["DOIName"].Value == "Hz" && measurementDataNode.Attributes["InstanceNumber"].Value == "1")
                            {
                                hzList.Add(measurementDataNode.Attributes["DOIName"].Value);
                            }

                            if (measurementDataNode.Attributes["DOIName"].InnerText == "Hz" && measurementDataNode.Attributes["InstanceNumber"].Value == "2")
                            {
                                hzList2.Add(measurementDataNode.Attributes["DOIName"].Value);
                            }
                        }

                        // These lists are class fields shared with addAdditonalFunction. They are
                        // cleared and refilled with the same defaults for every Measurement node,
                        // so phases recorded for one node cannot carry their demand-current names
                        // into the next node's lists.
                        StaticCurrentDOIList.Clear();
                        DynamicCurrentDOIList.Clear();
                        VoltageDOIList.Clear();
                        PowerDOIList.Clear();
                        EnergyDOIList.Clear();

                        // Static current names that always go out whenever current data exists.
                        // Demand names are moved here per phase later, so the static list grows by
                        // two names for each phase found.
                        StaticCurrentDOIList.Add("MaxAmps1");
                        StaticCurrentDOIList.Add("MaxAmps2");
                        StaticCurrentDOIList.Add("PctMaxAmps1");
                        StaticCurrentDOIList.Add("PctMaxAmps2");
                        StaticCurrentDOIList.Add("AvAmpsRs");

                        // The six per-phase demand names start here. For each phase in
                        // currentList, its two names are removed from this list and added to the
                        // static list. DynamicCurrentDOIList itself is not passed to
                        // addAdditonalFunction in this method.
                        DynamicCurrentDOIList.Add("DmdAmpsA");
                        DynamicCurrentDOIList.Add("DmdAmpsB");
                        DynamicCurrentDOIList.Add("DmdAmpsC");
                        DynamicCurrentDOIList.Add("MaxDmdAmpsA");
                        DynamicCurrentDOIList.Add("MaxDmdAmpsB");
                        DynamicCurrentDOIList.Add("MaxDmdAmpsC");

                        // The voltage, power and energy lists are fixed. They are handed to
                        // addAdditonalFunction with the labels Voltage, Power and Energy,
                        // depending on which flags end up true.
                        VoltageDOIList.Add("HRmsPPV");
                        VoltageDOIList.Add("HRmsPhV");

                        PowerDOIList.Add("AvW");
                        PowerDOIList.Add("AvVAr");
                        PowerDOIList.Add("MaxW");
                        PowerDOIList.Add("MaxVAr");
                        PowerDOIList.Add("AvWVArRs");
                        PowerDOIList.Add("MaxWVArRs");

                        EnergyDOIList.Add("TotWh");
                        EnergyDOIList.Add("TotVArh");

                        #region Config - 1
                        // Instance 1 runs when any of the eight channel strings is exactly "1".
                        // The instance 2 block further down uses the same test with "2", so a
                        // device with channels set to both values runs both blocks in sequence.
                        if (measurement123Net1.Equals("1") || measurement2Net1.Equals("1") || measurement3Net1.Equals("1") || measurement456Net2.Equals("1") || measurement5Net2.Equals("1") || measurement6Net2.Equals("1") || measurement7Net2.Equals("1") || measurement8Net2.Equals("1"))
                        {
                            // Both flags start false for instance 1. The A, PhV and PPV branches
                            // below set them to true only when matching MeasurementData rows exist
                            // for instance "1".
                            CurrentFlag = false;
                            VoltageFlag = false;
                            // The template file is loaded afresh so that the pruning below works
                            // on an unedited Measurement.xml. The backslash path is appended
                            // directly to FolderPathString, which must therefore already end with
                            // a separator.
                            TempXmlDoc = LoadDocument(FolderPathString + "ApplicationFolders\\61850 XML File Pool\\" + "Measurement.xml");
                            measurementInstance = measurementInstance1;
                            // Both XPath forms select the MMXU LN whose inst is 1. The first is
                            // used to list its DOIs, and the second gives the parent node from
                            // which those DOIs are removed.
                            string doixPaths = "/SCL/LN[@inst='1'and @lnClass='MMXU']/DOI";
                            XmlNodeList doixNodes = XmlHelper.GetDocumentNodes(ref TempXmlDoc, doixPaths);
                            XmlNode SCLMMXUNode = TempXmlDoc.DocumentElement.SelectSingleNode("/SCL/LN[@inst=1 and @lnClass='MMXU']");
                            // If the template has no DOIs under that LN, this filtering is skipped
                            // and the DAI pass below starts directly.
                            if (doixNodes.Count > 0)
                            {
                                foreach (XmlNode doixnode in doixNodes)
                                {
                                    // The netPower and ProtectionCofig attributes are read on
                                    // every pass, so both must exist on the Measurement node, even
                                    // though only netPower affects the result.
                                    netvalue = measurementNode.Attributes["netPower"].InnerText;
                                    string Config = measurementNode.Attributes["ProtectionCofig"].InnerText;
                                    // Only the four total DOIs are filtered; all others stay in
                                    // the template. For example, with netPower "NET1" and rows for
                                    // TotW and TotVAr only, the TotVA and TotPF DOIs are removed
                                    // and the other two are kept.
                                    if (doixnode.Attributes["name"].InnerText == "TotW" || doixnode.Attributes["name"].InnerText == "TotVAr" || doixnode.Attributes["name"].InnerText == "TotVA" || doixnode.Attributes["name"].InnerText == "TotPF")
                                    {
                                        bool doiflag = false;

                                        // When netPower is anything other than NET1, all four
                                        // totals are dropped from the instance 1 node.
                                        if (netvalue != "NET1")
                                        {
                                            SCLMMXUNode.RemoveChild(doixnode);
                                        }

                                        // For NET1, a total survives only if its name matches an
                                        // entry in totWList. If totWList is empty, doiflag stays
                                        // false, so every total is removed.
                                        if (netvalue == "NET1")
                                        {
                                            if (totWList.Count > 0)
                                            {
                                                for (int p = 0; p < totWList.Count; p++)
                                                {
                                                    if (doixnode.Attributes["name"].Value == totWList[p].ToString())
                                                    {
                                                        doiflag = true;
                                                    }
                                                }
                                            }

                                            if (!doiflag)
                                            {
                                                SCLMMXUNode.RemoveChild(doixnode);
                                            }
                                        }
                                    }
                                }
                            }

                            // A second pass goes over the DAIs under the same LN, after the DOI
                            // filtering above. The rule per DAI is chosen by the name of its
                            // parent DOI.
                            string daiPath = "/SCL/LN[@inst='1' and @lnClass='MMXU']/DOI/DAI";
                            doixNodes = XmlHelper.GetDocumentNodes(ref TempXmlDoc, daiPath);
                            if (doixNodes.Count > 0)
                            {
                                foreach (XmlNode daiNode in doixNodes)
                                {
                                    netvalue = measurementNode.Attributes["netPower"].InnerText;

                                    // This group covers the four totals and Hz. Hz is handled
                                    // separately inside, and the totals only need their DAI
                                    // removed when netPower is not NET1.
                                    if (daiNode.ParentNode.Attributes["name"].InnerText == "TotW" || daiNode.ParentNode.Attributes["name"].InnerText == "TotVAr" || daiNode.ParentNode.Attributes["name"].InnerText == "TotVA" || daiNode.ParentNode.Attributes["name"].InnerText == "TotPF" || daiNode.ParentNode.Attributes["name"].InnerText == "Hz")
                                    {
                                        if (daiNode.ParentNode.Attributes["name"].InnerText == "Hz")
                                        {

                                            // With a Hz row for instance 1, the XXX token in sAddr
                                            // becomes 1037 and the first child's text is set.
                                            // Without one, XXX stays in place, and the check after
                                            // this loop removes the whole Hz DOI.
                                            if (hzList.Count > 0)
                                            {
                                                daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("XXX", "1037");
                                                daiNode.ChildNodes[0].InnerText = "Measurement_Frequency_CalcVal";
                                            }
                                        }
                                        else if (netvalue != "NET1")
                                        {
                                            // Removes the total's DAI from its DOI when netPower
                                            // is not NET1. For NET1, Tot* DAIs keep their template
                                            // sAddr unchanged.
                                            daiNode.ParentNode.RemoveChild(daiNode);
                                        }
                                    }
                                    else if (daiNode.ParentNode.Attributes["name"].InnerText == "A")
                                    {
                                        // Builds two parallel lists from instance 1 rows whose
                                        // DOIName starts with "A.": the phase labels and the
                                        // matching SPARegister values. They are appended in the
                                        // same loop, so entry i of one belongs to entry i of the
                                        // other.
                                        ArrayList copPhaseList = new ArrayList();
                                        ArrayList sappahAList = new ArrayList();
                                        foreach (XmlNode measurementDataNode in measurementData) // For DOINAme validation from Data
                                        {
                                            // DOIName is split on dots, so "A.PhsB" gives ["A",
                                            // "PhsB"]. Names such as "AnIn1009" or "TotW" have no
                                            // dot, and their first part is not "A". A row named
                                            // plain "A" would make dpAdata[1] throw.
                                            string val = measurementDataNode.Attributes["DOIName"].Value.ToString();
                                            char[] Separator = new char[] { '.', };
                                            string[] dpAdata = val.Split(Separator);
                                            if (dpAdata[0].ToString() == "A")
                                            {
                                                if (measurementDataNode.Attributes["InstanceNumber"].Value == "1")
                                                {
                                                    sappahAList.Add(measurementDataNode.Attributes["SPARegister"].Value);
                                                    copPhaseList.Add(dpAdata[1]);
                                                    currentList.Add(dpAdata[1]);
                                                }
                                            }
                                        }
                                        // CurrentFlag turns true as soon as one instance 1 current
                                        // row exists. The instance 2 block can also set it, but
                                        // neither block clears it once set, except the resets at
                                        // the start of the blocks.
                                        if (copPhaseList.Count > 0)
                                        {
                                            CurrentFlag = true;
                                        }
                                        // desc collects one label per phase found, and DescValue
                                        // one letter per phase found. Field 1 of the
                                        // comma-separated template sAddr is saved first because
                                        // the replacements below work on the whole string.
                                        string desc = "NET1_";
                                        string sAddr = daiNode.Attributes["sAddr"].Value;

                                        string[] cAddr = sAddr.Split(",".ToCharArray());
                                        // String.Replace changes every occurrence of a token.
                                        // Field 1 is therefore saved here and written back after
                                        // all replacements, so it keeps its template text even if
                                        // a replaced token also occurs there.
                                        string cAddress = cAddr[1];
                                        string DescValue = string.Empty;
                                        int pos = 0;
                                        // pos walks sappahAList in step with the recognised
                                        // labels. Each case consumes one register and advances
                                        // pos, so the register for phase B is the second value
                                        // when the rows list A before B.
                                        for (int i = 0; i < copPhaseList.Count; i++)
                                        {
                                            switch (copPhaseList[i].ToString())
                                            {
                                                // Phase A uses sAddr fields 2, 3 and 4. A register
                                                // "1I4007" gives "1" for field 2 (first character),
                                                // "I" for field 3 (second character) and "4007" for
                                                // field 4 (the rest). The field-4 text is replaced
                                                // first, before the shorter field-2 and field-3
                                                // tokens.
                                                case "PhsA":
                                                    {
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[4].ToString(), sappahAList[pos].ToString().Substring(2));//for sPAd eg: 1I4007
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[2].ToString(), sappahAList[pos].ToString().Substring(0, 1));//for sPAd eg:1I401V201
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[3].ToString(), sappahAList[pos].ToString().Substring(1, 1));//for sPAd eg:1I4V1V201

                                                        pos++;
                                                        desc = desc + "PhaseACurrent_";
                                                        DescValue = DescValue.Insert(DescValue.Length, "a");
                                                    } break;
                                                // Phase B uses the same split of its register,
                                                // placed in fields 5, 6 and 7. Field 7 takes the
                                                // text after the first two characters, field 5 the
                                                // first character and field 6 the second.
                                                case "PhsB":
                                                    {
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[7].ToString(), sappahAList[pos].ToString().Substring(2));//for sPAd eg: 1I4007
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[5].ToString(), sappahAList[pos].ToString().Substring(0, 1));//for sPAd eg:1I401V201
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[6].ToString(), sappahAList[pos].ToString().Substring(1, 1));//for sPAd eg:1I4V1V201

                                                        pos++;
                                                        desc = desc + "PhaseBCurrent_";
                                                        DescValue = DescValue.Insert(DescValue.Length, "b");
                                                    } break;

                                                // Phase C writes fields 8, 9 and 10 in the same
                                                // pattern: the text from the third character on goes
                                                // to field 10, the first character to field 8 and
                                                // the second to field 9.
                                                case "PhsC":
                                                    {
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[10].ToString(), sappahAList[pos].ToString().Substring(2));//for sPAd eg: 1I4007
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[8].ToString(), sappahAList[pos].ToString().Substring(0, 1));//for sPAd eg:1I401V201
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[9].ToString(), sappahAList[pos].ToString().Substring(1, 1));//for sPAd eg:1I4V1V201

                                                        pos++;
                                                        desc = desc + "PhaseCCurrent_";
                                                        DescValue = DescValue.Insert(DescValue.Length, "c");
                                                    } break;

                                                // A measured neutral fills fields 11, 12 and 13 and
                                                // appends the letter n to DescValue.
                                                case "neut":
                                                    {
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[13].ToString(), sappahAList[pos].ToString().Substring(2));//for sPAd eg: 1I4007
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[11].ToString(), sappahAList[pos].ToString().Substring(0, 1));//for sPAd eg:1I401V201
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[12].ToString(), sappahAList[pos].ToString().Substring(1, 1));//for sPAd eg:1I4V1V201

                                                        pos++;
                                                        desc = desc + "NeutralCurrent_";
                                                        DescValue = DescValue.Insert(DescValue.Length, "n");
                                                    } break;
                                                // A calculated neutral shares fields 11 to 13 with
                                                // the measured neutral; only its desc label differs.
                                                // If both rows exist, the first one seen replaces
                                                // the tokens, and the second finds nothing left to
                                                // replace.
                                                case "neut calculated":
                                                    {
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[13].ToString(), sappahAList[pos].ToString().Substring(2));//for sPAd eg: 1I4007
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[11].ToString(), sappahAList[pos].ToString().Substring(0, 1));//for sPAd eg:1I401V201
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[12].ToString(), sappahAList[pos].ToString().Substring(1, 1));//for sPAd eg:1I4V1V201

                                                        pos++;
                                                        desc = desc + "NeutralCurrentCalculated_";
                                                        DescValue = DescValue.Insert(DescValue.Length, "n");
                                                    } break;
                                            }
                                        }
                                        // The edited sAddr is split again so field 1 can be
                                        // restored from cAddress. The fields are then rejoined;
                                        // for example, a,b,c becomes "a,b,c," and then "a,b,c"
                                        // once the trailing comma is removed.
                                        sAddr = daiNode.Attributes["sAddr"].Value;

                                        cAddr = sAddr.Split(",".ToCharArray());
                                        cAddr[1] = cAddress;
                                        sAddr = "";
                                        for (int i = 0; i < cAddr.Length; i++)
                                        {
                                            sAddr = sAddr + cAddr[i] + ",";
                                        }
                                        int p = sAddr.Length;
                                        // Removes only the final comma added by the loop. sAddr
                                        // always holds at least one field at this point, so p is
                                        // never zero.
                                        sAddr = sAddr.Remove(p - 1);
                                        daiNode.Attributes["sAddr"].InnerText = sAddr;
                                        //for remove sAddr withzero
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("SPAdnNeutCalc"))
                                        {
                                            // Address tokens for phases that had no register are
                                            // set to "0". Together with the channel "0" and
                                            // category "I" defaults below, an unused phase ends up
                                            // as 0, I, 0, which is exactly the pattern the removal
                                            // checks after this loop look for.
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("SPAdnNeutCalc", "0");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("SPAdnPhA"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("SPAdnPhA", "0");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("SPAdnPhB"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("SPAdnPhB", "0");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("SPAdnPhC"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("SPAdnPhC", "0");
                                        }


                                        // Channel tokens left unfilled become "0" and category
                                        // tokens become "I". Each token is tested for presence
                                        // before it is replaced, so phases that were filled above
                                        // are not touched.
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("ChannelNumberA"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("ChannelNumberA", "0");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("DataCategoryA"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("DataCategoryA", "I");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("ChannelNumberB"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("ChannelNumberB", "0");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("DataCategoryB"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("DataCategoryB", "I");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("ChannelNumberC"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("ChannelNumberC", "0");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("DataCategoryC"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("DataCategoryC", "I");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("ChannelNumberN"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("ChannelNumberN", "0");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("DataCategoryN"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("DataCategoryN", "I");
                                        }

                                        // desc starts as "NET1_" and is only ever extended, so
                                        // this test is true on every pass and the desc and Val
                                        // texts are always written.
                                        if (desc != string.Empty || desc != "")
                                        {
                                            // The trailing underscore is trimmed. With phases A
                                            // and B found, desc becomes
                                            // "NET1_PhaseACurrent_PhaseBCurrent", the desc
                                            // attribute becomes
                                            // "NET1_PhaseACurrent_PhaseBCurrent-ab" and the child
                                            // text becomes
                                            // "Measurement_NET1_PhaseACurrent_PhaseBCurrent". With
                                            // no phases, the attribute is "NET1-".
                                            desc = desc.Substring(0, desc.Length - 1);
                                            daiNode.Attributes["desc"].InnerText = desc + "-" + DescValue;
                                            daiNode.ChildNodes[0].InnerText = "Measurement_" + desc;

                                        }

                                    }
                                    else if (daiNode.ParentNode.Attributes["name"].InnerText == "PhV")
                                    {
                                        // Phase voltages (PhV) follow the same layout as currents,
                                        // using instance 1 rows whose DOIName starts with "PhV."
                                        // and setting VoltageFlag when any are found. Unlike the
                                        // current branch, this one does not add to currentList.
                                        ArrayList copList = new ArrayList();
                                        ArrayList connectionPhAList = new ArrayList();
                                        foreach (XmlNode measurementDataNode in measurementData)
                                        {
                                            string val = measurementDataNode.Attributes["DOIName"].Value.ToString();
                                            char[] Separator = new char[] { '.', };
                                            string[] dpAdata = val.Split(Separator);
                                            if (dpAdata[0].ToString() == "PhV")
                                            {
                                                if (measurementDataNode.Attributes["InstanceNumber"].Value == "1")
                                                {

                                                    copList.Add(dpAdata[1]);
                                                    connectionPhAList.Add(measurementDataNode.Attributes["SPARegister"].Value);
                                                }
                                            }
                                        }
                                        if (copList.Count > 0)
                                        {
                                            VoltageFlag = true;
                                        }
                                        // The same field-1 save, per-phase replacement and rejoin
                                        // as the current branch are applied to the PhV DAI, with
                                        // labels such as PhaseAVoltage.
                                        string desc = "NET1_";
                                        string sAddr = daiNode.Attributes["sAddr"].Value;
                                        string[] cAddr = sAddr.Split(",".ToCharArray());
                                        string cAddress = cAddr[1];
                                        string DescValue = string.Empty;
                                        int pos = 0;
                                        for (int i = 0; i < copList.Count; i++)
                                        {
                                            switch (copList[i].ToString())
                                            {
                                                // Phase A voltage writes fields 4, 2 and 3 in that
                                                // order from its register: the text after two
                                                // characters, then the first character, then the
                                                // second character.
                                                case "PhsA":
                                                    {
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[4].ToString(), connectionPhAList[pos].ToString().Substring(2));//for sPAd eg: 1I4007
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[2].ToString(), connectionPhAList[pos].ToString().Substring(0, 1));//for sPAd eg:1I401V201
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[3].ToString(), connectionPhAList[pos].ToString().Substring(1, 1));//for sPAd eg:1I4V1V201

                                                        pos++;
                                                        desc = desc + "PhaseAVoltage_";
                                                        DescValue = DescValue.Insert(DescValue.Length, "a");
                                                    } break;
                                                case "PhsB":
                                                    {
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[7].ToString(), connectionPhAList[pos].ToString().Substring(2));//for sPAd eg: 1I4007
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[5].ToString(), connectionPhAList[pos].ToString().Substring(0, 1));//for sPAd eg:1I401V201
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[6].ToString(), connectionPhAList[pos].ToString().Substring(1, 1));//for sPAd eg:1I4V1V201

                                                        pos++;
                                                        desc = desc + "PhaseBVoltage_";
                                                        DescValue = DescValue.Insert(DescValue.Length, "b");
                                                    } break;
                                                case "PhsC":
                                                    {
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[10].ToString(), connectionPhAList[pos].ToString().Substring(2));//for sPAd eg: 1I4007
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[8].ToString(), connectionPhAList[pos].ToString().Substring(0, 1));//for sPAd eg:1I401V201
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[9].ToString(), connectionPhAList[pos].ToString().Substring(1, 1));//for sPAd eg:1I4V1V201

                                                        pos++;
                                                        desc = desc + "PhaseCVoltage_";
                                                        DescValue = DescValue.Insert(DescValue.Length, "c");
                                                    } break;
                                                case "neut":
                                                    {
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[13].ToString(), connectionPhAList[pos].ToString().Substring(2));//for sPAd eg: 1I4007
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[11].ToString(), connectionPhAList[pos].ToString().Substring(0, 1));//for sPAd eg:1I401V201
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[12].ToString(), connectionPhAList[pos].ToString().Substring(1, 1));//for sPAd eg:1I4V1V201

                                                        pos++;
                                                        desc = desc + "NeutralVoltage_";
                                                        DescValue = DescValue.Insert(DescValue.Length, "n");
                                                    } break;
                                                case "neut calculated":
                                                    {
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[13].ToString(), connectionPhAList[pos].ToString().Substring(2));//for sPAd eg: 1I4007
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[11].ToString(), connectionPhAList[pos].ToString().Substring(0, 1));//for sPAd eg:1I401V201
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[12].ToString(), connectionPhAList[pos].ToString().Substring(1, 1));//for sPAd eg:1I4V1V201

                                                        pos++;
                                                        desc = desc + "NeutralVoltageCalculated_";
                                                        DescValue = DescValue.Insert(DescValue.Length, "n");
                                                    } break;
                                            }
                                        }

                                        // The PhV sAddr is rejoined with field 1 restored, using
                                        // the same comma handling as in the current branch.
                                        sAddr = daiNode.Attributes["sAddr"].Value;

                                        cAddr = sAddr.Split(",".ToCharArray());
                                        cAddr[1] = cAddress;
                                        sAddr = "";
                                        for (int i = 0; i < cAddr.Length; i++)
                                        {
                                            sAddr = sAddr + cAddr[i] + ",";
                                        }
                                        int p = sAddr.Length;
                                        sAddr = sAddr.Remove(p - 1);
                                        daiNode.Attributes["sAddr"].InnerText = sAddr;

                                        // Phase-voltage slots left without a register get the same
                                        // 0, I, 0 defaults. An unused PhV therefore matches the
                                        // removal pattern tested after the loop.
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("SPAdnNeutCalc"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("SPAdnNeutCalc", "0");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("SPAdnPhA"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("SPAdnPhA", "0");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("SPAdnPhB"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("SPAdnPhB", "0");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("SPAdnPhC"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("SPAdnPhC", "0");
                                        }


                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("ChannelNumberA"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("ChannelNumberA", "0");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("DataCategoryA"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("DataCategoryA", "I");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("ChannelNumberB"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("ChannelNumberB", "0");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("DataCategoryB"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("DataCategoryB", "I");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("ChannelNumberC"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("ChannelNumberC", "0");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("DataCategoryC"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("DataCategoryC", "I");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("ChannelNumberN"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("ChannelNumberN", "0");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("DataCategoryN"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("DataCategoryN", "I");
                                        }
                                        // With phases A and C, for example, the desc attribute
                                        // becomes "NET1_PhaseAVoltage_PhaseCVoltage-ac" and the
                                        // child text becomes
                                        // "Measurement_NET1_PhaseAVoltage_PhaseCVoltage".
                                        if (desc != string.Empty || desc != "")
                                        {
                                            desc = desc.Substring(0, desc.Length - 1);
                                            daiNode.Attributes["desc"].InnerText = desc + "-" + DescValue;
                                            daiNode.ChildNodes[0].InnerText = "Measurement_" + desc;
                                        }
                                    }

                                    else if (daiNode.ParentNode.Attributes["name"].InnerText == "PPV")
                                    {
                                        // Phase-to-phase voltages (PPV) have three pairs, AB, BC
                                        // and CA, instead of four slots. They use instance 1 rows
                                        // whose DOIName starts with "PPV.". No field-1 save or
                                        // rejoin is done in this branch.
                                        ArrayList copList = new ArrayList();
                                        ArrayList ppV = new ArrayList();
                                        foreach (XmlNode measurementDataNode in measurementData)
                                        {
                                            string val = measurementDataNode.Attributes["DOIName"].Value.ToString();
                                            char[] Separator = new char[] { '.', };
                                            string[] dpAdata = val.Split(Separator);
                                            if (dpAdata[0].ToString() == "PPV")
                                            {
                                                if (measurementDataNode.Attributes["InstanceNumber"].Value == "1")
                                                {

                                                    copList.Add(dpAdata[1]);
                                                    ppV.Add(measurementDataNode.Attributes["SPARegister"].Value);
                                                }
                                            }
                                        }
                                        if (copList.Count > 0)
                                        {
                                            VoltageFlag = true;
                                        }
                                        string desc = "NET1_";
                                        string Descvalue = string.Empty;
                                        string sAddr = daiNode.Attributes["sAddr"].Value;
                                        string[] cAddr = sAddr.Split(",".ToCharArray());
                                        int pos = 0;
                                        for (int i = 0; i < copList.Count; i++)
                                        {
                                            switch (copList[i].ToString())
                                            {
                                                // For the AB pair, the address token is found by its
                                                // literal name SPAdnPhAB rather than by field index.
                                                // Fields 2 and 3 then take the first and second
                                                // characters of the register, so "1I4007" gives
                                                // 4007, 1 and I.
                                                case "PhsAB":
                                                    {
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("SPAdnPhAB", ppV[pos].ToString().Substring(2));//for sPAd eg: 1I4007
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[2].ToString(), ppV[pos].ToString().Substring(0, 1));//for sPAd eg:1I401V201
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[3].ToString(), ppV[pos].ToString().Substring(1, 1));//for sPAd eg:1I4V1V201
                                                        
                                                        desc = desc + "PhaseABVoltage_";
                                                        Descvalue = Descvalue.Insert(Descvalue.Length, "_AB");
                                                        pos++;
                                                        break;
                                                    }
                                                // The BC pair replaces the SPAdnPhBC token and
                                                // fields 5 and 6.
                                                case "PhsBC":
                                                    {
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("SPAdnPhBC", ppV[pos].ToString().Substring(2));//for sPAd eg: 1I4007
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[5].ToString(), ppV[pos].ToString().Substring(0, 1));//for sPAd eg:1I401V201
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[6].ToString(), ppV[pos].ToString().Substring(1, 1));//for sPAd eg:1I4V1V201
                                                        
                                                        desc = desc + "PhaseBCVoltage_";
                                                        Descvalue = Descvalue.Insert(Descvalue.Length, "_BC");
                                                        pos++;
                                                        break;
                                                    }
                                                // The CA pair replaces the SPAdnPhCA token and
                                                // fields 8 and 9.
                                                case "PhsCA":
                                                    {
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("SPAdnPhCA", ppV[pos].ToString().Substring(2));//for sPAd eg: 1I4007
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[8].ToString(), ppV[pos].ToString().Substring(0, 1));//for sPAd eg:1I401V201
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[9].ToString(), ppV[pos].ToString().Substring(1, 1));//for sPAd eg:1I4V1V201
                                                        
                                                        desc = desc + "PhaseCAVoltage_";
                                                        Descvalue = Descvalue.Insert(Descvalue.Length, "_CA");
                                                        pos++;
                                                        break;
                                                    }
                                            }
                                        }
                                        // Pairs without a register get address "0", channel "0"
                                        // and category "I". The PPV removal check after the loop
                                        // tests only fields 2 to 10 for this pattern.
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("SPAdnPhAB"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("SPAdnPhAB", "0");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("SPAdnPhBC"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("SPAdnPhBC", "0");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("SPAdnPhCA"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("SPAdnPhCA", "0");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("ChannelNumberAB"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("ChannelNumberAB", "0");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("DataCategoryAB"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("DataCategoryAB", "I");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("ChannelNumberBC"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("ChannelNumberBC", "0");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("DataCategoryBC"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("DataCategoryBC", "I");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("ChannelNumberCA"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("ChannelNumberCA", "0");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("DataCategoryCA"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("DataCategoryCA", "I");
                                        }
                                        // Descvalue adds an underscore-prefixed tag for each pair.
                                        // With AB and BC, the desc attribute becomes
                                        // "NET1_PhaseABVoltage_PhaseBCVoltage-_AB_BC" and the
                                        // child text gets the prefix
                                        // "Measurement_Phase_to_phase_voltages_".
                                        if (desc != string.Empty || desc != "")
                                        {
                                            desc = desc.Substring(0, desc.Length - 1);
                                            daiNode.Attributes["desc"].InnerText = desc + "-" + Descvalue;
                                            daiNode.ChildNodes[0].InnerText = "Measurement_Phase_to_phase_voltages_" + desc;
                                        }
                                    }
                                }
                            }
                            // The first Hz DOI in the template is dropped if its sAddr still holds
                            // XXX, which happens when no instance 1 Hz row was found. If the
                            // template had no Hz DOI, the null result throws and is reported
                            // through the general catch.
                            XmlNode InvalidHzXmlnode = TempXmlDoc.DocumentElement.SelectSingleNode("/SCL/LN/DOI[@name='Hz']");
                            if (InvalidHzXmlnode.ChildNodes[0].Attributes["sAddr"].Value.Contains("XXX"))
                            {
                                InvalidHzXmlnode.ParentNode.RemoveChild(InvalidHzXmlnode);

                            }
                            // The current DOI is removed when all four slots in fields 2 to 13
                            // hold the 0, I, 0 defaults, meaning no current row filled any of
                            // them. The sAddr must have at least 14 comma-separated fields, or the
                            // indexing throws.
                            XmlNode CurrentXmlnode = TempXmlDoc.DocumentElement.SelectSingleNode("/SCL/LN/DOI[@name='A']");
                            string CurrentSaddr = CurrentXmlnode.ChildNodes[0].Attributes["sAddr"].Value;

                            string[] CurrentaddArray = CurrentSaddr.Split(",".ToCharArray());
                            if (CurrentaddArray[2] == "0" && CurrentaddArray[3] == "I" && CurrentaddArray[4] == "0" && CurrentaddArray[5] == "0" && CurrentaddArray[6] == "I" && CurrentaddArray[7] == "0" && CurrentaddArray[8] == "0" && CurrentaddArray[9] == "I" && CurrentaddArray[10] == "0" && CurrentaddArray[11] == "0" && CurrentaddArray[12] == "I" && CurrentaddArray[13] == "0")
                            {
                                CurrentXmlnode.ParentNode.RemoveChild(CurrentXmlnode);
                            }
                            // The same all-defaults test on fields 2 to 13 removes the PhV DOI
                            // when no phase voltage was assigned.
                            XmlNode PPHXmlnode = TempXmlDoc.DocumentElement.SelectSingleNode("/SCL/LN/DOI[@name='PhV']");
                            CurrentSaddr = PPHXmlnode.ChildNodes[0].Attributes["sAddr"].Value;

                            CurrentaddArray = CurrentSaddr.Split(",".ToCharArray());
                            if (CurrentaddArray[2] == "0" && CurrentaddArray[3] == "I" && CurrentaddArray[4] == "0" && CurrentaddArray[5] == "0" && CurrentaddArray[6] == "I" && CurrentaddArray[7] == "0" && CurrentaddArray[8] == "0" && CurrentaddArray[9] == "I" && CurrentaddArray[10] == "0" && CurrentaddArray[11] == "0" && CurrentaddArray[12] == "I" && CurrentaddArray[13] == "0")
                            {
                                PPHXmlnode.ParentNode.RemoveChild(PPHXmlnode);
                            }
                            XmlNode PXmlnode = TempXmlDoc.DocumentElement.SelectSingleNode("/SCL/LN/DOI[@name='PPV']");
                            CurrentSaddr = PXmlnode.ChildNodes[0].Attributes["sAddr"].Value;

                            CurrentaddArray = CurrentSaddr.Split(",".ToCharArray());
                            // PPV has only three pairs, so it is removed when fields 2 to 10 all
                            // hold the defaults.
                            if (CurrentaddArray[2] == "0" && CurrentaddArray[3] == "I" && CurrentaddArray[4] == "0" && CurrentaddArray[5] == "0" && CurrentaddArray[6] == "I" && CurrentaddArray[7] == "0" && CurrentaddArray[8] == "0" && CurrentaddArray[9] == "I" && CurrentaddArray[10] == "0")
                            {
                                PXmlnode.ParentNode.RemoveChild(PXmlnode);
                            }

                            // Strips the FP and CalcValI181 attributes from every child of every
                            // MMXU LN. RemoveNamedItem returns null for a missing attribute, so
                            // children without them are unaffected.
                            doixNodes = XmlHelper.GetDocumentNodes(ref TempXmlDoc, "/SCL/LN[@lnClass='MMXU']");
                            for (int iNode = 0; iNode < doixNodes.Count; iNode++)
                            {
                                for (int Cnode = 0; Cnode < doixNodes[iNode].ChildNodes.Count; Cnode++)
                                {
                                    doixNodes[iNode].ChildNodes[Cnode].Attributes.RemoveNamedItem("FP");
                                    doixNodes[iNode].ChildNodes[Cnode].Attributes.RemoveNamedItem("CalcValI181");
                                }
                            }

                            // The LN is appended only if more than four child nodes remain after
                            // pruning. When it is, lnType gets the device and instance appended,
                            // so "T" for device "Q1" becomes "T_Q1_1", and inst becomes "1". If
                            // the template has no MMXU LN, doixNodes[0] throws.
                            if (doixNodes[0].ChildNodes.Count > 4)
                            {
                                doixNodes[0].Attributes["inst"].InnerText = measurementInstance;
                                doixNodes[0].Attributes["prefix"].InnerText = "UI";
                                doixNodes[0].Attributes["lnType"].InnerText = doixNodes[0].Attributes["lnType"].InnerText + "_" + deviceReference + "_" + measurementInstance;
                                // The edited MMXU node list is appended under the LD1 LDevice of
                                // the output document. All later appends use the same parent path.
                                XmlHelper.AppendNode(ref SCLXMLDOC, ref doixNodes, "/SCL/IED/AccessPoint/Server/LDevice[@inst='LD1']");
                            }
                        }
                        #endregion

                        #region Config - 2
                        // Instance 2 runs when any channel string is exactly "2". It reuses the
                        // instance 1 template LN and gives it inst 2 only when the LN is appended.
                        if (measurement123Net1.Equals("2") || measurement2Net1.Equals("2") || measurement3Net1.Equals("2") || measurement456Net2.Equals("2") || measurement5Net2.Equals("2") || measurement6Net2.Equals("2") || measurement7Net2.Equals("2") || measurement8Net2.Equals("2"))
                        {
                            // The flags are reset only when instance 1 did not run. When both ran,
                            // current or voltage found for instance 1 stays true even if instance
                            // 2 finds none.
                            if (!(measurement123Net1.Equals("1") || measurement2Net1.Equals("1") || measurement3Net1.Equals("1") || measurement456Net2.Equals("1") || measurement5Net2.Equals("1") || measurement6Net2.Equals("1") || measurement7Net2.Equals("1") || measurement8Net2.Equals("1")))
                            {
                                CurrentFlag = false;
                                VoltageFlag = false;
                            }
                            // A fresh template is loaded for instance 2. This path uses forward
                            // slashes, which Windows file APIs accept in the same way as the
                            // backslash path used elsewhere.
                            TempXmlDoc = LoadDocument(FolderPathString + "/ApplicationFolders/61850 XML File Pool/" + "Measurement.xml");
                            measurementInstance = measurementInstance2;
                            string doixPaths = "/SCL/LN[@inst='1' and @lnClass='MMXU']/DOI";
                            XmlNodeList doixNodes = XmlHelper.GetDocumentNodes(ref TempXmlDoc, doixPaths);
                            XmlNode SCLMMXUNode = TempXmlDoc.DocumentElement.SelectSingleNode("/SCL/LN[@inst=1 and @lnClass='MMXU']");
                            if (doixNodes.Count > 0)
                            {
                                foreach (XmlNode doixnode in doixNodes)

                                {
                                    netvalue = measurementNode.Attributes["netPower"].InnerText;
                                    string Config = measurementNode.Attributes["ProtectionCofig"].InnerText;
                                    if (doixnode.Attributes["name"].InnerText == "TotW" || doixnode.Attributes["name"].InnerText == "TotVAr" || doixnode.Attributes["name"].InnerText == "TotVA" || doixnode.Attributes["name"].InnerText == "TotPF")
                                    {
                                        bool doiflag = false;

                                        // For instance 2, the totals are kept only when netPower
                                        // is NET2 and the name appears in totWList. Any other
                                        // netPower value removes all four.
                                        if (netvalue != "NET2")
                                        {
                                            SCLMMXUNode.RemoveChild(doixnode);
                                        }

                                        if (netvalue == "NET2")
                                        {
                                            if (totWList.Count > 0)
                                            {
                                                for (int p = 0; p < totWList.Count; p++)
                                                {
                                                    if (doixnode.Attributes["name"].Value == totWList[p].ToString())
                                                    {
                                                        doiflag = true;
                                                    }
                                                }
                                            }

                                            if (!doiflag)
                                            {
                                                SCLMMXUNode.RemoveChild(doixnode);
                                            }

                                        }
                                    }
                                }
                            }

                            string daiPath = "/SCL/LN[@inst='1' and @lnClass='MMXU']/DOI/DAI";
                            doixNodes = XmlHelper.GetDocumentNodes(ref TempXmlDoc, daiPath);
                            if (doixNodes.Count > 0)
                            {
                                foreach (XmlNode daiNode in doixNodes)
                                {
                                    netvalue = measurementNode.Attributes["netPower"].InnerText;

                                    // Same grouping as instance 1, except that TotPF is checked on
                                    // the DAI's own name attribute rather than on its parent DOI.
                                    // A TotPF DAI therefore falls through to the next branches
                                    // unless the DAI itself is named TotPF.
                                    if (daiNode.ParentNode.Attributes["name"].InnerText == "TotW" || daiNode.ParentNode.Attributes["name"].InnerText == "TotVAr" || daiNode.ParentNode.Attributes["name"].InnerText == "TotVA" || daiNode.Attributes["name"].InnerText == "TotPF" || daiNode.ParentNode.Attributes["name"].InnerText == "Hz")
                                    {
                                        if (daiNode.ParentNode.Attributes["name"].InnerText == "Hz")
                                        {
                                            if (hzList2.Count > 0)
                                            {
                                                // An instance 2 Hz row fills XXX with 1137. Without
                                                // one, the Hz DOI is removed by the check after this
                                                // loop.
                                                daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("XXX", "1137");
                                                daiNode.ChildNodes[0].InnerText = "Measurement_Frequency_CalcVal";
                                            }
                                        }
                                        else if (netvalue != "NET2")
                                        {
                                            daiNode.ParentNode.RemoveChild(daiNode);
                                        }
                                    }
                                    else if (daiNode.ParentNode.Attributes["name"].InnerText == "A")
                                    {
                                        ArrayList copPhaseList = new ArrayList();
                                        ArrayList sappahAList = new ArrayList();
                                        foreach (XmlNode measurementDataNode in measurementData) // For DOINAme validation from Data
                                        {
                                            string val = measurementDataNode.Attributes["DOIName"].Value.ToString();
                                            char[] Separator = new char[] { '.', };
                                            string[] dpAdata = val.Split(Separator);
                                            if (dpAdata[0].ToString() == "A")
                                            {
                                                // Only rows with InstanceNumber "2" are used here.
                                                // currentList gets a phase label only if instance 1
                                                // did not already add it, so a phase seen in both
                                                // instances moves its demand names once.
                                                if (measurementDataNode.Attributes["InstanceNumber"].Value == "2")
                                                {
                                                    sappahAList.Add(measurementDataNode.Attributes["SPARegister"].Value);
                                                    copPhaseList.Add(dpAdata[1]);
                                                    if (!currentList.Contains(dpAdata[1]))
                                                    {
                                                        currentList.Add(dpAdata[1]);
                                                    }
                                                }

                                            }
                                        }
                                        if (copPhaseList.Count > 0)
                                        {
                                            CurrentFlag = true;
                                        }
                                        // The same slot filling as instance 1 is applied, but desc
                                        // starts with "NET2_". With phase C only, the desc
                                        // attribute becomes "NET2_PhaseCCurrent-c".
                                        string desc = "NET2_";
                                        string sAddr = daiNode.Attributes["sAddr"].Value;

                                        int pos = 0;
                                        string[] cAddr = sAddr.Split(",".ToCharArray());
                                        string cAddress = cAddr[1];
                                        string DescValue = string.Empty;

                                        for (int i = 0; i < copPhaseList.Count; i++)
                                        {
                                            switch (copPhaseList[i].ToString())
                                            {
                                                case "PhsA":
                                                    {
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[4].ToString(), sappahAList[pos].ToString().Substring(2));//for sPAd eg: 1I4007
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[2].ToString(), sappahAList[pos].ToString().Substring(0, 1));//for sPAd eg:1I401V201
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[3].ToString(), sappahAList[pos].ToString().Substring(1, 1));//for sPAd eg:1I4V1V201

                                                        pos++;
                                                        desc = desc + "PhaseACurrent_";
                                                        DescValue = DescValue.Insert(DescValue.Length, "a");
                                                    } break;
                                                case "PhsB":
                                                    {
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[7].ToString(), sappahAList[pos].ToString().Substring(2));//for sPAd eg: 1I4007
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[5].ToString(), sappahAList[pos].ToString().Substring(0, 1));//for sPAd eg:1I401V201
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[6].ToString(), sappahAList[pos].ToString().Substring(1, 1));//for sPAd eg:1I4V1V201

                                                        pos++;
                                                        desc = desc + "PhaseBCurrent_";
                                                        DescValue = DescValue.Insert(DescValue.Length, "b");
                                                    } break;

                                                case "PhsC":
                                                    {
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[10].ToString(), sappahAList[pos].ToString().Substring(2));//for sPAd eg: 1I4007
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[8].ToString(), sappahAList[pos].ToString().Substring(0, 1));//for sPAd eg:1I401V201
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[9].ToString(), sappahAList[pos].ToString().Substring(1, 1));//for sPAd eg:1I4V1V201

                                                        pos++;
                                                        desc = desc + "PhaseCCurrent_";
                                                        DescValue = DescValue.Insert(DescValue.Length, "c");
                                                    } break;

                                                case "neut":
                                                    {
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[13].ToString(), sappahAList[pos].ToString().Substring(2));//for sPAd eg: 1I4007
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[11].ToString(), sappahAList[pos].ToString().Substring(0, 1));//for sPAd eg:1I401V201
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[12].ToString(), sappahAList[pos].ToString().Substring(1, 1));//for sPAd eg:1I4V1V201

                                                        pos++;
                                                        desc = desc + "NeutralCurrent_";
                                                        DescValue = DescValue.Insert(DescValue.Length, "n");
                                                    } break;
                                                case "neut calculated":
                                                    {
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[13].ToString(), sappahAList[pos].ToString().Substring(2));//for sPAd eg: 1I4007
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[11].ToString(), sappahAList[pos].ToString().Substring(0, 1));//for sPAd eg:1I401V201
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[12].ToString(), sappahAList[pos].ToString().Substring(1, 1));//for sPAd eg:1I4V1V201

                                                        pos++;
                                                        desc = desc + "NeutralCurrentCalculated_";
                                                        DescValue = DescValue.Insert(DescValue.Length, "n");
                                                    } break;
                                            }
                                        }
                                        // Field 1 is restored and the fields are rejoined, exactly
                                        // as in the instance 1 current branch.
                                        sAddr = daiNode.Attributes["sAddr"].Value;

                                        cAddr = sAddr.Split(",".ToCharArray());
                                        cAddr[1] = cAddress;
                                        sAddr = "";
                                        for (int i = 0; i < cAddr.Length; i++)
                                        {
                                            sAddr = sAddr + cAddr[i] + ",";
                                        }
                                        int p = sAddr.Length;
                                        sAddr = sAddr.Remove(p - 1);
                                        daiNode.Attributes["sAddr"].InnerText = sAddr;

                                        //for remove sAddr withzero
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("SPAdnNeutCalc"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("SPAdnNeutCalc", "0");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("SPAdnPhA"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("SPAdnPhA", "0");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("SPAdnPhB"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("SPAdnPhB", "0");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("SPAdnPhC"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("SPAdnPhC", "0");
                                        }


                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("ChannelNumberA"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("ChannelNumberA", "0");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("DataCategoryA"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("DataCategoryA", "I");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("ChannelNumberB"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("ChannelNumberB", "0");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("DataCategoryB"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("DataCategoryB", "I");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("ChannelNumberC"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("ChannelNumberC", "0");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("DataCategoryC"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("DataCategoryC", "I");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("ChannelNumberN"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("ChannelNumberN", "0");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("DataCategoryN"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("DataCategoryN", "I");
                                        }

                                        if (desc != string.Empty || desc != "")
                                        {
                                            desc = desc.Substring(0, desc.Length - 1);
                                            daiNode.Attributes["desc"].InnerText = desc + "-" + DescValue;
                                            daiNode.ChildNodes[0].InnerText = "Measurement_" + desc;

                                        }

                                    }
                                    else if (daiNode.ParentNode.Attributes["name"].InnerText == "PhV")
                                    {
                                        // Instance 2 phase voltages are taken from rows "PhV.*"
                                        // with InstanceNumber "2", and any such row sets
                                        // VoltageFlag.
                                        ArrayList copList = new ArrayList();
                                        ArrayList connectionPhAList = new ArrayList();
                                        foreach (XmlNode measurementDataNode in measurementData)
                                        {
                                            string val = measurementDataNode.Attributes["DOIName"].Value.ToString();
                                            char[] Separator = new char[] { '.', };
                                            string[] dpAdata = val.Split(Separator);
                                            if (dpAdata[0].ToString() == "PhV")
                                            {
                                                if (measurementDataNode.Attributes["InstanceNumber"].Value == "2")
                                                {

                                                    copList.Add(dpAdata[1]);
                                                    connectionPhAList.Add(measurementDataNode.Attributes["SPARegister"].Value);
                                                }
                                            }
                                        }
                                        if (copList.Count > 0)
                                        {
                                            VoltageFlag = true;
                                        }
                                        // The labels carry the NET2 prefix, for example
                                        // "NET2_PhaseBVoltage-b".
                                        string desc = "NET2_";
                                        string sAddr = daiNode.Attributes["sAddr"].Value;
                                        string[] cAddr = sAddr.Split(",".ToCharArray());
                                        string cAddress = cAddr[1];
                                        string DescValue = string.Empty;
                                        int pos = 0;
                                        for (int i = 0; i < copList.Count; i++)
                                        {
                                            switch (copList[i].ToString())
                                            {
                                                case "PhsA":
                                                    {
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[4].ToString(), connectionPhAList[pos].ToString().Substring(2));//for sPAd eg: 1I4007
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[2].ToString(), connectionPhAList[pos].ToString().Substring(0, 1));//for sPAd eg:1I401V201
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[3].ToString(), connectionPhAList[pos].ToString().Substring(1, 1));//for sPAd eg:1I4V1V201

                                                        pos++;
                                                        desc = desc + "PhaseAVoltage_";
                                                        DescValue = DescValue.Insert(DescValue.Length, "a");
                                                    } break;
                                                case "PhsB":
                                                    {
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[7].ToString(), connectionPhAList[pos].ToString().Substring(2));//for sPAd eg: 1I4007
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[5].ToString(), connectionPhAList[pos].ToString().Substring(0, 1));//for sPAd eg:1I401V201
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[6].ToString(), connectionPhAList[pos].ToString().Substring(1, 1));//for sPAd eg:1I4V1V201

                                                        pos++;
                                                        desc = desc + "PhaseBVoltage_";
                                                        DescValue = DescValue.Insert(DescValue.Length, "b");
                                                    } break;
                                                case "PhsC":
                                                    {
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[10].ToString(), connectionPhAList[pos].ToString().Substring(2));//for sPAd eg: 1I4007
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[8].ToString(), connectionPhAList[pos].ToString().Substring(0, 1));//for sPAd eg:1I401V201
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[9].ToString(), connectionPhAList[pos].ToString().Substring(1, 1));//for sPAd eg:1I4V1V201

                                                        pos++;
                                                        desc = desc + "PhaseCVoltage_";
                                                        DescValue = DescValue.Insert(DescValue.Length, "c");
                                                    } break;
                                                case "neut":
                                                    {
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[13].ToString(), connectionPhAList[pos].ToString().Substring(2));//for sPAd eg: 1I4007
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[11].ToString(), connectionPhAList[pos].ToString().Substring(0, 1));//for sPAd eg:1I401V201
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[12].ToString(), connectionPhAList[pos].ToString().Substring(1, 1));//for sPAd eg:1I4V1V201

                                                        pos++;
                                                        desc = desc + "NeutralVoltage_";
                                                        DescValue = DescValue.Insert(DescValue.Length, "n");
                                                    } break;
                                                case "neut calculated":
                                                    {
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[13].ToString(), connectionPhAList[pos].ToString().Substring(2));//for sPAd eg: 1I4007
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[11].ToString(), connectionPhAList[pos].ToString().Substring(0, 1));//for sPAd eg:1I401V201
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[12].ToString(), connectionPhAList[pos].ToString().Substring(1, 1));//for sPAd eg:1I4V1V201

                                                        pos++;
                                                        desc = desc + "NeutralVoltageCalculated_";
                                                        DescValue = DescValue.Insert(DescValue.Length, "n");
                                                    } break;
                                            }
                                        }
                                        // Field 1 is restored and the fields rejoined for the
                                        // instance 2 PhV sAddr.
                                        sAddr = daiNode.Attributes["sAddr"].Value;

                                        cAddr = sAddr.Split(",".ToCharArray());
                                        cAddr[1] = cAddress;
                                        sAddr = "";
                                        for (int i = 0; i < cAddr.Length; i++)
                                        {
                                            sAddr = sAddr + cAddr[i] + ",";
                                        }
                                        int p = sAddr.Length;
                                        sAddr = sAddr.Remove(p - 1);
                                        daiNode.Attributes["sAddr"].InnerText = sAddr;

                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("SPAdnNeutCalc"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("SPAdnNeutCalc", "0");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("SPAdnPhA"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("SPAdnPhA", "0");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("SPAdnPhB"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("SPAdnPhB", "0");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("SPAdnPhC"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("SPAdnPhC", "0");
                                        }


                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("ChannelNumberA"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("ChannelNumberA", "0");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("DataCategoryA"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("DataCategoryA", "I");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("ChannelNumberB"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("ChannelNumberB", "0");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("DataCategoryB"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("DataCategoryB", "I");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("ChannelNumberC"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("ChannelNumberC", "0");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("DataCategoryC"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("DataCategoryC", "I");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("ChannelNumberN"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("ChannelNumberN", "0");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("DataCategoryN"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("DataCategoryN", "I");
                                        }
                                        if (desc != string.Empty || desc != "")
                                        {
                                            desc = desc.Substring(0, desc.Length - 1);
                                            daiNode.Attributes["desc"].InnerText = desc + "-" + DescValue;
                                            daiNode.ChildNodes[0].InnerText = "Measurement_" + desc;
                                        }
                                    }

                                    else if (daiNode.ParentNode.Attributes["name"].InnerText == "PPV")
                                    {
                                        // The instance 2 PPV branch uses rows with InstanceNumber
                                        // "2".
                                        ArrayList copList = new ArrayList();
                                        ArrayList ppV = new ArrayList();
                                        foreach (XmlNode measurementDataNode in measurementData)
                                        {
                                            string val = measurementDataNode.Attributes["DOIName"].Value.ToString();
                                            char[] Separator = new char[] { '.', };
                                            string[] dpAdata = val.Split(Separator);
                                            if (dpAdata[0].ToString() == "PPV")
                                            {
                                                if (measurementDataNode.Attributes["InstanceNumber"].Value == "2")
                                                {

                                                    copList.Add(dpAdata[1]);
                                                    ppV.Add(measurementDataNode.Attributes["SPARegister"].Value);
                                                }
                                            }
                                        }
                                        if (copList.Count > 0)
                                        {
                                            VoltageFlag = true;
                                        }
                                        string desc = "NET2_";
                                        string Descvalue = string.Empty;
                                        string sAddr = daiNode.Attributes["sAddr"].Value;
                                        string[] cAddr = sAddr.Split(",".ToCharArray());
                                        int pos = 0;
                                        for (int i = 0; i < copList.Count; i++)
                                        {
                                            switch (copList[i].ToString())
                                            {
                                                case "PhsAB":
                                                    {
                                                        // Here the AB address token is located by field
                                                        // index 4 of the template sAddr, together with
                                                        // fields 2 and 3, rather than by its literal token
                                                        // name.
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[4].ToString(), ppV[pos].ToString().Substring(2));//for sPAd eg: 1I4007
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[2].ToString(), ppV[pos].ToString().Substring(0, 1));//for sPAd eg:1I401V201
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[3].ToString(), ppV[pos].ToString().Substring(1, 1));//for sPAd eg:1I4V1V201
                                                        desc = desc + "PhaseABVoltage_";
                                                        Descvalue = Descvalue.Insert(Descvalue.Length, "_AB");
                                                        pos++;
                                                        break;
                                                    }
                                                case "PhsBC":
                                                    {
                                                        // The BC pair uses fields 7, 5 and 6.
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[7].ToString(), ppV[pos].ToString().Substring(2));//for sPAd eg: 1I4007
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[5].ToString(), ppV[pos].ToString().Substring(0, 1));//for sPAd eg:1I401V201
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[6].ToString(), ppV[pos].ToString().Substring(1, 1));//for sPAd eg:1I4V1V201
                                                        desc = desc + "PhaseBCVoltage_";
                                                        Descvalue = Descvalue.Insert(Descvalue.Length, "_BC");
                                                        pos++;
                                                        break;
                                                    }
                                                case "PhsCA":
                                                    {
                                                        // The CA pair uses fields 10, 8 and 9.
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[10].ToString(), ppV[pos].ToString().Substring(2));//for sPAd eg: 1I4007
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[8].ToString(), ppV[pos].ToString().Substring(0, 1));//for sPAd eg:1I401V201
                                                        daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace(cAddr[9].ToString(), ppV[pos].ToString().Substring(1, 1));//for sPAd eg:1I4V1V201
                                                        desc = desc + "PhaseCAVoltage_";
                                                        Descvalue = Descvalue.Insert(Descvalue.Length, "_CA");
                                                        pos++;
                                                        break;
                                                    }
                                            }
                                        }
                                        // Unfilled pairs get the same defaults, so the fields 2 to
                                        // 10 test after the loop can drop an unused instance 2 PPV
                                        // DOI.
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("SPAdnPhAB"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("SPAdnPhAB", "0");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("SPAdnPhBC"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("SPAdnPhBC", "0");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("SPAdnPhCA"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("SPAdnPhCA", "0");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("ChannelNumberAB"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("ChannelNumberAB", "0");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("DataCategoryAB"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("DataCategoryAB", "I");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("ChannelNumberBC"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("ChannelNumberBC", "0");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("DataCategoryBC"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("DataCategoryBC", "I");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("ChannelNumberCA"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("ChannelNumberCA", "0");
                                        }
                                        if (daiNode.Attributes["sAddr"].InnerText.Contains("DataCategoryCA"))
                                        {
                                            daiNode.Attributes["sAddr"].InnerText = daiNode.Attributes["sAddr"].Value.Replace("DataCategoryCA", "I");
                                        }
                                        if (desc != string.Empty || desc != "")
                                        {
                                            desc = desc.Substring(0, desc.Length - 1);
                                            daiNode.Attributes["desc"].InnerText = desc + "-" + Descvalue;
                                            daiNode.ChildNodes[0].InnerText = "Measurement_Phase_to_phase_voltages_" + desc;
                                        }
                                    }
                                }
                            }

                            // The same Hz, current, PhV and PPV removal checks run on the instance
                            // 2 copy of the template. The same minimum field counts apply.
                            XmlNode InvalidHzXmlnode = TempXmlDoc.DocumentElement.SelectSingleNode("/SCL/LN/DOI[@name='Hz']");
                            if (InvalidHzXmlnode.ChildNodes[0].Attributes["sAddr"].Value.Contains("XXX"))
                            {
                                InvalidHzXmlnode.ParentNode.RemoveChild(InvalidHzXmlnode);

                            }
                            XmlNode CurrentXmlnode = TempXmlDoc.DocumentElement.SelectSingleNode("/SCL/LN/DOI[@name='A']");
                            string CurrentSaddr = CurrentXmlnode.ChildNodes[0].Attributes["sAddr"].Value;

                            string[] CurrentaddArray = CurrentSaddr.Split(",".ToCharArray());
                            if (CurrentaddArray[2] == "0" && CurrentaddArray[3] == "I" && CurrentaddArray[4] == "0" && CurrentaddArray[5] == "0" && CurrentaddArray[6] == "I" && CurrentaddArray[7] == "0" && CurrentaddArray[8] == "0" && CurrentaddArray[9] == "I" && CurrentaddArray[10] == "0" && CurrentaddArray[11] == "0" && CurrentaddArray[12] == "I" && CurrentaddArray[13] == "0")
                            {
                                CurrentXmlnode.ParentNode.RemoveChild(CurrentXmlnode);
                            }
                            XmlNode PPHXmlnode = TempXmlDoc.DocumentElement.SelectSingleNode("/SCL/LN/DOI[@name='PhV']");
                            CurrentSaddr = PPHXmlnode.ChildNodes[0].Attributes["sAddr"].Value;

                            CurrentaddArray = CurrentSaddr.Split(",".ToCharArray());
                            if (CurrentaddArray[2] == "0" && CurrentaddArray[3] == "I" && CurrentaddArray[4] == "0" && CurrentaddArray[5] == "0" && CurrentaddArray[6] == "I" && CurrentaddArray[7] == "0" && CurrentaddArray[8] == "0" && CurrentaddArray[9] == "I" && CurrentaddArray[10] == "0" && CurrentaddArray[11] == "0" && CurrentaddArray[12] == "I" && CurrentaddArray[13] == "0")
                            {
                                PPHXmlnode.ParentNode.RemoveChild(PPHXmlnode);
                            }
                            XmlNode PXmlnode = TempXmlDoc.DocumentElement.SelectSingleNode("/SCL/LN/DOI[@name='PPV']");
                            CurrentSaddr = PXmlnode.ChildNodes[0].Attributes["sAddr"].Value;

                            CurrentaddArray = CurrentSaddr.Split(",".ToCharArray());
                            if (CurrentaddArray[2] == "0" && CurrentaddArray[3] == "I" && CurrentaddArray[4] == "0" && CurrentaddArray[5] == "0" && CurrentaddArray[6] == "I" && CurrentaddArray[7] == "0" && CurrentaddArray[8] == "0" && CurrentaddArray[9] == "I" && CurrentaddArray[10] == "0")
                            {
                                PXmlnode.ParentNode.RemoveChild(PXmlnode);
                            }
                            // Strips FP and CalcValI181 from every child of the instance 2 MMXU
                            // node before the child count is checked.
                            doixNodes = XmlHelper.GetDocumentNodes(ref TempXmlDoc, "/SCL/LN[@lnClass='MMXU']");
                            for (int iNode = 0; iNode < doixNodes.Count; iNode++)
                            {
                                for (int Cnode = 0; Cnode < doixNodes[iNode].ChildNodes.Count; Cnode++)
                                {
                                    doixNodes[iNode].ChildNodes[Cnode].Attributes.RemoveNamedItem("FP");
                                    doixNodes[iNode].ChildNodes[Cnode].Attributes.RemoveNamedItem("CalcValI181");
                                }
                            }


                            // The node is appended with inst "2" and lnType suffixed with the
                            // device and "_2", but only if more than four children remain.
                            if (doixNodes[0].ChildNodes.Count > 4)
                            {
                                doixNodes[0].Attributes["inst"].InnerText = measurementInstance;
                                doixNodes[0].Attributes["prefix"].InnerText = "UI";
                                doixNodes[0].Attributes["lnType"].InnerText = doixNodes[0].Attributes["lnType"].InnerText + "_" + deviceReference + "_" + measurementInstance;
                                XmlHelper.AppendNode(ref SCLXMLDOC, ref doixNodes, "/SCL/IED/AccessPoint/Server/LDevice[@inst='LD1']");
                            }
                        }
                        #endregion

                        // TempXmlDoc is reassigned from the template file before the MSTA, MHAI
                        // and MMTR lookups below, so they do not read the copy pruned by the
                        // config blocks.
                        TempXmlDoc = LoadDocument(FolderPathString + "ApplicationFolders\\61850 XML File Pool\\" + "Measurement.xml");

                        // Runs only when some instance found current rows. Each phase label in
                        // currentList moves its demand and maximum-demand names from the dynamic
                        // list into the static list.
                        if (CurrentFlag)
                        {

                            // With currentList = {PhsA, PhsC}, the static list gains DmdAmpsA,
                            // MaxDmdAmpsA, DmdAmpsC and MaxDmdAmpsC, and the dynamic list keeps
                            // only the B pair. Labels such as neut have no case and change
                            // nothing. ArrayList.Remove does nothing when a name is already gone.
                            for (int p = 0; p < currentList.Count; p++)
                            {
                                switch (currentList[p].ToString())
                                {
                                    case "PhsA":
                                        {
                                            StaticCurrentDOIList.Add("DmdAmpsA");
                                            StaticCurrentDOIList.Add("MaxDmdAmpsA");

                                            DynamicCurrentDOIList.Remove("DmdAmpsA");
                                            DynamicCurrentDOIList.Remove("MaxDmdAmpsA");
                                        } break;
                                    case "PhsB":
                                        {
                                            StaticCurrentDOIList.Add("DmdAmpsB");
                                            StaticCurrentDOIList.Add("MaxDmdAmpsB");

                                            DynamicCurrentDOIList.Remove("DmdAmpsB");
                                            DynamicCurrentDOIList.Remove("MaxDmdAmpsB");
                                        } break;
                                    case "PhsC":
                                        {
                                            StaticCurrentDOIList.Add("DmdAmpsC");
                                            StaticCurrentDOIList.Add("MaxDmdAmpsC");

                                            DynamicCurrentDOIList.Remove("DmdAmpsC");
                                            DynamicCurrentDOIList.Remove("MaxDmdAmpsC");
                                        } break;
                                }
                            }
                        }


                        // Every extra logical node goes under the LD1 LDevice. Its DOIs are then
                        // expanded by addAdditonalFunction from the name list passed with it.
                        string path = "/SCL/IED/AccessPoint/Server/LDevice[@inst='LD1']";
                        // With both current and voltage present, MSTA is added with the current
                        // and power lists, MHAI with the voltage list, and MMTR with the energy
                        // list.
                        if (CurrentFlag && VoltageFlag)
                        {

                            nodeList = XmlHelper.GetDocumentNodes(ref TempXmlDoc, "/SCL/LN[@lnClass='MSTA']");
                            XmlHelper.AppendNode(ref SCLXMLDOC, ref nodeList, path);
                            addAdditonalFunction(ref SCLXMLDOC, ref TempXmlDoc, StaticCurrentDOIList, "Current");
                            addAdditonalFunction(ref SCLXMLDOC, ref TempXmlDoc, PowerDOIList, "Power");

                            nodeList = XmlHelper.GetDocumentNodes(ref TempXmlDoc, "/SCL/LN[@lnClass='MHAI']");
                            XmlHelper.AppendNode(ref SCLXMLDOC, ref nodeList, path);
                            addAdditonalFunction(ref SCLXMLDOC, ref TempXmlDoc, VoltageDOIList, "Voltage");

                            nodeList = XmlHelper.GetDocumentNodes(ref TempXmlDoc, "/SCL/LN[@lnClass='MMTR']");
                            XmlHelper.AppendNode(ref SCLXMLDOC, ref nodeList, path);
                            addAdditonalFunction(ref SCLXMLDOC, ref TempXmlDoc, EnergyDOIList, "Energy");

                        }
                        else if (CurrentFlag && !VoltageFlag)
                        {

                            // Current only: MSTA is added with the static current list. No power,
                            // voltage or energy DOIs are requested.
                            nodeList = XmlHelper.GetDocumentNodes(ref TempXmlDoc, "/SCL/LN[@lnClass='MSTA']");
                            XmlHelper.AppendNode(ref SCLXMLDOC, ref nodeList, path);
                            addAdditonalFunction(ref SCLXMLDOC, ref TempXmlDoc, StaticCurrentDOIList, "Current");

                        }
                        else if (!CurrentFlag && VoltageFlag)
                        {

                            // Voltage only: MHAI is added with the voltage list, then MSTA with
                            // the power list. When neither flag is true, none of these three node
                            // types is added.
                            nodeList = XmlHelper.GetDocumentNodes(ref TempXmlDoc, "/SCL/LN[@lnClass='MHAI']");
                            XmlHelper.AppendNode(ref SCLXMLDOC, ref nodeList, path);
                            addAdditonalFunction(ref SCLXMLDOC, ref TempXmlDoc, VoltageDOIList, "Voltage");

                            nodeList = XmlHelper.GetDocumentNodes(ref TempXmlDoc, "/SCL/LN[@lnClass='MSTA']");
                            XmlHelper.AppendNode(ref SCLXMLDOC, ref nodeList, path);
                            addAdditonalFunction(ref SCLXMLDOC, ref TempXmlDoc, PowerDOIList, "Power");
                        }


                        #region Config - 1
                        // Optional analogue-input section for instance 1. It runs under the same
                        // channel test as the first MMXU block and collects AnIn DOIs for
                        // InstanceNumber "1" into a separate GGIO node.
                        if (measurement123Net1.Equals("1") || measurement2Net1.Equals("1") || measurement3Net1.Equals("1") || measurement456Net2.Equals("1") || measurement5Net2.Equals("1") || measurement6Net2.Equals("1") || measurement7Net2.Equals("1") || measurement8Net2.Equals("1"))
                        {
                            TempXmlDoc = LoadDocument(FolderPathString + "ApplicationFolders\\61850 XML File Pool\\" + "Measurement.xml");
                            measurementInstance = measurementInstance1;

                            XmlNode lnXpath = null;
                            // Selects the GGIO LN with inst 1 from the template. It is the parent
                            // into which each optional DOI is appended.
                            energyProtectionValue = "/SCL/LN[@inst='1'and @lnClass='GGIO']";
                            XmlNodeList OptionalAiLn = XmlHelper.GetDocumentNodes(ref TempXmlDoc, energyProtectionValue);

                            // The new XmlDocument is replaced at once by CreatXmlDocument. The
                            // GGIO LN is then appended under its /SCL root, so later "/SCL/LN"
                            // lookups in optionalAiXmlDoc refer to that LN.
                            XmlDocument optionalAiXmlDoc = new XmlDocument();
                            optionalAiXmlDoc = CreatXmlDocument();
                            XmlHelper.AppendNode(ref optionalAiXmlDoc, ref OptionalAiLn, "/SCL", 0);
                            foreach (XmlNode Node in measurementData)
                            {
                                // Selects rows whose DOIName contains "AnIn" anywhere and whose
                                // InstanceNumber equals "1". Every such row adds one edited copy
                                // of the AnInXXX template DOI.
                                if (Node.Attributes["DOIName"].Value.Contains("AnIn") && Node.Attributes["InstanceNumber"].Value == measurementInstance)
                                {
                                    energyProtectionValue = "/SCL/DOIs/DOI[@name='AnInXXX']";
                                    // TempXmlDoc is reassigned for each row, so the AnInXXX DOI
                                    // edited for this row is read from the file rather than from a
                                    // copy changed for an earlier row.
                                    TempXmlDoc = LoadDocument(FolderPathString + "ApplicationFolders\\61850 XML File Pool\\" + "Measurement.xml");
                                    XmlNodeList XpathNodes = XmlHelper.GetDocumentNodes(ref TempXmlDoc, energyProtectionValue);
                                    // The loop runs once per AnInXXX node found in the template,
                                    // but every pass edits and appends XpathNodes[0]. The Net1
                                    // list entry after the loop also reads XpathNodes[0], which
                                    // throws if the template has no AnInXXX DOI.
                                    for (int i = 0; i < XpathNodes.Count; i++)
                                    {

                                        doiName = Node.Attributes["DOIName"].Value.ToString();
                                        signalDesignation = Node.Attributes["SignalDesignation"].Value.ToString();
                                        spaRegister = Node.Attributes["SPARegister"].Value.ToString();
                                        // The leading slash makes this lookup start at the root of
                                        // TempXmlDoc rather than at XpathNodes[0]. It returns the
                                        // first Val under a DAI named d in any DOI of /SCL/DOIs,
                                        // and a null result simply skips the text update.
                                        energyProtectionValue = "/SCL/DOIs/DOI/DAI[@name='d']/Val";
                                        lnXpath = XpathNodes[0].SelectSingleNode(energyProtectionValue);
                                        if (lnXpath != null)
                                        {
                                            lnXpath.InnerText = signalDesignation;
                                        }


                                        // Scans the DOI's attributes and acts only on the one
                                        // named name, renaming the template AnInXXX to the row's
                                        // DOIName, for example AnIn1009.
                                        for (int iChild = 0; iChild < XpathNodes[0].Attributes.Count; iChild++)
                                        {
                                            switch (XpathNodes[0].Attributes[iChild].LocalName)
                                            {
                                                case "name":
                                                    {
                                                        XpathNodes[0].Attributes["name"].InnerText = doiName;
                                                    } break;
                                            }
                                        }
                                        //for fixing netcom name
                                        if (XpathNodes[0].ChildNodes[0].Attributes["sAddr"] != null)
                                        {
                                            // The sAddr is filled only when the first child of the
                                            // DOI has one. All edits are made on a local string
                                            // and written back once, after the Unit and Multiplier
                                            // choice.
                                            sAddrValue = XpathNodes[0].ChildNodes[0].Attributes["sAddr"].Value;
                                            // XXX becomes the register without its first two
                                            // characters, so "1I1009" gives 1009. A register
                                            // shorter than two characters makes Substring throw.
                                            sAddrValue = sAddrValue.Replace("XXX", spaRegister.Substring(2));
                                            // Unit and Multiplier are replaced only when both
                                            // tokens are present. The tests run in a fixed order:
                                            // exact registers first, then the two coil lists, then
                                            // the default.
                                            if (sAddrValue.Contains("Unit") && sAddrValue.Contains("Multiplier"))
                                            {
                                                // The exact registers 1I87, 1I175 and 1I176 get Unit
                                                // "72" with Multiplier "6", and 1I88, 1I177 and
                                                // 1I178 get "73" with "6". These checks come before
                                                // the list lookups.
                                                if (spaRegister == "1I87" || spaRegister == "1I175" || spaRegister == "1I176")
                                                {
                                                    sAddrValue = sAddrValue.Replace("Unit", "72");
                                                    sAddrValue = sAddrValue.Replace("Multiplier", "6");
                                                }
                                                else if (spaRegister == "1I88" || spaRegister == "1I177" || spaRegister == "1I178")
                                                {
                                                    sAddrValue = sAddrValue.Replace("Unit", "73");
                                                    sAddrValue = sAddrValue.Replace("Multiplier", "6");
                                                }
                                                else if (optionalAiCoilList.Contains(spaRegister))
                                                {
                                                    // A register in optionalAiCoilList, such as 1I1106,
                                                    // gets Unit "5" and Multiplier "0".
                                                    sAddrValue = sAddrValue.Replace("Unit", "5");
                                                    sAddrValue = sAddrValue.Replace("Multiplier", "0");
                                                }
                                                else if (optionalAnInCoilList.Contains(spaRegister))
                                                {
                                                    // A register in optionalAnInCoilList, such as
                                                    // 1I1124, gets Unit "29" and Multiplier "0".
                                                    sAddrValue = sAddrValue.Replace("Unit", "29");
                                                    sAddrValue = sAddrValue.Replace("Multiplier", "0");
                                                }
                                                else
                                                {
                                                    // Any other register falls back to Unit "1" and
                                                    // Multiplier "0".
                                                    sAddrValue = sAddrValue.Replace("Unit", "1");
                                                    sAddrValue = sAddrValue.Replace("Multiplier", "0");
                                                }
                                            }


                                            // The computed sAddr is written back onto the template
                                            // child before the DOI is appended to the GGIO LN.
                                            XpathNodes[0].ChildNodes[0].Attributes["sAddr"].InnerText = sAddrValue;
                                        }

                                        // Appends the edited DOI under the GGIO LN of
                                        // optionalAiXmlDoc.
                                        XmlHelper.AppendNode(ref optionalAiXmlDoc, ref XpathNodes, "/SCL/LN");
                                    }
                                    // Records the renamed DOI name, for example AnIn1010. The
                                    // SPCSO checks below look up these names.
                                    Net1OptionalAiCoilList.Add(XpathNodes[0].Attributes["name"].Value);
                                }
                            }

                            XmlNodeList OptionalAiSpcsoNodes = null;
                            // Any of AnIn1009, AnIn1010 or AnIn1011 for instance 1 adds the
                            // SPCSO102 template DOI and sets SCL1ConfigFlag, so instance 2 will
                            // not add it again.
                            if (Net1OptionalAiCoilList.Contains("AnIn1009") || Net1OptionalAiCoilList.Contains("AnIn1010") || Net1OptionalAiCoilList.Contains("AnIn1011"))
                            {
                                energyProtectionValue = "/SCL/DOIs/DOI[@name='SPCSO102']";
                                TempXmlDoc = LoadDocument(FolderPathString + "ApplicationFolders\\61850 XML File Pool\\" + "Measurement.xml");
                                OptionalAiSpcsoNodes = XmlHelper.GetDocumentNodes(ref TempXmlDoc, energyProtectionValue);
                                XmlHelper.AppendNode(ref optionalAiXmlDoc, ref OptionalAiSpcsoNodes, "/SCL/LN");
                                SCL1ConfigFlag = true;
                            }
                            // Any of the six AnIn87, AnIn88 or AnIn175 to AnIn178 names adds
                            // SPCSO103 and sets SCL2ConfigFlag.
                            if (Net1OptionalAiCoilList.Contains("AnIn87") || Net1OptionalAiCoilList.Contains("AnIn88") || Net1OptionalAiCoilList.Contains("AnIn175") || Net1OptionalAiCoilList.Contains("AnIn176") || Net1OptionalAiCoilList.Contains("AnIn177") || Net1OptionalAiCoilList.Contains("AnIn178"))
                            {
                                energyProtectionValue = "/SCL/DOIs/DOI[@name='SPCSO103']";
                                TempXmlDoc = LoadDocument(FolderPathString + "ApplicationFolders\\61850 XML File Pool\\" + "Measurement.xml");
                                OptionalAiSpcsoNodes = XmlHelper.GetDocumentNodes(ref TempXmlDoc, energyProtectionValue);
                                XmlHelper.AppendNode(ref optionalAiXmlDoc, ref OptionalAiSpcsoNodes, "/SCL/LN");
                                SCL2ConfigFlag = true;
                            }
                            // Any of AnIn1020 to AnIn1025 adds SPCSO121. No flag is set, because
                            // instance 2 uses its own SPCSO122 instead.
                            if (Net1OptionalAiCoilList.Contains("AnIn1020") || Net1OptionalAiCoilList.Contains("AnIn1021") || Net1OptionalAiCoilList.Contains("AnIn1022") || Net1OptionalAiCoilList.Contains("AnIn1023") || Net1OptionalAiCoilList.Contains("AnIn1024") || Net1OptionalAiCoilList.Contains("AnIn1025"))
                            {
                                energyProtectionValue = "/SCL/DOIs/DOI[@name='SPCSO121']";
                                TempXmlDoc = LoadDocument(FolderPathString + "ApplicationFolders\\61850 XML File Pool\\" + "Measurement.xml");
                                OptionalAiSpcsoNodes = XmlHelper.GetDocumentNodes(ref TempXmlDoc, energyProtectionValue);
                                XmlHelper.AppendNode(ref optionalAiXmlDoc, ref OptionalAiSpcsoNodes, "/SCL/LN");
                            }
                            // The GGIO node is copied to the output only if more than four
                            // children remain. These include the template's own children plus
                            // every appended AnIn and SPCSO DOI, so a node with only template
                            // content and no optional inputs can stay out.
                            XmlNodeList lnNodeList = XmlHelper.GetDocumentNodes(ref optionalAiXmlDoc, "/SCL/LN");
                            if (lnNodeList[0].ChildNodes.Count > 4)
                            {
                                lnNodeList[0].Attributes["prefix"].InnerText = "UI";
                                lnNodeList[0].Attributes["inst"].InnerText = measurementInstance;
                                // lnType gets the same _device_instance suffix as the MMXU node,
                                // for example "_Q1_1". The trailing empty string adds nothing.
                                lnNodeList[0].Attributes["lnType"].InnerText = lnNodeList[0].Attributes["lnType"].InnerText + "_" + deviceReference + "_" + measurementInstance + "";
                                XmlHelper.AppendNode(ref SCLXMLDOC, ref lnNodeList, "/SCL/IED/AccessPoint/Server/LDevice[@inst='LD1']");
                            }
                        }
                        #endregion
                        #region Config - 2
                        // Instance 2 optional-input section. It builds a separate GGIO copy, with
                        // inst set to "2" on append, from rows whose InstanceNumber is "2".
                        if (measurement123Net1.Equals("2") || measurement2Net1.Equals("2") || measurement3Net1.Equals("2") || measurement456Net2.Equals("2") || measurement5Net2.Equals("2") || measurement6Net2.Equals("2") || measurement7Net2.Equals("2") || measurement8Net2.Equals("2"))
                        {
                            TempXmlDoc = LoadDocument(FolderPathString + "/ApplicationFolders/61850 XML File Pool/" + "Measurement.xml");
                            measurementInstance = measurementInstance2;

                            XmlNode lnXpath = null;
                            energyProtectionValue = "/SCL/LN[@inst='1'and @lnClass='GGIO']";
                            XmlNodeList OptionalAiLn = XmlHelper.GetDocumentNodes(ref TempXmlDoc, energyProtectionValue);

                            XmlDocument optionalAiXmlDoc = new XmlDocument();
                            optionalAiXmlDoc = CreatXmlDocument();
                            XmlHelper.AppendNode(ref optionalAiXmlDoc, ref OptionalAiLn, "/SCL", 0);
                            foreach (XmlNode Node in measurementData)
                            {
                                // Same filter as instance 1, with measurementInstance now "2".
                                // Matching DOI names go into Net2OptionalAiCoilList.
                                if (Node.Attributes["DOIName"].Value.Contains("AnIn") && Node.Attributes["InstanceNumber"].Value == measurementInstance)
                                {
                                    energyProtectionValue = "/SCL/DOIs/DOI[@name='AnInXXX']";
                                    TempXmlDoc = LoadDocument(FolderPathString + "ApplicationFolders\\61850 XML File Pool\\" + "Measurement.xml");
                                    XmlNodeList XpathNodes = XmlHelper.GetDocumentNodes(ref TempXmlDoc, energyProtectionValue);
                                    for (int i = 0; i < XpathNodes.Count; i++)
                                    {

                                        // The row's DOIName, SignalDesignation and SPARegister
                                        // attributes must all exist, or the Value access throws.
                                        doiName = Node.Attributes["DOIName"].Value.ToString();
                                        signalDesignation = Node.Attributes["SignalDesignation"].Value.ToString();
                                        spaRegister = Node.Attributes["SPARegister"].Value.ToString();
                                        energyProtectionValue = "/SCL/DOIs/DOI/DAI[@name='d']/Val";
                                        lnXpath = XpathNodes[0].SelectSingleNode(energyProtectionValue);
                                        if (lnXpath != null)
                                        {
                                            lnXpath.InnerText = signalDesignation;
                                        }
                                        for (int iChild = 0; iChild < XpathNodes[0].Attributes.Count; iChild++)
                                        {
                                            switch (XpathNodes[0].Attributes[iChild].LocalName)
                                            {
                                                case "name":
                                                    {
                                                        XpathNodes[0].Attributes["name"].InnerText = doiName;
                                                    } break;
                                            }
                                        }
                                        //For fixing netcom name
                                        if (XpathNodes[0].ChildNodes[0].Attributes["sAddr"] != null)
                                        {
                                            sAddrValue = XpathNodes[0].ChildNodes[0].Attributes["sAddr"].Value;
                                            // Same XXX substitution and Unit/Multiplier choice as
                                            // in the instance 1 section. For example, "1I177"
                                            // gives address 177 with Unit "73" and Multiplier "6".
                                            sAddrValue = sAddrValue.Replace("XXX", spaRegister.Substring(2));
                                            if (sAddrValue.Contains("Unit") && sAddrValue.Contains("Multiplier"))
                                            {
                                                if (spaRegister == "1I87" || spaRegister == "1I175" || spaRegister == "1I176")
                                                {
                                                    sAddrValue = sAddrValue.Replace("Unit", "72");
                                                    sAddrValue = sAddrValue.Replace("Multiplier", "6");
                                                }
                                                else if (spaRegister == "1I88" || spaRegister == "1I177" || spaRegister == "1I178")
                                                {
                                                    sAddrValue = sAddrValue.Replace("Unit", "73");
                                                    sAddrValue = sAddrValue.Replace("Multiplier", "6");

                                                }
                                                else if (optionalAiCoilList.Contains(spaRegister))
                                                {
                                                    sAddrValue = sAddrValue.Replace("Unit", "5");
                                                    sAddrValue = sAddrValue.Replace("Multiplier", "0");
                                                }
                                                else if (optionalAnInCoilList.Contains(spaRegister))
                                                {
                                                    sAddrValue = sAddrValue.Replace("Unit", "29");
                                                    sAddrValue = sAddrValue.Replace("Multiplier", "0");
                                                }
                                                else 
                                                {
                                                    sAddrValue = sAddrValue.Replace("Unit", "1");
                                                    sAddrValue = sAddrValue.Replace("Multiplier", "0");
                                                }

                                            }
                                            XpathNodes[0].ChildNodes[0].Attributes["sAddr"].InnerText = sAddrValue;
                                        }

                                        XmlHelper.AppendNode(ref optionalAiXmlDoc, ref XpathNodes, "/SCL/LN");
                                    }
                                    // Collects the instance 2 DOI names for the SPCSO checks that
                                    // follow.
                                    Net2OptionalAiCoilList.Add(XpathNodes[0].Attributes["name"].Value);
                                }
                            }
                            XmlNodeList OptionalAiSpcsoNodes = null;
                            // SPCSO102 is added for AnIn1109, AnIn1110 or AnIn1111 only if the
                            // instance 1 section did not already add it. The flag is never reset
                            // within a call, so it also covers later Measurement nodes.
                            if (!SCL1ConfigFlag)
                            {
                                if (Net2OptionalAiCoilList.Contains("AnIn1109") || Net2OptionalAiCoilList.Contains("AnIn1110") || Net2OptionalAiCoilList.Contains("AnIn1111"))
                                {
                                    energyProtectionValue = "/SCL/DOIs/DOI[@name='SPCSO102']";
                                    TempXmlDoc = LoadDocument(FolderPathString + "ApplicationFolders\\61850 XML File Pool\\" + "Measurement.xml");
                                    OptionalAiSpcsoNodes = XmlHelper.GetDocumentNodes(ref TempXmlDoc, energyProtectionValue);
                                    XmlHelper.AppendNode(ref optionalAiXmlDoc, ref OptionalAiSpcsoNodes, "/SCL/LN");
                                }

                            }
                            // SPCSO103 is likewise skipped when instance 1 already added it for
                            // any of the AnIn87/88/175-178 names.
                            if (!SCL2ConfigFlag)
                            {
                                if (Net2OptionalAiCoilList.Contains("AnIn87") || Net2OptionalAiCoilList.Contains("AnIn88") || Net2OptionalAiCoilList.Contains("AnIn175") || Net2OptionalAiCoilList.Contains("AnIn176") || Net2OptionalAiCoilList.Contains("AnIn177") || Net2OptionalAiCoilList.Contains("AnIn178"))
                                {
                                    energyProtectionValue = "/SCL/DOIs/DOI[@name='SPCSO103']";
                                    TempXmlDoc = LoadDocument(FolderPathString + "ApplicationFolders\\61850 XML File Pool\\" + "Measurement.xml");
                                    OptionalAiSpcsoNodes = XmlHelper.GetDocumentNodes(ref TempXmlDoc, energyProtectionValue);
                                    XmlHelper.AppendNode(ref optionalAiXmlDoc, ref OptionalAiSpcsoNodes, "/SCL/LN");
                                }
                            }
                            // Any of AnIn1120 to AnIn1125 for instance 2 adds SPCSO122,
                            // independently of the flags.
                            if (Net2OptionalAiCoilList.Contains("AnIn1120") || Net2OptionalAiCoilList.Contains("AnIn1121") || Net2OptionalAiCoilList.Contains("AnIn1122") || Net2OptionalAiCoilList.Contains("AnIn1123") || Net2OptionalAiCoilList.Contains("AnIn1124") || Net2OptionalAiCoilList.Contains("AnIn1125"))
                            {
                                energyProtectionValue = "/SCL/DOIs/DOI[@name='SPCSO122']";
                                TempXmlDoc = LoadDocument(FolderPathString + "ApplicationFolders\\61850 XML File Pool\\" + "Measurement.xml");
                                OptionalAiSpcsoNodes = XmlHelper.GetDocumentNodes(ref TempXmlDoc, energyProtectionValue);
                                XmlHelper.AppendNode(ref optionalAiXmlDoc, ref OptionalAiSpcsoNodes, "/SCL/LN");
                            }
                            XmlNodeList lnNodeList = XmlHelper.GetDocumentNodes(ref optionalAiXmlDoc, "/SCL/LN");
                            // Same threshold of more than four children as for instance 1. The
                            // node is appended with prefix UI, inst "2" and lnType suffixed
                            // "_device_2".
                            if (lnNodeList[0].ChildNodes.Count > 4)
                            {
                                lnNodeList[0].Attributes["prefix"].InnerText = "UI";
                                lnNodeList[0].Attributes["inst"].InnerText = measurementInstance;
                                lnNodeList[0].Attributes["lnType"].InnerText = lnNodeList[0].Attributes["lnType"].InnerText + "_" + deviceReference + "_" + measurementInstance + "";
                                XmlHelper.AppendNode(ref SCLXMLDOC, ref lnNodeList, "/SCL/IED/AccessPoint/Server/LDevice[@inst='LD1']");
                            }
                        }
                        #endregion
                    }
                }
            }
            catch (System.IO.FileNotFoundException ex)
            {
                // A missing template or resource file is passed on as the same
                // FileNotFoundException object, so callers can tell it apart from the wrapped
                // errors below.
                throw ex;
            }
            catch (Exception err)
            {
                // Every other failure, including null attributes, bad indexes and invalid XPath,
                // becomes a new Exception. Its message is the device reference, then the resource
                // text, a line break, "Or", another line break and the original message. For
                // device Q1 it starts with "Q1" followed directly by the resource text.
                string ErrorMsg = GetStringFromResourceFile("CIDGenerate_CIDGenerate_MS_ES_15");
                throw new Exception("" + deviceReference + ErrorMsg + System.Environment.NewLine + "Or" + System.Environment.NewLine + err.Message);
            }
        }
        #endregion
    }
}
