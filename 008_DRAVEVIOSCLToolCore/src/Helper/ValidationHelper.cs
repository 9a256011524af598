/*
 * Checks an XML file against one XSD file, or two, and returns a boolean plus a readable message.
 * Each Validate overload reads the schema files, loads the XML file without reader validation,
 * then attaches the schemas to the loaded document and validates it in memory. Both overloads
 * share the private handler, which clears the valid field and appends each reported error or
 * warning to the ValidationErrorMessage field. Both fields are reset when each call starts, so one
 * instance can run only one validation at a time.
 */
using System;
using System.Xml;
using System.Xml.Schema;

namespace DRAVEVIO.SCLTool.Core.Helper
{
	/// <summary>
	/// Validates XML documents against XSD schemas.
	/// </summary>
	public class ValidationHelper
	{

		#region Global Variables
		/// <summary>
		/// Set only by the four-argument overload; the single-schema overload keeps its schema path
		/// in a local instead.
		/// </summary>
		string schemaPath		= string.Empty;
		string schemaPath2      = string.Empty;
		string XMLFilePath		= string.Empty;
		/// <summary>
		/// Result of the current run: set true at the start of each Validate call, and afterwards
		/// only ever set false, by the handler or by a failure path.
		/// </summary>
		bool valid				= true;
		/// <summary>
		/// Text gathered by the handler. Its name differs from the out parameter
		/// validationErrorMessage only by case, and it is appended after that parameter in the
		/// final message.
		/// </summary>
		string ValidationErrorMessage  = string.Empty;

		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public ValidationHelper()
		{
		}

		/// <summary>
		/// Validate  the xml document based on the xsd document
		/// </summary>
		/// <param name="document">document or xml file</param>
		/// <param name="xsdDocumentPath">xsd file based on which the document will be validated</param>
		/// <param name="validationErrorMessage">message indicating successful or failure</param>
		/// <returns> true if success else false</returns>
		public bool Validate(string document, string xsdDocumentPath, out string validationErrorMessage)
		{
			string xsdDocument = xsdDocumentPath;
			XMLFilePath = document;

			XmlDocument xDocument = new XmlDocument();
			XmlSchema xschema = new XmlSchema();

			// The reset is needed because the handler only clears valid and appends text; without
			// it, a previous call's result would carry over.
			valid = true;
			ValidationErrorMessage = "";
			validationErrorMessage = "";


			XmlTextReader xsdreader     = new XmlTextReader (xsdDocument);
			// With no resolver, the reader resolves no external resources while the schema is
			// read.
			xsdreader.XmlResolver = null;

			ValidationEventHandler eventHandler = new ValidationEventHandler (ValidationEventHandler);

			try
			{
				// A thrown exception, such as one for a missing file, ends the call with false.
				// Problems sent to the handler instead clear valid, and the run continues.
				xschema             = XmlSchema.Read (xsdreader, eventHandler );
			}
			catch 
			{
				// Early returns give only this short reason, without the succeeded or failed
				// header.
				validationErrorMessage = validationErrorMessage + "\nCould not load SCL schema";
				xsdreader.Close();
				valid = false;
				return valid;
			}
			XmlReaderSettings rs = new XmlReaderSettings();
			rs.Schemas.Add(xschema);
			// Validation is off while loading, so Load fails only on unreadable or malformed XML;
			// schema checking happens later through xDocument.Validate.
			rs.ValidationType = ValidationType.None;
			XmlReader reader = XmlReader.Create(XMLFilePath, rs);
			try
			{
				xDocument.Load(reader);
			}
			catch
			{
				validationErrorMessage = validationErrorMessage + "\nCould not load XML file";
				xsdreader.Close();
				reader.Close();
				valid = false;
				return valid;
			}

			xDocument.Schemas.Add(xschema);

			try
			{
				// Each error or warning goes to the handler rather than throwing, so a warning
				// alone also makes the run fail.
				xDocument.Validate (eventHandler);
			}
			catch
			{
				xsdreader.Close();
				reader.Close();
				validationErrorMessage = validationErrorMessage + "\nCould not validate xml file";
				return valid	= false;
			}

			if (valid)
			{
				// The out message is still empty here, so the result is the header followed by the
				// handler's lines. For example, two errors give the failed header, a blank line,
				// then two "Error: ..." lines.
				validationErrorMessage = "Validation succeeded!\n\n" + validationErrorMessage + ValidationErrorMessage;
			}
			else
			{
				validationErrorMessage = "Validation failed!\n\n" + validationErrorMessage + ValidationErrorMessage;
			}

			if (rs != null)
			{
				rs.CloseInput = true;
				rs.Reset();
				rs = null;
			}
			if (xsdreader != null)
			{
				xsdreader.Close();
			}
			if (reader != null)
			{
				reader.Close();
			}
			if (xDocument != null)
			{
				xDocument = null;
			}
			return valid;
		}

