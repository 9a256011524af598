/*
 * Opens one COMTRADE recording: ComtradeReader sets up shared resources, makes the folder path end
 * in a backslash, checks that the .cfg and .dat files are both present or both absent, and builds
 * a RecordingData. RecordingData reads header data only when both the .hdr file and the header-map
 * file exist, then hands it, or null, to ComtradeData. The constant classes hold file extensions,
 * .cfg offsets, and the XML names used for the header and map files. Resources and the include-DAT
 * flag are static, so all readers share the values set by the last one constructed.
 */
using System;
using DRAVEVIO.PCM.Common;
using DRAVEVIO.PCM.REF542plus.CR.DataProvider;
using System.IO;
using System.Globalization;

namespace DRAVEVIO.PCM.REF542plus
{
	/// <summary>
	/// Summary description for RecordingData.
	/// </summary>
	public class RecordingData
	{
		#region Properties

		/// <summary>
		/// Returns true if header file is included, else false.
		/// </summary>
		public bool IsHeaderDataIncluded{get{return fIsHeaderDataIncluded;}}

		/// <summary>
		/// Returns true if header map file is included, else false.
		/// </summary>
		public bool IsHeaderMapFileIncluded{get{return fIsHeaderMapFileIncluded;}}

		/// <summary>
		/// Returns total path to comtrade file.
		/// </summary>
		public string ComtradeFileName{get{return fComtradeFileName;}}

		/// <summary>
		/// Returns path to comtrade file.
		/// </summary>
		public string	ComtradeFilePath{get{return fComtradeFilePath;}}

		/// <summary>
		/// Returns HeaderData object containing header or null.
		/// </summary>
		public HeaderData HeaderInfo{get{return fHeaderData;}}

		/// <summary>
		/// Returns RecordingData object containing recording information.
		/// </summary>
		public DRAVEVIO.PCM.REF542plus.Comtrade.ComtradeData ComtradeData {get{return fComtradeData;}}

		#endregion

		#region Constructors

		/// <summary>
		/// Recording data constructor.
		/// </summary>
		/// <param name="comtradeFilePath">Path to comtrade file.</param>
		/// <param name="comtradeFileName">Name of comtrade file without the file extension.</param>
		/// <param name="headerMapFileName">Full path to header map file.</param>
		public RecordingData(string comtradeFilePath, string comtradeFileName, string headerMapFileName)
		{
			// Builds the header file name by plain concatenation, so comtradeFilePath must already
			// end in a separator, which ComtradeReader ensures. Example: folder D:\rec\ and name
			// r1 give D:\rec\r1.hdr.
			string strHeaderFile = comtradeFilePath + comtradeFileName + "." + ComtradeConstants.EXTENSIONS_ComtradeHeaderFile;

            // File.Exists returns false for a missing or inaccessible file, so such a header is
            // treated as absent.
            if (File.Exists(strHeaderFile))
			{

				fIsHeaderDataIncluded = true;
			
				// Header data is read only when the map file also exists; with a .hdr file but no
				// map, IsHeaderDataIncluded is true while HeaderInfo stays null.
				if(File.Exists(headerMapFileName))
				{
					fIsHeaderMapFileIncluded = true;
					fHeaderData = new HeaderData(strHeaderFile, headerMapFileName);
				}
				else
				{
					fIsHeaderMapFileIncluded = false;
				}	

			}

			else
			{
				fIsHeaderDataIncluded = false;
			}

			// Path and name are stored before ComtradeData is built, because its construction
			// reads the path back through the ComtradeFilePath property.
			fComtradeFilePath = comtradeFilePath;
			fComtradeFileName = comtradeFileName;

			//throws exception if called to early...
			fComtradeData = new DRAVEVIO.PCM.REF542plus.Comtrade.ComtradeData(ComtradeFilePath,ComtradeFileName,fHeaderData);

		}

		#endregion

		#region Variables

		/// <summary>
		/// Both flags start false and are set true only by the constructor's file checks.
		/// </summary>
		private bool			fIsHeaderDataIncluded = false;
		private bool			fIsHeaderMapFileIncluded = false;
		private string			fComtradeFilePath = "";
        private string          fComtradeFileName = "";
		private string			fHeaderMapFileName = "";
		/// <summary>
		/// Stays null unless both the .hdr file and the map file exist; ComtradeData receives it as
		/// it is.
		/// </summary>
		private HeaderData		fHeaderData = null;
        private DRAVEVIO.PCM.REF542plus.Comtrade.ComtradeData fComtradeData = null;

