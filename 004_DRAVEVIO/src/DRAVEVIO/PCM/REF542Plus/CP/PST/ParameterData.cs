/*
 * Parameter model of the parameter setting tool (PST): the type data of one parameter of a
 * function, as its description file declares it. The REF542Plus object type builds one
 * ParameterData per commonSA:Parameter element from the element's inner XML, whose children are
 * Name (the identifier, such as 001S002), Text (resource key of the parameter's text), Type
 * (Enum, Integer, Float or String), Unit, Min, Max, Default and one Choice per value of an Enum
 * parameter (attribute value, content the resource key of the choice's text). Texts come from the
 * function's .resources; a key that they lack, or a missing resource set, stands for itself.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Resources;
using System.Xml;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Data.ParameterDataServer;

namespace DRAVEVIO.PCM.REF542Plus.CP.PST
{
    /// <summary>
    /// Type data of one parameter: identifier, text, value type, unit, limits, default value and
    /// value choices.
    /// </summary>
    public class ParameterData : IParameterTypeData
    {
        #region Members

        /// <summary>
        /// Namespace of the description files' elements.
        /// </summary>
        internal const string CommonSANamespace = "commonSA.dravevio.com";

        private string _cases;
        private string _name = string.Empty;
        private string _text = string.Empty;
        private string _type = string.Empty;
        private string _unit = string.Empty;
        private object _minValue;
        private object _maxValue;
        private object _defaultValue;
        private ListElement[] _valueChoice;

        #endregion

        #region Constructors

        /// <summary>
        /// Reads the parameter from the inner XML of its commonSA:Parameter element.
        /// </summary>
        /// <param name="cases">The element's cases attribute.</param>
        /// <param name="parameterInnerXml">The element's inner XML.</param>
        /// <param name="rm">The function's texts; may be null.</param>
        public ParameterData(string cases, string parameterInnerXml, ResourceManager rm)
        {
            string minValue = null;
            string maxValue = null;
            string defaultValue = null;
            ArrayList choices = new ArrayList();

            _cases = cases;
            XmlDocument xDoc = new XmlDocument();
            xDoc.XmlResolver = null;
            xDoc.LoadXml("<commonSA:Parameter xmlns:commonSA=\"" + CommonSANamespace + "\">" + parameterInnerXml + "</commonSA:Parameter>");
            foreach (XmlNode node in xDoc.DocumentElement.ChildNodes)
            {
                switch (node.LocalName)
                {
                    case "Name":
                        _name = node.InnerText;
                        break;
                    case "Text":
                        _text = GetText(rm, node.InnerText);
                        break;
                    case "Type":
                        _type = node.InnerText;
                        break;
                    case "Unit":
                        _unit = node.InnerText;
                        break;
                    case "Min":
                        minValue = node.InnerText;
                        break;
                    case "Max":
                        maxValue = node.InnerText;
                        break;
                    case "Default":
                        defaultValue = node.InnerText;
                        break;
                    case "Choice":
                        choices.Add(new ListElement(GetText(rm, node.InnerText), int.Parse(node.Attributes["value"].Value, CultureInfo.InvariantCulture)));
                        break;
                }
            }
            _minValue = ToValue(minValue);
            _maxValue = ToValue(maxValue);
            _defaultValue = ToValue(defaultValue);
            _valueChoice = (ListElement[])choices.ToArray(typeof(ListElement));
        }

        /// <summary>
        /// Reads the parameter of a node's function from the inner XML of its commonSA:Parameter
        /// element.
        /// </summary>
        public ParameterData(string cases, string parameterInnerXml, ResourceManager rm, IPCMNavigatorStructureObject nso)
            : this(cases, parameterInnerXml, rm)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// The cases attribute of the parameter's element.
        /// </summary>
        public string Cases
        {
            get { return _cases; }
        }

        /// <summary>
        /// Identifier of the parameter in the relay, such as 001S002.
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Text of the parameter in the language of the resources.
        /// </summary>
        public string Text
        {
            get { return _text; }
        }

        /// <summary>
        /// Value type: Enum, Integer, Float or String.
        /// </summary>
        public string Type
        {
            get { return _type; }
        }

        public string Unit
        {
            get { return _unit; }
        }

        /// <summary>
        /// Lowest value, or null when the description gives none.
        /// </summary>
        public object MinValue
        {
            get { return _minValue; }
        }

        /// <summary>
        /// Highest value, or null when the description gives none.
        /// </summary>
        public object MaxValue
        {
            get { return _maxValue; }
        }

        /// <summary>
        /// Value of the parameter until it is set, or null when the description gives none.
        /// </summary>
        public object DefaultValue
        {
            get { return _defaultValue; }
        }

        /// <summary>
        /// Values of an Enum parameter with their texts; empty for the other types.
        /// </summary>
        public ListElement[] ValueChoice
        {
            get { return _valueChoice; }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// The value written in the description, as the parameter's type holds it: an int for Enum
        /// and Integer, a double for Float, else the text itself.
        /// </summary>
        private object ToValue(string value)
        {
            if (value == null)
            {
                return null;
            }
            switch (_type)
            {
                case "Enum":
                case "Integer":
                    return int.Parse(value, CultureInfo.InvariantCulture);
                case "Float":
                    return double.Parse(value, CultureInfo.InvariantCulture);
                default:
                    return value;
            }
        }

        /// <summary>
        /// The text of a resource key; the key itself when there are no resources or no such key.
        /// </summary>
        internal static string GetText(ResourceManager rm, string key)
        {
            string text = (rm == null) ? null : rm.GetString(key);
            return (text == null) ? key : text;
        }

        #endregion
    }
}
