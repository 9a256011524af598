using System;
using System.Xml;

namespace DRAVEVIO.SCLTool.Core.Helper
{
    /// <summary>
    /// Helper methods for reading and editing XML documents by XPath.
    /// </summary>
    public class XMLHelper
    {
        static XMLHelper()
        {
        }

        /// <summary>
        /// Get XMLNodeList for a particular XML Node provided
        /// </summary>
        /// <param name="xmlDoc">XML Document</param>
        /// <param name="xPathQuery">XPATH QUERY</param>
        /// <returns>XMLNodeList</returns>
        public XmlNodeList GetDocumentNodes(ref XmlDocument xmlDoc, string xPathQuery)
        {
            XmlNodeList xmlNode = null;
            try
            {
                XmlElement xmlDocElement = xmlDoc.DocumentElement;
                xmlNode = xmlDocElement.SelectNodes(xPathQuery);
            }
            catch (Exception)
            {
                throw new XmlException();
            }
            return xmlNode;
        }

        /// <summary>
        /// Updates the node value with the specified input text
        /// </summary>
        /// <param name="xmlDoc">XML Document</param>
        /// <param name="nodeValue">Value in string</param>
        /// <param name="xpathQuery">XPATH QUERY</param>
        public void UpdateNodeValue(ref XmlDocument xmlDoc, String nodeValue, string xpathQuery)
        {
            try
            {
                XmlElement xmlDocElement = xmlDoc.DocumentElement;
                XmlNode node = xmlDocElement.SelectSingleNode(xpathQuery);
                node.InnerText = nodeValue;
            }
            catch
            {
                throw new XmlException();
            }
        }

        /// <summary>
        /// Updates the attribute value with the specified input text
        /// </summary>
        /// <param name="xmlDoc">XML Document</param>
        /// <param name="attributeName">Attribute Name</param>
        /// <param name="attributeValue">Attribute Value</param>
        /// <param name="xpathQuery">XPATH query</param>
        public XmlDocument UpdateAttribute(ref XmlDocument xmlDoc, string attributeName, string attributeValue, string xpathQuery)
        {
            try
            {
                XmlElement xmlDocElement = xmlDoc.DocumentElement;
                XmlNode node = xmlDocElement.SelectSingleNode(xpathQuery);
                node.Attributes[attributeName].InnerText = attributeValue;
            }
            catch
            {
                throw new XmlException();
            }
            return xmlDoc;
        }

        /// <summary>
        /// Replaces the Node provided with the node already available in the XmlNodeList.
        /// </summary>
        /// <param name="sclXml">SCL XML Document in which replace node action is to be performed</param>
        /// <param name="xmlDoc">XMLDocument containing desired node</param>
        /// <param name="xpathQueryGet">XPATH query where the desired node is present</param>
        /// <param name="xpathQuerySet">XPATH Query where the node needs to be replaced</param>
        public void ReplaceNode(ref XmlDocument sclXml, ref XmlDocument xmlDoc, string xpathQueryGet, string xpathQuerySet)
        {
            try
            {
                XmlElement xmlDocElement = xmlDoc.DocumentElement;
                XmlNode givenNode = xmlDocElement.SelectSingleNode(xpathQueryGet);
                XmlElement sclDocElement = sclXml.DocumentElement;
                XmlNode nodeToBeReplaced = sclDocElement.SelectSingleNode(xpathQuerySet);
                XmlNode node = sclXml.ImportNode(givenNode, true);
                node = nodeToBeReplaced.ParentNode.ReplaceChild(node, nodeToBeReplaced);
            }
            catch
            {
                throw new XmlException();
            }
        }