		#endregion
	}

	/// <summary>
	/// Contains constants
	/// </summary>
	internal class ComtradeConstants
	{
		#region File extensions

		/// <summary>
		/// Extensions are stored without the dot; file names are built by adding "." between name
		/// and extension.
		/// </summary>
		public const string EXTENSIONS_ComtradeConfigFile = "cfg";
		public const string EXTENSIONS_ComtradeHeaderFile = "hdr";
        public const string EXTENSIONS_ComtradeDataFile = "dat";
        /// <summary>
        /// d00 is a separate constant from dat; CheckParameters tests only the dat extension.
        /// </summary>
        public const string EXTENSIONS_ComtradeDataFileMulti = "d00";

		#endregion
        
		#region Cfg file references

		/// <summary>
		/// ROW constants give line offsets and COL constants field positions for locating values in
		/// the .cfg file; several ROW values coincide, such as 2 for channel info and system
		/// frequency, and 4 for sample rate info and first data value time.
		/// </summary>
		public const int CFG_OFFSET_ROW_DatDataEncoding = 6;
		
		public const int CFG_OFFSET_ROW_ChannelInfo = 2;
        
		public const int CFG_OFFSET_ROW_StationNameIdAndRevYear = 0;
		public const int CFG_OFFSET_COL_StationName = 0;
		public const int CFG_OFFSET_COL_RecordingDeviceID = 1;
		public const int CFG_OFFSET_COL_ComtradeRevisionYear = 2;

		public const int CFG_OFFSET_ROW_NumberAndTypeOfChannels = 1;
		public const int CFG_OFFSET_COL_NumberOfChannels = 0;
		public const int CFG_OFFSET_COL_NumberOfAnalogueChannels = 1;
		public const int CFG_OFFSET_COL_NumberOfBinaryChannels = 2;

		public const int CFG_OFFSET_ROW_SystemFrequency = 2;
		public const int CFG_OFFSET_COL_SystemFrequency = 0;

		public const int CFG_OFFSET_ROW_NumberOfSampleRates = 3;
		public const int CFG_OFFSET_COL_NumberOfSampleRates = 0;

		public const int CFG_OFFSET_ROW_SampleRateInfo = 4;
		public const int CFG_OFFSET_COL_SampleRate = 0;
		public const int CFG_OFFSET_COL_LastSampleNumber = 1;

		public const int CFG_OFFSET_ROW_DateTimeOfFirstDataValue = 4;
		public const int CFG_OFFSET_COL_DateOfFirstDataValue = 0;
		public const int CFG_OFFSET_COL_TimeOfFirstDataValue = 1;

		public const int CFG_OFFSET_ROW_DateTimeOfTriggerPoint = 5;
		public const int CFG_OFFSET_COL_DateOfTriggerPoint = 0;
		public const int CFG_OFFSET_COL_TimeOfTriggerPoint = 1;

		public const int CFG_OFFSET_ROW_Multiplier = 7;
		public const int CFG_OFFSET_COL_Multiplier = 0;

		#endregion
        
	}

	/// <summary>
	/// Contains constants
	/// </summary>
	internal class HdrConstants
	{
		#region Element parents and children

		/// <summary>
		/// Header-file element names; readers join a parent and a child with a slash, for example
		/// generals/general, relative to the header's root element.
		/// </summary>
		public const string ELEMENT_GeneralParent = "generals";
		public const string ELEMENT_GeneralChild = "general";

		public const string ELEMENT_FaultLocationParent = "faultlocations";
		public const string ELEMENT_FaultLocationChild = "faultlocation";

		public const string ELEMENT_AnalogueParent = "analoguechannels";
		public const string ELEMENT_AnalogueChild = "analoguechannel";

		public const string ELEMENT_BinaryParent = "binarychannels";
		public const string ELEMENT_BinaryChild = "binarychannel";

		public const string ELEMENT_EventParent = "events";
		public const string ELEMENT_EventChild = "event";

		#endregion
    
		#region Element attributes

