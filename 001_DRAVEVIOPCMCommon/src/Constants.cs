/*
 * Holds the string constants shared by the report framework, the measurement tool, the time and
 * vector diagram modules, the record setup and header modules and the datapool mapping form. Most
 * values repeat their own field name and serve as resource keys. A few are ready English texts
 * shown as they stand, and some are prefixes that callers complete at run time. Translator.Fetch
 * returns null for a key that no loaded resource file holds, so a new key also needs an entry in a
 * LanguageStrings resource. Because the fields are const, their values are copied into every
 * assembly that uses them, and changing one means rebuilding those assemblies as well.
 */
namespace DRAVEVIO.PCM.Common
{
	/// <summary>
	/// Summary description for Constants.
    /// Update: 
    /// 	TExplorer constants: removed 
    /// 
	/// </summary>
    public sealed class Constants
    {
        /// <summary>
        /// The value equals the field name, like most fields here. A resource lookup matches the
        /// string, not the field name, so renaming the field is harmless, but editing the value
        /// breaks the link to existing resource entries.
        /// </summary>
        public const string GENERAL_NoTranslationAvailable = "GENERAL_NoTranslationAvailable";
        public const string GENERAL_Resources_MessageBoxWarningCaption = "GENERAL_Resources_MessageBoxWarningCaption";

        #region Constants (with subsection explanation) for Report Framework module - it is not supposed to use any other string constants which is not placed here

        #region Constants usually used in FW_Form or in Report Framework
        /// <summary>
        /// Key for the caption of framework message boxes; each module below has its own caption
        /// key of the same pattern, so every caption gets its own resource entry.
        /// </summary>
        public const string FW_GeneralMessageBoxCaption = "FW_GeneralMessageBoxCaption";
        public const string FW_DocumentPageSettings_NoPrintersInstalled = "FW_DocumentPageSettings_NoPrintersInstalled";

        /// <summary>
        /// Plain text rather than a key, like the SourceName fields of the modules; it is not meant
        /// to be looked up in resources.
        /// </summary>
        public const string FW_SourceName = "Report Framework";

        public const string FW_ReportForm_NullMdiParent = "FW_ReportForm_NullMdiParent";
        public const string FW_ReportForm_UnableToReadTemplateFile = "FW_ReportForm_UnableToReadTemplateFile";
        public const string FW_ReportForm_UnableToReadTemplateParameters = "FW_ReportForm_UnableToReadTemplateParameters";
        /// <summary>
        /// The lower-case 'r' in this value and the next three is part of the key. ResourceManager
        /// lookups are case-sensitive unless IgnoreCase is set, so the resource entries must use
        /// the same spelling.
        /// </summary>
        public const string FW_ReportForm_UnableToreadTemplateHeader = "FW_ReportForm_UnableToreadTemplateHeader";
        public const string FW_ReportForm_UnableToreadTemplateFooter = "FW_ReportForm_UnableToreadTemplateFooter";
        public const string FW_ReportForm_UnableToreadTemplatePages = "FW_ReportForm_UnableToreadTemplatePages";
        public const string FW_ReportForm_UnableToreadTemplateCalcModules = "FW_ReportForm_UnableToreadTemplateCalcModules";
        public const string FW_ReportForm_CreateReportGeneralError = "FW_ReportForm_CreateReportGeneralError";
        public const string FW_ReportForm_StatusBar_ParsingTemplateFile = "FW_ReportForm_StatusBar_ParsingTemplateFile";
        public const string FW_ReportForm_StatusBar_ProcessingModules = "FW_ReportForm_StatusBar_ProcessingModules";
        public const string FW_ReportForm_StatusBar_CreatingReport = "FW_ReportForm_StatusBar_CreatingReport";
        public const string FW_ReportForm_StatusBar_Calculating = "FW_ReportForm_StatusBar_Calculating";
        public const string FW_ReportForm_StatusBar_Ready = "FW_ReportForm_StatusBar_Ready";
        public const string FW_ReportForm_LineDiagram_TriggerTime = "FW_ReportForm_LineDiagram_TriggerTime";
        public const string FW_ReportForm_Yes = "FW_ReportForm_Yes";
        public const string FW_ReportForm_No = "FW_ReportForm_No";
        /// <summary>
        /// The PDF message comes as two separate keys, PartOne and PartTwo, and each needs its own
        /// resource entry.
        /// </summary>
        public const string FW_ReportForm_CreatePDF_PartOne = "FW_ReportForm_CreatePDF_PartOne";
        public const string FW_ReportForm_CreatePDF_PartTwo = "FW_ReportForm_CreatePDF_PartTwo";