		/// <summary>
		/// Validate  the xml document based on the xsd document
		/// </summary>
		/// <param name="document">document or xml file</param>
		/// <param name="xsdDocumentPath">xsd file based on which the document will be validated</param>
		/// <param name="xsdCommonSAPath">CommonSA xsd</param>
		/// <param name="validationErrorMessage">message indicating successful or failure</param>
		/// <returns> true if success else false</returns>
		public bool Validate(string document, string xsdDocumentPath, string xsdCommonSAPath, out string validationErrorMessage)
		{
			schemaPath = xsdDocumentPath;
			schemaPath2 = xsdCommonSAPath;
			XMLFilePath = document;

			XmlDocument xDocument = new XmlDocument();
			XmlSchema xschema = new XmlSchema();
			XmlSchema xschema2 = new XmlSchema();

			valid = true;
			ValidationErrorMessage = "";
			validationErrorMessage = "";


			XmlTextReader xsdreader     = new XmlTextReader (schemaPath);
			XmlTextReader xsdreader2     = new XmlTextReader (schemaPath2);
			xsdreader.XmlResolver = null;
			xsdreader2.XmlResolver = null;

			ValidationEventHandler eventHandler = new ValidationEventHandler (ValidationEventHandler);

			try
			{
				xschema             = XmlSchema.Read (xsdreader, eventHandler );
			}
			catch 
			{
				validationErrorMessage = validationErrorMessage + "\nCould not load SCL schema";
				xsdreader.Close();
				xsdreader2.Close();
				valid = false;
				return valid;
			}
			try
			{
				// This read happens only after the first schema succeeds; a failure here names the
				// second schema in the message.
				xschema2             = XmlSchema.Read (xsdreader2, eventHandler );
			}
			catch 
			{
				validationErrorMessage = validationErrorMessage + "\nCould not load CommonSA schema";
				xsdreader.Close();
				xsdreader2.Close();
				valid = false;
				return valid;
			}

			XmlReaderSettings rs = new XmlReaderSettings();
			rs.Schemas.Add(xschema);
			rs.Schemas.Add(xschema2);
			rs.ValidationType = ValidationType.None;
			XmlReader reader = XmlReader.Create(XMLFilePath, rs);
			try
			{
				xDocument.Load(reader);
			}
			catch
			{
				validationErrorMessage = validationErrorMessage + "\nCould not load XML file";
				xsdreader.Close();
				xsdreader2.Close();
				reader.Close();
				valid = false;
				return valid;
			}

			// Both schemas go into the document's schema set, so Validate checks the loaded file
			// against them together.
			xDocument.Schemas.Add(xschema);
			xDocument.Schemas.Add(xschema2);

			try
			{
				xDocument.Validate (eventHandler);
			}
			catch(Exception)
			{
				xsdreader.Close();
				xsdreader2.Close();
				reader.Close();
				validationErrorMessage = validationErrorMessage + "\nCould not validate xml file";
				return valid	= false;
			}

			if (valid)
			{
				validationErrorMessage = "Validation succeeded!\n\n" + validationErrorMessage + ValidationErrorMessage;
			}
			else
			{
				validationErrorMessage = "Validation failed!\n\n" + validationErrorMessage + ValidationErrorMessage;
			}

			if (rs != null)
			{
				rs.CloseInput = true;
				rs.Reset();
				rs = null;
			}
			if (xsdreader != null)
			{
				xsdreader.Close();
			}
			if (xsdreader2 != null)
			{
				xsdreader2.Close();
			}
			if (reader != null)
			{
				reader.Close();
			}
			if (xDocument != null)
			{
				xDocument = null;
			}
			return valid;
		}

		/// <summary>
		/// Eventhandler for xsd validation
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">Events</param>
		private void ValidationEventHandler(object sender, ValidationEventArgs e)
		{
			// Any event, including a warning, marks the run as failed.
			valid = false;

			switch (e.Severity) 
			{
				case XmlSeverityType.Error:
					ValidationErrorMessage = ValidationErrorMessage + "\nError: " + e.Message;
					break;
				case XmlSeverityType.Warning:
					ValidationErrorMessage = ValidationErrorMessage + "\nWarning: " + e.Message;
					break;
			}
		}
	}
}