		/// <summary>
		/// GetNameValueTypeData requires name and value on every general element, while channel and
		/// event elements are read by taking every attribute, whatever its name.
		/// </summary>
		public const string ATTRIBUTE_GeneralName = "name";
		public const string ATTRIBUTE_GeneralValue = "value";
     	public const string ATTRIBUTE_GeneralType = "type";

		public const string ATTRIBUTE_AnalogueChannelNo = "channelno";
		public const string ATTRIBUTE_AnalogueID = "id";
		public const string ATTRIBUTE_AnalogueInUse = "inuse";
        public const string ATTRIBUTE_AnaloguePrim = "prim";
        public const string ATTRIBUTE_AnalogueSec = "sec";
		public const string ATTRIBUTE_AnalogueType = "type";
		public const string ATTRIBUTE_AnalogueTrigL = "trigl";
		public const string ATTRIBUTE_AnalogueLow = "low";
		public const string ATTRIBUTE_AnalogueTrigH = "trigh";
		public const string ATTRIBUTE_AnalogueEnabL = "enabl";
		public const string ATTRIBUTE_AnalogueHigh = "high";
		public const string ATTRIBUTE_AnalogueEnabH = "enabh";
		public const string ATTRIBUTE_AnalogueVal = "val";
		public const string ATTRIBUTE_AnalogueRes = "res";
		public const string ATTRIBUTE_AnaloguePrRMS = "prrms";
		public const string ATTRIBUTE_AnaloguePoRMS = "porms";
		public const string ATTRIBUTE_AnaloguePrAng = "prang";
		public const string ATTRIBUTE_AnaloguePoAng = "poang";

		public const string ATTRIBUTE_BinaryChannelNo = "channelno";		
		public const string ATTRIBUTE_BinaryID = "id";
		public const string ATTRIBUTE_BinarySetting = "setting";
		public const string ATTRIBUTE_BinaryEnabled = "enabled";
		public const string ATTRIBUTE_BinaryValue = "value";
		public const string ATTRIBUTE_BinaryTrig = "trig";

		#endregion
    
	}

    /// <summary>
    /// Element and attribute names in the header-map file; lookups are relative to its root
    /// element.
    /// </summary>
    internal class MapConstants
    {

        #region Element parents and children

        public const string ELEMENT_GeneralParent = "General";
        public const string ELEMENT_GeneralChild = "GeneralTag";

        public const string ELEMENT_FaultLocationParent = "faultlocations";
        public const string ELEMENT_FaultLocationChild = "faultlocation";

        public const string ELEMENT_ValueTranslations = "Translation";
        public const string ELEMENT_ValueTranslation = "Value";

        /// <summary>
        /// The parent contains a slash, so the full lookup path is
        /// Channels/AnalogueChannels/AnalogueChannel.
        /// </summary>
        public const string ELEMENT_AnalogueParent = "Channels/AnalogueChannels";
        public const string ELEMENT_AnalogueChild = "AnalogueChannel";

        public const string ELEMENT_BinaryParent = "Channels/BinaryChannels";
        public const string ELEMENT_BinaryChild = "BinaryChannel";

        public const string ELEMENT_EventParent = "Events";
        public const string ELEMENT_EventChild = "Event";

        #endregion
        #region Element attributes

        //main element attributes
        public const string ATTRIBUTE_HdrElementName = "Value";
        /// <summary>
        /// A map node's Value attribute holds the name as it appears in the header file, and its
        /// Name attribute holds the replacement name.
        /// </summary>
        public const string ATTRIBUTE_MapElementName = "Name";

        //general tags
        public const string GENERALTAG_LineLength = "LineLength";
        public const string GENERALTAG_TrigChannel = "TrigChannel";
        public const string GENERALTAG_TotalRecordingTime = "TotalRecordingTime";
        public const string GENERALTAG_PreTrigRecordingTime = "PreTrigRecordingTime";
        public const string GENERALTAG_PostFaultRecordingTime = "PostFaultRecordingTime";
        public const string GENERALTAG_RecordingTimeLimitSetting = "RecordingTimeLimitSetting";
        public const string GENERALTAG_RecordingNumber = "RecordingNumber";
        public const string GENERALTAG_SequenceNumber = "SequenceNumber";
        //value translations
        public const string ATTRIBUTE_ValueTranslationsUnit = "Unit";
        /// <summary>
        /// Each Translation/Value child maps a header value (key) to a replacement value (value);
        /// Unit is an attribute of the Translation element itself.
        /// </summary>
        public const string ATTRIBUTE_ValueTranslationName = "key";
        public const string ATTRIBUTE_ValueTranslationValue = "value";

