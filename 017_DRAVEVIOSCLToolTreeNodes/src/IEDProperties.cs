using System;
using System.ComponentModel;
using System.Resources;
using DRAVEVIO.SCLTool.Utilities;

namespace DRAVEVIO.SCLTool.TreeNodes
{
    /// <summary>
    /// This class stores the IED attributes of an imported CID file (names, substation, communication, time
    /// synchronisation and COMTRADE settings) which are displayed on the IED node's property grid and
    /// written back on export.
    /// </summary>
    public class IEDProperties : CommonProperties
    {
        #region Private Attributes
        private string _iedName = string.Empty;
        private string _iedDesc = string.Empty;
        private string _substationName = string.Empty;
        private string _voltageLevelDesignation = string.Empty;
        private string _voltageLevelValue = string.Empty;
        private string _bayDesignation = string.Empty;
        private string _ipAddress = string.Empty;
        private string _subNetMask = string.Empty;
        private string _defaultGateway = string.Empty;
        private string _timeZoneCorrection = string.Empty;
        private string _dstCorrection = string.Empty;
        private string _startOfDSTWeekDay = string.Empty;
        private string _startOfDSTMonthDay = string.Empty;
        private string _startOfDSTMonth = string.Empty;
        private string _startOfDSTHour = string.Empty;
        private string _startOfDSTMinute = string.Empty;
        private string _startOfDSTSecond = string.Empty;
        private string _endOfDSTWeekDay = string.Empty;
        private string _endOfDSTMonthDay = string.Empty;
        private string _endOfDSTMonth = string.Empty;
        private string _endOfDSTHour = string.Empty;
        private string _endOfDSTMinute = string.Empty;
        private string _endOfDSTSecond = string.Empty;
        private string _sntpMode = string.Empty;
        private string _comtradeRev = string.Empty;
        private string[] _sntpServer = new string[] { string.Empty, string.Empty, string.Empty, string.Empty };
        private bool _suppressValidationOnIPOnImport;
        private bool _isCID = true;
        #endregion

        #region Delegates
        /// <summary>
        /// Renames the IED in the report ids of the report control blocks that use it.
        /// </summary>
        public delegate void UpdateReportClientID(string oldIEDName, string newIEDName);

        /// <summary>
        /// Report id updaters of the IED's report control blocks; called when the IED name changes.
        /// </summary>
        public UpdateReportClientID updateRptId;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public IEDProperties()
        {
            Description = "IED";
        }
        #endregion

        #region Public Attributes
        [Category("Basic"), Browsable(true), Description("")]
        public string IEDName
        {
            get { return _iedName; }
            set
            {
                if (updateRptId != null && _iedName != string.Empty && _iedName != value)
                {
                    updateRptId(_iedName, value);
                }
                _iedName = value;
            }
        }

        [Category("Basic"), Browsable(true), Description("")]
        public string IEDDesc
        {
            get { return _iedDesc; }
            set { _iedDesc = value; }
        }

        [Category("Substation"), Browsable(true), Description("")]
        public string Substation_Name
        {
            get { return _substationName; }
            set { _substationName = value; }
        }

        [Category("Substation"), Browsable(true), Description("")]
        public string Voltage_Level_Designation
        {
            get { return _voltageLevelDesignation; }
            set { _voltageLevelDesignation = value; }
        }

        [Category("Substation"), Browsable(true), Description("")]
        public string Voltage_Level_Value
        {
            get { return _voltageLevelValue; }
            set { _voltageLevelValue = value; }
        }

        [Category("Substation"), Browsable(true), Description("")]
        public string Bay_Designation
        {
            get { return _bayDesignation; }
            set { _bayDesignation = value; }
        }

        [Category("Communication"), Browsable(true), Description("")]
        public string IPAddress
        {
            get { return _ipAddress; }
            set { _ipAddress = value; }
        }

        [Category("Communication"), Browsable(true), Description("")]
        public string SubNetMask
        {
            get { return _subNetMask; }
            set { _subNetMask = value; }
        }

        [Category("Communication"), Browsable(true), Description("")]
        public string DefaultGateway
        {
            get { return _defaultGateway; }
            set { _defaultGateway = value; }
        }

        [Category("Time"), Browsable(true), Description("")]
        public string TimeZoneCorrection
        {
            get { return _timeZoneCorrection; }
            set { _timeZoneCorrection = value; }
        }

        [Category("Time"), Browsable(true), Description("")]
        public string DSTCorrection
        {
            get { return _dstCorrection; }
            set { _dstCorrection = value; }
        }

        [Category("Daylight Saving Time"), Browsable(true), Description("")]
        public string StartOfDSTWeekDay
        {
            get { return _startOfDSTWeekDay; }
            set { _startOfDSTWeekDay = value; }
        }

        [Category("Daylight Saving Time"), Browsable(true), Description("")]
        public string StartOfDSTMonthDay
        {
            get { return _startOfDSTMonthDay; }
            set { _startOfDSTMonthDay = value; }
        }

        [Category("Daylight Saving Time"), Browsable(true), Description("")]
        public string StartOfDSTMonth
        {
            get { return _startOfDSTMonth; }
            set { _startOfDSTMonth = value; }
        }

