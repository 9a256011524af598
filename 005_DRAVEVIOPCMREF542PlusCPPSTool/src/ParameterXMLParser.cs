/*
 * Reads a per-function-block XML file and returns the link attribute of the menu named 'Group
 * selection'. The namespace prefixes are registered once in the constructor. SetXMLPath must be
 * called before GetSettingGroupParameter, which reloads the shared document on each call.
 */
using System.Xml;
using System.Xml.XPath;
using System.IO;
using System.Windows.Forms;

namespace DRAVEVIO.PCM.REF542Plus.CP.PSTool
{
    public class ParameterXMLParser
    {
        private XmlDocument _m_XMLDoc;
        private string _m_XMLFilePath;
        private XmlNamespaceManager _m_namespaceManager;
        private XPathNavigator _m_XMLNavigator;

        public ParameterXMLParser()
        {
            _m_XMLDoc = new XmlDocument();
            // A null resolver stops Load from fetching external resources such as DTDs or
            // entities.
            _m_XMLDoc.XmlResolver = null;
            _m_XMLNavigator = _m_XMLDoc.CreateNavigator();
            _m_namespaceManager = new XmlNamespaceManager(_m_XMLDoc.NameTable);
            _m_namespaceManager.AddNamespace("df", "http://www.iec.ch/61850/2003/SCL");
            _m_namespaceManager.AddNamespace("xsi", "http://www.w3.org/2001/XMLSchema-instance");
            // The XPath query uses the commonSA prefix, so it must be registered here; otherwise
            // the query throws XPathException for an undefined prefix.
            _m_namespaceManager.AddNamespace("commonSA", "commonSA.dravevio.com");
        }

        public void SetXMLPath(string xmlPath)
        {
            _m_XMLFilePath = xmlPath;
        }

        /// <summary>
        /// gets the setting group parameters from the xml file
        /// </summary>
        public string GetSettingGroupParameter(string fbName)
        {
            try
            {
                // For example, path C:\cfg and fbName X loads C:\cfg\X.xml. Only a missing file
                // yields an empty string; other load errors propagate.
                _m_XMLDoc.Load(_m_XMLFilePath + "\\" + fbName + ".xml");
            }
            catch (FileNotFoundException)
            {
                //file does not exist
                return "";
            }

            string reason_expr = "//commonSA:Menu[@name='Group selection']/@link";

            XmlNode ndReason = null;
            string sReason = "";
            try
            {
                // Only the first matching attribute is used. No match leaves the result empty, and
                // an XPath error shows a message box and also returns empty.
                ndReason = _m_XMLDoc.SelectSingleNode(reason_expr, _m_namespaceManager);
                if (ndReason != null)
                {
                    sReason = ndReason.Value;
                }
            }
            catch (XPathException xe)
            {
                System.Windows.Forms.MessageBox.Show(xe.Message);
            }

            return sReason;
        }
    }
}
