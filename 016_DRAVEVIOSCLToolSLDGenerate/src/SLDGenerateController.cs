/*
 * Writes single-line-diagram data from a user document into an SCL document, or strips that data
 * when the user document has none, and puts the first Bay back if anything fails. The SCL document
 * is changed in place through the ref parameter, and the localized error text comes from an
 * embedded resource set.
 */
using System;
using System.Text;
using System.Xml;
using System.Resources;
using System.Reflection;

namespace DRAVEVIO.SCLTool.SLDGenerate
{
    public class SLDGenerateController
    {
        public void GenerateSLDInfo(ref XmlDocument SCLXMLDoc, ref XmlDocument UserXmlDoc)
        {
            // A copy of the first Bay is taken before any change so the catch block can swap it
            // back in.
            XmlNode tempNode = SCLXMLDoc.DocumentElement.SelectSingleNode("/SCL/Substation/VoltageLevel/Bay").Clone();

            try
            {
                XmlNodeList xnList = UserXmlDoc.DocumentElement.SelectNodes("/Substation/SLD/GraphicEntity");
                // Any GraphicEntity entry means diagram data exists, and SLDGenerate does the
                // writing.
                if (xnList.Count > 0)
                {
                    SLDGenerate SLDGenObj = new SLDGenerate();
                    SLDGenObj.GenerateSLDInfo(UserXmlDoc, ref SCLXMLDoc);
                }
                else
                {
                    XmlNode NodePrivateSLD = SCLXMLDoc.DocumentElement.SelectSingleNode("/SCL/Private[@type = 'DRAVEVIO SLD']");
                    // Removed only when the private section is present.
                    if (NodePrivateSLD != null)
                        NodePrivateSLD.ParentNode.RemoveChild(NodePrivateSLD);
                    string XMLSCL = SCLXMLDoc.InnerXml;
                    // Removing the two namespace declarations as text and reparsing with LoadXml
                    // replaces the whole content of the same XmlDocument object.
                    XMLSCL = XMLSCL.Replace("xmlns:sxy=\"http://www.iec.ch/61850/2003/SCLcoordinates\"", "");
                    XMLSCL = XMLSCL.Replace("xmlns:esld=\"http://www.dravevio.com/61850/2006/SCL_SLD\"", "");
                    SCLXMLDoc.LoadXml(XMLSCL);
                    XMLSCL = null;
                }
                
            }
            catch (Exception)
            {
                XmlNode oldSLDGenFailureNode = SCLXMLDoc.DocumentElement.SelectSingleNode("/SCL/Substation/VoltageLevel/Bay");
                // Only the first Bay is restored; other parts of the document keep whatever
                // changes were made before the failure.
                oldSLDGenFailureNode.ParentNode.ReplaceChild(tempNode, oldSLDGenFailureNode);
                string ExceptionString = GetStringFromResourceFile("SLDGenerate_SCLController_MS_EM_1");
                DRAVEVIO.SCLTool.Utilities.SCLToolException SLDException = new DRAVEVIO.SCLTool.Utilities.SCLToolException();
                SLDException.SCLToolErrorMessage(ExceptionString);
            }
        }

        private string GetStringFromResourceFile(string id)
        {
            Assembly execAssembly = typeof(SLDGenerateController).Assembly;
            // The resource base name ends with a hyphen and the Name of LHClass.cul, so each value
            // of that name selects its own resource set.
            ResourceManager resourceData = new ResourceManager("DRAVEVIO.SCLTool.SLDGenerate.SLDGenerateResources-" + DRAVEVIO.SCLTool.Utilities.LHClass.cul.Name, execAssembly);
            string value = resourceData.GetString(id);
            resourceData.ReleaseAllResources();
            return value;
        }
    }
}