        [Category("Daylight Saving Time"), Browsable(true), Description("")]
        public string StartOfDSTHour
        {
            get { return _startOfDSTHour; }
            set { _startOfDSTHour = value; }
        }

        [Category("Daylight Saving Time"), Browsable(true), Description("")]
        public string StartOfDSTMinute
        {
            get { return _startOfDSTMinute; }
            set { _startOfDSTMinute = value; }
        }

        [Category("Daylight Saving Time"), Browsable(true), Description("")]
        public string StartOfDSTSecond
        {
            get { return _startOfDSTSecond; }
            set { _startOfDSTSecond = value; }
        }

        [Category("Daylight Saving Time"), Browsable(true), Description("")]
        public string EndOfDSTWeekDay
        {
            get { return _endOfDSTWeekDay; }
            set { _endOfDSTWeekDay = value; }
        }

        [Category("Daylight Saving Time"), Browsable(true), Description("")]
        public string EndOfDSTMonthDay
        {
            get { return _endOfDSTMonthDay; }
            set { _endOfDSTMonthDay = value; }
        }

        [Category("Daylight Saving Time"), Browsable(true), Description("")]
        public string EndOfDSTMonth
        {
            get { return _endOfDSTMonth; }
            set { _endOfDSTMonth = value; }
        }

        [Category("Daylight Saving Time"), Browsable(true), Description("")]
        public string EndOfDSTHour
        {
            get { return _endOfDSTHour; }
            set { _endOfDSTHour = value; }
        }

        [Category("Daylight Saving Time"), Browsable(true), Description("")]
        public string EndOfDSTMinute
        {
            get { return _endOfDSTMinute; }
            set { _endOfDSTMinute = value; }
        }

        [Category("Daylight Saving Time"), Browsable(true), Description("")]
        public string EndOfDSTSecond
        {
            get { return _endOfDSTSecond; }
            set { _endOfDSTSecond = value; }
        }

        [Category("SNTP"), Browsable(true), Description("")]
        public string SNTPMode
        {
            get { return _sntpMode; }
            set { _sntpMode = value; }
        }

        [Category("Time"), Browsable(true), Description("")]
        public string COMTRADE_rev
        {
            get { return _comtradeRev; }
            set { _comtradeRev = value; }
        }

        [Category("SNTP"), Browsable(true), Description("")]
        public string SNTPServer1
        {
            get { return _sntpServer[0]; }
            set { SetSNTPServer(0, value); }
        }

        [Category("SNTP"), Browsable(true), Description("")]
        public string SNTPServer2
        {
            get { return _sntpServer[1]; }
            set { SetSNTPServer(1, value); }
        }

        [Category("SNTP"), Browsable(true), Description("")]
        public string SNTPServer3
        {
            get { return _sntpServer[2]; }
            set { SetSNTPServer(2, value); }
        }

        [Category("SNTP"), Browsable(true), Description("")]
        public string SNTPServer4
        {
            get { return _sntpServer[3]; }
            set { SetSNTPServer(3, value); }
        }

        /// <summary>
        /// True while an import sets the SNTP servers: the values of the file are then taken without check.
        /// </summary>
        [Browsable(false)]
        public bool SuppressValidationOnIPOnImport
        {
            get { return _suppressValidationOnIPOnImport; }
            set { _suppressValidationOnIPOnImport = value; }
        }

        /// <summary>
        /// False when the IED was imported from another file type than CID.
        /// </summary>
        [Browsable(false)]
        public bool IsCID
        {
            get { return _isCID; }
            set { _isCID = value; }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Stores an SNTP server address; outside an import, a value that is not an IP address is refused
        /// with a message.
        /// </summary>
        private void SetSNTPServer(int index, string value)
        {
            if (!_suppressValidationOnIPOnImport && !IsIPAddress(value))
            {
                _utility.SCLToolErrorMessage(string.Format(GetResourceMsg("TreeNodes_IEDProperties_MS_EM_1"), value));
                return;
            }
            _sntpServer[index] = value;
        }

        /// <summary>
        /// True when the text is an IPv4 address in dotted form ("192.168.2.10").
        /// </summary>
        internal static bool IsIPAddress(string value)
        {
            string[] parts = (value == null) ? new string[0] : value.Split('.');
            if (parts.Length != 4)
            {
                return false;
            }
            foreach (string part in parts)
            {
                if (part.Length == 0 || part.Length > 3)
                {
                    return false;
                }
                foreach (char digit in part)
                {
                    if (digit < '0' || digit > '9')
                    {
                        return false;
                    }
                }
                if (int.Parse(part) > 255)
                {
                    return false;
                }
            }
            return true;
        }

        private string GetResourceMsg(string id)
        {
            ResourceManager resManager = new ResourceManager("DRAVEVIO.SCLTool.TreeNodes.TreeNodeResources-" + LHClass.cul.Name, typeof(IEDProperties).Assembly);
            string msg = resManager.GetString(id);
            resManager.ReleaseAllResources();
            return msg;
        }
        #endregion
    }
}