        /// <summary>
        /// Appends the root Node in document to the parent node specified
        /// </summary>
        /// <param name="sclXml">SCL XML Document</param>
        /// <param name="xmlList">XML Node List containing the root node to be appended to parent node</param>
        /// <param name="xpathQuerySet">XPATH Query to search root node needs to be appended under</param>
        public void AppendNode(ref XmlDocument sclXml, ref XmlNodeList xmlList, string xpathQuerySet)
        {
            try
            {
                XmlNode newNode;
                foreach (XmlNode node in xmlList)
                {
                    newNode = sclXml.ImportNode(node, true);
                    sclXml.DocumentElement.SelectSingleNode(xpathQuerySet).AppendChild(newNode);
                }
            }
            catch
            {
                throw new XmlException();
            }
        }

        /// <summary>
        /// Appends the root Node in document to the parent node at specific place
        /// </summary>
        /// <param name="sclXml">SCL XML Document</param>
        /// <param name="xmlList">XML Node List containing the root node to be appended to parent node</param>
        /// <param name="xpathQuerySet">XPATH Query to search root node needs to be appended under</param>
        /// <param name="childNodeNumber">Indicates which child node number after which the node to be placed(1 indicates last)</param>
        public void AppendNode(ref XmlDocument sclXml, ref XmlNodeList xmlList, string xpathQuerySet, int childNodeNumber)
        {
            XmlNode xmlParentNode = sclXml.DocumentElement.SelectSingleNode(xpathQuerySet);
            try
            {
                XmlNode newNode;
                XmlNode refNode = xmlParentNode.ChildNodes[childNodeNumber];
                foreach (XmlNode node in xmlList)
                {
                    newNode = sclXml.ImportNode(node, true);
                    refNode = xmlParentNode.InsertAfter(newNode, refNode);
                }
            }
            catch
            {
                throw new XmlException();
            }
        }

        /// <summary>
        /// Prepends the root node in document to the parent node specified
        /// </summary>
        /// <param name="sclXml">SCL XML Document</param>
        /// <param name="xmlList">XML Node List containing the root node to be prepended to parent node</param>
        /// <param name="xpathQuerySet">XPATH Query to search root node needs to be prepended under</param>
        public void PrependNode(ref XmlDocument sclXml, ref XmlNodeList xmlList, string xpathQuerySet)
        {
            try
            {
                XmlNode newNode;
                XmlNode refNode = null;
                foreach (XmlNode node in xmlList)
                {
                    newNode = sclXml.ImportNode(node, true);
                    XmlNode parent = sclXml.DocumentElement.SelectSingleNode(xpathQuerySet);
                    refNode = refNode == null ? parent.PrependChild(newNode) : parent.InsertAfter(newNode, refNode);
                }
            }
            catch
            {
                throw new XmlException();
            }
        }

        /// <summary>
        /// Creates a node with attributes specified and prepends the root node to the parent node specified
        /// </summary>
        /// <param name="xmlDoc">Xml Document</param>
        /// <param name="nodeName">Node Name</param>
        /// <param name="xpathQuery">XPAth Query</param>
        /// <param name="attributesList">Attributes</param>
        public void CreatePrependNode(ref XmlDocument xmlDoc, string nodeName, string xpathQuery, params object[] attributesList)
        {
            XmlNode parentNode = xmlDoc.DocumentElement.SelectSingleNode(xpathQuery);
            try
            {
                XmlNode newNode = xmlDoc.CreateNode(XmlNodeType.Element, nodeName, null);
                int count = 0;
                for (int i = 0; i < attributesList.Length / 2; i++)
                {
                    XmlNode tempNode =
                        xmlDoc.CreateNode(XmlNodeType.Attribute, (string)attributesList[count++], null);
                    tempNode.Value = (string)attributesList[count++];
                    newNode.Attributes.SetNamedItem(tempNode);
                }
                parentNode.PrependChild(newNode);
            }
            catch
            {
                throw new XmlException();
            }
        }