        /// <summary>
        /// Three distinct keys for corrupt data. FW_str_ComtradeCorruptData and
        /// FW_strCorruptComtradeData differ only by an underscore, so they are not interchangeable
        /// and each needs its own entry.
        /// </summary>
        public const string FW_str_ReportCorruptData = "FW_str_ReportCorruptData";
        public const string FW_str_ComtradeCorruptData = "FW_str_ComtradeCorruptData";
        public const string FW_strCorruptComtradeData = "FW_strCorruptComtradeData";

        /// <summary>
        /// Plain value "Modules", not a resource key; it is used as text as it stands.
        /// </summary>
        public const string FW_ModuleBase_ModulePath = "Modules";

        /// <summary>
        /// Keys for unit labels (frequency, distance, time) and for a not-applicable marker, so
        /// each unit has its own resource entry.
        /// </summary>
        public const string FW_ReportForm_Hz = "FW_ReportForm_Hz";
        public const string FW_ReportForm_kHz = "FW_ReportForm_kHz";
        public const string FW_ReportForm_m = "FW_ReportForm_m";
        public const string FW_ReportForm_km = "FW_ReportForm_km";
        public const string FW_ReportForm_miles = "FW_ReportForm_miles";
        public const string FW_ReportForm_s = "FW_ReportForm_s";
        public const string FW_ReportForm_ms = "FW_ReportForm_ms";
        public const string FW_ReportForm_NotApplicable = "FW_ReportForm_NotApplicable";
        #endregion

        #region Constants used in the Measurement Tool in total
        public const string TE_GeneralMessageBoxCaption = "TE_GeneralMessageBoxCaption";
        #endregion

        #region Consants usually used in TimeDiagram module
        public const string MODULE_TD_SourceName = "Time Diagram Module";
        public const string MODULE_TD_GeneralMessageBoxCaption = "MODULE_TD_GeneralMessageBoxCaption";

        public const string MODULE_TD_NoEventsAvailable = "MODULE_TD_NoEventsAvailable";

        // this constants are not needed to be translated
        public const string MODULE_TD_NoInputDataFromCalcModule = "No input data was received from calculation module!";
        /// <summary>
        /// Being whole sentences, these values match no resource key of the KEY_Name form used
        /// elsewhere here; they are meant to be shown as they are.
        /// </summary>
        public const string MODULE_TD_ReferenceToCalcModuleIsMissing = "Referenced calculation module reference is missing!";

        /// <summary>
        /// The vector diagram fields MODULE_VD_CalculationErrorRightOrWidthWrong and
        /// MODULE_VD_NoSelectedChannelsAvailable carry this text and the next one word for word.
        /// Editing one of them leaves the other module's wording unchanged.
        /// </summary>
        public const string MODULE_TD_CalculationErrorRightOrWidthWrong = "Time diagram right border or width less than zero!";
        public const string MODULE_TD_NoSelectedChannelsAvailable = "No signals selected for this time diagram!";

        public const string MODULE_TD_UnableToFindEvent = "MODULE_TD_UnableToFindEvent";

        public const string MODULE_TD_ModulePropertiesIsMissing = "Time diagram properties not loaded";

        /// <summary>
        /// Keys for the two title variants of the time diagram, overview and disturbance; the
        /// vector diagram has a matching pair below.
        /// </summary>
        public const string MODULE_TD_TitleOverview = "MODULE_TD_TitleOverview";
        public const string MODULE_TD_TitleDisturbance = "MODULE_TD_TitleDisturbance";
        #endregion

        #region Constants used in VectorDiagram module
        /// <summary>
        /// Plain source name like MODULE_TD_SourceName; the vector diagram fields mirror the time
        /// diagram set and mix keys with ready texts in the same way.
        /// </summary>
        public const string MODULE_VD_SourceName = "Vector Diagram Module";

        // this constants are not needed to be translated
        public const string MODULE_VD_NoInputDataFromCalcModule = "No input data was received from calculation module!";

        public const string MODULE_VD_GeneralMessageBoxCaption = "MODULE_VD_GeneralMessageBoxCaption";
        public const string MODULE_VD_ReferenceToCalcModuleIsMissing = "Referenced calculation module reference is missing!";
        public const string MODULE_VD_UnableToFindEvent = "MODULE_VD_UnableToFindEvent";
        public const string MODULE_VD_CalculationErrorRightOrWidthWrong = "Time diagram right border or width less than zero!";
        /// <summary>
        /// A translated key, unlike the plain sentences around it in this region.
        /// </summary>
        public const string MODULE_VD_RecordLengthLessThanPeriodTime = "MODULE_VD_RecordLengthLessThanPeriodTime";
        public const string MODULE_VD_NoSelectedChannelsAvailable = "No signals selected for this time diagram!";

        public const string MODULE_VD_ModulePropertiesIsMissing = "Vector diagram properties not loaded";
        public const string MODULE_VD_TitleOverview = "MODULE_VD_TitleOverview";
        public const string MODULE_VD_TitleDisturbance = "MODULE_VD_TitleDisturbance";

