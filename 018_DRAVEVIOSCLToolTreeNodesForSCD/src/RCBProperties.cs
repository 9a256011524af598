/*
 * Holds the settings of one report control block as plain get/set properties, so that a property
 * grid can show them under the "Basic", "Option Fields" and "Trigger Options" headings given by
 * the Category attributes. Every public property is marked ReadOnly(true), so the grid displays
 * the values but only code can change them, through the setters. String fields start as empty
 * strings and bool fields start as false, so a new instance shows blank text and no flags set. The
 * constructor fixes the inherited Description, and UpdateRptId is the only member that derives a
 * new value, by rewriting the stored report ID.
 */
using System;

namespace DRAVEVIO.SCLTool.TreeNodesForSCD
{
    /// <summary>
    /// Report Control Block properties definition
    /// </summary>
    public class RCBProperties : CommonProperties
    {
        #region Private fields

        /// <summary>
        /// Property for buffer time
        /// </summary>
        string _bufferTime = string.Empty;
        /// <summary>
        /// Property for buffered flag
        /// </summary>
        bool _buffered;
        /// <summary>
        /// Property for configuration reference flag
        /// </summary>
        bool _configReference;
        /// <summary>
        /// Property for data ref
        /// </summary>
        bool _dataRef;
        /// <summary>
        /// Property for data set flag
        /// </summary>
        bool _dataSet;
        /// <summary>
        /// Property for data set name
        /// </summary>
        string _dataSetName = string.Empty;
        /// <summary>
        /// Property for entry id flag
        /// </summary>
        bool _entryID;
        /// <summary>
        /// Property for integrity period
        /// </summary>
        string _integrityPeriod = string.Empty;
        /// <summary>
        /// Property for configuration revision
        /// </summary>
        string _configurationRevision = string.Empty;
        /// <summary>
        /// Property for reason code flag
        /// </summary>
        bool _reasonCode;
        /// <summary>
        /// Property for report control block id
        /// </summary>
        string _reportID = string.Empty;
        /// <summary>
        /// Property for sequence number flag
        /// </summary>
        bool _sequenceNumber;
        /// <summary>
        /// Property for timestamp flag
        /// </summary>
        bool _timeStamp;
        /// <summary>
        /// Property for data change flag
        /// </summary>
        bool _dataChange;
        /// <summary>
        /// Property for data update flag
        /// </summary>
        bool _dataUpdate;
        /// <summary>
        /// Property for period flag
        /// </summary>
        bool _period;
        /// <summary>
        /// Property for quality change flag
        /// </summary>
        bool _qualityChange;

        #endregion

        /// <summary>
        /// constructor
        /// </summary>
        public RCBProperties()
            : base()
        {
            // The base constructor runs first, so this assignment replaces any Description it set,
            // and every instance starts with the same fixed text.
            base.Description = "Report Control Block";
        }

        /// <summary>
        /// Swaps one IED name for another inside the stored report ID and leaves every other field
        /// unchanged.
        /// </summary>
        public void UpdateRptId(string oldIEDName, string newIEDName)
        {
            // String.Replace replaces every occurrence as a plain substring, not only a leading
            // name. For example, with "IED1" replaced by "IED2", "IED1/LLN0$rcb" becomes
            // "IED2/LLN0$rcb", but "IED10/LLN0" also becomes "IED20/LLN0". String.Replace throws
            // if oldIEDName is null or empty. A null _reportID, which the ReportID setter accepts,
            // makes this line throw as well.
            this._reportID = this._reportID.Replace(oldIEDName, newIEDName);
        }

        /// <summary>
        /// Gets or sets the buffer time
        /// </summary>
        [System.ComponentModel.Category("Basic")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("")]
        public string BufferTime
        {
            // The buffer time is kept as text exactly as assigned; nothing here parses it or
            // checks its range.
            get { return _bufferTime; }
            set { _bufferTime = value; }
        }
        /// <summary>
        /// Gets or sets if the rcb is buffered or not
        /// </summary>
        [System.ComponentModel.Category("Basic")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("")]
        public bool Buffered
        {
            // Defaults to false until a caller sets it, so an RCB that is never filled in appears
            // unbuffered.
            get { return _buffered; }
            set { _buffered = value; }
        }
        /// <summary>
        /// The data set name is stored as given and is not checked against any data set; an empty
        /// string means it was never set.
        /// </summary>
        [System.ComponentModel.Category("Basic")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("")]
        public string DataSetName
        {
            get { return _dataSetName; }
            set { _dataSetName = value; }
        }

