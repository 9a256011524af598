/*
 * Loads a COMTRADE header file and a header-map file as XML and returns their sections as lists of
 * DataItem records, rewritten through the map. The constructor must succeed first, because it
 * fills the two root-element fields that every Get method queries with paths relative to those
 * roots. The general section yields one DataItem per element from its name and value attributes,
 * and an empty section is an error. The channel and event sections yield one DataItems group per
 * element, with one pair per attribute, and may be empty. Each Get method then renames items
 * through the map and reformats trigger and event date strings.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Xml;
using DRAVEVIO.PCM.REF542plus.Comtrade;
using DRAVEVIO.PCM.Common;
using System.IO;

namespace DRAVEVIO.PCM.REF542plus.CR.DataProvider
{
    /// <summary>
    /// Provides access to diagram data stored in a comtrade file system.
    /// </summary>
    public class HeaderDataProvider
    {

	#region Class variables

	/// <summary>
	/// Root element of the header-map document; map lookups run SelectNodes against it, so section
	/// paths such as General/GeneralTag are relative to that root.
	/// </summary>
	private XmlElement fHeaderMapFile = null;
	/// <summary>
	/// Root element of the header XML document that all Get methods read from.
	/// </summary>
	private XmlElement fComtradeHeaderFile = null;

	#endregion


	#region Internal methods


	/// <summary>
	/// Constructor creates a header data provider object
	/// </summary>
	/// <param name="headerFileName">Fully qualified name of the header file.</param>
	/// <param name="headerMapFileName">Fully qualified name of the header-map file.</param>
	internal HeaderDataProvider(string headerFileName, string headerMapFileName)
        {

            // Load the Header Map File
            try
            {
                // The map file is loaded first, so a bad map path fails before the header file is
                // read; any load or parse error is rethrown as ApplicationException carrying the
                // file name, with the original error as inner exception.
                XmlDocument doc = new XmlDocument();
                doc.Load(headerMapFileName);
                fHeaderMapFile = doc.DocumentElement;
            }
            catch (Exception e)
            {
                throw new ApplicationException("Unable to load header map file: " + headerMapFileName + ".", e);
            }

            // Load the Comtrade Header file
            try
            {
                // Each document gets its own XmlDocument, and only its root element is kept in the
                // field.
                XmlDocument doc = new XmlDocument();
                doc.Load(headerFileName);
                fComtradeHeaderFile = doc.DocumentElement;
            }
            catch (Exception e)
            {
                throw new ApplicationException("Unable to load comtrade header file: " + headerFileName + ".", e);
            }

        }

        // HeaderData GeneralData

        /// <summary>
        /// Populates a General Data ArrayList from header file section.
        /// </summary>
        public ArrayList GetGeneralData()
        {
            // Reads generals/general and throws if that section is empty, before any mapping is
            // tried.
            ArrayList generalDataList = GetNameValueTypeData(HdrConstants.ELEMENT_GeneralParent, HdrConstants.ELEMENT_GeneralChild);

            if (fHeaderMapFile != null)
            {
                // Every general item must have a map entry under General/GeneralTag, otherwise
                // ApplyHeaderMapFileToNameValueData throws.
                ApplyHeaderMapFileToNameValueData(MapConstants.ELEMENT_GeneralParent,
                MapConstants.ELEMENT_GeneralChild, generalDataList);
            }
            return generalDataList;
        }

        private ArrayList GetNameValueTypeData(string sectionParent, string sectionChild)
        {

            // Builds a child path such as generals/general, evaluated relative to the header root,
            // so only general elements under the root's direct generals child match.
            string strSection = sectionParent + "/" + sectionChild;

            XmlNodeList xnList = fComtradeHeaderFile.SelectNodes(strSection);

            // Unlike GetChannelData, an empty name/value section is treated as an error.
            if (xnList.Count == 0) throw new ApplicationException("No data found in header file section: " + strSection + ".");

            ArrayList headerData = new ArrayList();

            foreach (XmlNode xn in xnList)
            {

                DataItem headerDataItem = new DataItem();

                // Both name and value attributes are mandatory; a missing one aborts the whole
                // read, and the message names the section path.
                CheckAttribute(xn, strSection, HdrConstants.ATTRIBUTE_GeneralName);
                CheckAttribute(xn, strSection, HdrConstants.ATTRIBUTE_GeneralValue);

                headerDataItem.Name = GetAttribute(xn, HdrConstants.ATTRIBUTE_GeneralName);
                headerDataItem.Value = GetAttribute(xn, HdrConstants.ATTRIBUTE_GeneralValue);
                // Unit and Type start empty and are filled only later by the map step.
                headerDataItem.Unit = "";
                headerDataItem.Type = "";
                headerData.Add(headerDataItem);
            }

            return headerData;

        }


        // HeaderData FaultLocationData

        /// <summary>
        /// Populates a general fault location data ArrayList from header file section.
        /// </summary>
        public ArrayList GetFaultLocationData()
        {
            ArrayList faultlocationDataList = GetNameValueTypeData(HdrConstants.ELEMENT_FaultLocationParent,
                HdrConstants.ELEMENT_FaultLocationChild);

            if (fHeaderMapFile != null)
                ApplyHeaderMapFileToNameValueData(HdrConstants.ELEMENT_FaultLocationParent,
                    HdrConstants.ELEMENT_FaultLocationChild, faultlocationDataList);

            return faultlocationDataList;
        }


        // HeaderData AnalogueData

        /// <summary>
        /// Returns an arraylist of DataItems containing Analogue data
        /// </summary>
        public ArrayList GetAnalogueData()
        {
            // Returns one DataItems group per analoguechannel element; an empty section gives an
            // empty list rather than an error.
            ArrayList headerDataList = GetChannelData(HdrConstants.ELEMENT_AnalogueParent, HdrConstants.ELEMENT_AnalogueChild);


            if (fHeaderMapFile != null)
            {
                // Rewrites attribute names in place using the
                // Channels/AnalogueChannels/AnalogueChannel map entries; attribute names without
                // an entry keep their header names.
                ApplyHeaderMapFileToChannelData(MapConstants.ELEMENT_AnalogueParent, MapConstants.ELEMENT_AnalogueChild, headerDataList);
            }

            return headerDataList;

        }
        // HeaderData BinaryData

        /// <summary>
        /// Returns an arraylist of DataItems containing Binary data
        /// </summary>
        public ArrayList GetBinaryData()
        {
            // Same flow as GetAnalogueData, but over binarychannels/binarychannel and the
            // Channels/BinaryChannels map section.
            ArrayList headerDataList = GetChannelData(HdrConstants.ELEMENT_BinaryParent, HdrConstants.ELEMENT_BinaryChild);

            if (fHeaderMapFile != null)
            {
                ApplyHeaderMapFileToChannelData(MapConstants.ELEMENT_BinaryParent, MapConstants.ELEMENT_BinaryChild, headerDataList);
            }

            return headerDataList;

        }

        private ArrayList GetChannelData(string sectionParent, string sectionChild)
        {

            string strSection = sectionParent + "/" + sectionChild;

            ArrayList headerData = new ArrayList();

            // Header nodes are selected with the same relative path scheme as the name/value
            // sections.
            XmlNodeList xnList = fComtradeHeaderFile.SelectNodes(strSection);

            if (xnList.Count == 0)
                return headerData; // It is OK to have no entries in the HDR file.

            foreach (XmlNode xn in xnList)
            {

                // Each element becomes its own DataItems group holding every attribute in document
                // order, so channels with different attribute sets keep their own shapes.
                DataItems headerDataItems = new DataItems();

                foreach (XmlAttribute xa in xn.Attributes)
                {
                    // Attributes are copied as raw name/value pairs; no unit or type is set here.
                    headerDataItems.Add(new DataItem(xa.Name, xa.Value));
                }

                headerData.Add(headerDataItems);

            }

            return headerData;

        }


        // HeaderData EventData

        /// <summary>
        /// Populates an event data ArrayList from header file section.
        /// </summary>
        public ArrayList GetEventData()
        {
            // Event items go through the same channel mapping, which also reformats any attribute
            // whose mapped name is DateTime.
            ArrayList eventDataList = GetChannelData(HdrConstants.ELEMENT_EventParent, HdrConstants.ELEMENT_EventChild);

            if (fHeaderMapFile != null) ApplyHeaderMapFileToChannelData(MapConstants.ELEMENT_EventParent, 
                MapConstants.ELEMENT_EventChild, eventDataList);

            return eventDataList;
        }

        /// <summary>
        /// Rewrites each name/value item in place. It finds the map node whose Value attribute
        /// equals the item's name, renames the item to that node's Name attribute, applies the unit
        /// and value translation, and then sets Type from the optional Datatype attribute. Example:
        /// an item named n with value 1 and a map node with Value=n, Name=M and a translation key=1
        /// value=On ends up named M with value On.
        /// </summary>
        private void ApplyHeaderMapFileToNameValueData(string sectionParent, string sectionChild, ArrayList headerDataList)
        {

            //foreach general item data
            foreach (DataItem gi in headerDataList)
            {

                if (fHeaderMapFile == null) throw new ApplicationException("Header Map file not initiated!");

                //fetch all comtrade header tag elements in section
                string strSection = sectionParent + "/" + sectionChild;
                // The map section is selected again for every item with the same result, so map
                // node order decides the winner when several nodes share a Value: the first one
                // wins.
                XmlNodeList xnList = fHeaderMapFile.SelectNodes(strSection);
                if (xnList == null || xnList.Count == 0)
                    throw new ApplicationException("Incorrect header map file. No data found in element: " + strSection);

                // Records whether any map node matched; an item with no match aborts the whole
                // list, and items before it have already been renamed in place.
                bool foundMatchingGeneralItem = false;
                //compare each comtrade header reference with currently read header tag
                foreach (XmlNode xn in xnList)
                {
                    // GetAttribute throws if a map node lacks Value or Name, even when that node
                    // would not have matched.
                    string hdrElementName = GetAttribute(xn, MapConstants.ATTRIBUTE_HdrElementName);
                    string gmElementName = GetAttribute(xn, MapConstants.ATTRIBUTE_MapElementName);
                    string datatype = "";
                    // Datatype is optional; without it the item's Type is set to an empty string.
                    if (xn.Attributes["Datatype"] != null) datatype = GetAttribute(xn, "Datatype");

                    if (hdrElementName == gi.Name)
                    {
                        //reference exists in mapping file!
                        gi.Name = gmElementName;
                        // Translation runs before the date check and matches against the raw
                        // header value.
                        ApplyHeaderMapFileTranslation(xn, gi);
                        gi.Type = datatype;

                        // The date check uses the new, mapped name, so it applies only when the
                        // map renames an item to TrigDateTime.
                        if(gi.Name == "TrigDateTime")
                            gi.Value = ConvertDateString(gi.Value);
                        foundMatchingGeneralItem = true;
                        break;
                    }
                }
                //we didnt find a matching reference...
                if (foundMatchingGeneralItem == false)
                    throw new ApplicationException("Incorrect Map file. Header element name missing in map file: " + gi.Name + ".");

            }
        }

        private void ApplyHeaderMapFileToAnalogueData(ArrayList headerDataList)
        {
            if (fHeaderMapFile == null) throw new ApplicationException("Header Map file not initiated!");

            //fetch all analogue channel elements
            string strSection = MapConstants.ELEMENT_AnalogueParent + "/" + MapConstants.ELEMENT_AnalogueChild;
            XmlNodeList xnList = fHeaderMapFile.SelectNodes(strSection);
            if (xnList == null || xnList.Count == 0)
                throw new ApplicationException("Incorrect header map file. No analogue channel data found in element: " + strSection);

            foreach (DataItems headerDataItems in headerDataList)
            {
                foreach (DataItem headerAnalogueItem in headerDataItems)
                {
                    headerAnalogueItem.Name = GetHeaderChannelMapName(headerAnalogueItem.Name, xnList);
                }
            }

        }

        /// <summary>
        /// Renames every attribute item of every channel group through the map section at
        /// sectionParent/sectionChild. Unlike the name/value path, an attribute without a map entry
        /// keeps its header name instead of causing an error. The map section itself must exist,
        /// even when the header list is empty.
        /// </summary>
        private void ApplyHeaderMapFileToChannelData(string sectionParent, string sectionChild, ArrayList headerDataList)
        {

            if (fHeaderMapFile == null) throw new ApplicationException("Header Map file not initiated!");

            //fetch all channel elements
            string strSection = sectionParent + "/" + sectionChild;
            XmlNodeList xnList = fHeaderMapFile.SelectNodes(strSection);
            if (xnList == null || xnList.Count == 0)
                throw new ApplicationException("Incorrect header map file. No channel data found in element: " + strSection);

            foreach (DataItems headerDataItems in headerDataList)
            {

                DataItems removeHeaderDataItems = new DataItems();

                foreach (DataItem headerItem in headerDataItems)
                {

                    // The first map node whose Value equals the attribute name wins; null means no
                    // mapping exists.
                    string strMapElementName = GetHeaderChannelMapName(headerItem.Name, xnList);

                    if (strMapElementName == null)
                    {
                    }

                    else
                    {

                        headerItem.Name = strMapElementName;

                        // Date conversion depends on the mapped name, so only attributes mapped to
                        // DateTime are reformatted; a value that cannot be parsed stays as it was.
                        if (strMapElementName == MapConstants.EVENT_DateTime)
                        {
                            headerItem.Value = ConvertDateString(headerItem.Value);
                        }

                    }

                }

                //Now lets remove all data with invalid header reference tags...
                foreach (DataItem headerDataItem in removeHeaderDataItems)
                {
                    headerDataItems.Remove(headerDataItem);
                }

            }

        }

        /// <summary>
        /// Scans the map nodes in order and returns the Name attribute of the first node whose
        /// Value attribute equals headerName, or null when none does; a node missing either
        /// attribute makes the scan throw.
        /// </summary>
        private string GetHeaderChannelMapName(string headerName, XmlNodeList xnMapFileAnalogueList)
        {
            foreach (XmlNode xnMapChannel in xnMapFileAnalogueList)
            {
                string strHdrAnalogueElementName = GetAttribute(xnMapChannel, MapConstants.ATTRIBUTE_HdrElementName);
                string strMapAnalogueElementName = GetAttribute(xnMapChannel, MapConstants.ATTRIBUTE_MapElementName);
                if (strHdrAnalogueElementName == headerName)
                {
                    return strMapAnalogueElementName;
                }
            }

            return null;
        }

        /// <summary>
        /// Applies the map node's optional Translation child. A non-empty Unit attribute sets the
        /// item's unit, and the first Value child whose key equals the item's current value
        /// replaces that value. Unmatched values, and items whose map node has no Translation
        /// element, keep their values.
        /// </summary>
        private void ApplyHeaderMapFileTranslation(XmlNode xn, DataItem gi)
        {
            XmlNode translation = xn.SelectSingleNode(MapConstants.ELEMENT_ValueTranslations);
            if (translation == null) return;

            XmlAttribute unit = translation.Attributes[MapConstants.ATTRIBUTE_ValueTranslationsUnit];
            // An empty Unit attribute leaves the unit as it was, which is empty when the item
            // comes from GetNameValueTypeData.
            if (unit != null && unit.Value.Length > 0)
            {
                gi.Unit = unit.Value;
            }

            //fetch all value translation elements
            XmlNodeList xnListValueTranslations = xn.SelectNodes(MapConstants.ELEMENT_ValueTranslations + "/" + MapConstants.ELEMENT_ValueTranslation);
            if (xnListValueTranslations == null) return;

            foreach (XmlNode xnValueTranslation in xnListValueTranslations)
            {
                string translationName = GetAttribute(xnValueTranslation, MapConstants.ATTRIBUTE_ValueTranslationName);
                string translationValue = GetAttribute(xnValueTranslation, MapConstants.ATTRIBUTE_ValueTranslationValue);
                // The match is exact, case-sensitive ordinal string equality.
                if (translationName == gi.Value)
                {
                    gi.Value = translationValue;
                    return;
                }
            }
        }

        /// <summary>
        /// Fails with the section path and attribute name when the attribute is absent; an
        /// attribute with an empty value passes.
        /// </summary>
        private void CheckAttribute(XmlNode xn, string section, string attribute)
        {
            if (xn.Attributes[attribute] == null) throw new ApplicationException(section + " element attribute is missing: " + attribute + ".");
        }

        /// <summary>
        /// Returns the attribute's value, which may be empty. A missing attribute raises an
        /// exception inside the try, and the catch wraps it again, so callers get the "Unable to
        /// fetch attribute" message with the "Attribute is missing" one as inner exception.
        /// </summary>
        private string GetAttribute(XmlNode xn, string attributeName)
        {
            string value;

            XmlAttribute xa;

            try
            {
                value = ""; // Setting an empty value is needed in case the attribute is missing.

                xa = xn.Attributes[attributeName];

                if (xa == null) throw new ApplicationException("Attribute is missing: " + attributeName + ". Element: " + xn.Name + ".");

                value = xa.Value;

                return value;
            }

            catch (Exception e)
            {
                throw new ApplicationException("Unable to fetch attribute: " + attributeName + ". Element: " + xn.Name + ".", e);
            }

        }

        private DateTime ConvertHeaderFileDateTime(string HeaderFileDateTime)
        {
            try
            {
                string[] dateTimeList = HeaderFileDateTime.Split(',');
                string[] dateInfo = dateTimeList[0].Split('/');
                string[] timeInfo = dateTimeList[1].Split(':');

                int day, month, year;
                int hour = 0, minute = 0, second = 0, ms = 0;

                if (dateInfo.Length == 3)
                {
                    day = Convert.ToInt32(dateInfo[0]);
                    month = Convert.ToInt32(dateInfo[1]);
                    if (Convert.ToInt32(dateInfo[2]) >= 100)
                        year = Convert.ToInt32(dateInfo[2]);
                    else
                        if (Convert.ToInt32(dateInfo[2]) < 100 && Convert.ToInt32(dateInfo[2]) > 70)
                        year = Convert.ToInt32("19" + dateInfo[2]);
                    else
                        year = Convert.ToInt32("20" + dateInfo[2]);

                }
                else
                {
                    throw new ApplicationException("HeaderFile date info incorrect syntax: " + HeaderFileDateTime + ".");
                }

                if (dateTimeList.Length == 2)
                {

                    if (timeInfo.Length == 3)
                    {
                        hour = Convert.ToInt32(timeInfo[0]);
                        minute = Convert.ToInt32(timeInfo[1]);
                        string[] secInfo = timeInfo[2].Split('.');

                        second = Convert.ToInt32(secInfo[0]);

                        string ms_string = secInfo[1];
                        if (ms_string.Length < 3)
                            ms_string = ms_string.PadRight(3, '0');
                        else if (ms_string.Length > 3)
                            ms_string = ms_string.Substring(0, 3);

                        ms = Convert.ToInt32(ms_string);
                    }

                    else
                    {
                        throw new ApplicationException("HeaderFile date and time info incorrect syntax: " + HeaderFileDateTime + ".");
                    }

                }


                return new DateTime(year, month, day, hour, minute, second, ms);

            }

            catch (Exception e)
            {
                throw new ApplicationException("Failed to convert HeaderFile date time format to internal DateTime format: " + HeaderFileDateTime + ".", e);
            }
        }

        /// <summary>
        /// Parses the string with DateTimePatterns.Comtrade1999 set as the full date/time pattern
        /// (the "F" format), allowing surrounding whitespace, and reformats it with
        /// ExtendedFullDateTime. Any failure, including a null input, returns the input unchanged,
        /// so callers never get an exception from this step.
        /// </summary>
        private static string ConvertDateString(string inStrDate)
        {
            try
            {
                // A new DateTimeFormatInfo is culture-independent, so parsing does not depend on
                // the current culture; the output string from ToString is formatted with the
                // current culture.
                DateTimeFormatInfo dateTimeInfo = new DateTimeFormatInfo();
                dateTimeInfo.FullDateTimePattern = DateTimePatterns.Comtrade1999;
                DateTime iDate = DateTime.ParseExact(inStrDate, "F", dateTimeInfo, System.Globalization.DateTimeStyles.AllowWhiteSpaces);
                return iDate.ToString(DateTimePatterns.ExtendedFullDateTime);

            }
            catch
            {
                return inStrDate;
            }
        }

        #endregion

    }
}
