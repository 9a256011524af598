/*
 * Checks the core helpers in three tests. Two tests give the validator schema and XML files
 * written to the temporary folder, then check its boolean result and its message. The third edits
 * an in-memory document through the XPath helpers and reads the changes back.
 */
using System.IO;
using System.Xml;
using DRAVEVIO.SCLTool.Core.Helper;
using Xunit;

namespace DRAVEVIO.Tests
{
    /// <summary>
    /// 008 Core: schema validation and the XPath editing helpers.
    /// </summary>
    public class CoreTests
    {
        /// <summary>
        /// Allows an SCL root holding any number of IED elements, each of which must carry a name
        /// attribute.
        /// </summary>
        private const string Schema =
            "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'>" +
            "<xs:element name='SCL'><xs:complexType><xs:sequence>" +
            "<xs:element name='IED' maxOccurs='unbounded'><xs:complexType>" +
            "<xs:attribute name='name' type='xs:string' use='required'/></xs:complexType></xs:element>" +
            "</xs:sequence></xs:complexType></xs:element></xs:schema>";

        /// <summary>
        /// Every file lands in the shared temporary folder under one prefix plus the given name, so
        /// each test passes distinct names; an existing file of that name is overwritten.
        /// </summary>
        private static string Write(string name, string text)
        {
            string path = Path.Combine(Path.GetTempPath(), "dravevio-core-" + name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void ValidateAcceptsAValidFileAndReportsTheErrorsOfAnInvalidOne()
        {
            string xsd = Write("scl.xsd", Schema);
            string good = Write("good.xml", "<SCL><IED name='REF542plus'/></SCL>");
            // Invalid in two ways: the IED lacks its required name, and LN is not declared in the
            // sequence.
            string bad = Write("bad.xml", "<SCL><IED/><LN/></SCL>");
            string message;

            Assert.True(new ValidationHelper().Validate(good, xsd, out message));
            Assert.StartsWith("Validation succeeded!", message);

            Assert.False(new ValidationHelper().Validate(bad, xsd, out message));
            Assert.StartsWith("Validation failed!", message);
            Assert.Contains("Error:", message);
        }

        [Fact]
        public void ValidateSaysWhenTheSchemaCannotBeLoaded()
        {
            string good = Write("good2.xml", "<SCL><IED name='A'/></SCL>");
            string message;
            // The schema text stops inside its first tag, so loading it fails and Validate returns
            // false with a message instead of throwing.
            Assert.False(new ValidationHelper().Validate(good, Write("broken.xsd", "<xs:schema"), out message));
            Assert.Contains("Could not load SCL schema", message);
        }

        [Fact]
        public void XPathHelpersReadAndEditTheDocument()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<SCL><IED name='A'><LD inst='LD0'>old</LD></IED></SCL>");
            XMLHelper helper = new XMLHelper();

            // The query below matches only if the rename to B and the appended DataSet named
            // StatUrg both took effect, so it checks the last two edits at once.
            helper.UpdateNodeValue(ref doc, "new", "/SCL/IED/LD");
            helper.UpdateAttribute(ref doc, "name", "B", "/SCL/IED");
            helper.CreateNodeAtLast(ref doc, "DataSet", "/SCL/IED/LD", "name", "StatUrg");
            XmlNodeList added = helper.GetDocumentNodes(ref doc, "/SCL/IED[@name='B']/LD/DataSet[@name='StatUrg']");

            Assert.Equal(1, added.Count);
            Assert.Equal("new", doc.SelectSingleNode("/SCL/IED/LD").FirstChild.Value);
            // A path that matches no node makes UpdateNodeValue throw XmlException.
            Assert.Throws<XmlException>(() => helper.UpdateNodeValue(ref doc, "x", "/SCL/Missing"));
        }
    }
}