        // group 
        public const string MODULE_VD_DescChannelIndex = "MODULE_VD_DescChannelIndex";
        /// <summary>
        /// Column description keys for the vector diagram table, one each for channel index,
        /// channel ID, RMS and angle.
        /// </summary>
        public const string MODULE_VD_DescChannelID = "MODULE_VD_DescChannelID";
        public const string MODULE_VD_DescRMS = "MODULE_VD_DescRMS";
        public const string MODULE_VD_DescAngle = "MODULE_VD_DescAngle";
        // constant prefix for particular group title
        public const string MODULE_VD_GroupTitlePrefix = "MODULE_VD_GroupTitlePrefix_";
        /// <summary>
        /// The interval label and the joining word are separate keys, each needing its own resource
        /// entry.
        /// </summary>
        public const string MODULE_VD_CalculationInterval = "MODULE_VD_CalculationInterval";
        public const string MODULE_VD_To = "MODULE_VD_To";


        #endregion

        #region Constants used in RecordSetup module
        /// <summary>
        /// Keys for the three record setup failures: signal groups, signal information and general
        /// record properties.
        /// </summary>
        public const string MODULE_RS_UnableToFetchSignalGroups = "MODULE_RS_UnableToFetchSignalGroups";
        public const string MODULE_RS_UnableToFetchSignalsInfo = "MODULE_RS_UnableToFetchSignalsInfo";
        public const string MODULE_RS_UnableToFetchGeneralRecordProperties = "MODULE_RS_UnableToFetchGeneralRecordProperties";

        #endregion

        #region Constants used in HeaderModule_General module
        /// <summary>
        /// Each header module region has the same three fields: a title key, a plain-text source
        /// name and a caption key. Only Title and MessageBoxCaption are keys.
        /// </summary>
        public const string MODULE_HDR_GENERAL_Title = "MODULE_HDR_GENERAL_Title";
        public const string MODULE_HDR_GENERAL_SourceName = "Header Module - General";
        public const string MODULE_HDR_GENERAL_MessageBoxCaption = "MODULE_HDR_GENERAL_MessageBoxCaption";
        #endregion

        #region Constants used in HeaderModule_Fault Location module
        public const string MODULE_HDR_FAULTLOCATION_Title = "MODULE_HDR_FAULTLOCATION_Title";
        public const string MODULE_HDR_FAULTLOCATION_SourceName = "Header Module - Fault location";
        public const string MODULE_HDR_FAULTLOCATION_MessageBoxCaption = "MODULE_HDR_FAULTLOCATION_MessageBoxCaption";
        #endregion

        #region Constants used in HeaderModule_Event module
        public const string MODULE_HDR_EVENT_Title = "MODULE_HDR_EVENT_Title";
        public const string MODULE_HDR_EVENT_SourceName = "Header Module - Event";
        public const string MODULE_HDR_EVENT_MessageBoxCaption = "MODULE_HDR_EVENT_MessageBoxCaption";
        #endregion

        #region Constants used in HeaderModule_Analogue module
        public const string MODULE_HDR_ANALOGUE_Title = "MODULE_HDR_ANALOGUE_Title";
        public const string MODULE_HDR_ANALOGUE_SourceName = "Header Module - Analogue";
        public const string MODULE_HDR_ANALOGUE_MessageBoxCaption = "MODULE_HDR_ANALOGUE_MessageBoxCaption";
        #endregion

        #region Constants used in HeaderModule_Binary module
        public const string MODULE_HDR_BINARY_Title = "MODULE_HDR_BINARY_Title";
        public const string MODULE_HDR_BINARY_SourceName = "Header Module - Binary";
        public const string MODULE_HDR_BINARY_MessageBoxCaption = "MODULE_HDR_BINARY_MessageBoxCaption";
        #endregion

        #region Constants used in Datapool Maping form

        // These constants are used to get the translation of table with info about available signals
        public const string DP_MAP_GENERAL_TranslationPrefix = "DP_MAP_GENERAL_";
        /// <summary>
        /// Like the general prefix above, these end in an underscore. Appending a suffix X to
        /// DP_MAP_EVENT_ gives the key "DP_MAP_EVENT_X", so the resource files need one entry for
        /// each prefix and suffix.
        /// </summary>
        public const string DP_MAP_FAULTLOCATION_TranslationPrefix = "DP_MAP_FAULTLOCATION_";
        public const string DP_MAP_EVENT_TranslationPrefix = "DP_MAP_EVENT_";
        public const string DP_MAP_ANALOGUE_TranslationPrefix = "DP_MAP_ANALOGUE_";
        public const string DP_MAP_BINARY_TranslationPrefix = "DP_MAP_BINARY_";

        #endregion

        #endregion

    }
}
