/*
 * Holds the settings of a report control block in plain backing fields, each exposed through a
 * get/set property with no validation or change events. Category attributes sort the properties
 * into Basic, Option Fields and Trigger Options, so a property grid shows them in those three
 * groups. The only logic is UpdateRptId, which substitutes one name for another inside the stored
 * report ID.
 */
using System.ComponentModel;

namespace DRAVEVIO.SCLTool.TreeNodes
{
    using System;
    using System.ComponentModel;
    using System.Drawing.Design;

    public class RCBProperties : CommonProperties
    {
        /// <summary>
        /// Option-field flags. Each starts false, and setting one never changes another.
        /// </summary>
        private bool _buffered;
        private bool _configReference;
        private bool _dataRef;
        private bool _dataSet;
        private bool _entryID;
        private bool _reasonCode;
        private bool _sequenceNumber;
        private bool _timeStamp;

        /// <summary>
        /// String settings start as empty strings rather than null, so reading them before any
        /// assignment gives "". The setters store whatever they receive unchanged, including null,
        /// and never parse text such as a buffer time or integrity period.
        /// </summary>
        private string _bufferTime = string.Empty;
        private string _dataSetName = string.Empty;
        private string _integrityPeriod = string.Empty;
        private string _configurationRevision = string.Empty;
        private string _reportID = string.Empty;
        /// <summary>
        /// Trigger-option flags are declared here, after the strings, but the grid shows them under
        /// the Trigger Options category. Each defaults to false.
        /// </summary>
        private bool _dataChange;
        private bool _dataUpdate;
        private bool _period;
        private bool _qualityChange;

        public RCBProperties()
        {
            // Sets the inherited Description to a fixed label, so every new instance carries it
            // before any other property is assigned.
            this.Description = "Report Control Block";
        }

        /// <summary>
        /// Replaces every occurrence of oldIEDName anywhere in the report ID, case-sensitively, not
        /// only at the start. For example "IED1LLN0$BR$rcb01" with "IED1" to "IED2" becomes
        /// "IED2LLN0$BR$rcb01", but a second "IED1" later in the ID would change too.
        /// string.Replace throws if oldIEDName is null or empty, and a null newIEDName removes the
        /// matches.
        /// </summary>
        public void UpdateRptId(string oldIEDName, string newIEDName)
        {
            // Writes the backing field directly and bypasses the ReportID setter. The ReadOnly
            // attribute on that property blocks only grid edits, so code can change the ID here or
            // through the public setter.
            _reportID = _reportID.Replace(oldIEDName, newIEDName);
        }

        /// <summary>
        /// Kept as text, so the value is stored exactly as entered and no range or format check
        /// happens in this class.
        /// </summary>
        [Category("Basic"), Browsable(true)]
        [Description("")]
        public string BufferTime 
        { 
            get 
            { 
                return _bufferTime; 
            }

            set
            {
                _bufferTime = value;
            }
        }

        [Category("Basic"), Browsable(true)]
        [Description("")]
        public bool Buffered
        {
            get
            {
                return _buffered;
            }

            set
            {
                _buffered = value;
            }
        }
        
        [Category("Basic"), Browsable(true)]
        [Description("")]
        public string DataSetName
        {
            get
            {
                return _dataSetName;
            }

            set
            {
                _dataSetName = value;
            }
        }

        [Category("Basic"), Browsable(true)]
        [Description("")]
        public string IntegrityPeriod
        {
            get
            {
                return _integrityPeriod;
            }

            set
            {
                _integrityPeriod = value;
            }
        }

        [Category("Basic"), Browsable(true)]
        [Description("")]
        public string ConfigurationRevision
        {
            get
            {
                return _configurationRevision;
            }

            set
            {
                _configurationRevision = value;
            }
        }

        /// <summary>
        /// ReadOnly(true) makes a property grid show the ID without letting the user edit it, while
        /// the setter stays public for code.
        /// </summary>
        [Category("Basic"), Browsable(true), ReadOnly(true)]
        [Description("")]
        public string ReportID
        {
            get
            {
                return _reportID;
            }

            set
            {
                _reportID = value;
            }
        }


        #region Option Fields

        /// <summary>
        /// Flags in this region appear together under Option Fields. Each is an independent bool
        /// with no rule linking it to the others.
        /// </summary>
        [Category("Option Fields"), Browsable(true)]
        [Description("")]
        public bool ConfigReference
        {
            get
            {
                return _configReference;
            }

            set
            {
                _configReference = value;
            }
        }

        [Category("Option Fields"), Browsable(true)]
        [Description("")]
        public bool DataRef
        {
            get
            {
                return _dataRef;
            }

            set
            {
                _dataRef = value;
            }
        }

        [Category("Option Fields"), Browsable(true)]
        [Description("")]
        public bool DataSet
        {
            get
            {
                return _dataSet;
            }

            set
            {
                _dataSet = value;
            }
        }

        [Category("Option Fields"), Browsable(true)]
        [Description("")]
        public bool EntryID
        {
            get
            {
                return _entryID;
            }

            set
            {
                _entryID = value;
            }
        }

        [Category("Option Fields"), Browsable(true)]
        [Description("")]
        public bool ReasonCode
        {
            get
            {
                return _reasonCode;
            }

            set
            {
                _reasonCode = value;
            }
        }

        [Category("Option Fields"), Browsable(true)]
        [Description("")]
        public bool SequenceNumber
        {
            get
            {
                return _sequenceNumber;
            }

            set
            {
                _sequenceNumber = value;
            }
        }

        [Category("Option Fields"), Browsable(true)]
        [Description("")]
        public bool TimeStamp
        {
            get
            {
                return _timeStamp;
            }

            set
            {
                _timeStamp = value;
            }
        }
         #endregion
        #region TriggerOptions
        /// <summary>
        /// Flags here appear under Trigger Options. Any combination, including all false, is
        /// accepted without checks.
        /// </summary>
        [Category("Trigger Options"), Browsable(true)]
        [Description("")]
        public bool DataChange
        {
            get
            {
                return _dataChange;
            }

            set
            {
                _dataChange = value;
            }
        }

        [Category("Trigger Options"), Browsable(true)]
        [Description("")]
        public bool DataUpdate
        {
            get
            {
                return _dataUpdate;
            }

            set
            {
                _dataUpdate = value;
            }
        }

        [Category("Trigger Options"), Browsable(true)]
        [Description("")]
        public bool Period
        {
            get
            {
                return _period;
            }

            set
            {
                _period = value;
            }
        }

        [Category("Trigger Options"), Browsable(true)]
        [Description("")]
        public bool QualityChange
        {
            get
            {
                return _qualityChange;
            }

            set
            {
                _qualityChange = value;
            }
        }
        #endregion
    }
}