        //event data
        public const string EVENT_DateTime = "DateTime";
        //faultlocation data
        public const string FAULTLOCATIONTAG_FaultLocDistanceToFault = "FaultLocDistanceToFault";
        public const string FAULTLOCATIONTAG_FaultLocFaultedLoop = "FaultLocFaultedLoop";
        public const string FAULTLOCATIONTAG_FaultLocDirectionToFault = "FaultLocDirectionToFault";   
        #endregion
    }

	/// <summary>
	/// Class is able to interpret data stored in comtrade and its related header file.
	/// Providing access to both binary and analouge channel values.
	/// </summary>
	public class ComtradeReader
	{
		#region Properties

		/// <summary>
		/// Static, so it holds the Resources created by the most recently constructed reader.
		/// </summary>
		internal static Resources Resources {get{return fResources;}}
		public RecordingData ComtradeRecording{get{return fComtradeRecording;}}

		#endregion
        
		#region Constructors

		/// <summary>
		/// Order matters: resources are set up first, and the path is normalised before it is
		/// checked and used to build file names.
		/// </summary>
		public ComtradeReader(System.Globalization.CultureInfo currentPCMculture, string comtradeFilePath, string comtradeFileName, string headerMapFileName, bool includeDAT)
		{

			InitResources(currentPCMculture);

			// Only a trailing backslash is tested, so a path ending in a forward slash still gets
			// a backslash appended.
			if (!comtradeFilePath.EndsWith("\\"))
			{
				comtradeFilePath = comtradeFilePath + "\\";
			}

			CheckParameters(comtradeFilePath, comtradeFileName, headerMapFileName);
			// Static field, so this flag is shared by all readers and the last constructor call
			// sets it.
			fIncludeDAT = includeDAT;
			fComtradeRecording = new RecordingData(comtradeFilePath,comtradeFileName,headerMapFileName);

		}

		#endregion

        
		/// <summary>
		/// Throws when the folder is missing, when the name is null or empty, or when exactly one
		/// of the .cfg and .dat files exists. Cases: both present passes, neither present passes,
		/// only .dat fails with the config message, and only .cfg fails with the data message.
		/// </summary>
		private void CheckParameters(string comtradeFilePath, string comtradeFileName, string headerMapFileName)
		{
			
			if (comtradeFilePath == null || !Directory.Exists(comtradeFilePath))
				throw new ApplicationException("Path to comtrade file not valid: " + comtradeFilePath + ".");
			if (comtradeFileName == null || comtradeFileName.Length == 0)
				throw new ApplicationException("Comtrade file name parameter not set!");

			if (!File.Exists(comtradeFilePath + comtradeFileName + "." + ComtradeConstants.EXTENSIONS_ComtradeConfigFile)
				&& File.Exists(comtradeFilePath + comtradeFileName + "." + ComtradeConstants.EXTENSIONS_ComtradeDataFile))
				throw new ApplicationException("Comtrade config (.cfg) file is missing. Both config and datafile for a specific recording must be present at the same time!");

			if (File.Exists(comtradeFilePath + comtradeFileName + "." + ComtradeConstants.EXTENSIONS_ComtradeConfigFile)
				&& !File.Exists(comtradeFilePath + comtradeFileName + "." + ComtradeConstants.EXTENSIONS_ComtradeDataFile))
				throw new ApplicationException("Comtrade data (.dat) file is missing. Both config and datafile for a specific recording must be present at the same time!");
		
		}

		private void InitResources(System.Globalization.CultureInfo currentPCMculture)
		{

			try
			{
				// Any failure is wrapped so callers see a single ApplicationException type; the
				// previous static Resources is replaced only when construction succeeds.
				fResources = new  Resources(currentPCMculture,"Time Diagram Module","MODULE_TD_GeneralMessageBoxCaption",true, new Resources.LanguageFolders[] { Resources.LanguageFolders.DataProvider });

				}
			catch(Exception e)
			{
				throw new ApplicationException("Unable to initialize resource object!", e);
			}

		}

		#region Variables

		//static var
		public static bool fIncludeDAT = false;

		private static Resources	fResources = null;
		private RecordingData		fComtradeRecording = null;

		#endregion
        

	}
}