        /// <summary>
        /// Creates a node with attributes specified and appends the root node to the parent node specified
        /// </summary>
        /// <param name="xmlDoc">Xml Document</param>
        /// <param name="nodeName">Node Name</param>
        /// <param name="xpathQuery">XPAth Query</param>
        /// <param name="attributesList">Attributes</param>
        public void CreateNode(ref XmlDocument xmlDoc, string nodeName, string xpathQuery, params object[] attributesList)
        {
            XmlNode parentNode = xmlDoc.DocumentElement.SelectSingleNode(xpathQuery);
            try
            {
                XmlNode newNode = xmlDoc.CreateNode(XmlNodeType.Element, nodeName, null);
                int count = 0;
                for (int i = 0; i < attributesList.Length / 2; i++)
                {
                    XmlNode tempNode =
                        xmlDoc.CreateNode(XmlNodeType.Attribute, (string)attributesList[count++], null);
                    tempNode.Value = (string)attributesList[count++];
                    newNode.Attributes.SetNamedItem(tempNode);
                }
                newNode = parentNode.InsertAfter(newNode, parentNode.FirstChild);
            }
            catch
            {
                throw new XmlException();
            }
        }


        /// <summary>
        /// Creates a node with attributes specified and appends the root node to the parent node specified at last
        /// </summary>
        /// <param name="xmlDoc">Xml Document</param>
        /// <param name="nodeName">Node Name</param>
        /// <param name="xpathQuery">XPAth Query</param>
        /// <param name="attributesList">Attributes</param>
        public void CreateNodeAtLast(ref XmlDocument xmlDoc, string nodeName, string xpathQuery, params object[] attributesList)
        {
            XmlNode parentNode = xmlDoc.DocumentElement.SelectSingleNode(xpathQuery);

            try
            {
                XmlNode newNode = xmlDoc.CreateNode(XmlNodeType.Element, nodeName, null);
                int count = 0;
                for (int i = 0; i < attributesList.Length / 2; i++)
                {
                    XmlNode tempNode = xmlDoc.CreateNode(XmlNodeType.Attribute, (string)attributesList[count++], null);
                    tempNode.Value = (string)attributesList[count++];
                    newNode.Attributes.SetNamedItem(tempNode);
                }
                newNode = parentNode.InsertAfter(newNode, parentNode.LastChild);
            }
            catch
            {
                throw new XmlException();
            }
        }


        /// <summary>
        /// Creates attributes specified and apeends to rootNode to the parent node specified
        /// </summary>
        /// <param name="xmlDoc">Xml Document</param>
        /// <param name="xpathQuery">XPAth Query</param>
        /// <param name="attributesList">Attributes</param>
        public void CreateAttribute(ref XmlDocument xmlDoc, string xpathQuery, params object[] attributesList)
        {
            XmlNode parentNode = xmlDoc.DocumentElement.SelectSingleNode(xpathQuery);
            try
            {
                int count = 0;
                for (int i = 0; i < attributesList.Length / 2; i++)
                {
                    XmlNode tempNode =
                        xmlDoc.CreateNode(XmlNodeType.Attribute, (string)attributesList[count++], null);
                    tempNode.Value = (string)attributesList[count++];
                    parentNode.Attributes.SetNamedItem(tempNode);
                }
            }
            catch
            {
                throw new XmlException();
            }

        }

        /// <summary>
        /// Strips the nodes from the SCL XmlDocument present in it as per the XPATH specified
        /// </summary>
        /// <param name="xmlDoc">XML Document</param>
        /// <param name="xPathQuery">XPATH Query</param>
        public void StipNodes(ref XmlDocument xmlDoc, string xPathQuery)
        {
            XmlNodeList stripNodes = xmlDoc.DocumentElement.SelectNodes(xPathQuery);
            for (int i = stripNodes.Count - 1; i >= 0; i--)
            {
                stripNodes[i].ParentNode.RemoveChild(stripNodes[i]);
            }
        }


