/*
 * Supplies the main window of an SCL tool along with two small helpers: Files writes timestamped
 * lines to the log and time-check files named by Strings, and Station is a plain holder for a
 * substation's name, description and type. SCLMainForm keeps its working state in fields, such as
 * import paths, the device reference, FTP credentials, timing counters, sorting and pivot flags,
 * and protection property collections. Its constructor runs InitializeComponent to build the tab
 * layout and wire control events, then AttuneForm to fill a DataBase object with storage paths
 * from OpSystem. Only after that does it create the CIDImport and CIDManager helpers and install a
 * Logger as LogManager.Logger. The three protection helpers each find the ProtectionProperty
 * matching a combo box's Tag and compare the combo box text with the value GetValue returns for
 * that property, treating references that name X1 or X2 as a separate case.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DataAccess;
using System.Xml;
using System.IO;
using DRAVEVIO.SCLTool.ECM_Utilities;
using DRAVEVIO.SCLTool.CIDExport;
using DRAVEVIO.SCLTool.CIDExportForSCD;
using DRAVEVIO.SCLTool.Utilities;
using ProgressDialog;
using XYResolver;
using iptb;

namespace SCLTool
{
    #region namespaace SCLGenerator
    /// <summary>
    /// Static class to maintain Log, Help and other
    /// Misc file access.
    /// </summary>
    public class Files
    {
        #region public static methods
        /// <summary>
        /// Clear log file.
        /// </summary>
        /// <param name="path">Path of the LOG File.</param>

        public static void ClearLog(string path)
        {
            // FileMode.Create makes a new file or truncates an existing one to zero length, so the
            // file at path ends up empty. Unlike ClearLogFile, this method takes the path from the
            // caller and writes no timestamp.
            FileStream fStream = new FileStream(path, FileMode.Create, FileAccess.Write);
            // Closing straight away releases the file handle, so a later writer such as WriteLog
            // can open the same file again.
            fStream.Close();
        }
        /// <summary>
        /// Method to write a string content to log file
        /// </summary>
        /// <param name="content">Text line to insert</param>
        public static void WriteLog(string content)
        {
            // Each call opens, writes and closes its own writer, so no handle is held between
            // calls and each line is on disk once the method returns.
            StreamWriter FileWriter ;
            // The true argument appends to Strings.LOG, creating the file if it is absent, instead
            // of overwriting what earlier calls wrote.
            FileWriter = new StreamWriter(Strings.LOG,true);
            // Every entry is the local time in the current culture's default DateTime format, one
            // space, then the content, so entries keep call order and can be read in sequence.
            FileWriter.WriteLine(DateTime.Now.ToString() + " " + content);
            FileWriter.Close();
        }

        /// <summary>
        /// Method to write a string content to temp TimeCheck file
        /// </summary>
        /// <param name="content">Text line to insert</param>
        public static void WriteTimeCheck(string content)
        {
            // Same open, append, close pattern as WriteLog, but aimed at Strings.TIMECHECK, which
            // keeps timing entries apart from the main log.
            StreamWriter FileWriter;
            FileWriter = new StreamWriter(Strings.TIMECHECK, true);
            // The timestamp prefix matches WriteLog's, so entries in the two files can be lined up
            // by time.
            FileWriter.WriteLine(DateTime.Now.ToString() + " " + content);
            FileWriter.Close();
        }
        /// <summary>
        /// Method to clear the Log details.
        /// </summary>
        public static void ClearLogFile()
        {
            // Without the append flag the writer overwrites Strings.LOG, so every earlier entry is
            // discarded.
            StreamWriter FileWriter = new StreamWriter(Strings.LOG);
            // The file is left holding one line, the current local time. ClearLog instead leaves
            // an empty file at a caller-given path.
            FileWriter.WriteLine(DateTime.Now.ToString());
            FileWriter.Close();
        }
        #endregion public static methods
    }
    
     #endregion

    #region namespaace SCLGenerator
    /// <summary>
    /// Substation data.
    /// </summary>
    public class Station
    {
        #region public members
        /// <summary>
        /// Name of the Station.
        /// </summary>
        public string Name;

        /// <summary>
        /// Name of the Station descriptor.
        /// </summary>
        public string Desc;

        /// <summary>
        /// Station type.
        /// </summary>
        public string Type;
        #endregion public members
    }
    #endregion
}

namespace DRAVEVIO.SCLTool.SCLGenerator
{
    /// <summary>
    /// SCLMainForm implemets GUI for the SCL generation.
    /// </summary>
    public partial class SCLMainForm : System.Windows.Forms.Form
    {

        #region Members

        /// <summary>
        /// Instance of the class AppContext
        /// </summary>
        private DataBase AppContextInstance;
        /// <summary>
        /// XMLDocument object.
        /// </summary>
        XmlDocument xmlDoc;

        /// <summary>
        /// Used for reading the XML file.
        /// </summary>
        XmlTextReader xmlReader;

        /// <summary>
        /// Password used to import or download the CID file from IED.
        /// </summary>
        string ftpPassword;

        /// <summary>
        /// User ID used to import or download the CID file from IED.
        /// </summary>
        string userID;

        /// <summary>
        /// IP address of the IED.
        /// </summary>
        string iPAddress;

        /// <summary>
        /// Device reference name.
        /// </summary>
        string deviceReference;

        /// <summary>
        /// Information whether the retrieved data is equal to the first data.
        /// </summary>
        bool isCurrentEqualToRetrievedData = false;

        /// <summary>
        /// Resiter the event
        /// </summary>
        bool isEventAlreadyRegistered = false;

        /// <summary>
        /// True if adding ECM to CID file
        /// </summary>
        bool addECM = false;

        /// <summary>
        /// To implement Timmer time.
        /// </summary>
        int startMinutes, startSeconds, startMilliSeconds, elapsedMinuts =0 ;

        /// <summary>
        /// Timer object.
        /// </summary>
        System.Timers.Timer tm = new System.Timers.Timer(1000);

        /// <summary>
        /// Time span to calculate Datetime difference.
        /// </summary>
        public TimeSpan totalTime;
        
        /// <summary>
        /// Current time.
        /// </summary>
        public DateTime current;

        /// <summary>
        /// Start time.
        /// </summary>
        public DateTime start;

        /// <summary>
        /// Information whether the operation was aborted.
        /// </summary>
        private bool isOperationAborted = false;

        /// <summary>
        /// Average time needed for the export.
        /// </summary>
        private double averageTime = 0;

        /// <summary>
        /// Elapsed time for the export.
        /// </summary>
        private long totalelapsedTime = 0;

        /// <summary>
        /// Total export time.
        /// </summary>
        private long totalExportTime = 0;

        /// <summary>
        /// Time information appearing in the progress dialog box.
        /// </summary>
        private string timeRemainingMessage = string.Empty;

        /// <summary>
        /// Information whether the exception has to be thrown.
        /// </summary>
        bool isThrowException = false;

        /// <summary>
        /// carries the folder path of the last imported SCL file.
        /// </summary>
        string lastSCLFolderName = string.Empty;

        /// <summary>
        /// carries the import type of the last imported file type.
        /// </summary>
        string lastImportType = string.Empty;

        /// <summary>
        /// carries the device referance of the last imported file.
        /// </summary>
        string lastDeviceRef = string.Empty;

        /// <summary>
        /// Used to store reference of the wait progress form.
        /// </summary>
        private ProgressDialog.ProgressDialog waitProgressForm = null;

        /// <summary>
        /// Used to carry the latest event name
        /// </summary>
        private string eventType = string.Empty;

        /// <summary>
        /// Carries value to one if there is an app close operaiton
        /// </summary>
        private int persistanceFormClose = 0;

        /// <summary>
        /// File extensions to load during drag and drop operations
        /// </summary>
        private string LoadFileTypes = "";

        /// <summary>
        /// Is true when the background worker is working.
        /// </summary>
        private bool isBackgroundThreadActive = false;

        /// <summary>
        /// Is true when pivot table has been deleted
        /// </summary>
        private bool isPivotDeleted = false;

        /// <summary>
        /// is true when pivot table has been refreshed with new values
        /// </summary>
        private delegate void PivotTableRefresh(bool status);

        /// <summary>
        /// carries value to perform for datagridview rows sorting.
        /// if it is sorted already, it carries one otherwise zeor.
        /// </summary>
        private bool Sorted = false;

        /// <summary>
        /// carries the row index of the latest right clicked cell
        /// </summary>
        private int MouseDownRowIndex = 0;

        /// <summary>
        /// Instance to event viewer for pivot table event performance
        /// </summary>
        long at = 0, pt = 0;

        #endregion

        #region others

        /// <summary>
        /// Class which holds business logic.
        /// </summary>
        CIDImport cidImport;

        /// <summary>
        /// private member to hold business logic
        /// </summary>
        CIDManager cidManager;

        /// <summary>
        /// True if the user has modified the showFlexiSystem Setting.
        /// </summary>
        bool showFlexiSystem = false;

        /// <summary>
        /// example registry key: pleaseshowdi1.0.0.0
        /// </summary>
        string showFlexiSystemMessage = "pleaseshowflexisysteini";

        
        /// <summary>
        /// To maintain the all protectionproperties. 
        /// </summary>
        ProtectionPropertyCollection protectionPropertyCollection = new ProtectionPropertyCollection();

        /// <summary>
        /// Path of the XSD.
        /// </summary>
        string xsdPath = null;

        /// <summary>
        /// Instance of IEDInfo from business layer.
        /// </summary>
        IEDHandling.IEDInfo _iedinfo;

        /// <summary>
        /// True if the user cross checks the data with the GUID.
        /// </summary>
        bool isCheckGUID = false;

        /// <summary>
        /// True if FlexiSystem is selected.
        /// </summary>
        bool isFlexiSystemSelected = false;

        /// <summary>
        /// List to hold the LD.
        /// </summary>
        List<string> lNNodeList = new List<string>();

        /// <summary>
        /// Instance of ECM Export.
        /// </summary>
        ECMExport ECMInstance = new ECMExport();

        /// <summary>
        /// Substation config from GUI.
        /// </summary>
        string _subStation;

        /// <summary>
        /// Voltage Level config from GUI.
        /// </summary>
        string _voltageLevel;

        /// <summary>
        /// Bay from GUI.
        /// </summary>
        string _bay;

        /// <summary>
        /// Device reference.
        /// </summary>
        string _deviceReference;

        /// <summary>
        /// IEDName from GUI.
        /// </summary>
        string _iedName;

        /// <summary>
        /// IED type.
        /// </summary>
        string _ieddType;

        /// <summary>
        /// IED manufacturer.
        /// </summary>
        string _manufacturer;

        /// <summary>
        /// To instantiate a instance of frmWait.
        /// </summary>
        frmWait _waitForm;

        /// <summary>
        /// To Maintain the protection in a collection.
        /// </summary>
        ProtectionPropertyCollection _protectionpropertyCollection = new ProtectionPropertyCollection();

        /// <summary>
        /// To Maintain the protection in a collection.
        /// </summary>
        ProtectionPropertyCollection _modifiedPropertyCollection = new ProtectionPropertyCollection();

        /// <summary>
        /// Name of the ECM file.
        /// </summary>
        string _ecmFileName;

        /// <summary>
        /// To instantiate FlexiSystem library.
        /// </summary>
        FlexiSystem _flexisystem;

        /// <summary>
        /// XYmonitor Setting is modified or not.
        /// </summary>
        bool isModifiedXYApp = false;

        /// <summary>
        /// Protection setting from config file.
        /// </summary>
        string noOfGroups;

        /// <summary>
        /// True if old data has been retrieved.
        /// </summary>
        bool oldDataExists = false;
        
        /// <summary>
        /// Path of the cid file or ecm file.
        /// </summary>
        string filePath = null;

        /// <summary>
        /// Instance of logger object
        /// </summary>
        LogManager logger = null;

        /// <summary>
        /// True if the operation was a success.
        /// </summary>
        bool isSuccess = false;
        
        /// <summary>
        /// Died file Manager.
        /// </summary>
        string diedFileFolderPath;

        /// <summary>
        /// CID file import type.
        /// </summary>
        string importType = null;

        /// <summary>
        /// Full path of the selected existing CID file.
        /// </summary>
        string fullPath = null;

        /// <summary>
        /// IED type from CID file.
        /// </summary>
        string typeFromCID;

        /// <summary>
        /// Xml Schema of ICD File
        /// </summary>
        const string ICDXSD = "CST_IED.xsd";

        /// <summary>
        /// To hold the SCL file.
        /// </summary>
        internal SCLFileGenerator.SCLFileGenerator sclFileGenerator;
		
        /// <summary>
        /// True if Router-580 is selected.
        /// </summary>
        private bool isRouter580Selected = false;
        private bool isDefaultDDEFSetting = false;
        /// <summary>
        /// To identify FUPLA
        /// </summary>
        private SFEmode sfe = SFEmode.FUPLA;
        /// <summary>
        /// To identify FLEX
        /// </summary>
        private SFEmode flexsfe = SFEmode.FLEX;
        /// <summary>
        /// To identify CIDOEM
        /// </summary>
        private SFEmode cidoemsfe = SFEmode.CIDOEM;
        #endregion

        #region constants

        /// <summary>
        /// Constant to hold CID file extension.
        /// </summary>
        const string CID = "*.CID";

        /// <summary>
        /// Constant to hold ECM file extension.
        /// </summary>
        const string ECM = "*.ECM";

        /// <summary>
        /// Constant to hold FlexiSystem path.
        /// </summary>
        const string FLEXI = @"\FlexiSystem";

        /// <summary>
        /// Constant to hold units.
        /// </summary>
        const string UNIT = "Unit";

        /// <summary>
        /// Constant to hold FAK size.
        /// </summary>
        const string FAK_SIZE = "FAK Size";

        /// <summary>
        /// Constant to hold NONE.
        /// </summary>
        const string NONE = "NONE";

        /// <summary>
        /// Constant value "1.5.1".
        /// </summary>
        const string SETTINGSXMLVERSION = "1.5.1";

        /// <summary>
        /// Constant value "SupervisionProtectionBlockGroup".
        /// </summary>
        const string STATESUPERVISION = "SupervisionProtectionBlockGroup";

        /// <summary>
        /// Constant value "Supervision".
        /// </summary>
        const string SUPERVISION = "SUPERVISION";

        /// <summary>
        /// Constant value "ProcessIndependentSupervisionProtectionBlockGroup".
        /// </summary>
        const string PROCESSSUPERVISION = "ProcessIndependentSupervisionProtectionBlockGroup";

        /// <summary>
        /// Constant value "SUPERVISION_SIGNALING_80".
        /// </summary>
        const string PROCESSSUPERVISION_SIGNALING = "SUPERVISION_SIGNALING_80";

        /// <summary>
        /// Constant value "LogicalDevice".
        /// </summary>
        const string LD = "LogicalDevice";
        
        /// <summary>
        /// Constant value "Tripping".
        /// </summary>
        const string TRIPPING = "TRIPPING";

        /// <summary>
        /// Constant value "Signaling".
        /// </summary>
        const string SIGNALING = "SIGNALING";

        /// <summary>
        /// REport Control variables path
        /// </summary>
        const string REPORTFILTERVARIABLELISTFILEPATH = @"\ReportingFilterVariable.txt";

        /// <summary>
        /// REP516 REport Control variables path
        /// </summary>
        const string REP516REPORTFILTERVARIABLELISTFILEPATH = @"\Rep516ReportingFilterVariable.txt";
        
        /// <summary>
        /// string to hold the info msg for invalid profile changes
        /// </summary>
        const string INVALID_PROFILE = "Selected profile includes protection functionalities not supported in the configured device.\nAffected protecion functionalities will not be communicated.";
        
        /// <summary>
        /// string to hold the info msg for invalid profile changes with details
        /// </summary>
        const string INVALID_PROFILE_DETAILS = "Selected profile includes protection functionalities not supported in the configured device.\nAffected protecion functionalities will not be communicated. \nClick Details for list of parameters";

        /// <summary>
        /// added for multi downlaod for REC670
        /// </summary>
        const string IED_REC670 = "REC670";

        /// <summary>
        /// Settings info validation status.
        /// </summary>
        int intShow = 0;
        #endregion

        #region Private members

        /// <summary>
        /// private member to hold business logic
        /// </summary>
        private XYResolver.XYResolver xyResolverInstance;

        /// <summary>
        /// private member to hold business logic
        /// </summary>
        private IEDData ieddata;


        /// <summary>
        /// Keeps the instance of ProgressDialog.
        /// </summary>
        private ProgressDialog.ProgressDialog progressDialog;

        /// <summary>
        /// To refresh grids.
        /// </summary>
        int _ykey;

        /// <summary>
        /// True if modified with group supervision default.
        /// </summary>
        bool isModifiedWithGroupSupervisionDefault = false;

        /// <summary>
        /// True if modified with group supervision.
        /// </summary>
        bool isModifiedWithGroupSupervision = false;

        /// <summary>
        /// True if modified with group process supervision.
        /// </summary>
        bool isModifiedWithGroupProcessSupervision = false;

        /// <summary>
        /// True if modified with group process supervision default.
        /// </summary>
        bool isModifiedWithGroupProcessSupervisionDefault = false;

        /// <summary>
        /// True if CID file is imported.
        /// </summary>
        bool isFileImported = false;

        /// <summary>
        /// To hold the file name of the Attach file. 
        /// </summary>
        string fileName;

            /// <summary>
        /// To control the Export CID, ECM button Enable/Disable Property
        /// </summary>
        private bool exportButtonEnable = false;

        /// <summary>
        /// REport Control variables path
        /// </summary>
        string reportFilterVariableListFilePath = Directory.GetCurrentDirectory() + REPORTFILTERVARIABLELISTFILEPATH;

        /// <summary>
        /// REP516_2.2 Report Control variables path
        /// </summary>
        string rep516ReportFilterVariableListFilePath = Directory.GetCurrentDirectory() + REP516REPORTFILTERVARIABLELISTFILEPATH;

        /// <summary>
        /// Confirmation  to Edit ECM Information
        /// </summary>
        private bool isEditConfirmationDone = false;

        private ReportDetails rcbReportDetailInfo;
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public SCLMainForm()
        {
            // Initialize the windows form designer.
            InitializeComponent();

            // Attue form.
            AttuneForm();

            // Create instance.
            cidImport = new CIDImport();

            // Initializing the class reference.
            cidManager = new CIDManager();


            // Assign the logger.
            LogManager.Logger = new Logger();


        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SCLMainForm));
            contextMenuStrip1 = new ContextMenuStrip(components);
            importToolStripMenuItem = new ToolStripMenuItem();
            expandToolStripMenuItem = new ToolStripMenuItem();
            collapseToolStripMenuItem = new ToolStripMenuItem();
            contextMenuStrip2 = new ContextMenuStrip(components);
            importSCDStripMenuItem = new ToolStripMenuItem();
            expandSCDStripMenuItem = new ToolStripMenuItem();
            collapseSCDStripMenuItem = new ToolStripMenuItem();
            ExitButton = new Button();
            FileBrowser = new FolderBrowserDialog();
            tabSensorProtection = new TabControl();
            tabSCLGen = new TabPage();
            panel2 = new Panel();
            pictureBox1 = new PictureBox();
            groupBox5 = new GroupBox();
            label1 = new Label();
            btnImportDDEF = new Button();
            txtDDEF = new TextBox();
            btnFilterTypeImport = new Button();
            btnSVGImport = new Button();
            btnGUDImport = new Button();
            btnBrowse = new Button();
            txtSCL = new TextBox();
            lblSCLGen = new Label();
            progressBar1 = new ProgressBar();
            lblDeviceReference = new Label();
            txtDevicereference = new TextBox();
            btnImport = new Button();
            cmbType = new ComboBox();
            lblType = new Label();
            txtImport = new TextBox();
            lblXML = new Label();
            tabSubstation = new TabPage();
            groupBoxECM = new GroupBox();
            btnECMGenerate = new Button();
            groupBoxSecurity = new GroupBox();
            btnSecurity = new Button();
            checkBoxSecurity = new CheckBox();
            btnImportECM = new Button();
            progressECM = new ProgressBar();
            groupSNTP = new GroupBox();
            btnSNTP = new Button();
            checkBoxSNTP = new CheckBox();
            groupBoxWEB = new GroupBox();
            checkBoxWEB = new CheckBox();
            groupBoxSPA = new GroupBox();
            btnSPA = new Button();
            checkBoxSPA = new CheckBox();
            groupBoxMOD = new GroupBox();
            btnMOD = new Button();
            checkBoxMOD = new CheckBox();
            groupBoxIEC = new GroupBox();
            checkBoxIEC = new CheckBox();
            groupBoxCommunication = new GroupBox();
            groupBox7 = new GroupBox();
            comtradeValue2 = new RadioButton();
            comtradeValue1 = new RadioButton();
            lbltopolgyChannel = new Label();
            txtTopolgyChannel = new TextBox();
            txtTopology = new TextBox();
            lblTopology = new Label();
            groupBox3 = new GroupBox();
            txtGateway = new TextBox();
            lblSubnet = new Label();
            txtSubnet = new TextBox();
            txtIP = new TextBox();
            lblGateway = new Label();
            lblIP = new Label();
            groupBox4 = new GroupBox();
            txt2Gateway = new TextBox();
            txt2Subnet = new TextBox();
            txt2IP = new TextBox();
            lblGateway2 = new Label();
            lblIP2 = new Label();
            lblSubnet2 = new Label();
            groupBox1 = new GroupBox();
            lblIEDDesignation = new Label();
            txtIEDDesignation = new TextBox();
            checkBoxIEDName = new CheckBox();
            lblVoltagelvlIndex = new Label();
            cmbVoltageIndex = new ComboBox();
            txtIEDName = new TextBox();
            lblIED = new Label();
            lblVoltagelevel = new Label();
            lblSubstation = new Label();
            txtSubstation = new TextBox();
            txtBay = new TextBox();
            lblBay = new Label();
            cmbVoltagelvl = new ComboBox();
            txtVoltagevalue = new TextBox();
            lblVoltagevalue = new Label();
            pictureBox8 = new PictureBox();
            tabMeasure = new TabPage();
            groupBoxProtection = new GroupBox();
            groupBoxSignaling = new GroupBox();
            btnSgnReset = new Button();
            btnSgnSet = new Button();
            _signalingProtectionDataGridView = new DataGridView();
            groupBoxTripping = new GroupBox();
            btnTripReset = new Button();
            btnTripSet = new Button();
            _trippingProtectionDataGridView = new DataGridView();
            groupBoxMeasurement = new GroupBox();
            groupBoxPower = new GroupBox();
            txtNetPower = new TextBox();
            lblNetPower = new Label();
            txtPowerFactor = new TextBox();
            lblPowerFactor = new Label();
            groupBoxSensor = new GroupBox();
            txtSensornet4 = new TextBox();
            txtSensortype8 = new TextBox();
            txtSensortype7 = new TextBox();
            txtSensortype5 = new TextBox();
            txtSensornet8 = new TextBox();
            txtSensornet7 = new TextBox();
            txtSensornet6 = new TextBox();
            txtSensornet5 = new TextBox();
            txtSensornet3 = new TextBox();
            txtSensornet2 = new TextBox();
            txtSensortype6 = new TextBox();
            txtSensortype4 = new TextBox();
            txtSensortype2 = new TextBox();
            txtSensortype3 = new TextBox();
            txtSensornet1 = new TextBox();
            txtSensortype1 = new TextBox();
            lblSensor8 = new Label();
            lblSensor7 = new Label();
            lblSensor6 = new Label();
            lblSensor5 = new Label();
            lblSensor4 = new Label();
            lblSensor3 = new Label();
            lblSensor2 = new Label();
            lblSensor1 = new Label();
            lblSensorNet = new Label();
            lblSensorType = new Label();
            pictureBox3 = new PictureBox();
            tabMeasurement = new TabPage();
            groupBoxMeasure = new GroupBox();
            btnReset = new Button();
            _MeasurementdataGridView = new DataGridView();
            btnSetAll = new Button();
            tabSwitches = new TabPage();
            _primarySwitchesDataGridView = new DataGridView();
            pictureBox5 = new PictureBox();
            tabStatus = new TabPage();
            buttonPrint = new Button();
            buttonSearch = new Button();
            textBoxSearch = new TextBox();
            labelFind = new Label();
            label4 = new Label();
            comboBoxFilter = new ComboBox();
            _generalstatusDataGridView = new DataGridView();
            tabPage1 = new TabPage();
            _rcbClientDataGridView = new DataGridView();
            _reportcontrolDataGridView = new DataGridView();
            progressBar2 = new ProgressBar();
            BtnGenerateSCL = new Button();
            pictureBox9 = new PictureBox();
            folderBrowser = new FolderBrowserDialog();
            Xmlimport = new OpenFileDialog();
            toolTip1 = new ToolTip(components);
            timer1 = new System.Windows.Forms.Timer(components);
            TabControlMain = new TabControl();
            tabSCLGeneration = new TabPage();
            tabSCLImport = new TabPage();
            tabSCDImport = new TabPage();
            tabFTPDownload = new TabPage();
            progressBarFTPUpload = new ProgressBar();
            progressBarFTPDownload = new ProgressBar();
            radioBtnUpload = new RadioButton();
            radioButnDownload = new RadioButton();
            groupBoxUpload = new GroupBox();
            CBMonCheckButton = new RadioButton();
            CIDcheckButton = new RadioButton();
            txtIPUpload = new iptb.IPTextBox();
            cmbUpFileType = new ComboBox();
            lblUpFileType = new Label();
            btn_ViewIedFileUpload = new Button();
            ftpUploadBrowse = new Button();
            txtFTPUploadtoHDPath = new TextBox();
            lblFTPFolderU = new Label();
            btnFTPUpload = new Button();
            txtPWUpload = new TextBox();
            txtIDUpload = new TextBox();
            lblFTPPassU = new Label();
            lblFTPIDU = new Label();
            lblFTPIPU = new Label();
            groupBoxDownload = new GroupBox();
            _cmbIP1 = new iptb.IPTextBox();
            btnFTPDownload = new Button();
            _cmbIP = new ComboBox();
            btn_ViewIedFileDownload = new Button();
            btnFTPBrowse = new Button();
            ftpButton = new Button();
            cmbDeviceReference = new ComboBox();
            txtFTPPassword = new TextBox();
            txtFTP = new TextBox();
            txtFTPFolder = new TextBox();
            lblFTPPass = new Label();
            lblFTPID = new Label();
            label14 = new Label();
            lblFTPIP = new Label();
            lblFTPFolder = new Label();
            pictureBox14 = new PictureBox();
            progressBar6 = new ProgressBar();
            tabFWDownload = new TabPage();
            pictureBox11 = new PictureBox();
            groupBox2 = new GroupBox();
            btn_FWDownload = new Button();
            groupBox6 = new GroupBox();
            label31 = new Label();
            label28 = new Label();
            txtIPUpper = new iptb.IPTextBox();
            txtIPLower = new iptb.IPTextBox();
            txtPwFW = new TextBox();
            label24 = new Label();
            label27 = new Label();
            btn_ImportFW = new Button();
            txtUserIDFW = new TextBox();
            label30 = new Label();
            txt_FolderPath = new TextBox();
            textBox1 = new TextBox();
            label2 = new Label();
            progressBar4 = new ProgressBar();
            button2 = new Button();
            button3 = new Button();
            comboBox1 = new ComboBox();
            textBox2 = new TextBox();
            textBox3 = new TextBox();
            label3 = new Label();
            label5 = new Label();
            label6 = new Label();
            progressBar5 = new ProgressBar();
            comboBox2 = new ComboBox();
            button4 = new Button();
            button5 = new Button();
            comboBox3 = new ComboBox();
            textBox4 = new TextBox();
            textBox5 = new TextBox();
            textBox6 = new TextBox();
            label7 = new Label();
            label8 = new Label();
            label9 = new Label();
            label10 = new Label();
            label11 = new Label();
            panel1 = new Panel();
            lblUpdateTime = new Label();
            lblCurrentDateDisplayer = new Label();
            DRAVEVIOPictureBox = new PictureBox();
            progressBar7 = new ProgressBar();
            comboBox6 = new ComboBox();
            button8 = new Button();
            button9 = new Button();
            comboBox7 = new ComboBox();
            textBox10 = new TextBox();
            textBox11 = new TextBox();
            textBox12 = new TextBox();
            label18 = new Label();
            label19 = new Label();
            label20 = new Label();
            label25 = new Label();
            label26 = new Label();
            saveFileDialog1 = new SaveFileDialog();
            menuStrip1 = new MenuStrip();
            _updateTimeInPannel = new System.Windows.Forms.Timer(components);
            pictureBox6 = new PictureBox();
            pictureBox7 = new PictureBox();
            pictureBox10 = new PictureBox();
            FWImport = new OpenFileDialog();
            printDialogGGIO = new PrintDialog();
            printDocumentGGIO = new System.Drawing.Printing.PrintDocument();
            printPreviewDialogGGIO = new PrintPreviewDialog();
            ContextMenuSort = new ContextMenuStrip(components);
            SortAscMenu = new ToolStripMenuItem();
            SortDescMenu = new ToolStripMenuItem();
            contextMenuStrip1.SuspendLayout();
            contextMenuStrip2.SuspendLayout();
            tabSensorProtection.SuspendLayout();
            tabSCLGen.SuspendLayout();
            panel2.SuspendLayout();
            ((ISupportInitialize)(pictureBox1)).BeginInit();
            groupBox5.SuspendLayout();
            tabSubstation.SuspendLayout();
            groupBoxECM.SuspendLayout();
            groupBoxSecurity.SuspendLayout();
            groupSNTP.SuspendLayout();
            groupBoxWEB.SuspendLayout();
            groupBoxSPA.SuspendLayout();
            groupBoxMOD.SuspendLayout();
            groupBoxIEC.SuspendLayout();
            groupBoxCommunication.SuspendLayout();
            groupBox7.SuspendLayout();
            groupBox3.SuspendLayout();
            groupBox4.SuspendLayout();
            groupBox1.SuspendLayout();
            ((ISupportInitialize)(pictureBox8)).BeginInit();
            tabMeasure.SuspendLayout();
            groupBoxProtection.SuspendLayout();
            groupBoxSignaling.SuspendLayout();
            ((ISupportInitialize)(_signalingProtectionDataGridView)).BeginInit();
            groupBoxTripping.SuspendLayout();
            ((ISupportInitialize)(_trippingProtectionDataGridView)).BeginInit();
            groupBoxMeasurement.SuspendLayout();
            groupBoxPower.SuspendLayout();
            groupBoxSensor.SuspendLayout();
            ((ISupportInitialize)(pictureBox3)).BeginInit();
            tabMeasurement.SuspendLayout();
            groupBoxMeasure.SuspendLayout();
            ((ISupportInitialize)(_MeasurementdataGridView)).BeginInit();
            tabSwitches.SuspendLayout();
            ((ISupportInitialize)(_primarySwitchesDataGridView)).BeginInit();
            ((ISupportInitialize)(pictureBox5)).BeginInit();
            tabStatus.SuspendLayout();
            ((ISupportInitialize)(_generalstatusDataGridView)).BeginInit();
            tabPage1.SuspendLayout();
            ((ISupportInitialize)(_rcbClientDataGridView)).BeginInit();
            ((ISupportInitialize)(_reportcontrolDataGridView)).BeginInit();
            ((ISupportInitialize)(pictureBox9)).BeginInit();
            TabControlMain.SuspendLayout();
            tabSCLGeneration.SuspendLayout();
            tabFTPDownload.SuspendLayout();
            groupBoxUpload.SuspendLayout();
            groupBoxDownload.SuspendLayout();
            ((ISupportInitialize)(pictureBox14)).BeginInit();
            tabFWDownload.SuspendLayout();
            ((ISupportInitialize)(pictureBox11)).BeginInit();
            groupBox2.SuspendLayout();
            groupBox6.SuspendLayout();
            panel1.SuspendLayout();
            ((ISupportInitialize)(DRAVEVIOPictureBox)).BeginInit();
            ((ISupportInitialize)(pictureBox6)).BeginInit();
            ((ISupportInitialize)(pictureBox7)).BeginInit();
            ((ISupportInitialize)(pictureBox10)).BeginInit();
            ContextMenuSort.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
                importToolStripMenuItem,
                expandToolStripMenuItem,
                collapseToolStripMenuItem});
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new Size(147, 70);
            contextMenuStrip1.Opening += new CancelEventHandler(contextMenuStrip1_Opening);
            // 
            // importToolStripMenuItem
            // 
            importToolStripMenuItem.Name = "importToolStripMenuItem";
            importToolStripMenuItem.Size = new Size(146, 22);
            importToolStripMenuItem.Text = "Import SCL File";
            importToolStripMenuItem.Click += new EventHandler(importToolStripMenuItem_Click);
            // 
            // expandToolStripMenuItem
            // 
            expandToolStripMenuItem.Name = "expandToolStripMenuItem";
            expandToolStripMenuItem.Size = new Size(146, 22);
            expandToolStripMenuItem.Text = "Expand";
            expandToolStripMenuItem.Click += new EventHandler(expandToolStripMenuItem_Click);
            // 
            // collapseToolStripMenuItem
            // 
            collapseToolStripMenuItem.Name = "collapseToolStripMenuItem";
            collapseToolStripMenuItem.Size = new Size(146, 22);
            collapseToolStripMenuItem.Text = "Collapse";
            collapseToolStripMenuItem.Click += new EventHandler(collapseToolStripMenuItem_Click);
            // 
            // contextMenuStrip2
            // 
            contextMenuStrip2.Items.AddRange(new ToolStripItem[] {
                importSCDStripMenuItem,
                expandSCDStripMenuItem,
                collapseSCDStripMenuItem});
            contextMenuStrip2.Name = "contextMenuStrip2";
            contextMenuStrip2.Size = new Size(149, 70);
            contextMenuStrip2.Opening += new CancelEventHandler(contextMenuStrip2_Opening);
            // 
            // importSCDStripMenuItem
            // 
            importSCDStripMenuItem.Name = "importSCDStripMenuItem";
            importSCDStripMenuItem.Size = new Size(148, 22);
            importSCDStripMenuItem.Text = "Import SCD File";
            importSCDStripMenuItem.Click += new EventHandler(importSCDStripMenuItem_Click);
            // 
            // expandSCDStripMenuItem
            // 
            expandSCDStripMenuItem.Name = "expandSCDStripMenuItem";
            expandSCDStripMenuItem.Size = new Size(148, 22);
            expandSCDStripMenuItem.Text = "Expand";
            expandSCDStripMenuItem.Click += new EventHandler(expandSCDStripMenuItem_Click);
            // 
            // collapseSCDStripMenuItem
            // 
            collapseSCDStripMenuItem.Name = "collapseSCDStripMenuItem";
            collapseSCDStripMenuItem.Size = new Size(148, 22);
            collapseSCDStripMenuItem.Text = "Collapse";
            collapseSCDStripMenuItem.Click += new EventHandler(collapseSCDStripMenuItem_Click);
            // 
            // ExitButton
            // 
            ExitButton.Anchor = AnchorStyles.Left;
            ExitButton.BackColor = SystemColors.Control;
            ExitButton.Cursor = Cursors.Hand;
            ExitButton.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            ExitButton.ForeColor = SystemColors.ControlText;
            ExitButton.ImeMode = ImeMode.NoControl;
            ExitButton.Location = new Point(484, 3);
            ExitButton.Name = "ExitButton";
            ExitButton.Size = new Size(80, 23);
            ExitButton.TabIndex = 1;
            ExitButton.Text = "Exit";
            ExitButton.UseVisualStyleBackColor = false;
            ExitButton.Click += new EventHandler(ExitButton_Click);
            // 
            // tabSensorProtection
            // 
            tabSensorProtection.Controls.Add(tabSCLGen);
            tabSensorProtection.Controls.Add(tabSubstation);
            tabSensorProtection.Controls.Add(tabMeasure);
            tabSensorProtection.Controls.Add(tabMeasurement);
            tabSensorProtection.Controls.Add(tabSwitches);
            tabSensorProtection.Controls.Add(tabStatus);
            tabSensorProtection.Controls.Add(tabPage1);
            tabSensorProtection.Dock = DockStyle.Fill;
            tabSensorProtection.Location = new Point(3, 3);
            tabSensorProtection.Name = "tabSensorProtection";
            tabSensorProtection.SelectedIndex = 0;
            tabSensorProtection.Size = new Size(1012, 625);
            tabSensorProtection.TabIndex = 5;
            tabSensorProtection.Selected += new TabControlEventHandler(tabControl1_Selected);
            tabSensorProtection.SelectedIndexChanged += new EventHandler(TabControl1_SelectedIndexChanged);
            // 
            // tabSCLGen
            // 
            tabSCLGen.Controls.Add(panel2);
            tabSCLGen.Location = new Point(4, 24);
            tabSCLGen.Name = "tabSCLGen";
            tabSCLGen.Size = new Size(1004, 597);
            tabSCLGen.TabIndex = 0;
            tabSCLGen.Text = "Files/Folders";
            tabSCLGen.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            panel2.Controls.Add(pictureBox1);
            panel2.Controls.Add(groupBox5);
            panel2.Location = new Point(-1, 0);
            panel2.Name = "panel2";
            panel2.Size = new Size(1002, 578);
            panel2.TabIndex = 2;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = global::DRAVEVIO.SCLTool.SCLGenerator.Properties.Resources.REF542plus_new;
            pictureBox1.ImeMode = ImeMode.NoControl;
            pictureBox1.Location = new Point(10, 64);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(224, 493);
            pictureBox1.TabIndex = 36;
            pictureBox1.TabStop = false;
            // 
            // groupBox5
            // 
            groupBox5.Controls.Add(label1);
            groupBox5.Controls.Add(btnImportDDEF);
            groupBox5.Controls.Add(txtDDEF);
            groupBox5.Controls.Add(btnFilterTypeImport);
            groupBox5.Controls.Add(btnSVGImport);
            groupBox5.Controls.Add(btnGUDImport);
            groupBox5.Controls.Add(btnBrowse);
            groupBox5.Controls.Add(txtSCL);
            groupBox5.Controls.Add(lblSCLGen);
            groupBox5.Controls.Add(progressBar1);
            groupBox5.Controls.Add(lblDeviceReference);
            groupBox5.Controls.Add(txtDevicereference);
            groupBox5.Controls.Add(btnImport);
            groupBox5.Controls.Add(cmbType);
            groupBox5.Controls.Add(lblType);
            groupBox5.Controls.Add(txtImport);
            groupBox5.Controls.Add(lblXML);
            groupBox5.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            groupBox5.ForeColor = SystemColors.ControlText;
            groupBox5.Location = new Point(292, 84);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new Size(672, 442);
            groupBox5.TabIndex = 3;
            groupBox5.TabStop = false;
            groupBox5.Text = "Files/Folders";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(30, 319);
            label1.Name = "label1";
            label1.Size = new Size(57, 15);
            label1.TabIndex = 12;
            label1.Text = "DDEF File";
            // 
            // btnImportDDEF
            // 
            btnImportDDEF.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            btnImportDDEF.ImeMode = ImeMode.NoControl;
            btnImportDDEF.Location = new Point(544, 315);
            btnImportDDEF.Name = "btnImportDDEF";
            btnImportDDEF.Size = new Size(109, 23);
            btnImportDDEF.TabIndex = 13;
            btnImportDDEF.Text = "Import";
            btnImportDDEF.UseVisualStyleBackColor = true;
            btnImportDDEF.Click += new EventHandler(btnImportDDEF_Click);
            // 
            // txtDDEF
            // 
            txtDDEF.BackColor = Color.Gainsboro;
            txtDDEF.Location = new Point(275, 316);
            txtDDEF.Name = "txtDDEF";
            txtDDEF.ReadOnly = true;
            txtDDEF.Size = new Size(221, 22);
            txtDDEF.TabIndex = 12;
            // 
            // btnFilterTypeImport
            // 
            btnFilterTypeImport.Location = new Point(544, 372);
            btnFilterTypeImport.Name = "btnFilterTypeImport";
            btnFilterTypeImport.Size = new Size(109, 23);
            btnFilterTypeImport.TabIndex = 14;
            btnFilterTypeImport.Text = "Filter Type";
            btnFilterTypeImport.UseVisualStyleBackColor = true;
            btnFilterTypeImport.Visible = false;
            btnFilterTypeImport.Click += new EventHandler(btnFilterTypeImport_Click);
            // 
            // btnSVGImport
            // 
            btnSVGImport.Enabled = false;
            btnSVGImport.Location = new Point(544, 258);
            btnSVGImport.Name = "btnSVGImport";
            btnSVGImport.Size = new Size(109, 23);
            btnSVGImport.TabIndex = 11;
            btnSVGImport.Text = "Import SVG";
            btnSVGImport.UseVisualStyleBackColor = true;
            btnSVGImport.Click += new EventHandler(btnSVGImport_Click);
            // 
            // btnGUDImport
            // 
            btnGUDImport.Enabled = false;
            btnGUDImport.Location = new Point(544, 142);
            btnGUDImport.Name = "btnGUDImport";
            btnGUDImport.Size = new Size(109, 25);
            btnGUDImport.TabIndex = 7;
            btnGUDImport.Text = "Import GUI Data";
            btnGUDImport.UseVisualStyleBackColor = true;
            btnGUDImport.Click += new EventHandler(btnGUDImport_Click);
            // 
            // btnBrowse
            // 
            btnBrowse.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            btnBrowse.ImeMode = ImeMode.NoControl;
            btnBrowse.Location = new Point(544, 201);
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Size = new Size(109, 23);
            btnBrowse.TabIndex = 9;
            btnBrowse.Text = "Browse";
            btnBrowse.Click += new EventHandler(btnBrowse_Click);
            // 
            // txtSCL
            // 
            txtSCL.BackColor = Color.Gainsboro;
            txtSCL.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtSCL.Location = new Point(275, 202);
            txtSCL.Name = "txtSCL";
            txtSCL.ReadOnly = true;
            txtSCL.Size = new Size(221, 22);
            txtSCL.TabIndex = 8;
            txtSCL.TabStop = false;
            txtSCL.MouseHover += new EventHandler(FilesFoldersTabpage_txtBox_MouseHover);
            // 
            // lblSCLGen
            // 
            lblSCLGen.AutoSize = true;
            lblSCLGen.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblSCLGen.ImeMode = ImeMode.NoControl;
            lblSCLGen.Location = new Point(30, 205);
            lblSCLGen.Name = "lblSCLGen";
            lblSCLGen.Size = new Size(82, 15);
            lblSCLGen.TabIndex = 1;
            lblSCLGen.Text = "SCL File Folder";
            // 
            // progressBar1
            // 
            progressBar1.ImeMode = ImeMode.NoControl;
            progressBar1.Location = new Point(200, 406);
            progressBar1.Maximum = 10000;
            progressBar1.Minimum = 1;
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new Size(256, 17);
            progressBar1.Step = 1;
            progressBar1.TabIndex = 6;
            progressBar1.Value = 5;
            progressBar1.Visible = false;
            // 
            // lblDeviceReference
            // 
            lblDeviceReference.AutoSize = true;
            lblDeviceReference.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblDeviceReference.ImeMode = ImeMode.NoControl;
            lblDeviceReference.Location = new Point(30, 147);
            lblDeviceReference.Name = "lblDeviceReference";
            lblDeviceReference.Size = new Size(151, 15);
            lblDeviceReference.TabIndex = 7;
            lblDeviceReference.Text = "Device Reference(File Name)";
            // 
            // txtDevicereference
            // 
            txtDevicereference.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtDevicereference.Location = new Point(275, 144);
            txtDevicereference.Name = "txtDevicereference";
            txtDevicereference.Size = new Size(221, 22);
            txtDevicereference.TabIndex = 6;
            txtDevicereference.MouseHover += new EventHandler(FilesFoldersTabpage_txtBox_MouseHover);
            // 
            // btnImport
            // 
            btnImport.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            btnImport.ImeMode = ImeMode.NoControl;
            btnImport.Location = new Point(544, 85);
            btnImport.Name = "btnImport";
            btnImport.Size = new Size(109, 23);
            btnImport.TabIndex = 5;
            btnImport.Text = "Import";
            btnImport.Click += new EventHandler(BtnImport_Click_1);
            // 
            // cmbType
            // 
            cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbType.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            cmbType.Items.AddRange(new object[] {
                "*.CID",
                "*.ICD"});
            cmbType.Location = new Point(275, 259);
            cmbType.Name = "cmbType";
            cmbType.Size = new Size(100, 23);
            cmbType.TabIndex = 10;
            cmbType.SelectedIndexChanged += new EventHandler(CmbFileType_SelectedIndexChanged);
            // 
            // lblType
            // 
            lblType.AutoSize = true;
            lblType.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblType.ImeMode = ImeMode.NoControl;
            lblType.Location = new Point(30, 262);
            lblType.Name = "lblType";
            lblType.Size = new Size(76, 15);
            lblType.TabIndex = 3;
            lblType.Text = "SCL File Type";
            // 
            // txtImport
            // 
            txtImport.BackColor = Color.Gainsboro;
            txtImport.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtImport.Location = new Point(275, 86);
            txtImport.Name = "txtImport";
            txtImport.ReadOnly = true;
            txtImport.Size = new Size(221, 22);
            txtImport.TabIndex = 4;
            txtImport.TabStop = false;
            txtImport.MouseHover += new EventHandler(FilesFoldersTabpage_txtBox_MouseHover);
            // 
            // lblXML
            // 
            lblXML.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblXML.ImeMode = ImeMode.NoControl;
            lblXML.Location = new Point(30, 89);
            lblXML.Name = "lblXML";
            lblXML.Size = new Size(195, 38);
            lblXML.TabIndex = 2;
            lblXML.Text = "Configuration Tool  RCA File Import";
            // 
            // tabSubstation
            // 
            tabSubstation.Controls.Add(groupBoxECM);
            tabSubstation.Controls.Add(groupBoxCommunication);
            tabSubstation.Controls.Add(groupBox1);
            tabSubstation.Controls.Add(pictureBox8);
            tabSubstation.Location = new Point(4, 22);
            tabSubstation.Name = "tabSubstation";
            tabSubstation.RightToLeft = RightToLeft.No;
            tabSubstation.Size = new Size(1004, 599);
            tabSubstation.TabIndex = 1;
            tabSubstation.Text = "Substation Relationship and Communication Settings    ";
            tabSubstation.UseVisualStyleBackColor = true;
            tabSubstation.Visible = false;
            // 
            // groupBoxECM
            // 
            groupBoxECM.Controls.Add(btnECMGenerate);
            groupBoxECM.Controls.Add(groupBoxSecurity);
            groupBoxECM.Controls.Add(btnImportECM);
            groupBoxECM.Controls.Add(progressECM);
            groupBoxECM.Controls.Add(groupSNTP);
            groupBoxECM.Controls.Add(groupBoxWEB);
            groupBoxECM.Controls.Add(groupBoxSPA);
            groupBoxECM.Controls.Add(groupBoxMOD);
            groupBoxECM.Controls.Add(groupBoxIEC);
            groupBoxECM.Location = new Point(563, 3);
            groupBoxECM.Name = "groupBoxECM";
            groupBoxECM.Size = new Size(419, 556);
            groupBoxECM.TabIndex = 14;
            groupBoxECM.TabStop = false;
            groupBoxECM.Text = "ECM Information";
            // 
            // btnECMGenerate
            // 
            btnECMGenerate.Location = new Point(259, 441);
            btnECMGenerate.Name = "btnECMGenerate";
            btnECMGenerate.Size = new Size(116, 23);
            btnECMGenerate.TabIndex = 9;
            btnECMGenerate.Text = "Generate ECM";
            btnECMGenerate.UseVisualStyleBackColor = true;
            btnECMGenerate.Click += new EventHandler(btnECMGenerate_Click);
            // 
            // groupBoxSecurity
            // 
            groupBoxSecurity.Controls.Add(btnSecurity);
            groupBoxSecurity.Controls.Add(checkBoxSecurity);
            groupBoxSecurity.Location = new Point(237, 303);
            groupBoxSecurity.Name = "groupBoxSecurity";
            groupBoxSecurity.Size = new Size(163, 111);
            groupBoxSecurity.TabIndex = 8;
            groupBoxSecurity.TabStop = false;
            groupBoxSecurity.Text = "Security";
            // 
            // btnSecurity
            // 
            btnSecurity.Enabled = false;
            btnSecurity.Location = new Point(13, 70);
            btnSecurity.Name = "btnSecurity";
            btnSecurity.Size = new Size(94, 23);
            btnSecurity.TabIndex = 2;
            btnSecurity.Text = "Properties";
            btnSecurity.UseVisualStyleBackColor = true;
            btnSecurity.Click += new EventHandler(btnSecurity_Click);
            // 
            // checkBoxSecurity
            // 
            checkBoxSecurity.AutoSize = true;
            checkBoxSecurity.Location = new Point(13, 26);
            checkBoxSecurity.Name = "checkBoxSecurity";
            checkBoxSecurity.Size = new Size(102, 19);
            checkBoxSecurity.TabIndex = 0;
            checkBoxSecurity.Text = "Security Enable";
            checkBoxSecurity.UseVisualStyleBackColor = true;
            checkBoxSecurity.CheckedChanged += new EventHandler(checkBoxSecurity_CheckedChanged);
            // 
            // btnImportECM
            // 
            btnImportECM.Location = new Point(51, 441);
            btnImportECM.Name = "btnImportECM";
            btnImportECM.Size = new Size(116, 23);
            btnImportECM.TabIndex = 7;
            btnImportECM.Text = "Import ECM";
            btnImportECM.UseVisualStyleBackColor = true;
            btnImportECM.Click += new EventHandler(btnImportECM_Click);
            // 
            // progressECM
            // 
            progressECM.Location = new Point(51, 506);
            progressECM.Maximum = 300000;
            progressECM.Name = "progressECM";
            progressECM.Size = new Size(324, 13);
            progressECM.TabIndex = 5;
            // 
            // groupSNTP
            // 
            groupSNTP.Controls.Add(btnSNTP);
            groupSNTP.Controls.Add(checkBoxSNTP);
            groupSNTP.Location = new Point(237, 153);
            groupSNTP.Name = "groupSNTP";
            groupSNTP.Size = new Size(163, 99);
            groupSNTP.TabIndex = 4;
            groupSNTP.TabStop = false;
            groupSNTP.Text = "Time-Synchronization";
            // 
            // btnSNTP
            // 
            btnSNTP.Location = new Point(13, 64);
            btnSNTP.Name = "btnSNTP";
            btnSNTP.Size = new Size(95, 23);
            btnSNTP.TabIndex = 1;
            btnSNTP.Text = "Properties";
            btnSNTP.UseVisualStyleBackColor = true;
            btnSNTP.Click += new EventHandler(btnSNTP_Click);
            // 
            // checkBoxSNTP
            // 
            checkBoxSNTP.AutoSize = true;
            checkBoxSNTP.Enabled = false;
            checkBoxSNTP.Location = new Point(13, 23);
            checkBoxSNTP.Name = "checkBoxSNTP";
            checkBoxSNTP.Size = new Size(91, 19);
            checkBoxSNTP.TabIndex = 0;
            checkBoxSNTP.Text = "SNTP Enable";
            checkBoxSNTP.UseVisualStyleBackColor = true;
            checkBoxSNTP.CheckedChanged += new EventHandler(checkBoxSNTP_CheckedChanged);
            // 
            // groupBoxWEB
            // 
            groupBoxWEB.Controls.Add(checkBoxWEB);
            groupBoxWEB.Location = new Point(237, 35);
            groupBoxWEB.Name = "groupBoxWEB";
            groupBoxWEB.Size = new Size(163, 57);
            groupBoxWEB.TabIndex = 3;
            groupBoxWEB.TabStop = false;
            groupBoxWEB.Text = "Web-Server";
            // 
            // checkBoxWEB
            // 
            checkBoxWEB.AutoSize = true;
            checkBoxWEB.Location = new Point(13, 21);
            checkBoxWEB.Name = "checkBoxWEB";
            checkBoxWEB.Size = new Size(91, 19);
            checkBoxWEB.TabIndex = 0;
            checkBoxWEB.Text = "HTTP Enable";
            checkBoxWEB.UseVisualStyleBackColor = true;
            // 
            // groupBoxSPA
            // 
            groupBoxSPA.Controls.Add(btnSPA);
            groupBoxSPA.Controls.Add(checkBoxSPA);
            groupBoxSPA.Location = new Point(32, 303);
            groupBoxSPA.Name = "groupBoxSPA";
            groupBoxSPA.Size = new Size(154, 111);
            groupBoxSPA.TabIndex = 2;
            groupBoxSPA.TabStop = false;
            groupBoxSPA.Text = "SPA-TCP";
            // 
            // btnSPA
            // 
            btnSPA.Location = new Point(10, 70);
            btnSPA.Name = "btnSPA";
            btnSPA.Size = new Size(94, 23);
            btnSPA.TabIndex = 1;
            btnSPA.Text = "Properties";
            btnSPA.UseVisualStyleBackColor = true;
            btnSPA.Click += new EventHandler(btnSPA_Click);
            // 
            // checkBoxSPA
            // 
            checkBoxSPA.AutoSize = true;
            checkBoxSPA.Location = new Point(10, 26);
            checkBoxSPA.Name = "checkBoxSPA";
            checkBoxSPA.Size = new Size(109, 19);
            checkBoxSPA.TabIndex = 0;
            checkBoxSPA.Text = "SPA-TCP Enable";
            checkBoxSPA.UseVisualStyleBackColor = true;
            checkBoxSPA.CheckedChanged += new EventHandler(checkBoxSPA_CheckedChanged);
            // 
            // groupBoxMOD
            // 
            groupBoxMOD.Controls.Add(btnMOD);
            groupBoxMOD.Controls.Add(checkBoxMOD);
            groupBoxMOD.Location = new Point(32, 149);
            groupBoxMOD.Name = "groupBoxMOD";
            groupBoxMOD.Size = new Size(154, 103);
            groupBoxMOD.TabIndex = 1;
            groupBoxMOD.TabStop = false;
            groupBoxMOD.Text = "MODBUS-TCP";
            // 
            // btnMOD
            // 
            btnMOD.Location = new Point(9, 68);
            btnMOD.Name = "btnMOD";
            btnMOD.Size = new Size(95, 23);
            btnMOD.TabIndex = 1;
            btnMOD.Text = "Properties";
            btnMOD.UseVisualStyleBackColor = true;
            btnMOD.Click += new EventHandler(btnMOD_Click);
            // 
            // checkBoxMOD
            // 
            checkBoxMOD.AutoSize = true;
            checkBoxMOD.Enabled = false;
            checkBoxMOD.Location = new Point(10, 29);
            checkBoxMOD.Name = "checkBoxMOD";
            checkBoxMOD.Size = new Size(110, 19);
            checkBoxMOD.TabIndex = 0;
            checkBoxMOD.Text = "MODBUS Enable";
            checkBoxMOD.UseVisualStyleBackColor = true;
            checkBoxMOD.CheckedChanged += new EventHandler(checkBoxMOD_CheckedChanged);
            // 
            // groupBoxIEC
            // 
            groupBoxIEC.Controls.Add(checkBoxIEC);
            groupBoxIEC.Location = new Point(32, 35);
            groupBoxIEC.Name = "groupBoxIEC";
            groupBoxIEC.Size = new Size(154, 57);
            groupBoxIEC.TabIndex = 0;
            groupBoxIEC.TabStop = false;
            groupBoxIEC.Text = "IEC- 61850";
            // 
            // checkBoxIEC
            // 
            checkBoxIEC.AutoSize = true;
            checkBoxIEC.Enabled = false;
            checkBoxIEC.Location = new Point(9, 22);
            checkBoxIEC.Name = "checkBoxIEC";
            checkBoxIEC.Size = new Size(114, 19);
            checkBoxIEC.TabIndex = 0;
            checkBoxIEC.Text = "IEC-61850 Enable";
            checkBoxIEC.UseVisualStyleBackColor = true;
            checkBoxIEC.CheckedChanged += new EventHandler(checkBoxIEC_CheckedChanged);
            // 
            // groupBoxCommunication
            // 
            groupBoxCommunication.Controls.Add(groupBox7);
            groupBoxCommunication.Controls.Add(lbltopolgyChannel);
            groupBoxCommunication.Controls.Add(txtTopolgyChannel);
            groupBoxCommunication.Controls.Add(txtTopology);
            groupBoxCommunication.Controls.Add(lblTopology);
            groupBoxCommunication.Controls.Add(groupBox3);
            groupBoxCommunication.Controls.Add(groupBox4);
            groupBoxCommunication.Location = new Point(272, 224);
            groupBoxCommunication.Name = "groupBoxCommunication";
            groupBoxCommunication.Size = new Size(285, 335);
            groupBoxCommunication.TabIndex = 13;
            groupBoxCommunication.TabStop = false;
            groupBoxCommunication.Text = "Communication";
            // 
            // groupBox7
            // 
            groupBox7.Controls.Add(comtradeValue2);
            groupBox7.Controls.Add(comtradeValue1);
            groupBox7.Location = new Point(6, 238);
            groupBox7.Name = "groupBox7";
            groupBox7.Size = new Size(273, 82);
            groupBox7.TabIndex = 11;
            groupBox7.TabStop = false;
            groupBox7.Text = "Comtrade Format";
            // 
            // comtradeValue2
            // 
            comtradeValue2.AutoSize = true;
            comtradeValue2.Location = new Point(148, 34);
            comtradeValue2.Name = "comtradeValue2";
            comtradeValue2.Size = new Size(49, 19);
            comtradeValue2.TabIndex = 1;
            comtradeValue2.Text = "1999";
            comtradeValue2.UseVisualStyleBackColor = true;
            comtradeValue2.CheckedChanged += new EventHandler(comtradeValue2_CheckedChanged);
            // 
            // comtradeValue1
            // 
            comtradeValue1.AutoSize = true;
            comtradeValue1.Checked = true;
            comtradeValue1.Location = new Point(16, 34);
            comtradeValue1.Name = "comtradeValue1";
            comtradeValue1.Size = new Size(49, 19);
            comtradeValue1.TabIndex = 0;
            comtradeValue1.TabStop = true;
            comtradeValue1.Text = "1991";
            comtradeValue1.UseVisualStyleBackColor = true;
            comtradeValue1.CheckedChanged += new EventHandler(comtradeValue1_CheckedChanged);
            // 
            // lbltopolgyChannel
            // 
            lbltopolgyChannel.ImeMode = ImeMode.NoControl;
            lbltopolgyChannel.Location = new Point(19, 52);
            lbltopolgyChannel.Name = "lbltopolgyChannel";
            lbltopolgyChannel.Size = new Size(103, 22);
            lbltopolgyChannel.TabIndex = 13;
            lbltopolgyChannel.Text = "Active Channel";
            // 
            // txtTopolgyChannel
            // 
            txtTopolgyChannel.BackColor = Color.Gainsboro;
            txtTopolgyChannel.Enabled = false;
            txtTopolgyChannel.Location = new Point(167, 49);
            txtTopolgyChannel.Name = "txtTopolgyChannel";
            txtTopolgyChannel.Size = new Size(100, 22);
            txtTopolgyChannel.TabIndex = 12;
            // 
            // txtTopology
            // 
            txtTopology.BackColor = Color.Gainsboro;
            txtTopology.Enabled = false;
            txtTopology.Location = new Point(167, 13);
            txtTopology.Name = "txtTopology";
            txtTopology.Size = new Size(100, 22);
            txtTopology.TabIndex = 11;
            // 
            // lblTopology
            // 
            lblTopology.AutoSize = true;
            lblTopology.ImeMode = ImeMode.NoControl;
            lblTopology.Location = new Point(19, 16);
            lblTopology.Name = "lblTopology";
            lblTopology.Size = new Size(52, 15);
            lblTopology.TabIndex = 10;
            lblTopology.Text = "Topology";
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(txtGateway);
            groupBox3.Controls.Add(lblSubnet);
            groupBox3.Controls.Add(txtSubnet);
            groupBox3.Controls.Add(txtIP);
            groupBox3.Controls.Add(lblGateway);
            groupBox3.Controls.Add(lblIP);
            groupBox3.Location = new Point(6, 77);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(273, 117);
            groupBox3.TabIndex = 8;
            groupBox3.TabStop = false;
            groupBox3.Text = "Channel 1";
            // 
            // txtGateway
            // 
            txtGateway.BackColor = Color.Gainsboro;
            txtGateway.Enabled = false;
            txtGateway.Location = new Point(161, 89);
            txtGateway.Name = "txtGateway";
            txtGateway.Size = new Size(100, 22);
            txtGateway.TabIndex = 7;
            // 
            // lblSubnet
            // 
            lblSubnet.AutoSize = true;
            lblSubnet.ImeMode = ImeMode.NoControl;
            lblSubnet.Location = new Point(13, 56);
            lblSubnet.Name = "lblSubnet";
            lblSubnet.Size = new Size(54, 15);
            lblSubnet.TabIndex = 3;
            lblSubnet.Text = "IP Subnet";
            // 
            // txtSubnet
            // 
            txtSubnet.BackColor = Color.Gainsboro;
            txtSubnet.Enabled = false;
            txtSubnet.Location = new Point(161, 53);
            txtSubnet.Name = "txtSubnet";
            txtSubnet.Size = new Size(100, 22);
            txtSubnet.TabIndex = 6;
            // 
            // txtIP
            // 
            txtIP.BackColor = Color.Gainsboro;
            txtIP.Enabled = false;
            txtIP.Location = new Point(161, 19);
            txtIP.Name = "txtIP";
            txtIP.Size = new Size(100, 22);
            txtIP.TabIndex = 5;
            // 
            // lblGateway
            // 
            lblGateway.AutoSize = true;
            lblGateway.ImeMode = ImeMode.NoControl;
            lblGateway.Location = new Point(13, 92);
            lblGateway.Name = "lblGateway";
            lblGateway.Size = new Size(64, 15);
            lblGateway.TabIndex = 4;
            lblGateway.Text = "IP Gateway";
            // 
            // lblIP
            // 
            lblIP.AutoSize = true;
            lblIP.ImeMode = ImeMode.NoControl;
            lblIP.Location = new Point(13, 22);
            lblIP.Name = "lblIP";
            lblIP.Size = new Size(17, 15);
            lblIP.TabIndex = 2;
            lblIP.Text = "IP";
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(txt2Gateway);
            groupBox4.Controls.Add(txt2Subnet);
            groupBox4.Controls.Add(txt2IP);
            groupBox4.Controls.Add(lblGateway2);
            groupBox4.Controls.Add(lblIP2);
            groupBox4.Controls.Add(lblSubnet2);
            groupBox4.Location = new Point(6, 200);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new Size(273, 120);
            groupBox4.TabIndex = 9;
            groupBox4.TabStop = false;
            groupBox4.Text = "Channel 2";
            // 
            // txt2Gateway
            // 
            txt2Gateway.BackColor = Color.Gainsboro;
            txt2Gateway.Enabled = false;
            txt2Gateway.Location = new Point(161, 85);
            txt2Gateway.Name = "txt2Gateway";
            txt2Gateway.Size = new Size(100, 22);
            txt2Gateway.TabIndex = 10;
            // 
            // txt2Subnet
            // 
            txt2Subnet.BackColor = Color.Gainsboro;
            txt2Subnet.Enabled = false;
            txt2Subnet.Location = new Point(161, 51);
            txt2Subnet.Name = "txt2Subnet";
            txt2Subnet.Size = new Size(100, 22);
            txt2Subnet.TabIndex = 9;
            // 
            // txt2IP
            // 
            txt2IP.BackColor = Color.Gainsboro;
            txt2IP.Enabled = false;
            txt2IP.Location = new Point(161, 17);
            txt2IP.Name = "txt2IP";
            txt2IP.Size = new Size(100, 22);
            txt2IP.TabIndex = 8;
            // 
            // lblGateway2
            // 
            lblGateway2.AutoSize = true;
            lblGateway2.ImeMode = ImeMode.NoControl;
            lblGateway2.Location = new Point(13, 88);
            lblGateway2.Name = "lblGateway2";
            lblGateway2.Size = new Size(64, 15);
            lblGateway2.TabIndex = 7;
            lblGateway2.Text = "IP Gateway";
            // 
            // lblIP2
            // 
            lblIP2.AutoSize = true;
            lblIP2.ImeMode = ImeMode.NoControl;
            lblIP2.Location = new Point(13, 20);
            lblIP2.Name = "lblIP2";
            lblIP2.Size = new Size(17, 15);
            lblIP2.TabIndex = 5;
            lblIP2.Text = "IP";
            // 
            // lblSubnet2
            // 
            lblSubnet2.AutoSize = true;
            lblSubnet2.ImeMode = ImeMode.NoControl;
            lblSubnet2.Location = new Point(13, 54);
            lblSubnet2.Name = "lblSubnet2";
            lblSubnet2.Size = new Size(54, 15);
            lblSubnet2.TabIndex = 6;
            lblSubnet2.Text = "IP Subnet";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(lblIEDDesignation);
            groupBox1.Controls.Add(txtIEDDesignation);
            groupBox1.Controls.Add(checkBoxIEDName);
            groupBox1.Controls.Add(lblVoltagelvlIndex);
            groupBox1.Controls.Add(cmbVoltageIndex);
            groupBox1.Controls.Add(txtIEDName);
            groupBox1.Controls.Add(lblIED);
            groupBox1.Controls.Add(lblVoltagelevel);
            groupBox1.Controls.Add(lblSubstation);
            groupBox1.Controls.Add(txtSubstation);
            groupBox1.Controls.Add(txtBay);
            groupBox1.Controls.Add(lblBay);
            groupBox1.Controls.Add(cmbVoltagelvl);
            groupBox1.Controls.Add(txtVoltagevalue);
            groupBox1.Controls.Add(lblVoltagevalue);
            groupBox1.Location = new Point(272, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(285, 206);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;
            groupBox1.Text = "Substation Relationship";
            // 
            // lblIEDDesignation
            // 
            lblIEDDesignation.AutoSize = true;
            lblIEDDesignation.ImeMode = ImeMode.NoControl;
            lblIEDDesignation.Location = new Point(19, 153);
            lblIEDDesignation.Name = "lblIEDDesignation";
            lblIEDDesignation.Size = new Size(85, 15);
            lblIEDDesignation.TabIndex = 12;
            lblIEDDesignation.Text = "IED Designation";
            // 
            // txtIEDDesignation
            // 
            txtIEDDesignation.Location = new Point(167, 150);
            txtIEDDesignation.MaxLength = 2;
            txtIEDDesignation.Name = "txtIEDDesignation";
            txtIEDDesignation.Size = new Size(100, 22);
            txtIEDDesignation.TabIndex = 7;
            txtIEDDesignation.Leave += new EventHandler(txtIEDDesignation_Leave);
            txtIEDDesignation.KeyPress += new KeyPressEventHandler(txtIEDDesignation_KeyPress);
            txtIEDDesignation.MouseHover += new EventHandler(txtIEDDesignation_MouseHover);
            // 
            // checkBoxIEDName
            // 
            checkBoxIEDName.AutoSize = true;
            checkBoxIEDName.Location = new Point(117, 180);
            checkBoxIEDName.Name = "checkBoxIEDName";
            checkBoxIEDName.Size = new Size(15, 14);
            checkBoxIEDName.TabIndex = 8;
            checkBoxIEDName.UseVisualStyleBackColor = true;
            checkBoxIEDName.CheckedChanged += new EventHandler(checkBoxIEDName_CheckedChanged);
            // 
            // lblVoltagelvlIndex
            // 
            lblVoltagelvlIndex.AutoSize = true;
            lblVoltagelvlIndex.Location = new Point(19, 72);
            lblVoltagelvlIndex.Name = "lblVoltagelvlIndex";
            lblVoltagelvlIndex.Size = new Size(102, 15);
            lblVoltagelvlIndex.TabIndex = 9;
            lblVoltagelvlIndex.Text = "Voltage Level Index";
            // 
            // cmbVoltageIndex
            // 
            cmbVoltageIndex.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbVoltageIndex.FormattingEnabled = true;
            cmbVoltageIndex.Items.AddRange(new object[] {
                "1",
                "2",
                "3",
                "4",
                "5",
                "6",
                "7",
                "8",
                "9"});
            cmbVoltageIndex.Location = new Point(167, 69);
            cmbVoltageIndex.MaxDropDownItems = 4;
            cmbVoltageIndex.Name = "cmbVoltageIndex";
            cmbVoltageIndex.Size = new Size(100, 23);
            cmbVoltageIndex.TabIndex = 4;
            cmbVoltageIndex.SelectedValueChanged += new EventHandler(cmbVoltageIndex_SelectedValueChanged);
            // 
            // txtIEDName
            // 
            txtIEDName.BackColor = SystemColors.Window;
            txtIEDName.Location = new Point(167, 177);
            txtIEDName.MaxLength = 10;
            txtIEDName.Name = "txtIEDName";
            txtIEDName.Size = new Size(100, 22);
            txtIEDName.TabIndex = 8;
            txtIEDName.KeyPress += new KeyPressEventHandler(txtIEDName_KeyPress);
            txtIEDName.MouseHover += new EventHandler(TxtIEDName_MouseHover);
            // 
            // lblIED
            // 
            lblIED.AutoSize = true;
            lblIED.ImeMode = ImeMode.NoControl;
            lblIED.Location = new Point(19, 180);
            lblIED.Name = "lblIED";
            lblIED.Size = new Size(56, 15);
            lblIED.TabIndex = 6;
            lblIED.Text = "IED Name";
            // 
            // lblVoltagelevel
            // 
            lblVoltagelevel.ImeMode = ImeMode.NoControl;
            lblVoltagelevel.Location = new Point(19, 45);
            lblVoltagelevel.Name = "lblVoltagelevel";
            lblVoltagelevel.Size = new Size(142, 27);
            lblVoltagelevel.TabIndex = 3;
            lblVoltagelevel.Text = "Voltage Level Designation";
            // 
            // lblSubstation
            // 
            lblSubstation.AutoSize = true;
            lblSubstation.ImeMode = ImeMode.NoControl;
            lblSubstation.Location = new Point(19, 22);
            lblSubstation.Name = "lblSubstation";
            lblSubstation.Size = new Size(89, 15);
            lblSubstation.TabIndex = 2;
            lblSubstation.Text = "Substation Name";
            // 
            // txtSubstation
            // 
            txtSubstation.BackColor = SystemColors.Window;
            txtSubstation.Location = new Point(167, 19);
            txtSubstation.MaxLength = 3;
            txtSubstation.Name = "txtSubstation";
            txtSubstation.Size = new Size(100, 22);
            txtSubstation.TabIndex = 2;
            txtSubstation.Leave += new EventHandler(TxtSubstation_Leave);
            txtSubstation.KeyPress += new KeyPressEventHandler(txtIEDName_KeyPress);
            txtSubstation.MouseHover += new EventHandler(TxtSubstation_MouseHover);
            // 
            // txtBay
            // 
            txtBay.Location = new Point(167, 123);
            txtBay.MaxLength = 3;
            txtBay.Name = "txtBay";
            txtBay.Size = new Size(100, 22);
            txtBay.TabIndex = 6;
            txtBay.Leave += new EventHandler(txtBay_Leave);
            txtBay.KeyPress += new KeyPressEventHandler(txtIEDName_KeyPress);
            txtBay.MouseHover += new EventHandler(TxtBay_MouseHover);
            // 
            // lblBay
            // 
            lblBay.AutoSize = true;
            lblBay.ImeMode = ImeMode.NoControl;
            lblBay.Location = new Point(19, 126);
            lblBay.Name = "lblBay";
            lblBay.Size = new Size(86, 15);
            lblBay.TabIndex = 5;
            lblBay.Text = "Bay Designation";
            // 
            // cmbVoltagelvl
            // 
            cmbVoltagelvl.Items.AddRange(new object[] {
                "B",
                "C",
                "D",
                "E",
                "F",
                "G",
                "H",
                "J",
                "K",
                "L",
                "M",
                "N"});
            cmbVoltagelvl.Location = new Point(167, 42);
            cmbVoltagelvl.Name = "cmbVoltagelvl";
            cmbVoltagelvl.Size = new Size(100, 23);
            cmbVoltagelvl.TabIndex = 3;
            cmbVoltagelvl.Enter += new EventHandler(cmbVoltagelvl_Enter);
            cmbVoltagelvl.SelectedValueChanged += new EventHandler(CmbVoltagelvl_SelectedValueChanged);
            // 
            // txtVoltagevalue
            // 
            txtVoltagevalue.Location = new Point(167, 95);
            txtVoltagevalue.MaxLength = 5;
            txtVoltagevalue.Name = "txtVoltagevalue";
            txtVoltagevalue.Size = new Size(100, 22);
            txtVoltagevalue.TabIndex = 5;
            txtVoltagevalue.Leave += new EventHandler(TxtVoltagevalue_Leave);
            txtVoltagevalue.KeyPress += new KeyPressEventHandler(TxtVoltagevalue_KeyPress);
            txtVoltagevalue.MouseHover += new EventHandler(TxtVoltagevalue_MouseHover);
            // 
            // lblVoltagevalue
            // 
            lblVoltagevalue.AutoSize = true;
            lblVoltagevalue.ImeMode = ImeMode.NoControl;
            lblVoltagevalue.Location = new Point(19, 98);
            lblVoltagevalue.Name = "lblVoltagevalue";
            lblVoltagevalue.Size = new Size(126, 15);
            lblVoltagevalue.TabIndex = 4;
            lblVoltagevalue.Text = "Voltage Level Value (kV)";
            // 
            // pictureBox8
            // 
            pictureBox8.Image = global::DRAVEVIO.SCLTool.SCLGenerator.Properties.Resources.REF542plus_new;
            pictureBox8.ImeMode = ImeMode.NoControl;
            pictureBox8.Location = new Point(14, 51);
            pictureBox8.Name = "pictureBox8";
            pictureBox8.Size = new Size(224, 493);
            pictureBox8.TabIndex = 7;
            pictureBox8.TabStop = false;
            // 
            // tabMeasure
            // 
            tabMeasure.Controls.Add(groupBoxProtection);
            tabMeasure.Controls.Add(groupBoxMeasurement);
            tabMeasure.Controls.Add(pictureBox3);
            tabMeasure.Location = new Point(4, 24);
            tabMeasure.Name = "tabMeasure";
            tabMeasure.Size = new Size(1004, 597);
            tabMeasure.TabIndex = 9;
            tabMeasure.Text = "Sensor and Protection";
            tabMeasure.UseVisualStyleBackColor = true;
            // 
            // groupBoxProtection
            // 
            groupBoxProtection.Controls.Add(groupBoxSignaling);
            groupBoxProtection.Controls.Add(groupBoxTripping);
            groupBoxProtection.Location = new Point(520, 18);
            groupBoxProtection.Name = "groupBoxProtection";
            groupBoxProtection.Size = new Size(481, 566);
            groupBoxProtection.TabIndex = 10;
            groupBoxProtection.TabStop = false;
            groupBoxProtection.Text = "Protection";
            // 
            // groupBoxSignaling
            // 
            groupBoxSignaling.Controls.Add(btnSgnReset);
            groupBoxSignaling.Controls.Add(btnSgnSet);
            groupBoxSignaling.Controls.Add(_signalingProtectionDataGridView);
            groupBoxSignaling.Location = new Point(7, 295);
            groupBoxSignaling.Name = "groupBoxSignaling";
            groupBoxSignaling.Size = new Size(468, 259);
            groupBoxSignaling.TabIndex = 5;
            groupBoxSignaling.TabStop = false;
            groupBoxSignaling.Text = "Signaling";
            // 
            // btnSgnReset
            // 
            btnSgnReset.Location = new Point(235, 230);
            btnSgnReset.Name = "btnSgnReset";
            btnSgnReset.Size = new Size(75, 23);
            btnSgnReset.TabIndex = 5;
            btnSgnReset.Text = "Reset All";
            btnSgnReset.UseVisualStyleBackColor = true;
            btnSgnReset.Click += new EventHandler(btnSgnReset_Click);
            // 
            // btnSgnSet
            // 
            btnSgnSet.Location = new Point(78, 230);
            btnSgnSet.Name = "btnSgnSet";
            btnSgnSet.Size = new Size(75, 23);
            btnSgnSet.TabIndex = 4;
            btnSgnSet.Text = "Set All";
            btnSgnSet.UseVisualStyleBackColor = true;
            btnSgnSet.Click += new EventHandler(btnSgnSet_Click);
            // 
            // _signalingProtectionDataGridView
            // 
            _signalingProtectionDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            _signalingProtectionDataGridView.Location = new Point(17, 24);
            _signalingProtectionDataGridView.Name = "_signalingProtectionDataGridView";
            _signalingProtectionDataGridView.Size = new Size(434, 200);
            _signalingProtectionDataGridView.TabIndex = 3;
            _signalingProtectionDataGridView.CellContentClick += new DataGridViewCellEventHandler(_signalingProtectionDataGridView_CellContentClick);
            // 
            // groupBoxTripping
            // 
            groupBoxTripping.Controls.Add(btnTripReset);
            groupBoxTripping.Controls.Add(btnTripSet);
            groupBoxTripping.Controls.Add(_trippingProtectionDataGridView);
            groupBoxTripping.Location = new Point(7, 21);
            groupBoxTripping.Name = "groupBoxTripping";
            groupBoxTripping.Size = new Size(468, 259);
            groupBoxTripping.TabIndex = 4;
            groupBoxTripping.TabStop = false;
            groupBoxTripping.Text = "Tripping";
            // 
            // btnTripReset
            // 
            btnTripReset.Location = new Point(235, 230);
            btnTripReset.Name = "btnTripReset";
            btnTripReset.Size = new Size(75, 23);
            btnTripReset.TabIndex = 5;
            btnTripReset.Text = "Reset All";
            btnTripReset.UseVisualStyleBackColor = true;
            btnTripReset.Click += new EventHandler(btnTripReset_Click);
            // 
            // btnTripSet
            // 
            btnTripSet.Location = new Point(78, 230);
            btnTripSet.Name = "btnTripSet";
            btnTripSet.Size = new Size(75, 23);
            btnTripSet.TabIndex = 4;
            btnTripSet.Text = "Set All";
            btnTripSet.UseVisualStyleBackColor = true;
            btnTripSet.Click += new EventHandler(btnTripSet_Click);
            // 
            // _trippingProtectionDataGridView
            // 
            _trippingProtectionDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            _trippingProtectionDataGridView.Location = new Point(17, 24);
            _trippingProtectionDataGridView.Name = "_trippingProtectionDataGridView";
            _trippingProtectionDataGridView.Size = new Size(434, 200);
            _trippingProtectionDataGridView.TabIndex = 3;
            _trippingProtectionDataGridView.CellContentClick += new DataGridViewCellEventHandler(_trippingProtectionDataGridView_CellContentClick);
            // 
            // groupBoxMeasurement
            // 
            groupBoxMeasurement.Controls.Add(groupBoxPower);
            groupBoxMeasurement.Controls.Add(groupBoxSensor);
            groupBoxMeasurement.Location = new Point(245, 45);
            groupBoxMeasurement.Name = "groupBoxMeasurement";
            groupBoxMeasurement.Size = new Size(269, 539);
            groupBoxMeasurement.TabIndex = 9;
            groupBoxMeasurement.TabStop = false;
            groupBoxMeasurement.Text = "Measurement";
            // 
            // groupBoxPower
            // 
            groupBoxPower.Controls.Add(txtNetPower);
            groupBoxPower.Controls.Add(lblNetPower);
            groupBoxPower.Controls.Add(txtPowerFactor);
            groupBoxPower.Controls.Add(lblPowerFactor);
            groupBoxPower.Location = new Point(6, 377);
            groupBoxPower.Name = "groupBoxPower";
            groupBoxPower.Size = new Size(257, 136);
            groupBoxPower.TabIndex = 2;
            groupBoxPower.TabStop = false;
            groupBoxPower.Text = "Calculated Values";
            groupBoxPower.Visible = false;
            // 
            // txtNetPower
            // 
            txtNetPower.BackColor = Color.Gainsboro;
            txtNetPower.Location = new Point(110, 85);
            txtNetPower.Name = "txtNetPower";
            txtNetPower.ReadOnly = true;
            txtNetPower.Size = new Size(123, 22);
            txtNetPower.TabIndex = 17;
            txtNetPower.TextAlign = HorizontalAlignment.Center;
            // 
            // lblNetPower
            // 
            lblNetPower.AutoSize = true;
            lblNetPower.Location = new Point(6, 88);
            lblNetPower.Name = "lblNetPower";
            lblNetPower.Size = new Size(78, 15);
            lblNetPower.TabIndex = 16;
            lblNetPower.Text = " Power(P,Q,S)";
            // 
            // txtPowerFactor
            // 
            txtPowerFactor.BackColor = Color.Gainsboro;
            txtPowerFactor.Location = new Point(110, 44);
            txtPowerFactor.Name = "txtPowerFactor";
            txtPowerFactor.ReadOnly = true;
            txtPowerFactor.Size = new Size(123, 22);
            txtPowerFactor.TabIndex = 12;
            txtPowerFactor.TextAlign = HorizontalAlignment.Center;
            // 
            // lblPowerFactor
            // 
            lblPowerFactor.AutoSize = true;
            lblPowerFactor.Location = new Point(6, 47);
            lblPowerFactor.Name = "lblPowerFactor";
            lblPowerFactor.Size = new Size(73, 15);
            lblPowerFactor.TabIndex = 3;
            lblPowerFactor.Text = "Power Factor";
            // 
            // groupBoxSensor
            // 
            groupBoxSensor.Controls.Add(txtSensornet4);
            groupBoxSensor.Controls.Add(txtSensortype8);
            groupBoxSensor.Controls.Add(txtSensortype7);
            groupBoxSensor.Controls.Add(txtSensortype5);
            groupBoxSensor.Controls.Add(txtSensornet8);
            groupBoxSensor.Controls.Add(txtSensornet7);
            groupBoxSensor.Controls.Add(txtSensornet6);
            groupBoxSensor.Controls.Add(txtSensornet5);
            groupBoxSensor.Controls.Add(txtSensornet3);
            groupBoxSensor.Controls.Add(txtSensornet2);
            groupBoxSensor.Controls.Add(txtSensortype6);
            groupBoxSensor.Controls.Add(txtSensortype4);
            groupBoxSensor.Controls.Add(txtSensortype2);
            groupBoxSensor.Controls.Add(txtSensortype3);
            groupBoxSensor.Controls.Add(txtSensornet1);
            groupBoxSensor.Controls.Add(txtSensortype1);
            groupBoxSensor.Controls.Add(lblSensor8);
            groupBoxSensor.Controls.Add(lblSensor7);
            groupBoxSensor.Controls.Add(lblSensor6);
            groupBoxSensor.Controls.Add(lblSensor5);
            groupBoxSensor.Controls.Add(lblSensor4);
            groupBoxSensor.Controls.Add(lblSensor3);
            groupBoxSensor.Controls.Add(lblSensor2);
            groupBoxSensor.Controls.Add(lblSensor1);
            groupBoxSensor.Controls.Add(lblSensorNet);
            groupBoxSensor.Controls.Add(lblSensorType);
            groupBoxSensor.Location = new Point(6, 21);
            groupBoxSensor.Name = "groupBoxSensor";
            groupBoxSensor.Size = new Size(257, 333);
            groupBoxSensor.TabIndex = 1;
            groupBoxSensor.TabStop = false;
            groupBoxSensor.Text = "SensorConfiguration";
            // 
            // txtSensornet4
            // 
            txtSensornet4.BackColor = Color.Gainsboro;
            txtSensornet4.Location = new Point(159, 143);
            txtSensornet4.Name = "txtSensornet4";
            txtSensornet4.ReadOnly = true;
            txtSensornet4.Size = new Size(90, 22);
            txtSensornet4.TabIndex = 25;
            txtSensornet4.TextAlign = HorizontalAlignment.Center;
            // 
            // txtSensortype8
            // 
            txtSensortype8.BackColor = Color.Gainsboro;
            txtSensortype8.Location = new Point(63, 296);
            txtSensortype8.Name = "txtSensortype8";
            txtSensortype8.ReadOnly = true;
            txtSensortype8.Size = new Size(90, 22);
            txtSensortype8.TabIndex = 24;
            txtSensortype8.TextAlign = HorizontalAlignment.Center;
            // 
            // txtSensortype7
            // 
            txtSensortype7.BackColor = Color.Gainsboro;
            txtSensortype7.Location = new Point(63, 255);
            txtSensortype7.Name = "txtSensortype7";
            txtSensortype7.ReadOnly = true;
            txtSensortype7.Size = new Size(90, 22);
            txtSensortype7.TabIndex = 23;
            txtSensortype7.TextAlign = HorizontalAlignment.Center;
            // 
            // txtSensortype5
            // 
            txtSensortype5.BackColor = Color.Gainsboro;
            txtSensortype5.Location = new Point(63, 179);
            txtSensortype5.Name = "txtSensortype5";
            txtSensortype5.ReadOnly = true;
            txtSensortype5.Size = new Size(90, 22);
            txtSensortype5.TabIndex = 22;
            txtSensortype5.TextAlign = HorizontalAlignment.Center;
            // 
            // txtSensornet8
            // 
            txtSensornet8.BackColor = Color.Gainsboro;
            txtSensornet8.Location = new Point(159, 296);
            txtSensornet8.Name = "txtSensornet8";
            txtSensornet8.ReadOnly = true;
            txtSensornet8.Size = new Size(90, 22);
            txtSensornet8.TabIndex = 21;
            txtSensornet8.TextAlign = HorizontalAlignment.Center;
            // 
            // txtSensornet7
            // 
            txtSensornet7.BackColor = Color.Gainsboro;
            txtSensornet7.Location = new Point(159, 255);
            txtSensornet7.Name = "txtSensornet7";
            txtSensornet7.ReadOnly = true;
            txtSensornet7.Size = new Size(90, 22);
            txtSensornet7.TabIndex = 20;
            txtSensornet7.TextAlign = HorizontalAlignment.Center;
            // 
            // txtSensornet6
            // 
            txtSensornet6.BackColor = Color.Gainsboro;
            txtSensornet6.Location = new Point(159, 215);
            txtSensornet6.Name = "txtSensornet6";
            txtSensornet6.ReadOnly = true;
            txtSensornet6.Size = new Size(90, 22);
            txtSensornet6.TabIndex = 19;
            txtSensornet6.TextAlign = HorizontalAlignment.Center;
            // 
            // txtSensornet5
            // 
            txtSensornet5.BackColor = Color.Gainsboro;
            txtSensornet5.Location = new Point(159, 179);
            txtSensornet5.Name = "txtSensornet5";
            txtSensornet5.ReadOnly = true;
            txtSensornet5.Size = new Size(90, 22);
            txtSensornet5.TabIndex = 18;
            txtSensornet5.TextAlign = HorizontalAlignment.Center;
            // 
            // txtSensornet3
            // 
            txtSensornet3.BackColor = Color.Gainsboro;
            txtSensornet3.Location = new Point(159, 108);
            txtSensornet3.Name = "txtSensornet3";
            txtSensornet3.ReadOnly = true;
            txtSensornet3.Size = new Size(90, 22);
            txtSensornet3.TabIndex = 17;
            txtSensornet3.TextAlign = HorizontalAlignment.Center;
            // 
            // txtSensornet2
            // 
            txtSensornet2.BackColor = Color.Gainsboro;
            txtSensornet2.Location = new Point(159, 74);
            txtSensornet2.Name = "txtSensornet2";
            txtSensornet2.ReadOnly = true;
            txtSensornet2.Size = new Size(90, 22);
            txtSensornet2.TabIndex = 16;
            txtSensornet2.TextAlign = HorizontalAlignment.Center;
            // 
            // txtSensortype6
            // 
            txtSensortype6.BackColor = Color.Gainsboro;
            txtSensortype6.Location = new Point(63, 215);
            txtSensortype6.Name = "txtSensortype6";
            txtSensortype6.ReadOnly = true;
            txtSensortype6.Size = new Size(90, 22);
            txtSensortype6.TabIndex = 15;
            txtSensortype6.TextAlign = HorizontalAlignment.Center;
            // 
            // txtSensortype4
            // 
            txtSensortype4.BackColor = Color.Gainsboro;
            txtSensortype4.Location = new Point(63, 143);
            txtSensortype4.Name = "txtSensortype4";
            txtSensortype4.ReadOnly = true;
            txtSensortype4.Size = new Size(90, 22);
            txtSensortype4.TabIndex = 14;
            txtSensortype4.TextAlign = HorizontalAlignment.Center;
            // 
            // txtSensortype2
            // 
            txtSensortype2.BackColor = Color.Gainsboro;
            txtSensortype2.Location = new Point(63, 74);
            txtSensortype2.Name = "txtSensortype2";
            txtSensortype2.ReadOnly = true;
            txtSensortype2.Size = new Size(90, 22);
            txtSensortype2.TabIndex = 13;
            txtSensortype2.TextAlign = HorizontalAlignment.Center;
            // 
            // txtSensortype3
            // 
            txtSensortype3.BackColor = Color.Gainsboro;
            txtSensortype3.Location = new Point(63, 108);
            txtSensortype3.Name = "txtSensortype3";
            txtSensortype3.ReadOnly = true;
            txtSensortype3.Size = new Size(90, 22);
            txtSensortype3.TabIndex = 12;
            txtSensortype3.TextAlign = HorizontalAlignment.Center;
            // 
            // txtSensornet1
            // 
            txtSensornet1.BackColor = Color.Gainsboro;
            txtSensornet1.Location = new Point(159, 39);
            txtSensornet1.Name = "txtSensornet1";
            txtSensornet1.ReadOnly = true;
            txtSensornet1.Size = new Size(90, 22);
            txtSensornet1.TabIndex = 11;
            txtSensornet1.TextAlign = HorizontalAlignment.Center;
            // 
            // txtSensortype1
            // 
            txtSensortype1.BackColor = Color.Gainsboro;
            txtSensortype1.Location = new Point(63, 39);
            txtSensortype1.Name = "txtSensortype1";
            txtSensortype1.ReadOnly = true;
            txtSensortype1.Size = new Size(90, 22);
            txtSensortype1.TabIndex = 10;
            txtSensortype1.TextAlign = HorizontalAlignment.Center;
            // 
            // lblSensor8
            // 
            lblSensor8.AutoSize = true;
            lblSensor8.Location = new Point(6, 300);
            lblSensor8.Name = "lblSensor8";
            lblSensor8.Size = new Size(51, 15);
            lblSensor8.TabIndex = 9;
            lblSensor8.Text = "Sensor 8";
            // 
            // lblSensor7
            // 
            lblSensor7.AutoSize = true;
            lblSensor7.Location = new Point(6, 259);
            lblSensor7.Name = "lblSensor7";
            lblSensor7.Size = new Size(51, 15);
            lblSensor7.TabIndex = 8;
            lblSensor7.Text = "Sensor 7";
            // 
            // lblSensor6
            // 
            lblSensor6.AutoSize = true;
            lblSensor6.Location = new Point(6, 219);
            lblSensor6.Name = "lblSensor6";
            lblSensor6.Size = new Size(51, 15);
            lblSensor6.TabIndex = 7;
            lblSensor6.Text = "Sensor 6";
            // 
            // lblSensor5
            // 
            lblSensor5.AutoSize = true;
            lblSensor5.Location = new Point(6, 183);
            lblSensor5.Name = "lblSensor5";
            lblSensor5.Size = new Size(51, 15);
            lblSensor5.TabIndex = 6;
            lblSensor5.Text = "Sensor 5";
            // 
            // lblSensor4
            // 
            lblSensor4.AutoSize = true;
            lblSensor4.Location = new Point(6, 147);
            lblSensor4.Name = "lblSensor4";
            lblSensor4.Size = new Size(51, 15);
            lblSensor4.TabIndex = 5;
            lblSensor4.Text = "Sensor 4";
            // 
            // lblSensor3
            // 
            lblSensor3.AutoSize = true;
            lblSensor3.Location = new Point(6, 112);
            lblSensor3.Name = "lblSensor3";
            lblSensor3.Size = new Size(51, 15);
            lblSensor3.TabIndex = 4;
            lblSensor3.Text = "Sensor 3";
            // 
            // lblSensor2
            // 
            lblSensor2.AutoSize = true;
            lblSensor2.Location = new Point(6, 78);
            lblSensor2.Name = "lblSensor2";
            lblSensor2.Size = new Size(51, 15);
            lblSensor2.TabIndex = 3;
            lblSensor2.Text = "Sensor 2";
            // 
            // lblSensor1
            // 
            lblSensor1.AutoSize = true;
            lblSensor1.Location = new Point(6, 43);
            lblSensor1.Name = "lblSensor1";
            lblSensor1.Size = new Size(51, 15);
            lblSensor1.TabIndex = 2;
            lblSensor1.Text = "Sensor 1";
            // 
            // lblSensorNet
            // 
            lblSensorNet.AutoSize = true;
            lblSensorNet.Location = new Point(165, 21);
            lblSensorNet.Name = "lblSensorNet";
            lblSensorNet.Size = new Size(77, 15);
            lblSensorNet.TabIndex = 1;
            lblSensorNet.Text = "Network Used";
            // 
            // lblSensorType
            // 
            lblSensorType.AutoSize = true;
            lblSensorType.Location = new Point(93, 21);
            lblSensorType.Name = "lblSensorType";
            lblSensorType.Size = new Size(32, 15);
            lblSensorType.TabIndex = 0;
            lblSensorType.Text = "Type";
            // 
            // pictureBox3
            // 
            pictureBox3.Image = global::DRAVEVIO.SCLTool.SCLGenerator.Properties.Resources.REF542plus_new;
            pictureBox3.ImeMode = ImeMode.NoControl;
            pictureBox3.Location = new Point(15, 79);
            pictureBox3.Name = "pictureBox3";
            pictureBox3.Size = new Size(224, 493);
            pictureBox3.TabIndex = 8;
            pictureBox3.TabStop = false;
            // 
            // tabMeasurement
            // 
            tabMeasurement.Controls.Add(groupBoxMeasure);
            tabMeasurement.Location = new Point(4, 22);
            tabMeasurement.Name = "tabMeasurement";
            tabMeasurement.Size = new Size(1004, 599);
            tabMeasurement.TabIndex = 10;
            tabMeasurement.Text = "Measurement";
            tabMeasurement.UseVisualStyleBackColor = true;
            tabMeasurement.Leave += new EventHandler(TabPage_Leave);
            // 
            // groupBoxMeasure
            // 
            groupBoxMeasure.Controls.Add(btnReset);
            groupBoxMeasure.Controls.Add(_MeasurementdataGridView);
            groupBoxMeasure.Controls.Add(btnSetAll);
            groupBoxMeasure.Location = new Point(21, 11);
            groupBoxMeasure.Name = "groupBoxMeasure";
            groupBoxMeasure.Size = new Size(968, 543);
            groupBoxMeasure.TabIndex = 1;
            groupBoxMeasure.TabStop = false;
            groupBoxMeasure.Text = "Measurement";
            // 
            // btnReset
            // 
            btnReset.Anchor = AnchorStyles.Bottom;
            btnReset.Location = new Point(554, 511);
            btnReset.Name = "btnReset";
            btnReset.Size = new Size(75, 23);
            btnReset.TabIndex = 2;
            btnReset.Text = "Reset All";
            btnReset.UseVisualStyleBackColor = true;
            btnReset.Click += new EventHandler(btnReset_Click);
            // 
            // _MeasurementdataGridView
            // 
            _MeasurementdataGridView.AllowUserToAddRows = false;
            _MeasurementdataGridView.AllowUserToDeleteRows = false;
            _MeasurementdataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _MeasurementdataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            _MeasurementdataGridView.Location = new Point(16, 22);
            _MeasurementdataGridView.Name = "_MeasurementdataGridView";
            _MeasurementdataGridView.Size = new Size(935, 460);
            _MeasurementdataGridView.TabIndex = 0;
            _MeasurementdataGridView.CellContentDoubleClick += new DataGridViewCellEventHandler(_MeasurementdataGridView_CellContentClick);
            // 
            // btnSetAll
            // 
            btnSetAll.Anchor = AnchorStyles.Bottom;
            btnSetAll.Location = new Point(387, 511);
            btnSetAll.Name = "btnSetAll";
            btnSetAll.Size = new Size(75, 23);
            btnSetAll.TabIndex = 1;
            btnSetAll.Text = "Set All";
            btnSetAll.UseVisualStyleBackColor = true;
            btnSetAll.Click += new EventHandler(btnSetAll_Click);
            // 
            // tabSwitches
            // 
            tabSwitches.BackColor = Color.Transparent;
            tabSwitches.BackgroundImageLayout = ImageLayout.Stretch;
            tabSwitches.Controls.Add(_primarySwitchesDataGridView);
            tabSwitches.Controls.Add(pictureBox5);
            tabSwitches.Location = new Point(4, 22);
            tabSwitches.Name = "tabSwitches";
            tabSwitches.Size = new Size(1004, 599);
            tabSwitches.TabIndex = 3;
            tabSwitches.Text = "Primary Switches   ";
            tabSwitches.UseVisualStyleBackColor = true;
            tabSwitches.Visible = false;
            tabSwitches.Leave += new EventHandler(TabPage_Leave);
            // 
            // _primarySwitchesDataGridView
            // 
            _primarySwitchesDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            _primarySwitchesDataGridView.Location = new Point(285, 64);
            _primarySwitchesDataGridView.Name = "_primarySwitchesDataGridView";
            _primarySwitchesDataGridView.Size = new Size(438, 163);
            _primarySwitchesDataGridView.TabIndex = 8;
            // 
            // pictureBox5
            // 
            pictureBox5.Image = global::DRAVEVIO.SCLTool.SCLGenerator.Properties.Resources.REF542plus_new;
            pictureBox5.ImeMode = ImeMode.NoControl;
            pictureBox5.Location = new Point(19, 64);
            pictureBox5.Name = "pictureBox5";
            pictureBox5.Size = new Size(224, 493);
            pictureBox5.TabIndex = 7;
            pictureBox5.TabStop = false;
            // 
            // tabStatus
            // 
            tabStatus.BackColor = Color.Transparent;
            tabStatus.BackgroundImageLayout = ImageLayout.Stretch;
            tabStatus.Controls.Add(buttonPrint);
            tabStatus.Controls.Add(buttonSearch);
            tabStatus.Controls.Add(textBoxSearch);
            tabStatus.Controls.Add(labelFind);
            tabStatus.Controls.Add(label4);
            tabStatus.Controls.Add(comboBoxFilter);
            tabStatus.Controls.Add(_generalstatusDataGridView);
            tabStatus.Location = new Point(4, 22);
            tabStatus.Name = "tabStatus";
            tabStatus.Size = new Size(1004, 599);
            tabStatus.TabIndex = 7;
            tabStatus.Text = "General Status and Control I/Os  ";
            tabStatus.UseVisualStyleBackColor = true;
            tabStatus.Visible = false;
            tabStatus.Leave += new EventHandler(TabPage_Leave);
            // 
            // buttonPrint
            // 
            buttonPrint.Location = new Point(491, 541);
            buttonPrint.Name = "buttonPrint";
            buttonPrint.Size = new Size(75, 23);
            buttonPrint.TabIndex = 18;
            buttonPrint.Text = "Print";
            buttonPrint.UseVisualStyleBackColor = true;
            buttonPrint.Click += new EventHandler(buttonPrint_Click);
            // 
            // buttonSearch
            // 
            buttonSearch.Location = new Point(875, 6);
            buttonSearch.Name = "buttonSearch";
            buttonSearch.Size = new Size(75, 23);
            buttonSearch.TabIndex = 17;
            buttonSearch.Text = "Search";
            buttonSearch.UseVisualStyleBackColor = true;
            buttonSearch.Click += new EventHandler(buttonSearch_Click);
            // 
            // textBoxSearch
            // 
            textBoxSearch.Location = new Point(769, 7);
            textBoxSearch.Name = "textBoxSearch";
            textBoxSearch.Size = new Size(100, 22);
            textBoxSearch.TabIndex = 16;
            textBoxSearch.Leave += new EventHandler(textBoxSearch_Leave);
            // 
            // labelFind
            // 
            labelFind.AutoSize = true;
            labelFind.Location = new Point(622, 10);
            labelFind.Name = "labelFind";
            labelFind.Size = new Size(144, 15);
            labelFind.TabIndex = 15;
            labelFind.Text = "Find (SPA Channel Number)";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(41, 9);
            label4.Name = "label4";
            label4.Size = new Size(182, 15);
            label4.TabIndex = 12;
            label4.Text = "Filter By (FUPLA Object Reference)";
            // 
            // comboBoxFilter
            // 
            comboBoxFilter.FormattingEnabled = true;
            comboBoxFilter.Location = new Point(226, 6);
            comboBoxFilter.Name = "comboBoxFilter";
            comboBoxFilter.Size = new Size(199, 23);
            comboBoxFilter.TabIndex = 11;
            comboBoxFilter.SelectionChangeCommitted += new EventHandler(comboBoxFilter_SelectionChangeCommitted);
            // 
            // _generalstatusDataGridView
            // 
            _generalstatusDataGridView.AllowUserToAddRows = false;
            _generalstatusDataGridView.AllowUserToDeleteRows = false;
            _generalstatusDataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _generalstatusDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            _generalstatusDataGridView.Location = new Point(28, 35);
            _generalstatusDataGridView.Name = "_generalstatusDataGridView";
            _generalstatusDataGridView.RowHeadersWidth = 25;
            _generalstatusDataGridView.Size = new Size(949, 488);
            _generalstatusDataGridView.TabIndex = 2;
            _generalstatusDataGridView.TabStop = false;
            _generalstatusDataGridView.MouseDown += new MouseEventHandler(_generalstatusDataGridView_MouseDown);
            _generalstatusDataGridView.CellDoubleClick += new DataGridViewCellEventHandler(_generalstatusDataGridView_CellDoubleClick);
            // 
            // tabPage1
            // 
            tabPage1.Controls.Add(_rcbClientDataGridView);
            tabPage1.Controls.Add(_reportcontrolDataGridView);
            tabPage1.Controls.Add(progressBar2);
            tabPage1.Controls.Add(BtnGenerateSCL);
            tabPage1.Controls.Add(pictureBox9);
            tabPage1.Location = new Point(4, 22);
            tabPage1.Name = "tabPage1";
            tabPage1.Size = new Size(1004, 599);
            tabPage1.TabIndex = 8;
            tabPage1.Text = "Report Control Blocks  ";
            tabPage1.UseVisualStyleBackColor = true;
            tabPage1.Leave += new EventHandler(TabPage_Leave);
            // 
            // _rcbClientDataGridView
            // 
            _rcbClientDataGridView.AllowUserToAddRows = false;
            _rcbClientDataGridView.AllowUserToDeleteRows = false;
            _rcbClientDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            _rcbClientDataGridView.Location = new Point(275, 309);
            _rcbClientDataGridView.Name = "_rcbClientDataGridView";
            _rcbClientDataGridView.Size = new Size(307, 109);
            _rcbClientDataGridView.TabIndex = 37;
            _rcbClientDataGridView.Visible = false;
            // 
            // _reportcontrolDataGridView
            // 
            _reportcontrolDataGridView.AllowUserToAddRows = false;
            _reportcontrolDataGridView.AllowUserToDeleteRows = false;
            _reportcontrolDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            _reportcontrolDataGridView.Location = new Point(275, 64);
            _reportcontrolDataGridView.Name = "_reportcontrolDataGridView";
            _reportcontrolDataGridView.Size = new Size(686, 142);
            _reportcontrolDataGridView.TabIndex = 36;
            // 
            // progressBar2
            // 
            progressBar2.ImeMode = ImeMode.NoControl;
            progressBar2.Location = new Point(275, 541);
            progressBar2.Maximum = 100000;
            progressBar2.Minimum = 1;
            progressBar2.Name = "progressBar2";
            progressBar2.Size = new Size(520, 16);
            progressBar2.Step = 1;
            progressBar2.TabIndex = 32;
            progressBar2.Value = 5;
            progressBar2.Visible = false;
            // 
            // BtnGenerateSCL
            // 
            BtnGenerateSCL.ImeMode = ImeMode.NoControl;
            BtnGenerateSCL.Location = new Point(830, 530);
            BtnGenerateSCL.Name = "BtnGenerateSCL";
            BtnGenerateSCL.Size = new Size(145, 27);
            BtnGenerateSCL.TabIndex = 38;
            BtnGenerateSCL.Text = "Generate SCL";
            BtnGenerateSCL.Click += new EventHandler(GenerateSCL_Button_Click);
            // 
            // pictureBox9
            // 
            pictureBox9.Image = global::DRAVEVIO.SCLTool.SCLGenerator.Properties.Resources.REF542plus_new;
            pictureBox9.ImeMode = ImeMode.NoControl;
            pictureBox9.Location = new Point(19, 64);
            pictureBox9.Name = "pictureBox9";
            pictureBox9.Size = new Size(224, 493);
            pictureBox9.TabIndex = 35;
            pictureBox9.TabStop = false;
            // 
            // toolTip1
            // 
            toolTip1.AutoPopDelay = 5000;
            toolTip1.InitialDelay = 100;
            toolTip1.ReshowDelay = 100;
            // 
            // timer1
            // 
            timer1.Interval = 1000;
            // 
            // TabControlMain
            // 
            TabControlMain.Controls.Add(tabSCLGeneration);
            TabControlMain.Controls.Add(tabSCLImport);
            TabControlMain.Controls.Add(tabSCDImport);
            TabControlMain.Controls.Add(tabFTPDownload);
            TabControlMain.Controls.Add(tabFWDownload);
            TabControlMain.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            TabControlMain.Location = new Point(0, 24);
            TabControlMain.Name = "TabControlMain";
            TabControlMain.SelectedIndex = 0;
            TabControlMain.Size = new Size(1026, 659);
            TabControlMain.TabIndex = 6;
            TabControlMain.SelectedIndexChanged += new EventHandler(tabControlMain_SelectedIndexChanged);
            // 
            // tabSCLGeneration
            // 
            tabSCLGeneration.Controls.Add(tabSensorProtection);
            tabSCLGeneration.Location = new Point(4, 24);
            tabSCLGeneration.Name = "tabSCLGeneration";
            tabSCLGeneration.Padding = new Padding(3);
            tabSCLGeneration.Size = new Size(1018, 631);
            tabSCLGeneration.TabIndex = 0;
            tabSCLGeneration.Text = "SCL Generation";
            tabSCLGeneration.UseVisualStyleBackColor = true;
            // 
            // tabSCLImport
            // 
            tabSCLImport.Location = new Point(4, 24);
            tabSCLImport.Name = "tabSCLImport";
            tabSCLImport.Size = new Size(1018, 631);
            tabSCLImport.TabIndex = 2;
            tabSCLImport.Text = "SCL File Import";
            tabSCLImport.UseVisualStyleBackColor = true;
            // 
            // tabSCDImport
            // 
            tabSCDImport.Location = new Point(4, 24);
            tabSCDImport.Name = "tabSCDImport";
            tabSCDImport.Padding = new Padding(3);
            tabSCDImport.Size = new Size(1018, 631);
            tabSCDImport.TabIndex = 3;
            tabSCDImport.Text = "SCD File Import";
            tabSCDImport.UseVisualStyleBackColor = true;
            // 
            // tabFTPDownload
            // 
            tabFTPDownload.Controls.Add(progressBarFTPUpload);
            tabFTPDownload.Controls.Add(progressBarFTPDownload);
            tabFTPDownload.Controls.Add(radioBtnUpload);
            tabFTPDownload.Controls.Add(radioButnDownload);
            tabFTPDownload.Controls.Add(groupBoxUpload);
            tabFTPDownload.Controls.Add(groupBoxDownload);
            tabFTPDownload.Controls.Add(pictureBox14);
            tabFTPDownload.Controls.Add(progressBar6);
            tabFTPDownload.Location = new Point(4, 24);
            tabFTPDownload.Name = "tabFTPDownload";
            tabFTPDownload.Padding = new Padding(3);
            tabFTPDownload.Size = new Size(1018, 631);
            tabFTPDownload.TabIndex = 1;
            tabFTPDownload.Text = "FTP Download/Upload";
            tabFTPDownload.UseVisualStyleBackColor = true;
            // 
            // progressBarFTPUpload
            // 
            progressBarFTPUpload.Location = new Point(320, 602);
            progressBarFTPUpload.Maximum = 10000;
            progressBarFTPUpload.Minimum = 1;
            progressBarFTPUpload.Name = "progressBarFTPUpload";
            progressBarFTPUpload.Size = new Size(645, 15);
            progressBarFTPUpload.Step = 1;
            progressBarFTPUpload.TabIndex = 59;
            progressBarFTPUpload.Value = 1;
            progressBarFTPUpload.Visible = false;
            // 
            // progressBarFTPDownload
            // 
            progressBarFTPDownload.Location = new Point(320, 294);
            progressBarFTPDownload.Maximum = 10000;
            progressBarFTPDownload.Minimum = 1;
            progressBarFTPDownload.Name = "progressBarFTPDownload";
            progressBarFTPDownload.Size = new Size(645, 15);
            progressBarFTPDownload.Step = 1;
            progressBarFTPDownload.TabIndex = 58;
            progressBarFTPDownload.Value = 1;
            progressBarFTPDownload.Visible = false;
            // 
            // radioBtnUpload
            // 
            radioBtnUpload.AutoSize = true;
            radioBtnUpload.ImeMode = ImeMode.NoControl;
            radioBtnUpload.Location = new Point(613, 22);
            radioBtnUpload.Name = "radioBtnUpload";
            radioBtnUpload.Size = new Size(59, 19);
            radioBtnUpload.TabIndex = 56;
            radioBtnUpload.Text = "Upload";
            radioBtnUpload.UseVisualStyleBackColor = true;
            radioBtnUpload.CheckedChanged += new EventHandler(radioBtnUpload_CheckedChanged);
            // 
            // radioButnDownload
            // 
            radioButnDownload.AutoSize = true;
            radioButnDownload.Checked = true;
            radioButnDownload.ImeMode = ImeMode.NoControl;
            radioButnDownload.Location = new Point(424, 22);
            radioButnDownload.Name = "radioButnDownload";
            radioButnDownload.Size = new Size(73, 19);
            radioButnDownload.TabIndex = 55;
            radioButnDownload.TabStop = true;
            radioButnDownload.Text = "Download";
            radioButnDownload.UseVisualStyleBackColor = true;
            radioButnDownload.CheckedChanged += new EventHandler(radioButnDownload_CheckedChanged);
            // 
            // groupBoxUpload
            // 
            groupBoxUpload.Controls.Add(CBMonCheckButton);
            groupBoxUpload.Controls.Add(CIDcheckButton);
            groupBoxUpload.Controls.Add(txtIPUpload);
            groupBoxUpload.Controls.Add(cmbUpFileType);
            groupBoxUpload.Controls.Add(lblUpFileType);
            groupBoxUpload.Controls.Add(btn_ViewIedFileUpload);
            groupBoxUpload.Controls.Add(ftpUploadBrowse);
            groupBoxUpload.Controls.Add(txtFTPUploadtoHDPath);
            groupBoxUpload.Controls.Add(lblFTPFolderU);
            groupBoxUpload.Controls.Add(btnFTPUpload);
            groupBoxUpload.Controls.Add(txtPWUpload);
            groupBoxUpload.Controls.Add(txtIDUpload);
            groupBoxUpload.Controls.Add(lblFTPPassU);
            groupBoxUpload.Controls.Add(lblFTPIDU);
            groupBoxUpload.Controls.Add(lblFTPIPU);
            groupBoxUpload.Enabled = false;
            groupBoxUpload.Location = new Point(320, 315);
            groupBoxUpload.Name = "groupBoxUpload";
            groupBoxUpload.Size = new Size(645, 281);
            groupBoxUpload.TabIndex = 54;
            groupBoxUpload.TabStop = false;
            groupBoxUpload.Text = "Upload";
            // 
            // CBMonCheckButton
            // 
            CBMonCheckButton.AutoSize = true;
            CBMonCheckButton.Location = new Point(369, 21);
            CBMonCheckButton.Name = "CBMonCheckButton";
            CBMonCheckButton.Size = new Size(90, 19);
            CBMonCheckButton.TabIndex = 51;
            CBMonCheckButton.Text = "CBMonitoring";
            CBMonCheckButton.UseVisualStyleBackColor = true;
            CBMonCheckButton.CheckedChanged += new EventHandler(CBMonCheckButton_CheckedChanged);
            // 
            // CIDcheckButton
            // 
            CIDcheckButton.AutoSize = true;
            CIDcheckButton.Checked = true;
            CIDcheckButton.Location = new Point(104, 21);
            CIDcheckButton.Name = "CIDcheckButton";
            CIDcheckButton.Size = new Size(92, 19);
            CIDcheckButton.TabIndex = 50;
            CIDcheckButton.TabStop = true;
            CIDcheckButton.Text = "CID and ECM";
            CIDcheckButton.UseVisualStyleBackColor = true;
            CIDcheckButton.CheckedChanged += new EventHandler(CIDcheckButton_CheckedChanged);
            // 
            // txtIPUpload
            // 
            txtIPUpload.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtIPUpload.Location = new Point(217, 144);
            txtIPUpload.Name = "txtIPUpload";
            txtIPUpload.Size = new Size(167, 22);
            txtIPUpload.TabIndex = 49;
            txtIPUpload.ToolTipText = "";
            txtIPUpload.Leave += new EventHandler(txtIP2_Leave);
            // 
            // cmbUpFileType
            // 
            cmbUpFileType.FormattingEnabled = true;
            cmbUpFileType.Items.AddRange(new object[] {
                "*.CID",
                "*.ECM",
                "Both"});
            cmbUpFileType.Location = new Point(217, 98);
            cmbUpFileType.Name = "cmbUpFileType";
            cmbUpFileType.Size = new Size(167, 23);
            cmbUpFileType.TabIndex = 48;
            cmbUpFileType.Text = "*.CID";
            cmbUpFileType.Leave += new EventHandler(cmbUpFileType_Leave);
            // 
            // lblUpFileType
            // 
            lblUpFileType.AutoSize = true;
            lblUpFileType.Location = new Point(24, 101);
            lblUpFileType.Name = "lblUpFileType";
            lblUpFileType.Size = new Size(52, 15);
            lblUpFileType.TabIndex = 47;
            lblUpFileType.Text = "File Type";
            // 
            // btn_ViewIedFileUpload
            // 
            btn_ViewIedFileUpload.Location = new Point(483, 128);
            btn_ViewIedFileUpload.Name = "btn_ViewIedFileUpload";
            btn_ViewIedFileUpload.Size = new Size(95, 23);
            btn_ViewIedFileUpload.TabIndex = 46;
            btn_ViewIedFileUpload.Text = "View File In IED";
            btn_ViewIedFileUpload.UseVisualStyleBackColor = true;
            btn_ViewIedFileUpload.Click += new EventHandler(btn_ViewIedFileUpload_Click);
            // 
            // ftpUploadBrowse
            // 
            ftpUploadBrowse.ImeMode = ImeMode.NoControl;
            ftpUploadBrowse.Location = new Point(483, 54);
            ftpUploadBrowse.Name = "ftpUploadBrowse";
            ftpUploadBrowse.Size = new Size(75, 23);
            ftpUploadBrowse.TabIndex = 1;
            ftpUploadBrowse.Text = "Browse";
            ftpUploadBrowse.UseVisualStyleBackColor = true;
            ftpUploadBrowse.Click += new EventHandler(BtnFTPUploadBrowse_Click);
            // 
            // txtFTPUploadtoHDPath
            // 
            txtFTPUploadtoHDPath.Location = new Point(217, 55);
            txtFTPUploadtoHDPath.Name = "txtFTPUploadtoHDPath";
            txtFTPUploadtoHDPath.ReadOnly = true;
            txtFTPUploadtoHDPath.Size = new Size(167, 22);
            txtFTPUploadtoHDPath.TabIndex = 1;
            txtFTPUploadtoHDPath.Leave += new EventHandler(txtFTPUploadtoHDPath_Leave);
            // 
            // lblFTPFolderU
            // 
            lblFTPFolderU.ImeMode = ImeMode.NoControl;
            lblFTPFolderU.Location = new Point(24, 62);
            lblFTPFolderU.Name = "lblFTPFolderU";
            lblFTPFolderU.Size = new Size(129, 43);
            lblFTPFolderU.TabIndex = 30;
            lblFTPFolderU.Text = "Folder";
            // 
            // btnFTPUpload
            // 
            btnFTPUpload.Enabled = false;
            btnFTPUpload.ImeMode = ImeMode.NoControl;
            btnFTPUpload.Location = new Point(483, 202);
            btnFTPUpload.Name = "btnFTPUpload";
            btnFTPUpload.Size = new Size(75, 23);
            btnFTPUpload.TabIndex = 5;
            btnFTPUpload.Text = "Upload";
            btnFTPUpload.Click += new EventHandler(btn_Click_FTPUpload);
            // 
            // txtPWUpload
            // 
            txtPWUpload.Location = new Point(217, 226);
            txtPWUpload.Name = "txtPWUpload";
            txtPWUpload.PasswordChar = '*';
            txtPWUpload.Size = new Size(167, 22);
            txtPWUpload.TabIndex = 4;
            txtPWUpload.KeyDown += new KeyEventHandler(txtPWUpload_KeyDown);
            txtPWUpload.Leave += new EventHandler(txtPWUpload_Leave);
            // 
            // txtIDUpload
            // 
            txtIDUpload.Location = new Point(217, 181);
            txtIDUpload.Name = "txtIDUpload";
            txtIDUpload.Size = new Size(167, 22);
            txtIDUpload.TabIndex = 3;
            txtIDUpload.KeyDown += new KeyEventHandler(txtIDUpload_KeyDown);
            txtIDUpload.Leave += new EventHandler(txtIDUpload_Leave);
            // 
            // lblFTPPassU
            // 
            lblFTPPassU.ImeMode = ImeMode.NoControl;
            lblFTPPassU.Location = new Point(24, 229);
            lblFTPPassU.Name = "lblFTPPassU";
            lblFTPPassU.Size = new Size(110, 38);
            lblFTPPassU.TabIndex = 25;
            lblFTPPassU.Text = "FTP Password";
            // 
            // lblFTPIDU
            // 
            lblFTPIDU.ImeMode = ImeMode.NoControl;
            lblFTPIDU.Location = new Point(24, 184);
            lblFTPIDU.Name = "lblFTPIDU";
            lblFTPIDU.Size = new Size(110, 33);
            lblFTPIDU.TabIndex = 22;
            lblFTPIDU.Text = "FTP User ID";
            // 
            // lblFTPIPU
            // 
            lblFTPIPU.ImeMode = ImeMode.NoControl;
            lblFTPIPU.Location = new Point(24, 143);
            lblFTPIPU.Name = "lblFTPIPU";
            lblFTPIPU.Size = new Size(129, 32);
            lblFTPIPU.TabIndex = 21;
            lblFTPIPU.Text = "IP Address";
            // 
            // groupBoxDownload
            // 
            groupBoxDownload.Controls.Add(_cmbIP1);
            groupBoxDownload.Controls.Add(btnFTPDownload);
            groupBoxDownload.Controls.Add(_cmbIP);
            groupBoxDownload.Controls.Add(btn_ViewIedFileDownload);
            groupBoxDownload.Controls.Add(btnFTPBrowse);
            groupBoxDownload.Controls.Add(ftpButton);
            groupBoxDownload.Controls.Add(cmbDeviceReference);
            groupBoxDownload.Controls.Add(txtFTPPassword);
            groupBoxDownload.Controls.Add(txtFTP);
            groupBoxDownload.Controls.Add(txtFTPFolder);
            groupBoxDownload.Controls.Add(lblFTPPass);
            groupBoxDownload.Controls.Add(lblFTPID);
            groupBoxDownload.Controls.Add(label14);
            groupBoxDownload.Controls.Add(lblFTPIP);
            groupBoxDownload.Controls.Add(lblFTPFolder);
            groupBoxDownload.Location = new Point(320, 47);
            groupBoxDownload.Name = "groupBoxDownload";
            groupBoxDownload.Size = new Size(645, 241);
            groupBoxDownload.TabIndex = 53;
            groupBoxDownload.TabStop = false;
            groupBoxDownload.Text = "Download";
            // 
            // _cmbIP1
            // 
            _cmbIP1.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            _cmbIP1.Location = new Point(217, 90);
            _cmbIP1.Name = "_cmbIP1";
            _cmbIP1.Size = new Size(167, 22);
            _cmbIP1.TabIndex = 47;
            _cmbIP1.ToolTipText = "";
            _cmbIP1.Visible = false;
            _cmbIP1.Leave += new EventHandler(txtIP1_Leave);
            // 
            // btnFTPDownload
            // 
            btnFTPDownload.Enabled = false;
            btnFTPDownload.ImeMode = ImeMode.NoControl;
            btnFTPDownload.Location = new Point(483, 196);
            btnFTPDownload.Name = "btnFTPDownload";
            btnFTPDownload.Size = new Size(75, 23);
            btnFTPDownload.TabIndex = 46;
            btnFTPDownload.Text = "Download";
            btnFTPDownload.Click += new EventHandler(FTPpButton_Click);
            // 
            // _cmbIP
            // 
            _cmbIP.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbIP.Items.AddRange(new object[] {
                "10.140.79.85"});
            _cmbIP.Location = new Point(217, 114);
            _cmbIP.Name = "_cmbIP";
            _cmbIP.Size = new Size(167, 23);
            _cmbIP.TabIndex = 3;
            _cmbIP.Leave += new EventHandler(_cmbIP_Leave);
            _cmbIP.KeyDown += new KeyEventHandler(_cmbIP_KeyDown);
            // 
            // btn_ViewIedFileDownload
            // 
            btn_ViewIedFileDownload.Location = new Point(483, 110);
            btn_ViewIedFileDownload.Name = "btn_ViewIedFileDownload";
            btn_ViewIedFileDownload.Size = new Size(95, 23);
            btn_ViewIedFileDownload.TabIndex = 45;
            btn_ViewIedFileDownload.Text = "View File In IED";
            btn_ViewIedFileDownload.UseVisualStyleBackColor = true;
            btn_ViewIedFileDownload.Click += new EventHandler(btn_ViewIedFileDownload_Click);
            // 
            // btnFTPBrowse
            // 
            btnFTPBrowse.ImeMode = ImeMode.NoControl;
            btnFTPBrowse.Location = new Point(483, 25);
            btnFTPBrowse.Name = "btnFTPBrowse";
            btnFTPBrowse.Size = new Size(75, 23);
            btnFTPBrowse.TabIndex = 1;
            btnFTPBrowse.Text = "Browse";
            btnFTPBrowse.Click += new EventHandler(BtnFTPBrowse_Click);
            // 
            // ftpButton
            // 
            ftpButton.ImeMode = ImeMode.NoControl;
            ftpButton.Location = new Point(738, 268);
            ftpButton.Name = "ftpButton";
            ftpButton.Size = new Size(75, 23);
            ftpButton.TabIndex = 10;
            ftpButton.Text = "Download";
            ftpButton.Click += new EventHandler(FTPpButton_Click);
            // 
            // cmbDeviceReference
            // 
            cmbDeviceReference.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbDeviceReference.Location = new Point(217, 68);
            cmbDeviceReference.Name = "cmbDeviceReference";
            cmbDeviceReference.Size = new Size(167, 23);
            cmbDeviceReference.TabIndex = 2;
            cmbDeviceReference.SelectionChangeCommitted += new EventHandler(cmbDeviceReference_SelectionChangeCommitted);
            cmbDeviceReference.SelectedIndexChanged += new EventHandler(CmbDeviceReference_SelectedIndexChanged_1);
            cmbDeviceReference.Leave += new EventHandler(cmbDeviceReference_Leave);
            cmbDeviceReference.Enter += new EventHandler(CmbDeviceReference_Enter);
            cmbDeviceReference.KeyDown += new KeyEventHandler(cmbDeviceReference_KeyDown);
            // 
            // txtFTPPassword
            // 
            txtFTPPassword.Location = new Point(217, 197);
            txtFTPPassword.Name = "txtFTPPassword";
            txtFTPPassword.PasswordChar = '*';
            txtFTPPassword.Size = new Size(167, 22);
            txtFTPPassword.TabIndex = 5;
            txtFTPPassword.KeyDown += new KeyEventHandler(txtFTPPassword_KeyDown);
            txtFTPPassword.Leave += new EventHandler(txtFTPPassword_Leave);
            // 
            // txtFTP
            // 
            txtFTP.Location = new Point(217, 157);
            txtFTP.Name = "txtFTP";
            txtFTP.Size = new Size(167, 22);
            txtFTP.TabIndex = 4;
            txtFTP.KeyDown += new KeyEventHandler(txtFTP_KeyDown);
            txtFTP.Leave += new EventHandler(txtFTP_Leave);
            // 
            // txtFTPFolder
            // 
            txtFTPFolder.BackColor = Color.Gainsboro;
            txtFTPFolder.Location = new Point(217, 25);
            txtFTPFolder.Name = "txtFTPFolder";
            txtFTPFolder.ReadOnly = true;
            txtFTPFolder.Size = new Size(167, 22);
            txtFTPFolder.TabIndex = 1;
            // 
            // lblFTPPass
            // 
            lblFTPPass.ImeMode = ImeMode.NoControl;
            lblFTPPass.Location = new Point(24, 200);
            lblFTPPass.Name = "lblFTPPass";
            lblFTPPass.Size = new Size(110, 38);
            lblFTPPass.TabIndex = 18;
            lblFTPPass.Text = "FTP Password";
            // 
            // lblFTPID
            // 
            lblFTPID.ImeMode = ImeMode.NoControl;
            lblFTPID.Location = new Point(24, 160);
            lblFTPID.Name = "lblFTPID";
            lblFTPID.Size = new Size(110, 33);
            lblFTPID.TabIndex = 15;
            lblFTPID.Text = "FTP User ID";
            // 
            // label14
            // 
            label14.ImeMode = ImeMode.NoControl;
            label14.Location = new Point(24, 114);
            label14.Name = "label14";
            label14.Size = new Size(129, 32);
            label14.TabIndex = 14;
            label14.Text = "IP Address";
            // 
            // lblFTPIP
            // 
            lblFTPIP.ImeMode = ImeMode.NoControl;
            lblFTPIP.Location = new Point(24, 71);
            lblFTPIP.Name = "lblFTPIP";
            lblFTPIP.Size = new Size(179, 43);
            lblFTPIP.TabIndex = 12;
            lblFTPIP.Text = "Device Reference";
            // 
            // lblFTPFolder
            // 
            lblFTPFolder.ImeMode = ImeMode.NoControl;
            lblFTPFolder.Location = new Point(24, 29);
            lblFTPFolder.Name = "lblFTPFolder";
            lblFTPFolder.Size = new Size(129, 43);
            lblFTPFolder.TabIndex = 11;
            lblFTPFolder.Text = "Folder";
            // 
            // pictureBox14
            // 
            pictureBox14.Image = global::DRAVEVIO.SCLTool.SCLGenerator.Properties.Resources.REF542plus_new;
            pictureBox14.ImeMode = ImeMode.NoControl;
            pictureBox14.Location = new Point(30, 47);
            pictureBox14.Name = "pictureBox14";
            pictureBox14.Size = new Size(220, 537);
            pictureBox14.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox14.TabIndex = 57;
            pictureBox14.TabStop = false;
            // 
            // progressBar6
            // 
            progressBar6.ImeMode = ImeMode.NoControl;
            progressBar6.Location = new Point(438, 623);
            progressBar6.Name = "progressBar6";
            progressBar6.Size = new Size(266, 23);
            progressBar6.TabIndex = 12;
            progressBar6.Visible = false;
            // 
            // tabFWDownload
            // 
            tabFWDownload.BorderStyle = BorderStyle.Fixed3D;
            tabFWDownload.Controls.Add(pictureBox11);
            tabFWDownload.Controls.Add(groupBox2);
            tabFWDownload.Location = new Point(4, 24);
            tabFWDownload.Margin = new Padding(8);
            tabFWDownload.Name = "tabFWDownload";
            tabFWDownload.Padding = new Padding(8);
            tabFWDownload.Size = new Size(1018, 631);
            tabFWDownload.TabIndex = 4;
            tabFWDownload.Text = " FW Download";
            tabFWDownload.UseVisualStyleBackColor = true;
            // 
            // pictureBox11
            // 
            pictureBox11.Image = global::DRAVEVIO.SCLTool.SCLGenerator.Properties.Resources.REF542plus_new;
            pictureBox11.ImeMode = ImeMode.NoControl;
            pictureBox11.Location = new Point(30, 47);
            pictureBox11.Name = "pictureBox11";
            pictureBox11.Size = new Size(220, 537);
            pictureBox11.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox11.TabIndex = 75;
            pictureBox11.TabStop = false;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(btn_FWDownload);
            groupBox2.Controls.Add(groupBox6);
            groupBox2.Controls.Add(txtPwFW);
            groupBox2.Controls.Add(label24);
            groupBox2.Controls.Add(label27);
            groupBox2.Controls.Add(btn_ImportFW);
            groupBox2.Controls.Add(txtUserIDFW);
            groupBox2.Controls.Add(label30);
            groupBox2.Controls.Add(txt_FolderPath);
            groupBox2.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            groupBox2.Location = new Point(298, 56);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(688, 502);
            groupBox2.TabIndex = 73;
            groupBox2.TabStop = false;
            groupBox2.Text = "Ethernet Firmware Download";
            // 
            // btn_FWDownload
            // 
            btn_FWDownload.Enabled = false;
            btn_FWDownload.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            btn_FWDownload.ImeMode = ImeMode.NoControl;
            btn_FWDownload.Location = new Point(318, 452);
            btn_FWDownload.Name = "btn_FWDownload";
            btn_FWDownload.Size = new Size(84, 27);
            btn_FWDownload.TabIndex = 52;
            btn_FWDownload.Text = "Download";
            btn_FWDownload.Click += new EventHandler(btn_FWDownload_Click);
            // 
            // groupBox6
            // 
            groupBox6.Controls.Add(label31);
            groupBox6.Controls.Add(label28);
            groupBox6.Controls.Add(txtIPUpper);
            groupBox6.Controls.Add(txtIPLower);
            groupBox6.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            groupBox6.Location = new Point(50, 127);
            groupBox6.Name = "groupBox6";
            groupBox6.Size = new Size(420, 164);
            groupBox6.TabIndex = 71;
            groupBox6.TabStop = false;
            groupBox6.Text = "IP Address Range";
            // 
            // label31
            // 
            label31.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label31.ImeMode = ImeMode.NoControl;
            label31.Location = new Point(17, 47);
            label31.Name = "label31";
            label31.Size = new Size(129, 22);
            label31.TabIndex = 59;
            label31.Text = "Lower Limit";
            // 
            // label28
            // 
            label28.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label28.ImeMode = ImeMode.NoControl;
            label28.Location = new Point(17, 102);
            label28.Name = "label28";
            label28.Size = new Size(129, 22);
            label28.TabIndex = 55;
            label28.Text = "Upper Limit";
            // 
            // txtIPUpper
            // 
            txtIPUpper.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtIPUpper.Location = new Point(236, 102);
            txtIPUpper.Name = "txtIPUpper";
            txtIPUpper.Size = new Size(167, 22);
            txtIPUpper.TabIndex = 65;
            txtIPUpper.ToolTipText = "";
            txtIPUpper.Leave += new EventHandler(txtIP_Leave);
            // 
            // txtIPLower
            // 
            txtIPLower.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtIPLower.Location = new Point(236, 47);
            txtIPLower.Name = "txtIPLower";
            txtIPLower.Size = new Size(167, 22);
            txtIPLower.TabIndex = 64;
            txtIPLower.ToolTipText = "";
            txtIPLower.Leave += new EventHandler(txtIP_Leave);
            // 
            // txtPwFW
            // 
            txtPwFW.AcceptsTab = true;
            txtPwFW.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtPwFW.Location = new Point(286, 390);
            txtPwFW.Name = "txtPwFW";
            txtPwFW.PasswordChar = '*';
            txtPwFW.Size = new Size(167, 22);
            txtPwFW.TabIndex = 51;
            txtPwFW.KeyDown += new KeyEventHandler(txtPwFW_KeyDown);
            txtPwFW.Leave += new EventHandler(txtPwFW_Leave);
            // 
            // label24
            // 
            label24.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label24.ImeMode = ImeMode.NoControl;
            label24.Location = new Point(67, 392);
            label24.Name = "label24";
            label24.Size = new Size(110, 30);
            label24.TabIndex = 57;
            label24.Text = "FTP Password";
            // 
            // label27
            // 
            label27.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label27.ImeMode = ImeMode.NoControl;
            label27.Location = new Point(67, 319);
            label27.Name = "label27";
            label27.Size = new Size(110, 27);
            label27.TabIndex = 56;
            label27.Text = "FTP User ID";
            // 
            // btn_ImportFW
            // 
            btn_ImportFW.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            btn_ImportFW.ImeMode = ImeMode.NoControl;
            btn_ImportFW.Location = new Point(552, 75);
            btn_ImportFW.Name = "btn_ImportFW";
            btn_ImportFW.Size = new Size(84, 27);
            btn_ImportFW.TabIndex = 48;
            btn_ImportFW.Text = "Browse";
            btn_ImportFW.Click += new EventHandler(btn_ImportFW_Click);
            // 
            // txtUserIDFW
            // 
            txtUserIDFW.AcceptsTab = true;
            txtUserIDFW.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtUserIDFW.Location = new Point(286, 317);
            txtUserIDFW.Name = "txtUserIDFW";
            txtUserIDFW.Size = new Size(167, 22);
            txtUserIDFW.TabIndex = 50;
            txtUserIDFW.KeyDown += new KeyEventHandler(txtUserIDFW_KeyDown);
            txtUserIDFW.Leave += new EventHandler(txtUserIDFW_Leave);
            // 
            // label30
            // 
            label30.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label30.ImeMode = ImeMode.NoControl;
            label30.Location = new Point(67, 80);
            label30.Name = "label30";
            label30.Size = new Size(157, 20);
            label30.TabIndex = 53;
            label30.Text = "Ethernet Firmware File";
            // 
            // txt_FolderPath
            // 
            txt_FolderPath.BackColor = Color.Gainsboro;
            txt_FolderPath.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txt_FolderPath.Location = new Point(286, 78);
            txt_FolderPath.Name = "txt_FolderPath";
            txt_FolderPath.ReadOnly = true;
            txt_FolderPath.Size = new Size(167, 22);
            txt_FolderPath.TabIndex = 47;
            // 
            // textBox1
            // 
            textBox1.Location = new Point(433, 255);
            textBox1.Name = "textBox1";
            textBox1.Size = new Size(100, 20);
            textBox1.TabIndex = 4;
            // 
            // label2
            // 
            label2.ImeMode = ImeMode.NoControl;
            label2.Location = new Point(257, 252);
            label2.Name = "label2";
            label2.Size = new Size(120, 23);
            label2.TabIndex = 7;
            label2.Text = "Device Reference";
            // 
            // progressBar4
            // 
            progressBar4.ImeMode = ImeMode.NoControl;
            progressBar4.Location = new Point(344, 328);
            progressBar4.Maximum = 10000;
            progressBar4.Minimum = 1;
            progressBar4.Name = "progressBar4";
            progressBar4.Size = new Size(256, 16);
            progressBar4.Step = 1;
            progressBar4.TabIndex = 6;
            progressBar4.Value = 5;
            progressBar4.Visible = false;
            // 
            // button2
            // 
            button2.ImeMode = ImeMode.NoControl;
            button2.Location = new Point(609, 116);
            button2.Name = "button2";
            button2.Size = new Size(75, 23);
            button2.TabIndex = 2;
            button2.Text = "Import";
            // 
            // button3
            // 
            button3.ImeMode = ImeMode.NoControl;
            button3.Location = new Point(609, 49);
            button3.Name = "button3";
            button3.Size = new Size(75, 23);
            button3.TabIndex = 1;
            button3.Text = "Browse";
            // 
            // comboBox1
            // 
            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox1.Items.AddRange(new object[] {
                "*.CID",
                "*.ICD"});
            comboBox1.Location = new Point(433, 183);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new Size(100, 21);
            comboBox1.TabIndex = 3;
            // 
            // textBox2
            // 
            textBox2.BackColor = Color.Gainsboro;
            textBox2.Location = new Point(433, 116);
            textBox2.Name = "textBox2";
            textBox2.ReadOnly = true;
            textBox2.Size = new Size(100, 20);
            textBox2.TabIndex = 5;
            // 
            // textBox3
            // 
            textBox3.BackColor = Color.Gainsboro;
            textBox3.Location = new Point(433, 49);
            textBox3.Name = "textBox3";
            textBox3.ReadOnly = true;
            textBox3.Size = new Size(100, 20);
            textBox3.TabIndex = 4;
            // 
            // label3
            // 
            label3.ImeMode = ImeMode.NoControl;
            label3.Location = new Point(257, 184);
            label3.Name = "label3";
            label3.Size = new Size(100, 23);
            label3.TabIndex = 3;
            label3.Text = "Type of SCL";
            // 
            // label5
            // 
            label5.ImeMode = ImeMode.NoControl;
            label5.Location = new Point(260, 116);
            label5.Name = "label5";
            label5.Size = new Size(167, 23);
            label5.TabIndex = 2;
            label5.Text = "Configuration Tool  XML Import";
            // 
            // label6
            // 
            label6.ImeMode = ImeMode.NoControl;
            label6.Location = new Point(257, 49);
            label6.Name = "label6";
            label6.Size = new Size(100, 23);
            label6.TabIndex = 1;
            label6.Text = "SCL File Folder";
            // 
            // progressBar5
            // 
            progressBar5.ImeMode = ImeMode.NoControl;
            progressBar5.Location = new Point(316, 361);
            progressBar5.Name = "progressBar5";
            progressBar5.Size = new Size(229, 19);
            progressBar5.TabIndex = 11;
            // 
            // comboBox2
            // 
            comboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox2.Location = new Point(496, 128);
            comboBox2.Name = "comboBox2";
            comboBox2.Size = new Size(104, 21);
            comboBox2.TabIndex = 10;
            // 
            // button4
            // 
            button4.ImeMode = ImeMode.NoControl;
            button4.Location = new Point(384, 312);
            button4.Name = "button4";
            button4.Size = new Size(88, 23);
            button4.TabIndex = 9;
            button4.Text = "Download";
            // 
            // button5
            // 
            button5.ImeMode = ImeMode.NoControl;
            button5.Location = new Point(672, 32);
            button5.Name = "button5";
            button5.Size = new Size(75, 23);
            button5.TabIndex = 1;
            button5.Text = "Browse";
            // 
            // comboBox3
            // 
            comboBox3.Location = new Point(496, 80);
            comboBox3.Name = "comboBox3";
            comboBox3.Size = new Size(104, 21);
            comboBox3.TabIndex = 2;
            // 
            // textBox4
            // 
            textBox4.Location = new Point(496, 224);
            textBox4.Name = "textBox4";
            textBox4.PasswordChar = '*';
            textBox4.Size = new Size(100, 20);
            textBox4.TabIndex = 5;
            // 
            // textBox5
            // 
            textBox5.Location = new Point(496, 176);
            textBox5.Name = "textBox5";
            textBox5.Size = new Size(100, 20);
            textBox5.TabIndex = 4;
            // 
            // textBox6
            // 
            textBox6.BackColor = Color.Gainsboro;
            textBox6.Location = new Point(496, 32);
            textBox6.Name = "textBox6";
            textBox6.ReadOnly = true;
            textBox6.Size = new Size(100, 20);
            textBox6.TabIndex = 8;
            // 
            // label7
            // 
            label7.ImeMode = ImeMode.NoControl;
            label7.Location = new Point(248, 232);
            label7.Name = "label7";
            label7.Size = new Size(100, 23);
            label7.TabIndex = 5;
            label7.Text = "FTP Password";
            // 
            // label8
            // 
            label8.ImeMode = ImeMode.NoControl;
            label8.Location = new Point(248, 184);
            label8.Name = "label8";
            label8.Size = new Size(100, 23);
            label8.TabIndex = 4;
            label8.Text = "FTP User ID";
            // 
            // label9
            // 
            label9.ImeMode = ImeMode.NoControl;
            label9.Location = new Point(248, 136);
            label9.Name = "label9";
            label9.Size = new Size(100, 23);
            label9.TabIndex = 3;
            label9.Text = "IP Address";
            // 
            // label10
            // 
            label10.ImeMode = ImeMode.NoControl;
            label10.Location = new Point(248, 88);
            label10.Name = "label10";
            label10.Size = new Size(100, 23);
            label10.TabIndex = 2;
            label10.Text = "Device Reference";
            // 
            // label11
            // 
            label11.ImeMode = ImeMode.NoControl;
            label11.Location = new Point(248, 40);
            label11.Name = "label11";
            label11.Size = new Size(100, 23);
            label11.TabIndex = 1;
            label11.Text = "Folder";
            // 
            // panel1
            // 
            panel1.Controls.Add(lblUpdateTime);
            panel1.Controls.Add(lblCurrentDateDisplayer);
            panel1.Controls.Add(DRAVEVIOPictureBox);
            panel1.Controls.Add(ExitButton);
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new Point(0, 689);
            panel1.Name = "panel1";
            panel1.Size = new Size(1021, 35);
            panel1.TabIndex = 7;
            // 
            // lblUpdateTime
            // 
            lblUpdateTime.AutoSize = true;
            lblUpdateTime.ImageAlign = ContentAlignment.MiddleLeft;
            lblUpdateTime.Location = new Point(813, 13);
            lblUpdateTime.Name = "lblUpdateTime";
            lblUpdateTime.Size = new Size(35, 15);
            lblUpdateTime.TabIndex = 29;
            lblUpdateTime.Text = "label1";
            // 
            // lblCurrentDateDisplayer
            // 
            lblCurrentDateDisplayer.AutoSize = true;
            lblCurrentDateDisplayer.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblCurrentDateDisplayer.ImageAlign = ContentAlignment.MiddleLeft;
            lblCurrentDateDisplayer.Location = new Point(724, 13);
            lblCurrentDateDisplayer.Name = "lblCurrentDateDisplayer";
            lblCurrentDateDisplayer.Size = new Size(35, 15);
            lblCurrentDateDisplayer.TabIndex = 26;
            lblCurrentDateDisplayer.Text = "label1";
            // 
            // DRAVEVIOPictureBox
            // 
            DRAVEVIOPictureBox.BackColor = SystemColors.Control;
            DRAVEVIOPictureBox.Image = global::DRAVEVIO.SCLTool.SCLGenerator.Properties.Resources.DRAVEVIO;
            DRAVEVIOPictureBox.ImeMode = ImeMode.NoControl;
            DRAVEVIOPictureBox.Location = new Point(937, 8);
            DRAVEVIOPictureBox.Name = "DRAVEVIOPictureBox";
            DRAVEVIOPictureBox.Size = new Size(78, 32);
            DRAVEVIOPictureBox.TabIndex = 4;
            DRAVEVIOPictureBox.TabStop = false;
            // 
            // progressBar7
            // 
            progressBar7.ImeMode = ImeMode.NoControl;
            progressBar7.Location = new Point(292, 360);
            progressBar7.Name = "progressBar7";
            progressBar7.Size = new Size(229, 19);
            progressBar7.TabIndex = 24;
            progressBar7.Visible = false;
            // 
            // comboBox6
            // 
            comboBox6.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox6.Location = new Point(472, 127);
            comboBox6.Name = "comboBox6";
            comboBox6.Size = new Size(104, 21);
            comboBox6.TabIndex = 23;
            // 
            // button8
            // 
            button8.ImeMode = ImeMode.NoControl;
            button8.Location = new Point(360, 311);
            button8.Name = "button8";
            button8.Size = new Size(88, 23);
            button8.TabIndex = 22;
            button8.Text = "Download";
            // 
            // button9
            // 
            button9.ImeMode = ImeMode.NoControl;
            button9.Location = new Point(648, 31);
            button9.Name = "button9";
            button9.Size = new Size(75, 23);
            button9.TabIndex = 12;
            button9.Text = "Browse";
            // 
            // comboBox7
            // 
            comboBox7.Location = new Point(472, 79);
            comboBox7.Name = "comboBox7";
            comboBox7.Size = new Size(104, 21);
            comboBox7.TabIndex = 15;
            // 
            // textBox10
            // 
            textBox10.Location = new Point(472, 223);
            textBox10.Name = "textBox10";
            textBox10.PasswordChar = '*';
            textBox10.Size = new Size(100, 20);
            textBox10.TabIndex = 20;
            // 
            // textBox11
            // 
            textBox11.Location = new Point(472, 175);
            textBox11.Name = "textBox11";
            textBox11.Size = new Size(100, 20);
            textBox11.TabIndex = 18;
            // 
            // textBox12
            // 
            textBox12.BackColor = Color.Gainsboro;
            textBox12.Location = new Point(472, 36);
            textBox12.Name = "textBox12";
            textBox12.ReadOnly = true;
            textBox12.Size = new Size(100, 20);
            textBox12.TabIndex = 21;
            // 
            // label18
            // 
            label18.ImeMode = ImeMode.NoControl;
            label18.Location = new Point(224, 231);
            label18.Name = "label18";
            label18.Size = new Size(100, 23);
            label18.TabIndex = 19;
            label18.Text = "FTP Password";
            // 
            // label19
            // 
            label19.ImeMode = ImeMode.NoControl;
            label19.Location = new Point(224, 183);
            label19.Name = "label19";
            label19.Size = new Size(100, 23);
            label19.TabIndex = 17;
            label19.Text = "FTP User ID";
            // 
            // label20
            // 
            label20.ImeMode = ImeMode.NoControl;
            label20.Location = new Point(224, 135);
            label20.Name = "label20";
            label20.Size = new Size(100, 23);
            label20.TabIndex = 16;
            label20.Text = "IP Address";
            // 
            // label25
            // 
            label25.ImeMode = ImeMode.NoControl;
            label25.Location = new Point(224, 87);
            label25.Name = "label25";
            label25.Size = new Size(100, 23);
            label25.TabIndex = 14;
            label25.Text = "Device Reference";
            // 
            // label26
            // 
            label26.ImeMode = ImeMode.NoControl;
            label26.Location = new Point(224, 33);
            label26.Name = "label26";
            label26.Size = new Size(100, 23);
            label26.TabIndex = 13;
            label26.Text = "Folder";
            // 
            // saveFileDialog1
            // 
            saveFileDialog1.FileOk += new CancelEventHandler(saveFileDialog1_FileOk);
            // 
            // menuStrip1
            // 
            menuStrip1.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            menuStrip1.Location = new Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new Size(1021, 24);
            menuStrip1.TabIndex = 8;
            menuStrip1.Text = "menuStrip1";
            // 
            // _updateTimeInPannel
            // 
            _updateTimeInPannel.Enabled = true;
            _updateTimeInPannel.Interval = 1000;
            _updateTimeInPannel.Tick += new EventHandler(_updateTimeInPannel_Tick);
            // 
            // pictureBox6
            // 
            pictureBox6.ImeMode = ImeMode.NoControl;
            pictureBox6.Location = new Point(16, 32);
            pictureBox6.Name = "pictureBox6";
            pictureBox6.Size = new Size(176, 336);
            pictureBox6.TabIndex = 0;
            pictureBox6.TabStop = false;
            // 
            // pictureBox7
            // 
            pictureBox7.ImeMode = ImeMode.NoControl;
            pictureBox7.Location = new Point(16, 32);
            pictureBox7.Name = "pictureBox7";
            pictureBox7.Size = new Size(176, 336);
            pictureBox7.TabIndex = 0;
            pictureBox7.TabStop = false;
            // 
            // pictureBox10
            // 
            pictureBox10.ImeMode = ImeMode.NoControl;
            pictureBox10.Location = new Point(16, 32);
            pictureBox10.Name = "pictureBox10";
            pictureBox10.Size = new Size(176, 336);
            pictureBox10.TabIndex = 1;
            pictureBox10.TabStop = false;
            // 
            // printDialogGGIO
            // 
            printDialogGGIO.Document = printDocumentGGIO;
            printDialogGGIO.UseEXDialog = true;
            // 
            // printDocumentGGIO
            // 
            printDocumentGGIO.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(printdocument1_PrintPage);
            // 
            // printPreviewDialogGGIO
            // 
            printPreviewDialogGGIO.AutoScrollMargin = new Size(0, 0);
            printPreviewDialogGGIO.AutoScrollMinSize = new Size(0, 0);
            printPreviewDialogGGIO.ClientSize = new Size(400, 300);
            printPreviewDialogGGIO.Document = printDocumentGGIO;
            printPreviewDialogGGIO.Enabled = true;
            printPreviewDialogGGIO.Icon = ((Icon)(resources.GetObject("printPreviewDialogGGIO.Icon")));
            printPreviewDialogGGIO.Name = "printPreviewDialog1";
            printPreviewDialogGGIO.Visible = false;
            // 
            // ContextMenuSort
            // 
            ContextMenuSort.Items.AddRange(new ToolStripItem[] {
                SortAscMenu,
                SortDescMenu});
            ContextMenuSort.Name = "contextMenuStrip3";
            ContextMenuSort.Size = new Size(153, 48);
            // 
            // SortAscMenu
            // 
            SortAscMenu.Name = "SortAscMenu";
            SortAscMenu.Size = new Size(152, 22);
            SortAscMenu.Text = "Sort Ascending";
            SortAscMenu.Click += new EventHandler(SortAscMenu_Click);
            // 
            // SortDescMenu
            // 
            SortDescMenu.Name = "SortDescMenu";
            SortDescMenu.Size = new Size(152, 22);
            SortDescMenu.Text = "Sort Descending";
            SortDescMenu.Click += new EventHandler(SortDescMenu_Click);
            // 
            // SCLMainForm
            // 
            AutoScaleBaseSize = new Size(5, 15);
            ClientSize = new Size(1021, 724);
            this.Controls.Add(menuStrip1);
            this.Controls.Add(panel1);
            this.Controls.Add(TabControlMain);
            this.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            FormBorderStyle = FormBorderStyle.Fixed3D;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            MainMenuStrip = menuStrip1;
            this.Name = "SCLMainForm";
            StartPosition = FormStartPosition.CenterScreen;
            WindowState = FormWindowState.Maximized;
            Load += new EventHandler(SCLMainForm_Load);
            contextMenuStrip1.ResumeLayout(false);
            contextMenuStrip2.ResumeLayout(false);
            tabSensorProtection.ResumeLayout(false);
            tabSCLGen.ResumeLayout(false);
            panel2.ResumeLayout(false);
            ((ISupportInitialize)(pictureBox1)).EndInit();
            groupBox5.ResumeLayout(false);
            groupBox5.PerformLayout();
            tabSubstation.ResumeLayout(false);
            groupBoxECM.ResumeLayout(false);
            groupBoxSecurity.ResumeLayout(false);
            groupBoxSecurity.PerformLayout();
            groupSNTP.ResumeLayout(false);
            groupSNTP.PerformLayout();
            groupBoxWEB.ResumeLayout(false);
            groupBoxWEB.PerformLayout();
            groupBoxSPA.ResumeLayout(false);
            groupBoxSPA.PerformLayout();
            groupBoxMOD.ResumeLayout(false);
            groupBoxMOD.PerformLayout();
            groupBoxIEC.ResumeLayout(false);
            groupBoxIEC.PerformLayout();
            groupBoxCommunication.ResumeLayout(false);
            groupBoxCommunication.PerformLayout();
            groupBox7.ResumeLayout(false);
            groupBox7.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((ISupportInitialize)(pictureBox8)).EndInit();
            tabMeasure.ResumeLayout(false);
            groupBoxProtection.ResumeLayout(false);
            groupBoxSignaling.ResumeLayout(false);
            ((ISupportInitialize)(_signalingProtectionDataGridView)).EndInit();
            groupBoxTripping.ResumeLayout(false);
            ((ISupportInitialize)(_trippingProtectionDataGridView)).EndInit();
            groupBoxMeasurement.ResumeLayout(false);
            groupBoxPower.ResumeLayout(false);
            groupBoxPower.PerformLayout();
            groupBoxSensor.ResumeLayout(false);
            groupBoxSensor.PerformLayout();
            ((ISupportInitialize)(pictureBox3)).EndInit();
            tabMeasurement.ResumeLayout(false);
            groupBoxMeasure.ResumeLayout(false);
            ((ISupportInitialize)(_MeasurementdataGridView)).EndInit();
            tabSwitches.ResumeLayout(false);
            ((ISupportInitialize)(_primarySwitchesDataGridView)).EndInit();
            ((ISupportInitialize)(pictureBox5)).EndInit();
            tabStatus.ResumeLayout(false);
            tabStatus.PerformLayout();
            ((ISupportInitialize)(_generalstatusDataGridView)).EndInit();
            tabPage1.ResumeLayout(false);
            ((ISupportInitialize)(_rcbClientDataGridView)).EndInit();
            ((ISupportInitialize)(_reportcontrolDataGridView)).EndInit();
            ((ISupportInitialize)(pictureBox9)).EndInit();
            TabControlMain.ResumeLayout(false);
            tabSCLGeneration.ResumeLayout(false);
            tabFTPDownload.ResumeLayout(false);
            tabFTPDownload.PerformLayout();
            groupBoxUpload.ResumeLayout(false);
            groupBoxUpload.PerformLayout();
            groupBoxDownload.ResumeLayout(false);
            groupBoxDownload.PerformLayout();
            ((ISupportInitialize)(pictureBox14)).EndInit();
            tabFWDownload.ResumeLayout(false);
            ((ISupportInitialize)(pictureBox11)).EndInit();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox6.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((ISupportInitialize)(DRAVEVIOPictureBox)).EndInit();
            ((ISupportInitialize)(pictureBox6)).EndInit();
            ((ISupportInitialize)(pictureBox7)).EndInit();
            ((ISupportInitialize)(pictureBox10)).EndInit();
            ContextMenuSort.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Method to attune form
        /// </summary>
        private void AttuneForm()
        {
            //let's initialize the databaseInstance object
            this.AppContextInstance = new DataBase();
            // The storage path depends on the operating system check: when IsWindowsVersion6
            // reports true, the VISTA-named client path is used, otherwise the general client
            // path. This runs inside the constructor, so the DataBase instance already has its
            // paths before cidImport and cidManager are created.
            this.AppContextInstance.clientPath = (OperatingSystem.IsWindowsVersion6()) ? OpSystem.Instance.clientStoragePathVISTA : OpSystem.Instance.clientStoragePath;
            // The remaining paths are copied unchanged from the shared OpSystem.Instance, so this
            // form and any other reader of that instance use the same locations.
            this.AppContextInstance.tfwsPath = OpSystem.Instance.tfwsPath;
            this.AppContextInstance.classifiedPath = OpSystem.Instance.classifiedPath;
            // The sdt file setting is copied last. No path is checked here, so a missing or wrong
            // location only shows up when the DataBase object uses it.
            this.AppContextInstance.sdtFile = OpSystem.Instance.sdtFile;
        }
        #endregion

        #region for IP check to set X1/X2 module
        /// <summary>
        /// checks the value changed for possible X1/X2 modules frp;
        /// </summary>
        /// <param name="_comboBoxSender">ComBoBox on which value is changed</param>
        /// <returns>character S/U representing Supervision/UserDefinced</returns>
        private char IsModified(ComboBox _comboBoxSender)
        {
            // Find takes the first property in the form's collection whose IEDSubModuleProperty
            // contains the combo box's Tag text. The combo box therefore needs a non-null Tag, and
            // a matching property must exist before objPro's members are read on the next line.
            ProtectionProperty objPro = this._protectionpropertyCollection._protectionPropertyCollection.Find(property =>
                (property.IEDSubModuleProperty.Contains(_comboBoxSender.Tag.ToString())));

            // vs is the reference value for the property's group, module and IED property. The
            // user's current selection is judged against it.
            string vs = this.GetValue(objPro.GroupName, objPro.ModuleName, objPro.IEDModuleProperty);
            // When the reference names X1 or X2, any selection that also names either module
            // counts as supervised, whatever its exact text.
            if (vs.Contains("X1") || vs.Contains("X2"))
            {
                // Example: a reference containing "X1" with a selection containing "X2" still
                // reaches a 'S' result, because only the presence of a module name is tested.
                if (_comboBoxSender.Text.Contains("X1"))
                {
                    return 'S';
                }
                else if (_comboBoxSender.Text.Contains("X2"))
                {
                    // The X2 branch returns the same 'S' as the X1 branch. The two tests are kept
                    // separate but lead to the same outcome.
                    return 'S';
                }
                else
                {
                    // A selection naming neither module after an X1/X2 reference is reported as
                    // user-defined.
                    return 'U';
                }
            }
            else
            {
                // With a reference naming neither module, the test flips. Any selection free of X1
                // and X2 returns 'S', even if its text differs from the reference.
                if (!(_comboBoxSender.Text.Contains("X1") || _comboBoxSender.Text.Contains("X2")))
                {
                    // Example: reference "On" and selection "Off" both lack X1/X2, so this returns
                    // 'S'. CheckIsModified would return 'U' for the same pair.
                    return 'S';
                }
                else
                {
                    // Choosing an X1 or X2 entry when the reference names neither module returns
                    // 'U'.
                    return 'U';
                }
            }
        }

        /// <summary>
        /// Checks whether the selected value differs from the default value.
        /// </summary>
        /// <param name="_comboBoxSender">ComBoBox whose value is checked</param>
        /// <returns>character S/U representing Supervision/UserDefinced</returns>
        private char CheckIsModified(ComboBox _comboBoxSender)
        {
            // Same lookup as in IsModified, with the same needs: a non-null Tag and a property
            // whose IEDSubModuleProperty contains it.
            ProtectionProperty objPro = this._protectionpropertyCollection._protectionPropertyCollection.Find(property =>
                (property.IEDSubModuleProperty.Contains(_comboBoxSender.Tag.ToString())));

            // The reference value comes from the same GetValue call as IsModified, so both methods
            // judge the combo box against one value.
            string vs = this.GetValue(objPro.GroupName, objPro.ModuleName, objPro.IEDModuleProperty);
            // Only references that name neither X1 nor X2 get an exact text comparison here.
            if (!(vs.Contains("X1") || vs.Contains("X2")))
            {
                // The string comparison is exact and case-sensitive. With reference "On", a
                // selection of "On" gives 'S' and "on" gives 'U'.
                if (vs.ToString() != _comboBoxSender.Text.ToString())
                    return 'U';
                else
                    return 'S';
            }
            else
            {
                // Any reference naming X1 or X2 returns 'U' whatever the selection. IsModified, by
                // contrast, accepts any X1/X2 selection as 'S'.
                return 'U';
            }
        }

        /// <summary>
        /// Show Warning message box
        /// </summary>
        /// <param name="_comboBoxSender">ComBoBox on which required to show message Box</param>
        private void ShowMessageBox(ComboBox _comboBoxSender)
        {
            // Same Tag-based lookup as the other two helpers, so the same preconditions on Tag and
            // on a matching property hold.
            ProtectionProperty objPro = this._protectionpropertyCollection._protectionPropertyCollection.Find(property =>
                (property.IEDSubModuleProperty.Contains(_comboBoxSender.Tag.ToString())));

            // The value fetched here is the one quoted in the warning text, so the user sees
            // exactly what the selection is compared with.
            string vs = this.GetValue(objPro.GroupName, objPro.ModuleName, objPro.IEDModuleProperty);
            // No warning is raised when the reference names X1 or X2. Only plain references are
            // compared with the selection.
            if (!(vs.Contains("X1") || vs.Contains("X2")))
            {
                // A prompt appears only when the text differs from the reference. Yes keeps the
                // user's choice. No writes the reference value back into the combo box, so the
                // control ends up on the reference either silently, when equal, or after the user
                // declines.
                if (vs.ToString() != _comboBoxSender.Text.ToString())
                    if (MessageBox.Show(@"The default value for this function is set to " + vs + " and it differs from the selected value.Do you really want to continue?",
                                                           "Warning", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        return;
                    else
                        _comboBoxSender.Text = vs;
            }
        }
        #endregion
        
        #region validation for MODBUS map file

        /// <summary>
        /// Delegate to submit the modbus map file.
        /// </summary>
        public delegate void GridView(DataGridView dgView);

        #endregion
        
    }
}