        /// <summary>
        /// The integrity period is held as a string, not a number, so whatever form the caller
        /// supplies is shown unchanged.
        /// </summary>
        [System.ComponentModel.Category("Basic")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("")]
        public string IntegrityPeriod
        {
            get { return _integrityPeriod; }
            set { _integrityPeriod = value; }
        }

        /// <summary>
        /// The configuration revision is also kept as text, with no parsing or validation.
        /// </summary>
        [System.ComponentModel.Category("Basic")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("")]
        public string ConfigurationRevision
        {
            get { return _configurationRevision; }
            set { _configurationRevision = value; }
        }

        /// <summary>
        /// Gets or sets the report id
        /// </summary>
        [System.ComponentModel.Category("Basic")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("")]
        public string ReportID
        {
            // This is the value that UpdateRptId rewrites in place. Reading it after a rename
            // returns the substituted text.
            get { return _reportID; }
            // The setter does not guard against null. A null stored here makes a later UpdateRptId
            // call throw instead of doing nothing.
            set { _reportID = value; }
        }

        #region OptFields
        /// <summary>
        /// The seven flags in this region are independent booleans that share one grid heading;
        /// nothing enforces any combination between them.
        /// </summary>
        [System.ComponentModel.Category("Option Fields")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("")]
        public bool ConfigReference
        {
            // Defaults to false, like every other flag in the class, so the option reads as unset
            // until code assigns it.
            get { return _configReference; }
            set { _configReference = value; }
        }
        [System.ComponentModel.Category("Option Fields")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("")]
        public bool DataRef
        {
            get { return _dataRef; }
            set { _dataRef = value; }
        }
        [System.ComponentModel.Category("Option Fields")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("")]
        public bool DataSet
        {
            // This flag is separate from DataSetName; setting one does not change or check the
            // other.
            get { return _dataSet; }
            set { _dataSet = value; }
        }
        [System.ComponentModel.Category("Option Fields")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("")]
        public bool EntryID
        {
            get { return _entryID; }
            set { _entryID = value; }
        }
        [System.ComponentModel.Category("Option Fields")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("")]
        public bool ReasonCode
        {
            get { return _reasonCode; }
            set { _reasonCode = value; }
        }
        [System.ComponentModel.Category("Option Fields")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("")]
        public bool SequenceNumber
        {
            get { return _sequenceNumber; }
            set { _sequenceNumber = value; }
        }
        [System.ComponentModel.Category("Option Fields")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("")]
        public bool TimeStamp
        {
            get { return _timeStamp; }
            set { _timeStamp = value; }
        }
        #endregion

        #region Trigger Optioon Field
        /// <summary>
        /// The four trigger flags are independent and all start false, so a fresh instance shows no
        /// trigger enabled until code sets them.
        /// </summary>
        [System.ComponentModel.Category("Trigger Options")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("")]
        public bool DataChange
        {
            get { return _dataChange; }
            set { _dataChange = value; }
        }
        [System.ComponentModel.Category("Trigger Options")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("")]
        public bool DataUpdate
        {
            get { return _dataUpdate; }
            set { _dataUpdate = value; }
        }
        [System.ComponentModel.Category("Trigger Options")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("")]
        public bool Period
        {
            // The Period flag is not linked to IntegrityPeriod; either one can be set without the
            // other.
            get { return _period; }
            set { _period = value; }
        }
        [System.ComponentModel.Category("Trigger Options")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("")]
        public bool QualityChange
        {
            get { return _qualityChange; }
            set { _qualityChange = value; }
        }
        #endregion


    }
}