        /// <summary>
        /// Creates attributes specified and apeends to rootNode to the parent node specified
        /// </summary>
        /// <param name="xmlDoc">Xml Document</param>
        /// <param name="xpathQuery">XPAth Query</param>
        /// <param name="attributesList">Attributes</param>
        public void CreateAttributeWithPrefix(ref XmlDocument xmlDoc, string xpathQuery, params object[] attributesList)
        {
            XmlNamespaceManager nsmag = new XmlNamespaceManager(xmlDoc.NameTable);
            nsmag.AddNamespace("esld", "http://www.dravevio.com/61850/2006/SCL_SLD");

            XmlNode parentNode = xmlDoc.DocumentElement.SelectSingleNode(xpathQuery,nsmag);
            try
            {
                int count = 0;
                for (int i = 0; i < attributesList.Length / 2; i++)
                {
                    XmlNode tempNode;
                    string[] prefix = ((string)attributesList[count]).Split(":".ToCharArray());
                    if (prefix.Length > 1)
                    {
                        string namespaceValue = string.Empty;
                        if (prefix[0].Contains("esld"))
                        {
                            namespaceValue = "http://www.dravevio.com/61850/2006/SCL_SLD";
                        }
                        else if (prefix[0].Contains("sxy"))
                        {
                            namespaceValue = "http://www.iec.ch/61850/2003/SCLcoordinates";
                        }
                        
                        tempNode =
                        xmlDoc.CreateNode(XmlNodeType.Attribute, prefix[0], prefix[1], namespaceValue);
                        count++;
                        tempNode.Value = (string)attributesList[count++];
                        parentNode.Attributes.Append((XmlAttribute)tempNode);
                    }
                    else
                    {
                        tempNode =
                        xmlDoc.CreateNode(XmlNodeType.Attribute, (string)attributesList[count++], null);
                        tempNode.Value = (string)attributesList[count++];
                        parentNode.Attributes.SetNamedItem(tempNode);
                    }

                }
            }
            catch
            {
                throw new XmlException();
            }

        }

        /// <summary>
        /// Creates a node with attributes specified and appends the root node to the parent node specified at last
        /// </summary>
        /// <param name="xmlDoc">Xml Document</param>
        /// <param name="nodeName">Node Name</param>
        /// <param name="xpathQuery">XPAth Query</param>
        /// <param name="attributesList">Attributes</param>
        public void CreateNodeAtLastWithPrefix(ref XmlDocument xmlDoc, string nodeName, string xpathQuery, params object[] attributesList)
        {
            XmlNamespaceManager nsmag = new XmlNamespaceManager(xmlDoc.NameTable);
            nsmag.AddNamespace("esld", "http://www.dravevio.com/61850/2006/SCL_SLD");
            XmlNode parentNode = xmlDoc.DocumentElement.SelectSingleNode(xpathQuery, nsmag);

            try
            {
                
                string[] prefixNode = nodeName.Split(":".ToCharArray());
                XmlNode newNode;
                string namespaceValue;
                if (prefixNode.Length > 1)
                {
                    namespaceValue = string.Empty;
                    if (prefixNode[0].Contains("esld"))
                    {
                        namespaceValue = "http://www.dravevio.com/61850/2006/SCL_SLD";
                    }
                    else if (prefixNode[0].Contains("sxy"))
                    {
                        namespaceValue = "http://www.iec.ch/61850/2003/SCLcoordinates";
                    }
                    newNode = xmlDoc.CreateNode(XmlNodeType.Element, prefixNode[0],prefixNode[1], namespaceValue);
                }
                else
                {
                    newNode = xmlDoc.CreateNode(XmlNodeType.Element, nodeName, null);
                }
                
                int count = 0;
                for (int i = 0; i < attributesList.Length / 2; i++)
                {
                    prefixNode = ((string)attributesList[count]).Split(":".ToCharArray());
                    XmlNode tempNode;
                    if (prefixNode.Length > 1)
                    {
                        namespaceValue = string.Empty;
                        if (prefixNode[0].Contains("esld"))
                        {
                            namespaceValue = "http://www.dravevio.com/61850/2006/SCL_SLD";
                        }
                        else if (prefixNode[0].Contains("sxy"))
                        {
                            namespaceValue = "http://www.iec.ch/61850/2003/SCLcoordinates";
                        }

                        tempNode =
                        xmlDoc.CreateNode(XmlNodeType.Attribute, prefixNode[0], prefixNode[1], namespaceValue);
                        count++;
                        tempNode.Value = (string)attributesList[count++];
                        newNode.Attributes.Append((XmlAttribute)tempNode);
                    }
                    else
                    {
                        tempNode =
                        xmlDoc.CreateNode(XmlNodeType.Attribute, (string)attributesList[count++], null);
                        tempNode.Value = (string)attributesList[count++];
                        newNode.Attributes.SetNamedItem(tempNode);
                    }
                }
                newNode = parentNode.InsertAfter(newNode, parentNode.LastChild);
            }
            catch
            {
                throw new XmlException();
            }
        }

