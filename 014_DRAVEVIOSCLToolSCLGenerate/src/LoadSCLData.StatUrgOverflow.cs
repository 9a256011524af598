/*
 * Moves FCDA entries left over from the StatUrg data set into further StatUrg data sets under LN0
 * of LD0 in SCLXMLDOC. AddToOtherStatUrgs takes the next unused name from
 * SCLToolConstants.StatUrgDataSets and records it in the comma-separated RCBQuery. It creates that
 * DataSet, fills it from the DatasetResidual set in tempStatUrg, and trims it to the MaxAttribute
 * budget using widths from htDoType. Entries that do not fit stay in the residual and are passed
 * on by a recursive call. Once no more data sets may be added, the leftover entries are reported
 * and saved to a file.
 */
using DRAVEVIO.SCLTool.Core.Helper;
using System;
using System.Collections.Generic;
using System.Xml;
using DRAVEVIO.SCLTool.SLDGenerate;
using DRAVEVIO.SCLTool.Utilities;
using System.Windows.Forms;
using System.Resources;
using DRAVEVIO.SCLTool.Core.Interfaces;

namespace DRAVEVIO.SCLTool.SCLGenerate
{
    public partial class LoadSCLData : ISCLGenerate
    {
        /// <summary>
        /// moves excess entries from StatUrg DataSet to other datasets (i.e Any DataSet entry exceeding 31 FCDA elements)
        /// </summary>
        /// <param name="RCBQuery"> contains StatUrg DataSets array</param>
        /// <param name="tempStatUrg"> StatUrg residue entries in the form of XML document</param>
        private void AddToOtherStatUrgs(ref string RCBQuery, ref XmlDocument tempStatUrg)
        {

            // Append DataSets to LN0 section as many as there would be bits utilized
            // When trying to stuff new FCDA in any of the DataSet
            String[] RCBQueryArr = RCBQuery.Split(",".ToCharArray());
            string newDataSetName = string.Empty;
            XmlNodeList dw;
            // A new data set is added only while the split RCBQuery has at most MaxDataSet parts
            // and the last StatUrg name is absent. Names are appended with a trailing comma, so
            // the split yields one trailing empty part. Contains is a substring test on the whole
            // query string.
            if (RCBQueryArr.Length < (SCLToolConstants.MaxDataSet + 1) && !RCBQuery.Contains(SCLToolConstants.StatUrgDataSets[SCLToolConstants.StatUrgDataSets.Length - 1]))
            {

                // Find out the next name of the dataset 
                // we have to insert
                if (!RCBQuery.Contains(SCLToolConstants.StatUrgDataSets[1]))
                {
                    // Takes the first of indices 1 to 5 not yet in RCBQuery. RCBQuery is passed by
                    // ref, so the caller and any recursive call see this name as used.
                    RCBQuery += SCLToolConstants.StatUrgDataSets[1] + ",";
                    newDataSetName = SCLToolConstants.StatUrgDataSets[1];
                }
                else if (!RCBQuery.Contains(SCLToolConstants.StatUrgDataSets[2]))
                {
                    RCBQuery += SCLToolConstants.StatUrgDataSets[2] + ",";
                    newDataSetName = SCLToolConstants.StatUrgDataSets[2];
                }
                else if (!RCBQuery.Contains(SCLToolConstants.StatUrgDataSets[3]))
                {
                    RCBQuery += SCLToolConstants.StatUrgDataSets[3] + ",";
                    newDataSetName = SCLToolConstants.StatUrgDataSets[3];
                }
                else if (!RCBQuery.Contains(SCLToolConstants.StatUrgDataSets[4]))
                {
                    RCBQuery += SCLToolConstants.StatUrgDataSets[4] + ",";
                    newDataSetName = SCLToolConstants.StatUrgDataSets[4];
                }
                else if (!RCBQuery.Contains(SCLToolConstants.StatUrgDataSets[5]))
                {
                    RCBQuery += SCLToolConstants.StatUrgDataSets[5] + ",";
                    newDataSetName = SCLToolConstants.StatUrgDataSets[5];
                }

                //Create new DataSet before appending datasetName if it is missing in SCL
                XmlHelper.CreatePrependNode(ref this.SCLXMLDOC, "DataSet",
                    "/SCL/IED/AccessPoint/Server/LDevice[@inst='LD0']/LN0",
                    "name",
                    newDataSetName,
                    "desc",
                    "Primary Switch and General Status");

                // The DatasetResidual set must exist in tempStatUrg, since dw[0] is used without a
                // check.
                dw = XmlHelper.GetDocumentNodes(ref tempStatUrg, "/SCL/DataSet[@name='DatasetResidual']");
                XmlNodeList residualNodes = dw[0].ChildNodes;
                //Append extra fcda after the Dataset whose name is linked.

                XmlHelper.AppendNode(ref this.SCLXMLDOC, ref residualNodes, "/SCL/IED/AccessPoint/Server/LDevice[@inst='LD0']/LN0/DataSet[@name='" + newDataSetName + "']");
                //Created DataSet could still have more than 31 FCDA so handle this situation
                //Check count of DO that this DataSet has and move extra to next DataSet

                short bitCount = 0;
                // bitCount adds the htDoType width of each residual entry in order. Once it passes
                // MaxAttribute, every following entry, including the one that crossed, adds to
                // toRemove. Example with MaxAttribute 31 and widths 10, 10, 10, 5, 3: the running
                // sums are 10, 20, 30, 35, 38, so toRemove is 2. Entries without dotype or with an
                // unknown type add no width but still count once the limit is passed.
                short toRemove = 0;
                if (dw.Count > 0)
                {
                    for (int i = 0; i < dw[0].ChildNodes.Count; i++)
                    {
                        if (dw[0].ChildNodes[i].Attributes["dotype"] != null)
                        {
                            String doName = dw[0].ChildNodes[i].Attributes["dotype"].InnerText;

                            if (htDoType[doName] != null)
                                bitCount += Int16.Parse(htDoType[doName].ToString());
                        }
                        if (bitCount > SCLToolConstants.MaxAttribute)
                            toRemove++;
                    }
                }

                String MoreQuery = "/SCL/IED/AccessPoint/Server/LDevice[@inst='LD0']/LN0/DataSet[@name='" + newDataSetName + "']";
                XmlNodeList tempNode = XmlHelper.GetDocumentNodes(ref this.SCLXMLDOC, MoreQuery);
                int NodeCount = tempNode[0].ChildNodes.Count;
                if (toRemove > 0)
                {
                    // Drops the trailing toRemove entries, the ones beyond the budget, from the
                    // new data set.
                    for (int j = NodeCount - 1; j >= (NodeCount - toRemove); j--)
                    {
                        tempNode[0].RemoveChild(tempNode[0].ChildNodes[j]);
                    }

                    int tempCount = dw[0].ChildNodes.Count;
                    if (tempCount > 0)
                    {
                        // Removes from the residual the entries that stayed in the new data set,
                        // leaving only the overflow. Working from the highest index down keeps
                        // lower indices valid. Example: 5 entries with toRemove 2 removes indices
                        // 2, 1 and 0.
                        for (int x = tempCount - toRemove - 1; x >= 0; x--)
                        {
                            dw[0].RemoveChild(dw[0].ChildNodes[x]);
                        }
                    }
                    // The recursion repeats the whole step for the overflow with the next StatUrg
                    // name. It ends when the residual is empty or the name limit is reached.
                    if (dw[0].ChildNodes.Count > 0)
                        AddToOtherStatUrgs(ref RCBQuery, ref tempStatUrg);

                    NodeCount = tempNode[0].ChildNodes.Count;
                    // The dotype attributes are stripped only after the recursive call, and only
                    // from the entries now in SCLXMLDOC.
                    for (int j = 0; j < NodeCount; j++)
                    {
                        XmlAttribute removeAttr = tempNode[0].ChildNodes[j].Attributes["dotype"];
                        tempNode[0].ChildNodes[j].Attributes.Remove(removeAttr);
                    }

                    return;
                }

                // Show popup here stating that exceeded entries are transferred to other Stat and urg DataSets
                // There would be silos of 31 entries each
                String excessFCDAStatUrgList = String.Empty;
                int cnt = 0;
                // Collects every StatUrg name from index 1 that the query now contains, for the
                // information message.
                for (int i = 1; i < SCLToolConstants.StatUrgDataSets.Length; i++)
                {
                    if (RCBQuery.Contains(SCLToolConstants.StatUrgDataSets[i]))
                    {
                        excessFCDAStatUrgList += SCLToolConstants.StatUrgDataSets[i] + ", ";
                        cnt++;
                    }
                }

                // Remove comma from tail of string
                if (cnt > 0)
                {
                    // Cuts the final ", " separator.
                    excessFCDAStatUrgList = excessFCDAStatUrgList.Substring(0, excessFCDAStatUrgList.Length - 2);

                    string caption = GetStringFromResourceFile("CIDGenerate_CIDGenerate_MS_IM_29");
                    string message = GetStringFromResourceFile("CIDGenerate_CIDGenerate_MS_EM_38") + " " + excessFCDAStatUrgList;

                    MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);

                }

                NodeCount = tempNode[0].ChildNodes.Count;
                for (int j = 0; j < NodeCount; j++)
                {
                    XmlAttribute removeAttr = tempNode[0].ChildNodes[j].Attributes["dotype"];
                    tempNode[0].ChildNodes[j].Attributes.Remove(removeAttr);
                }

                return;
            }

