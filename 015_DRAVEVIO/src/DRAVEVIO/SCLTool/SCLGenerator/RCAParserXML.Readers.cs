using System;
using System.Reflection;
using System.Resources;
using System.Xml;
using System.Xml.XPath;
using DRAVEVIO.SCLTool.Utilities;

namespace DRAVEVIO.SCLTool.SCLGenerator
{
    public partial class RCAParserXML
    {
        #region Attribute readers

        /// <summary>
        /// Reads an attribute of the node that the XPath selects in the loaded RCA file.
        /// </summary>
        /// <param name="doc">Loaded RCA file</param>
        /// <param name="file">Name of the file, for the message</param>
        /// <param name="xpath">XPath of the node</param>
        /// <param name="attribute">Name of the attribute</param>
        /// <param name="emptyIfMissing">true to return an empty string, false to return null, when the node or the attribute is missing</param>
        /// <param name="isMandatory">true to add the missing node to the import's messages</param>
        /// <returns>Value of the attribute</returns>
        private string GetAttrribute(XmlDocument doc, string file, string xpath, string attribute, bool emptyIfMissing, bool isMandatory)
        {
            XmlNode node = doc.SelectSingleNode(xpath);
            if (node != null && node.Attributes[attribute] != null)
            {
                return node.Attributes[attribute].Value;
            }
            if (isMandatory)
            {
                NodeNotFoundErrorMsg(node == null ? xpath : xpath + "/@" + attribute, file);
            }
            return emptyIfMissing ? string.Empty : null;
        }

        /// <summary>
        /// Reads an attribute of the node that the navigator stands on.
        /// </summary>
        /// <param name="current">Navigator on the node</param>
        /// <param name="file">Name of the file, for the message</param>
        /// <param name="xpath">XPath that selected the node, for the message</param>
        /// <param name="attribute">Name of the attribute</param>
        /// <param name="emptyIfMissing">true to return an empty string, false to return null, when the attribute is missing</param>
        /// <returns>Value of the attribute</returns>
        private string GetAttrribute(XPathNavigator current, string file, string xpath, string attribute, bool emptyIfMissing)
        {
            string value = current.GetAttribute(attribute, string.Empty);
            return (value.Length == 0 && !emptyIfMissing) ? null : value;
        }

        /// <summary>
        /// Adds a node that the RCA file or the file pool lacks to the import's messages.
        /// </summary>
        /// <param name="xpath">XPath of the missing node</param>
        /// <param name="file">Name of the file</param>
        private void NodeNotFoundErrorMsg(string xpath, string file)
        {
            _errorMsg += string.Format(GetStringFromResourceFile("SCLGenerator_SCLMainForm_MS_ES_261"), xpath.Replace("@", ""), file) + "\n\n";
        }

        /// <summary>
        /// Gets the messages (missing sections and nodes) that the last parse collected.
        /// </summary>
        internal string ErrorMessage
        {
            get { return _errorMsg; }
        }

        /// <summary>
        /// Gets a string of the SCL tool's string table in the current culture (the SCL tool's window and ECM
        /// export read it too).
        /// </summary>
        /// <param name="id">Key of the string</param>
        /// <returns>The string</returns>
        internal static string GetStringFromResourceFile(string id)
        {
            ResourceManager resourceData = new ResourceManager("DRAVEVIO.SCLTool.SCLGenerator.SCLGeneratorResources-" + LHClass.cul.Name, Assembly.GetExecutingAssembly());
            string value = resourceData.GetString(id);
            resourceData.ReleaseAllResources();
            return value;
        }

        #endregion

        #region Value converters

        /// <summary>
        /// Converts the RCA's sensor type to "I" (current sensor) or "U" (voltage sensor).
        /// </summary>
        /// <param name="value">Value of "Type (Sensor n)": 1 current, 2 voltage, 0 not used</param>
        /// <returns>"I", "U" or an empty string</returns>
        private string GetTypeConvertedValue(string value)
        {
            switch (value)
            {
                case "1":
                    return "I";
                case "2":
                    return "U";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Converts the RCA's connection type of a current sensor to its phase.
        /// </summary>
        /// <param name="value">1-3 phases L1-L3, 7 earth</param>
        /// <returns>"L1", "L2", "L3", "L0" or an empty string</returns>
        private string GetCurrentPhaseConvertedValue(string value)
        {
            switch (value)
            {
                case "1":
                case "2":
                case "3":
                    return "L" + value;
                case "7":
                    return "L0";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Converts the RCA's connection type of a voltage sensor to the voltage it measures.
        /// </summary>
        /// <param name="value">1-3 phase to neutral, 4-6 phase to phase, 7 residual</param>
        /// <returns>"1_N" .. "3_N", "1_2", "2_3", "3_1", "0" or an empty string</returns>
        private string GetVoltagePhaseConvertedValue(string value)
        {
            switch (value)
            {
                case "1":
                case "2":
                case "3":
                    return value + "_N";
                case "4":
                    return "1_2";
                case "5":
                    return "2_3";
                case "6":
                    return "3_1";
                case "7":
                    return "0";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Converts the RCA's network of a sensor to the network name that the power selection uses.
        /// </summary>
        /// <param name="value">Value of "Network used (Sensor n)": 1 or 2</param>
        /// <returns>"NET1", "NET2" or an empty string</returns>
        private string GetNetworkConvertedValue(string value)
        {
            switch (value)
            {
                case "1":
                case "2":
                    return "NET" + value;
                default:
                    return string.Empty;
            }
        }

        #endregion
    }
}