        /// <summary>
        /// Creates a node with attributes specified and appends the root node to the parent node specified before first node
        /// </summary>
        /// <param name="xmlDoc">Xml Document</param>
        /// <param name="nodeName">Node Name</param>
        /// <param name="xpathQuery">XPAth Query</param>
        /// <param name="attributesList">Attributes</param>
        public void CreateNodeAtBeginingWithPrefix(ref XmlDocument xmlDoc, string nodeName, string xpathQuery, params object[] attributesList)
        {
            XmlNamespaceManager nsmag = new XmlNamespaceManager(xmlDoc.NameTable);
            nsmag.AddNamespace("esld", "http://www.dravevio.com/61850/2006/SCL_SLD");
            XmlNode parentNode = xmlDoc.DocumentElement.SelectSingleNode(xpathQuery, nsmag);

            try
            {

                string[] prefixNode = nodeName.Split(":".ToCharArray());
                XmlNode newNode;
                string namespaceValue;
                if (prefixNode.Length > 1)
                {
                    namespaceValue = string.Empty;
                    if (prefixNode[0].Contains("esld"))
                    {
                        namespaceValue = "http://www.dravevio.com/61850/2006/SCL_SLD";
                    }
                    else if (prefixNode[0].Contains("sxy"))
                    {
                        namespaceValue = "http://www.iec.ch/61850/2003/SCLcoordinates";
                    }
                    newNode = xmlDoc.CreateNode(XmlNodeType.Element, prefixNode[0], prefixNode[1], namespaceValue);
                }
                else
                {
                    newNode = xmlDoc.CreateNode(XmlNodeType.Element, nodeName, null);
                }

                int count = 0;
                for (int i = 0; i < attributesList.Length / 2; i++)
                {
                    prefixNode = ((string)attributesList[count]).Split(":".ToCharArray());
                    XmlNode tempNode;
                    if (prefixNode.Length > 1)
                    {
                        namespaceValue = string.Empty;
                        if (prefixNode[0].Contains("esld"))
                        {
                            namespaceValue = "http://www.dravevio.com/61850/2006/SCL_SLD";
                        }
                        else if (prefixNode[0].Contains("sxy"))
                        {
                            namespaceValue = "http://www.iec.ch/61850/2003/SCLcoordinates";
                        }

                        tempNode =
                        xmlDoc.CreateNode(XmlNodeType.Attribute, prefixNode[0], prefixNode[1], namespaceValue);
                        count++;
                        tempNode.Value = (string)attributesList[count++];
                        newNode.Attributes.Append((XmlAttribute)tempNode);
                    }
                    else
                    {
                        tempNode =
                        xmlDoc.CreateNode(XmlNodeType.Attribute, (string)attributesList[count++], null);
                        tempNode.Value = (string)attributesList[count++];
                        newNode.Attributes.SetNamedItem(tempNode);
                    }
                }
                newNode = parentNode.InsertBefore(newNode, parentNode.FirstChild);
            }
            catch
            {
                throw new XmlException();
            }
        }
    }
}