            // Reached when no further data set may be added: any residual FCDA entries are
            // reported and saved.
            XmlNodeList de = XmlHelper.GetDocumentNodes(ref tempStatUrg, "/SCL/DataSet[@name='DatasetResidual']/FCDA");
            if (de.Count > 0)
            {
                string message = GetStringFromResourceFile("CIDGenerate_CIDGenerate_MS_EM_39") + " " + SCLToolConstants.MaxAttribute + " "
                                    + GetStringFromResourceFile("CIDGenerate_CIDGenerate_MS_EM_48") + Environment.NewLine;
                string excessFCDAStatUrgList = String.Empty;
                for (int i = 1; i < SCLToolConstants.StatUrgDataSets.Length; i++)
                {
                    if (RCBQuery.Contains(SCLToolConstants.StatUrgDataSets[i]))
                    {
                        excessFCDAStatUrgList += SCLToolConstants.StatUrgDataSets[i] + ", ";
                    }
                }

                excessFCDAStatUrgList = excessFCDAStatUrgList.Substring(0, excessFCDAStatUrgList.Length - 2);

                // The resource text is expected to carry an XXX placeholder for the list of data
                // set names.
                message = message.Replace("XXX", excessFCDAStatUrgList);
                string filePath = FolderPathString + "ApplicationFolders\\Missing Dataset FCDA Entries";

                string folderText = GetStringFromResourceFile("CIDGenerate_CIDGenerate_MS_EM_40");
                string caption = GetStringFromResourceFile("CIDGenerate_CIDGenerate_MS_IM_29");

                MessageBox.Show(message + folderText + " " + filePath + ".", caption, MessageBoxButtons.OK, MessageBoxIcon.Information);

                filePath = FolderPathString + "/ApplicationFolders/Missing Dataset FCDA Entries/ExcessDSentriesStatUrg.xml";

                // Writes tempStatUrg, with its remaining residual entries, to
                // ExcessDSentriesStatUrg.xml in the folder named in the message.
                tempStatUrg.Save(filePath);
            }
        }
    }
}
