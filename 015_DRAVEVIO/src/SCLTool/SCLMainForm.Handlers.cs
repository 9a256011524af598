using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Xml;
using DRAVEVIO.PCM.REF542Plus.CP.DR;
using DRAVEVIO.SCLTool.CIDExportForSCD;
using DRAVEVIO.SCLTool.Core;
using DRAVEVIO.SCLTool.Core.Interfaces;
using DRAVEVIO.SCLTool.ECM_Utilities;
using DRAVEVIO.SCLTool.SCLGenerate;
using DRAVEVIO.SCLTool.TreeNodesForSCD;
using DRAVEVIO.SCLTool.Utilities;
using WeifenLuo.WinFormsUI;

namespace DRAVEVIO.SCLTool.SCLGenerator
{
    /// <summary>
    /// SCLMainForm: the controls, the public members the PCM plug-in uses, and the event handlers.
    /// </summary>
    public partial class SCLMainForm
    {
        #region Windows Form Designer generated fields

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem importToolStripMenuItem;
        private ToolStripMenuItem expandToolStripMenuItem;
        private ToolStripMenuItem collapseToolStripMenuItem;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem importSCDStripMenuItem;
        private ToolStripMenuItem expandSCDStripMenuItem;
        private ToolStripMenuItem collapseSCDStripMenuItem;
        public Button ExitButton;
        private FolderBrowserDialog FileBrowser;
        private TabControl tabSensorProtection;
        private TabPage tabSCLGen;
        private Panel panel2;
        private PictureBox pictureBox1;
        private GroupBox groupBox5;
        private Label label1;
        private Button btnImportDDEF;
        private TextBox txtDDEF;
        private Button btnFilterTypeImport;
        private Button btnSVGImport;
        private Button btnGUDImport;
        private Button btnBrowse;
        private TextBox txtSCL;
        private Label lblSCLGen;
        private ProgressBar progressBar1;
        private Label lblDeviceReference;
        private TextBox txtDevicereference;
        private Button btnImport;
        private ComboBox cmbType;
        private Label lblType;
        private TextBox txtImport;
        private Label lblXML;
        private TabPage tabSubstation;
        private GroupBox groupBoxECM;
        private Button btnECMGenerate;
        private GroupBox groupBoxSecurity;
        private Button btnSecurity;
        private CheckBox checkBoxSecurity;
        private Button btnImportECM;
        private ProgressBar progressECM;
        private GroupBox groupSNTP;
        private Button btnSNTP;
        private CheckBox checkBoxSNTP;
        private GroupBox groupBoxWEB;
        private CheckBox checkBoxWEB;
        private GroupBox groupBoxSPA;
        private Button btnSPA;
        private CheckBox checkBoxSPA;
        private GroupBox groupBoxMOD;
        private Button btnMOD;
        private CheckBox checkBoxMOD;
        private GroupBox groupBoxIEC;
        private CheckBox checkBoxIEC;
        private GroupBox groupBoxCommunication;
        private GroupBox groupBox7;
        private RadioButton comtradeValue2;
        private RadioButton comtradeValue1;
        private Label lbltopolgyChannel;
        private TextBox txtTopolgyChannel;
        private TextBox txtTopology;
        private Label lblTopology;
        private GroupBox groupBox3;
        private TextBox txtGateway;
        private Label lblSubnet;
        private TextBox txtSubnet;
        private TextBox txtIP;
        private Label lblGateway;
        private Label lblIP;
        private GroupBox groupBox4;
        private TextBox txt2Gateway;
        private TextBox txt2Subnet;
        private TextBox txt2IP;
        private Label lblGateway2;
        private Label lblIP2;
        private Label lblSubnet2;
        private GroupBox groupBox1;
        private Label lblIEDDesignation;
        private TextBox txtIEDDesignation;
        private CheckBox checkBoxIEDName;
        private Label lblVoltagelvlIndex;
        private ComboBox cmbVoltageIndex;
        private TextBox txtIEDName;
        private Label lblIED;
        private Label lblVoltagelevel;
        private Label lblSubstation;
        private TextBox txtSubstation;
        private TextBox txtBay;
        private Label lblBay;
        private ComboBox cmbVoltagelvl;
        private TextBox txtVoltagevalue;
        private Label lblVoltagevalue;
        private PictureBox pictureBox8;
        private TabPage tabMeasure;
        private GroupBox groupBoxProtection;
        private GroupBox groupBoxSignaling;
        private Button btnSgnReset;
        private Button btnSgnSet;
        private DataGridView _signalingProtectionDataGridView;
        private GroupBox groupBoxTripping;
        private Button btnTripReset;
        private Button btnTripSet;
        private DataGridView _trippingProtectionDataGridView;
        private GroupBox groupBoxMeasurement;
        private GroupBox groupBoxPower;
        private TextBox txtNetPower;
        private Label lblNetPower;
        private TextBox txtPowerFactor;
        private Label lblPowerFactor;
        private GroupBox groupBoxSensor;
        private TextBox txtSensornet4;
        private TextBox txtSensortype8;
        private TextBox txtSensortype7;
        private TextBox txtSensortype5;
        private TextBox txtSensornet8;
        private TextBox txtSensornet7;
        private TextBox txtSensornet6;
        private TextBox txtSensornet5;
        private TextBox txtSensornet3;
        private TextBox txtSensornet2;
        private TextBox txtSensortype6;
        private TextBox txtSensortype4;
        private TextBox txtSensortype2;
        private TextBox txtSensortype3;
        private TextBox txtSensornet1;
        private TextBox txtSensortype1;
        private Label lblSensor8;
        private Label lblSensor7;
        private Label lblSensor6;
        private Label lblSensor5;
        private Label lblSensor4;
        private Label lblSensor3;
        private Label lblSensor2;
        private Label lblSensor1;
        private Label lblSensorNet;
        private Label lblSensorType;
        private PictureBox pictureBox3;
        private TabPage tabMeasurement;
        private GroupBox groupBoxMeasure;
        private Button btnReset;
        private DataGridView _MeasurementdataGridView;
        private Button btnSetAll;
        private TabPage tabSwitches;
        private DataGridView _primarySwitchesDataGridView;
        private PictureBox pictureBox5;
        private TabPage tabStatus;
        private Button buttonPrint;
        private Button buttonSearch;
        private TextBox textBoxSearch;
        private Label labelFind;
        private Label label4;
        private ComboBox comboBoxFilter;
        private DataGridView _generalstatusDataGridView;
        private TabPage tabPage1;
        private DataGridView _rcbClientDataGridView;
        private DataGridView _reportcontrolDataGridView;
        private ProgressBar progressBar2;
        public Button BtnGenerateSCL;
        private PictureBox pictureBox9;
        private FolderBrowserDialog folderBrowser;
        private OpenFileDialog Xmlimport;
        private ToolTip toolTip1;
        private System.Windows.Forms.Timer timer1;
        public TabControl TabControlMain;
        public TabPage tabSCLGeneration;
        public TabPage tabSCLImport;
        private TabPage tabSCDImport;
        public TabPage tabFTPDownload;
        private ProgressBar progressBarFTPUpload;
        private ProgressBar progressBarFTPDownload;
        private RadioButton radioBtnUpload;
        private RadioButton radioButnDownload;
        private GroupBox groupBoxUpload;
        private RadioButton CBMonCheckButton;
        private RadioButton CIDcheckButton;
        private iptb.IPTextBox txtIPUpload;
        private ComboBox cmbUpFileType;
        private Label lblUpFileType;
        private Button btn_ViewIedFileUpload;
        private Button ftpUploadBrowse;
        private TextBox txtFTPUploadtoHDPath;
        private Label lblFTPFolderU;
        private Button btnFTPUpload;
        private TextBox txtPWUpload;
        private TextBox txtIDUpload;
        private Label lblFTPPassU;
        private Label lblFTPIDU;
        private Label lblFTPIPU;
        private GroupBox groupBoxDownload;
        private iptb.IPTextBox _cmbIP1;
        private Button btnFTPDownload;
        private ComboBox _cmbIP;
        private Button btn_ViewIedFileDownload;
        private Button btnFTPBrowse;
        private Button ftpButton;
        private ComboBox cmbDeviceReference;
        private TextBox txtFTPPassword;
        private TextBox txtFTP;
        private TextBox txtFTPFolder;
        private Label lblFTPPass;
        private Label lblFTPID;
        private Label label14;
        private Label lblFTPIP;
        private Label lblFTPFolder;
        private PictureBox pictureBox14;
        private ProgressBar progressBar6;
        private TabPage tabFWDownload;
        private PictureBox pictureBox11;
        private GroupBox groupBox2;
        private Button btn_FWDownload;
        private GroupBox groupBox6;
        private Label label31;
        private Label label28;
        private iptb.IPTextBox txtIPUpper;
        private iptb.IPTextBox txtIPLower;
        private TextBox txtPwFW;
        private Label label24;
        private Label label27;
        private Button btn_ImportFW;
        private TextBox txtUserIDFW;
        private Label label30;
        private TextBox txt_FolderPath;
        private TextBox textBox1;
        private Label label2;
        private ProgressBar progressBar4;
        private Button button2;
        private Button button3;
        private ComboBox comboBox1;
        private TextBox textBox2;
        private TextBox textBox3;
        private Label label3;
        private Label label5;
        private Label label6;
        private ProgressBar progressBar5;
        private ComboBox comboBox2;
        private Button button4;
        private Button button5;
        private ComboBox comboBox3;
        private TextBox textBox4;
        private TextBox textBox5;
        private TextBox textBox6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label11;
        private Panel panel1;
        private Label lblUpdateTime;
        private Label lblCurrentDateDisplayer;
        private PictureBox DRAVEVIOPictureBox;
        private ProgressBar progressBar7;
        private ComboBox comboBox6;
        private Button button8;
        private Button button9;
        private ComboBox comboBox7;
        private TextBox textBox10;
        private TextBox textBox11;
        private TextBox textBox12;
        private Label label18;
        private Label label19;
        private Label label20;
        private Label label25;
        private Label label26;
        private SaveFileDialog saveFileDialog1;
        private MenuStrip menuStrip1;
        private System.Windows.Forms.Timer _updateTimeInPannel;
        private PictureBox pictureBox6;
        private PictureBox pictureBox7;
        private PictureBox pictureBox10;
        private OpenFileDialog FWImport;
        private PrintDialog printDialogGGIO;
        private System.Drawing.Printing.PrintDocument printDocumentGGIO;
        private PrintPreviewDialog printPreviewDialogGGIO;
        private ContextMenuStrip ContextMenuSort;
        private ToolStripMenuItem SortAscMenu;
        private ToolStripMenuItem SortDescMenu;
        #endregion

        #region Window members

        /// <summary>
        /// Caption of the window; Title adds the name of the open file.
        /// </summary>
        const string TOOLTITLE = "REF542plus SCL Tool";

        /// <summary>
        /// Path, below the local application data folder, of the substation configuration that the PCM plug-in writes.
        /// </summary>
        const string PCMSUBSTATIONCONFIG = "REF542plus\\3.0\\GUIData\\PCMSubstationConfig.xml";

        /// <summary>
        /// True if the splash screen is shown while the window loads.
        /// </summary>
        private static bool displaySplashScreen = true;

        /// <summary>
        /// True if the substation relationship is read from PCMSubstationConfig.xml at load.
        /// </summary>
        private static bool readPCMSubStationConfig = false;

        /// <summary>
        /// True once the SCL file has been generated.
        /// </summary>
        private bool hasSCLCreated = false;

        /// <summary>
        /// Full path of the generated SCL file.
        /// </summary>
        private string createdSCLFileName = string.Empty;

        /// <summary>
        /// Window that exports the imported CID file.
        /// </summary>
        private CIDExport.CIDExport cidExport;

        /// <summary>
        /// Menu item that exports the imported SCL file.
        /// </summary>
        private ToolStripMenuItem exportToolStrip = new ToolStripMenuItem("Export SCL File");

        /// <summary>
        /// Dock manager of the SCL File Import tab.
        /// </summary>
        private DockManager sclDockManager;

        /// <summary>
        /// Dock manager of the SCD File Import tab.
        /// </summary>
        private DockManager scdDockManager;

        /// <summary>
        /// COMTRADE format written to the SCL file: "0" for 1991, "1" for 1999.
        /// </summary>
        private string comtradeFormat = "0";

        #endregion

        #region Properties

        /// <summary>
        /// Sets whether the splash screen is shown while the window loads.
        /// </summary>
        public static bool DisplaySplashScreen
        {
            get { return displaySplashScreen; }
            set { displaySplashScreen = value; }
        }

        /// <summary>
        /// Sets whether the substation relationship is read from PCMSubstationConfig.xml at load.
        /// </summary>
        public static bool ReadPCMSubStationConfig
        {
            get { return readPCMSubStationConfig; }
            set { readPCMSubStationConfig = value; }
        }

        /// <summary>
        /// Gets whether the SCL file has been generated.
        /// </summary>
        public bool HasSCLCreated
        {
            get { return hasSCLCreated; }
        }

        /// <summary>
        /// Gets or sets the full path of the generated SCL file.
        /// </summary>
        public string CreatedSCLFileName
        {
            get { return createdSCLFileName; }
            set { createdSCLFileName = value; }
        }

        /// <summary>
        /// Gets the window that exports the imported CID file.
        /// </summary>
        public CIDExport.CIDExport CidExport
        {
            get { return cidExport; }
        }

        /// <summary>
        /// Gets the menu item that exports the imported SCL file.
        /// </summary>
        public ToolStripItem ExportToolStrip
        {
            get { return exportToolStrip; }
        }

        /// <summary>
        /// Gets the dock manager of the SCL File Import tab.
        /// </summary>
        public DockManager DockManager
        {
            get { return sclDockManager; }
        }

        /// <summary>
        /// Sets the text shown after the tool's name in the caption.
        /// </summary>
        public string Title
        {
            set { this.Text = TOOLTITLE + value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docks a "Project Explorer" with an empty tree into a new dock manager on the tab page.
        /// </summary>
        /// <param name="tabPage">Tab page that hosts the dock manager.</param>
        /// <param name="rootText">Text of the tree's root node.</param>
        /// <param name="contextMenu">Context menu of the tree.</param>
        /// <returns>The dock manager.</returns>
        private DockManager CreateProjectExplorer(TabPage tabPage, string rootText, ContextMenuStrip contextMenu)
        {
            DockManager dockManager = new DockManager();
            dockManager.Dock = DockStyle.Fill;
            tabPage.Controls.Add(dockManager);

            TreeView treeView = new TreeView();
            treeView.Dock = DockStyle.Fill;
            treeView.ImageList = new ImageList();
            treeView.Nodes.Add(rootText);
            treeView.ContextMenuStrip = contextMenu;

            Content projectExplorer = new Content();
            projectExplorer.Text = "Project Explorer";
            projectExplorer.DockManager = dockManager;
            projectExplorer.Controls.Add(treeView);
            new ContentWindow(projectExplorer, DockState.DockRight);
            return dockManager;
        }

        /// <summary>
        /// Fills the substation relationship from PCMSubstationConfig.xml, which the PCM plug-in writes.
        /// </summary>
        private void ReadSubStationConfig()
        {
            string configPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\" + PCMSUBSTATIONCONFIG;
            if (!File.Exists(configPath))
            {
                return;
            }
            XmlDocument configDocument = new XmlDocument();
            configDocument.Load(configPath);
            XmlElement substationDetails = configDocument.DocumentElement;
            txtSubstation.Text = _subStation = substationDetails["SubstationName"].InnerText;
            cmbVoltagelvl.Text = _voltageLevel = substationDetails["VoltageDesignation"].InnerText;
            txtBay.Text = _bay = substationDetails["BayDesignation"].InnerText;
            txtIEDName.Text = _iedName = substationDetails["IEDName"].InnerText;
        }

        /// <summary>
        /// While checkBoxIEDName is checked, composes the IED name from the substation name, the voltage level
        /// designation and index, the bay designation and the IED designation.
        /// </summary>
        private void ComposeIEDName()
        {
            if (checkBoxIEDName.Checked)
            {
                txtIEDName.Text = _iedName = txtSubstation.Text + cmbVoltagelvl.Text + cmbVoltageIndex.Text + txtBay.Text + txtIEDDesignation.Text;
            }
        }

        /// <summary>
        /// Gets the default value of a protection property.
        /// </summary>
        /// <param name="groupName">Group of the property.</param>
        /// <param name="moduleName">Module of the property.</param>
        /// <param name="iedModuleProperty">Module property.</param>
        /// <returns>The default value, or an empty string if the property has none.</returns>
        private string GetValue(string groupName, string moduleName, string iedModuleProperty)
        {
            ProtectionProperty defaultProperty = this.protectionPropertyCollection._protectionPropertyCollection.Find(property =>
                (property.GroupName == groupName && property.ModuleName == moduleName && property.IEDModuleProperty == iedModuleProperty));
            return (defaultProperty == null) ? string.Empty : defaultProperty.Value;
        }

        #endregion

        #region Window handlers

        /// <summary>
        /// Handles the Load event: shows the splash screen while the window is set up, docks the import tabs'
        /// project explorers, adds the export menu item and reads the PCM substation configuration.
        /// </summary>
        private void SCLMainForm_Load(object sender, EventArgs e)
        {
            Form splashScreen = null;
            if (displaySplashScreen)
            {
                splashScreen = new Form();
                splashScreen.FormBorderStyle = FormBorderStyle.None;
                splashScreen.StartPosition = FormStartPosition.CenterScreen;
                splashScreen.ShowInTaskbar = false;
                splashScreen.BackgroundImage = Properties.Resources.REF542plus_new;
                splashScreen.Size = splashScreen.BackgroundImage.Size;
                splashScreen.Show();
                splashScreen.Refresh();
            }

            Title = string.Empty;
            menuStrip1.Items.Add(exportToolStrip);
            exportToolStrip.Click += new EventHandler(ExportToolStrip_Click);
            sclDockManager = CreateProjectExplorer(tabSCLImport, "REF542plus", contextMenuStrip1);
            scdDockManager = CreateProjectExplorer(tabSCDImport, "SCD", contextMenuStrip2);
            ProjectExplorerTree(scdDockManager).ImageList = new TreeImageListSCD().Icons;
            new IEDTreeNodeForSCD(scdExportToolStrip);
            scdExportToolStrip.Click += new EventHandler(ScdExportToolStrip_Click);
            _generalstatusDataGridView.ContextMenuStrip = ContextMenuSort;
            cmbType.SelectedIndex = 0;
            // The IEDs' addresses are typed by the user (_cmbIP_KeyDown), none is given beforehand.
            _cmbIP.Items.Clear();
            _updateTimeInPannel_Tick(sender, e);
            if (readPCMSubStationConfig)
            {
                ReadSubStationConfig();
            }

            if (splashScreen != null)
            {
                splashScreen.Close();
            }
        }

        /// <summary>
        /// Handles the Click event of ExitButton: closes the window.
        /// </summary>
        private void ExitButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Handles the Tick event of _updateTimeInPannel: shows the date and time in the bottom panel.
        /// </summary>
        private void _updateTimeInPannel_Tick(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;
            lblCurrentDateDisplayer.Text = now.ToShortDateString();
            lblUpdateTime.Text = now.ToLongTimeString();
        }

        #endregion

        #region Files/Folders handlers

        /// <summary>
        /// Handles the Click event of btnBrowse: chooses the folder of the SCL file.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (folderBrowser.ShowDialog() == DialogResult.OK)
            {
                txtSCL.Text = folderBrowser.SelectedPath;
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of cmbType: an ICD file is a template without
        /// substation relationship, so that group is enabled for CID files only.
        /// </summary>
        private void CmbFileType_SelectedIndexChanged(object sender, EventArgs e)
        {
            groupBox1.Enabled = (cmbType.Text == CID);
        }

        /// <summary>
        /// Handles the MouseHover events of txtSCL, txtDevicereference and txtImport: the tooltip shows
        /// the whole text.
        /// </summary>
        private void FilesFoldersTabpage_txtBox_MouseHover(object sender, EventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            toolTip1.SetToolTip(textBox, textBox.Text);
        }

        #endregion

        #region Substation relationship and communication handlers

        /// <summary>
        /// Handles the Leave event of txtSubstation.
        /// </summary>
        private void TxtSubstation_Leave(object sender, EventArgs e)
        {
            _subStation = txtSubstation.Text;
            ComposeIEDName();
        }

        /// <summary>
        /// Handles the KeyPress events of txtIEDName, txtSubstation and txtBay: only letters and digits are taken.
        /// </summary>
        private void txtIEDName_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !(char.IsControl(e.KeyChar) || char.IsLetterOrDigit(e.KeyChar));
        }

        /// <summary>
        /// Handles the MouseHover event of txtSubstation.
        /// </summary>
        private void TxtSubstation_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(txtSubstation, "Substation name: up to 3 letters or digits, e.g. AA1");
        }

        /// <summary>
        /// Handles the MouseHover event of txtIEDName.
        /// </summary>
        private void TxtIEDName_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(txtIEDName, "IED name: up to 10 letters or digits; check the box to compose it from the designations, e.g. AA1J1Q01A1");
        }

        /// <summary>
        /// Handles the Leave event of txtBay.
        /// </summary>
        private void txtBay_Leave(object sender, EventArgs e)
        {
            _bay = txtBay.Text;
            ComposeIEDName();
        }

        /// <summary>
        /// Handles the MouseHover event of txtBay.
        /// </summary>
        private void TxtBay_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(txtBay, "Bay designation: up to 3 letters or digits, e.g. Q01");
        }

        /// <summary>
        /// Handles the Enter event of cmbVoltagelvl: the tooltip tells the voltage range of each designation.
        /// </summary>
        private void cmbVoltagelvl_Enter(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(cmbVoltagelvl, "B: over 420 kV, C: 380-420 kV, D: 220-380 kV, E: 110-220 kV, F: 60-110 kV, G: 45-60 kV,\n"
                + "H: 30-45 kV, J: 20-30 kV, K: 10-20 kV, L: 6-10 kV, M: 1-6 kV, N: under 1 kV");
        }

        /// <summary>
        /// Handles the SelectedValueChanged event of cmbVoltagelvl.
        /// </summary>
        private void CmbVoltagelvl_SelectedValueChanged(object sender, EventArgs e)
        {
            _voltageLevel = cmbVoltagelvl.Text;
            ComposeIEDName();
        }

        /// <summary>
        /// Handles the SelectedValueChanged event of cmbVoltageIndex.
        /// </summary>
        private void cmbVoltageIndex_SelectedValueChanged(object sender, EventArgs e)
        {
            ComposeIEDName();
        }

        /// <summary>
        /// Handles the Leave event of txtVoltagevalue: a value that is not a number of kV is refused.
        /// </summary>
        private void TxtVoltagevalue_Leave(object sender, EventArgs e)
        {
            decimal voltage;
            if (txtVoltagevalue.Text.Length > 0
                && !decimal.TryParse(txtVoltagevalue.Text, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out voltage))
            {
                MessageBox.Show("The voltage level value must be a number of kV, e.g. 20 or 0.4.", "Warning", MessageBoxButtons.OK);
                txtVoltagevalue.Text = string.Empty;
            }
        }

        /// <summary>
        /// Handles the KeyPress event of txtVoltagevalue: only digits and one decimal point are taken.
        /// </summary>
        private void TxtVoltagevalue_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !(char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar)
                || (e.KeyChar == '.' && !txtVoltagevalue.Text.Contains(".")));
        }

        /// <summary>
        /// Handles the MouseHover event of txtVoltagevalue.
        /// </summary>
        private void TxtVoltagevalue_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(txtVoltagevalue, "Voltage level value in kV, e.g. 20 or 0.4");
        }

        /// <summary>
        /// Handles the Leave event of txtIEDDesignation.
        /// </summary>
        private void txtIEDDesignation_Leave(object sender, EventArgs e)
        {
            ComposeIEDName();
        }

        /// <summary>
        /// Handles the KeyPress event of txtIEDDesignation: only letters and digits are taken.
        /// </summary>
        private void txtIEDDesignation_KeyPress(object sender, KeyPressEventArgs e)
        {
            txtIEDName_KeyPress(sender, e);
        }

        /// <summary>
        /// Handles the MouseHover event of txtIEDDesignation.
        /// </summary>
        private void txtIEDDesignation_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(txtIEDDesignation, "IED designation: up to 2 letters or digits, e.g. A1");
        }

        /// <summary>
        /// Handles the CheckedChanged event of checkBoxIEDName: while checked, the IED name is composed
        /// from the designations and cannot be typed.
        /// </summary>
        private void checkBoxIEDName_CheckedChanged(object sender, EventArgs e)
        {
            txtIEDName.ReadOnly = checkBoxIEDName.Checked;
            ComposeIEDName();
        }

        /// <summary>
        /// Handles the CheckedChanged event of comtradeValue1 (COMTRADE 1991).
        /// </summary>
        private void comtradeValue1_CheckedChanged(object sender, EventArgs e)
        {
            if (comtradeValue1.Checked)
            {
                comtradeFormat = "0";
            }
        }

        /// <summary>
        /// Handles the CheckedChanged event of comtradeValue2 (COMTRADE 1999).
        /// </summary>
        private void comtradeValue2_CheckedChanged(object sender, EventArgs e)
        {
            if (comtradeValue2.Checked)
            {
                comtradeFormat = "1";
            }
        }

        #endregion

        #region RCA import and grid handlers

        /// <summary>
        /// Parser of the last imported RCA file; its internal members hold what the dataset leaves out.
        /// </summary>
        private RCAParserXML rcaParser;

        /// <summary>
        /// Data of the last imported RCA file: the tables that RCAParserXML.CreateDatasetView makes.
        /// </summary>
        private System.Data.DataSet rcaData;

        /// <summary>
        /// Next row of the general status list to print.
        /// </summary>
        private int printRowIndex = 0;

        /// <summary>
        /// Imports the relay's RCA file: parses it, shows the parser's messages, and fills the tabs.
        /// </summary>
        /// <param name="fileName">RCA file</param>
        private void ImportRCAFile(string fileName)
        {
            Utilities.SCLToolException messageBox = new Utilities.SCLToolException();
            RCAParserXML parser = new RCAParserXML(new System.Data.DataSet("RCA"), fileName);
            System.Data.DataSet data;
            try
            {
                data = parser.parse();
            }
            catch (Exception exception)
            {
                messageBox.SCLToolErrorMessage(exception.Message);
                return;
            }
            if (data.Tables.Count == 0)
            {
                return;
            }
            if (parser.ErrorMessage.Length > 0)
            {
                messageBox.SCLToolInformationMessage(parser.ErrorMessage);
            }
            rcaParser = parser;
            rcaData = data;
            ShowRCAData(data);
            btnGUDImport.Enabled = true;
        }

        /// <summary>
        /// Fills the tabs with the RCA data: the communication settings, the sensors and the grids.
        /// </summary>
        /// <param name="data">RCA data, as imported or as restored from the GUI data</param>
        private void ShowRCAData(System.Data.DataSet data)
        {
            System.Data.DataRow communication = data.Tables["Communication"].Rows[0];
            txtTopology.Text = communication["duodriver"].ToString();
            txtTopolgyChannel.Text = communication["topologychannel"].ToString();
            txtIP.Text = communication["channel1ip"].ToString();
            txtSubnet.Text = communication["channel1subnet"].ToString();
            txtGateway.Text = communication["channel1gateway"].ToString();
            txt2IP.Text = communication["channel2ip"].ToString();
            txt2Subnet.Text = communication["channel2subnet"].ToString();
            txt2Gateway.Text = communication["channel2gateway"].ToString();

            TextBox[] sensorTypes = new TextBox[] { txtSensortype1, txtSensortype2, txtSensortype3, txtSensortype4, txtSensortype5, txtSensortype6, txtSensortype7, txtSensortype8 };
            TextBox[] sensorNetworks = new TextBox[] { txtSensornet1, txtSensornet2, txtSensornet3, txtSensornet4, txtSensornet5, txtSensornet6, txtSensornet7, txtSensornet8 };
            for (int sensor = 0; sensor < sensorTypes.Length; sensor++)
            {
                sensorTypes[sensor].Text = data.Tables["Sensor"].Rows[sensor]["Type"].ToString();
                sensorNetworks[sensor].Text = data.Tables["Sensor"].Rows[sensor]["Network"].ToString();
            }
            txtNetPower.Text = data.Tables["Measurement"].Rows[0]["netPower"].ToString();
            txtPowerFactor.Text = data.Tables["Measurement"].Rows[0]["netPowerFactor"].ToString();
            groupBoxPower.Visible = (txtNetPower.Text.Length > 0);

            System.Data.DataTable protection = data.Tables["Protection"];
            BindGrid(_trippingProtectionDataGridView, new System.Data.DataView(protection, "Mode = '" + TRIPPING + "'", string.Empty, System.Data.DataViewRowState.CurrentRows), "Select");
            BindGrid(_signalingProtectionDataGridView, new System.Data.DataView(protection, "Mode = '" + SIGNALING + "'", string.Empty, System.Data.DataViewRowState.CurrentRows), "Select");
            BindGrid(_MeasurementdataGridView, data.Tables["MeasurementData"], "Select");
            BindGrid(_primarySwitchesDataGridView, data.Tables["PrimarySwitch"], null);
            BindGrid(_generalstatusDataGridView, new System.Data.DataView(data.Tables["GeneralStatus"]), null);
            _generalstatusDataGridView.Columns["DOI Name"].ReadOnly = true;
            BindGrid(_reportcontrolDataGridView, data.Tables["ReportControl"], null);
            BindGrid(_rcbClientDataGridView, data.Tables["RCBClient"], null);

            comboBoxFilter.Items.Clear();
            comboBoxFilter.Items.Add("All");
            foreach (System.Data.DataRow signal in data.Tables["GeneralStatus"].Rows)
            {
                if (!comboBoxFilter.Items.Contains(signal["FUPLA Object Reference"]))
                {
                    comboBoxFilter.Items.Add(signal["FUPLA Object Reference"]);
                }
            }
            comboBoxFilter.SelectedIndex = 0;
        }

        /// <summary>
        /// Shows the data in the grid; with a selection column, only that column can be edited and no row added.
        /// </summary>
        /// <param name="grid">Grid</param>
        /// <param name="dataSource">Table or view</param>
        /// <param name="selectColumn">Name of the check box column, or null to leave every column editable</param>
        private void BindGrid(DataGridView grid, object dataSource, string selectColumn)
        {
            grid.DataSource = dataSource;
            if (selectColumn != null)
            {
                grid.AllowUserToAddRows = false;
                foreach (DataGridViewColumn column in grid.Columns)
                {
                    column.ReadOnly = (column.Name != selectColumn);
                }
            }
        }

        /// <summary>
        /// Commits the edits of every grid to the RCA data.
        /// </summary>
        private void CommitGridEdits()
        {
            foreach (DataGridView grid in new DataGridView[] { _trippingProtectionDataGridView, _signalingProtectionDataGridView, _MeasurementdataGridView,
                _primarySwitchesDataGridView, _generalstatusDataGridView, _reportcontrolDataGridView, _rcbClientDataGridView })
            {
                if (grid.DataSource != null)
                {
                    grid.EndEdit();
                    grid.BindingContext[grid.DataSource].EndCurrentEdit();
                }
            }
        }

        /// <summary>
        /// Checks or unchecks every row of a grid's Select column.
        /// </summary>
        /// <param name="grid">Grid of protection functions or measurements</param>
        /// <param name="selected">true to check</param>
        private void SetAllSelected(DataGridView grid, bool selected)
        {
            if (grid.DataSource == null)
            {
                return;
            }
            grid.EndEdit();
            foreach (DataGridViewRow row in grid.Rows)
            {
                ((System.Data.DataRowView)row.DataBoundItem)["Select"] = selected;
            }
            grid.BindingContext[grid.DataSource].EndCurrentEdit();
            grid.Refresh();
        }

        /// <summary>
        /// Commits a click on a check box of the grid at once.
        /// </summary>
        private void CommitSelection(DataGridView grid, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && grid.Columns[e.ColumnIndex].Name == "Select")
            {
                grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                grid.BindingContext[grid.DataSource].EndCurrentEdit();
            }
        }

        /// <summary>
        /// Handles the Click event of btnImport: chooses the relay's RCA file and imports it.
        /// </summary>
        private void BtnImport_Click_1(object sender, EventArgs e)
        {
            Xmlimport.Filter = "RCA files (*.xml)|*.xml|All files (*.*)|*.*";
            if (Xmlimport.ShowDialog() == DialogResult.OK)
            {
                txtImport.Text = Xmlimport.FileName;
                ImportRCAFile(Xmlimport.FileName);
            }
        }

        /// <summary>
        /// Handles the CellContentClick event of _signalingProtectionDataGridView.
        /// </summary>
        private void _signalingProtectionDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            CommitSelection(_signalingProtectionDataGridView, e);
        }

        /// <summary>
        /// Handles the CellContentClick event of _trippingProtectionDataGridView.
        /// </summary>
        private void _trippingProtectionDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            CommitSelection(_trippingProtectionDataGridView, e);
        }

        /// <summary>
        /// Handles the Click event of btnSgnReset: unchecks every signaling protection function.
        /// </summary>
        private void btnSgnReset_Click(object sender, EventArgs e)
        {
            SetAllSelected(_signalingProtectionDataGridView, false);
        }

        /// <summary>
        /// Handles the Click event of btnSgnSet: checks every signaling protection function.
        /// </summary>
        private void btnSgnSet_Click(object sender, EventArgs e)
        {
            SetAllSelected(_signalingProtectionDataGridView, true);
        }

        /// <summary>
        /// Handles the Click event of btnTripReset: unchecks every tripping protection function.
        /// </summary>
        private void btnTripReset_Click(object sender, EventArgs e)
        {
            SetAllSelected(_trippingProtectionDataGridView, false);
        }

        /// <summary>
        /// Handles the Click event of btnTripSet: checks every tripping protection function.
        /// </summary>
        private void btnTripSet_Click(object sender, EventArgs e)
        {
            SetAllSelected(_trippingProtectionDataGridView, true);
        }

        /// <summary>
        /// Handles the CellContentDoubleClick event of _MeasurementdataGridView.
        /// </summary>
        private void _MeasurementdataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            CommitSelection(_MeasurementdataGridView, e);
        }

        /// <summary>
        /// Handles the Click event of btnSetAll: checks every measurement.
        /// </summary>
        private void btnSetAll_Click(object sender, EventArgs e)
        {
            SetAllSelected(_MeasurementdataGridView, true);
        }

        /// <summary>
        /// Handles the Click event of btnReset: unchecks every measurement.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            SetAllSelected(_MeasurementdataGridView, false);
        }

        /// <summary>
        /// Handles the Leave events of tabMeasurement, tabPage1, tabStatus, tabSwitches: commits the grids' edits.
        /// </summary>
        private void TabPage_Leave(object sender, EventArgs e)
        {
            CommitGridEdits();
        }

        /// <summary>
        /// Handles the Selected event of tabSensorProtection: commits the grids' edits, also those of the
        /// Sensor and Protection page, which has no Leave handler.
        /// </summary>
        private void tabControl1_Selected(object sender, TabControlEventArgs e)
        {
            CommitGridEdits();
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of tabSensorProtection.
        /// </summary>
        private void TabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Nothing to do: tabControl1_Selected commits the grids' edits.
        }

        /// <summary>
        /// Handles the SelectionChangeCommitted event of comboBoxFilter: shows the signals of the chosen FUPLA
        /// object reference, or all of them.
        /// </summary>
        private void comboBoxFilter_SelectionChangeCommitted(object sender, EventArgs e)
        {
            System.Data.DataView signals = _generalstatusDataGridView.DataSource as System.Data.DataView;
            if (signals != null)
            {
                signals.RowFilter = (comboBoxFilter.SelectedIndex <= 0) ? string.Empty
                    : "[FUPLA Object Reference] = '" + comboBoxFilter.SelectedItem.ToString().Replace("'", "''") + "'";
            }
        }

        /// <summary>
        /// Handles the Click event of buttonSearch: selects the signal of the SPA channel number typed in textBoxSearch.
        /// </summary>
        private void buttonSearch_Click(object sender, EventArgs e)
        {
            int channel;
            if (!int.TryParse(textBoxSearch.Text, out channel))
            {
                MessageBox.Show("Type the SPA channel number to find, e.g. 20.", "Warning", MessageBoxButtons.OK);
                return;
            }
            foreach (DataGridViewRow row in _generalstatusDataGridView.Rows)
            {
                if (channel.Equals(row.Cells["SPA Channel"].Value))
                {
                    _generalstatusDataGridView.ClearSelection();
                    _generalstatusDataGridView.CurrentCell = row.Cells["SPA Channel"];
                    row.Selected = true;
                    return;
                }
            }
            MessageBox.Show("No signal of the list has the SPA channel number " + channel + ".", "Information", MessageBoxButtons.OK);
        }

        /// <summary>
        /// Handles the Leave event of textBoxSearch: drops the blanks around the number.
        /// </summary>
        private void textBoxSearch_Leave(object sender, EventArgs e)
        {
            textBoxSearch.Text = textBoxSearch.Text.Trim();
        }

        /// <summary>
        /// Handles the MouseDown event of _generalstatusDataGridView: a right click makes the clicked cell (the first
        /// of the column, on its header) the current one, whose column the sort menu sorts.
        /// </summary>
        private void _generalstatusDataGridView_MouseDown(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hit = _generalstatusDataGridView.HitTest(e.X, e.Y);
            if (e.Button == MouseButtons.Right && hit.ColumnIndex >= 0 && _generalstatusDataGridView.Rows.Count > 0)
            {
                MouseDownRowIndex = Math.Max(hit.RowIndex, 0);
                _generalstatusDataGridView.CurrentCell = _generalstatusDataGridView[hit.ColumnIndex, MouseDownRowIndex];
            }
        }

        /// <summary>
        /// Handles the CellDoubleClick event of _generalstatusDataGridView: a double click on the DOI name of a
        /// Binary Read signal makes it an alarm (Alm) instead of an indication (Ind), or back.
        /// </summary>
        private void _generalstatusDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || _generalstatusDataGridView.Columns[e.ColumnIndex].Name != "DOI Name")
            {
                return;
            }
            DataGridViewRow row = _generalstatusDataGridView.Rows[e.RowIndex];
            if (row.Cells["FUPLA Object Type"].Value.ToString() == "Binary Read")
            {
                row.Cells["DOI Name"].Value = (row.Cells["DOI Name"].Value.ToString() == "Ind") ? "Alm" : "Ind";
            }
        }

        /// <summary>
        /// Handles the Click event of SortAscMenu: sorts the general status list by the current cell's column.
        /// </summary>
        private void SortAscMenu_Click(object sender, EventArgs e)
        {
            if (_generalstatusDataGridView.CurrentCell != null)
            {
                _generalstatusDataGridView.Sort(_generalstatusDataGridView.CurrentCell.OwningColumn, ListSortDirection.Ascending);
            }
        }

        /// <summary>
        /// Handles the Click event of SortDescMenu: sorts the general status list by the current cell's column, descending.
        /// </summary>
        private void SortDescMenu_Click(object sender, EventArgs e)
        {
            if (_generalstatusDataGridView.CurrentCell != null)
            {
                _generalstatusDataGridView.Sort(_generalstatusDataGridView.CurrentCell.OwningColumn, ListSortDirection.Descending);
            }
        }

        /// <summary>
        /// Handles the Click event of buttonPrint: shows the general status list, as filtered and sorted, in the
        /// print preview, from which it is printed.
        /// </summary>
        private void buttonPrint_Click(object sender, EventArgs e)
        {
            if (_generalstatusDataGridView.DataSource != null)
            {
                printRowIndex = 0;
                printPreviewDialogGGIO.ShowDialog();
            }
        }

        /// <summary>
        /// Handles the PrintPage event of printDocumentGGIO: prints the column headers and as many rows of the
        /// general status list as the page holds.
        /// </summary>
        private void printdocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            DataGridView grid = _generalstatusDataGridView;
            float width = 0;
            foreach (DataGridViewColumn column in grid.Columns)
            {
                width += column.Visible ? column.Width : 0;
            }
            float scale = e.MarginBounds.Width / width;
            float lineHeight = grid.Font.GetHeight(e.Graphics) + 4;
            float y = e.MarginBounds.Top;
            using (Font headerFont = new Font(grid.Font, FontStyle.Bold))
            {
                PrintLine(e.Graphics, headerFont, y, scale, e.MarginBounds.Left, lineHeight, -1);
            }
            for (y += lineHeight; printRowIndex < grid.Rows.Count && y + lineHeight <= e.MarginBounds.Bottom; y += lineHeight)
            {
                PrintLine(e.Graphics, grid.Font, y, scale, e.MarginBounds.Left, lineHeight, printRowIndex++);
            }
            e.HasMorePages = (printRowIndex < grid.Rows.Count);
            if (!e.HasMorePages)
            {
                printRowIndex = 0;
            }
        }

        /// <summary>
        /// Prints one line of the general status list: the column headers (row -1) or the cells of a row.
        /// </summary>
        private void PrintLine(Graphics graphics, Font font, float y, float scale, float x, float lineHeight, int rowIndex)
        {
            StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
            format.Trimming = StringTrimming.EllipsisCharacter;
            foreach (DataGridViewColumn column in _generalstatusDataGridView.Columns)
            {
                if (column.Visible)
                {
                    object text = (rowIndex < 0) ? column.HeaderText : _generalstatusDataGridView[column.Index, rowIndex].FormattedValue;
                    graphics.DrawString(Convert.ToString(text), font, Brushes.Black, new RectangleF(x, y, column.Width * scale, lineHeight), format);
                    x += column.Width * scale;
                }
            }
        }

        #endregion

        #region ECM handlers

        /// <summary>
        /// Gets the ECM group's enable check boxes by section of the ECM file.
        /// </summary>
        private Dictionary<string, CheckBox> ECMCheckBoxes
        {
            get
            {
                Dictionary<string, CheckBox> checkBoxes = new Dictionary<string, CheckBox>();
                checkBoxes.Add(ECMExport.IEC61850, checkBoxIEC);
                checkBoxes.Add(ECMExport.HTTP, checkBoxWEB);
                checkBoxes.Add(ECMExport.MODBUSTCP, checkBoxMOD);
                checkBoxes.Add(ECMExport.SPATCP, checkBoxSPA);
                checkBoxes.Add(ECMExport.SNTP, checkBoxSNTP);
                checkBoxes.Add(ECMExport.SECURITY, checkBoxSecurity);
                return checkBoxes;
            }
        }

        /// <summary>
        /// Handles the CheckedChanged event of checkBoxIEC. IEC 61850 has no properties: the check box is read
        /// when the ECM file is generated.
        /// </summary>
        private void checkBoxIEC_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles the CheckedChanged event of checkBoxMOD: enables the MODBUS-TCP properties.
        /// </summary>
        private void checkBoxMOD_CheckedChanged(object sender, EventArgs e)
        {
            btnMOD.Enabled = checkBoxMOD.Checked;
        }

        /// <summary>
        /// Handles the Click event of btnMOD: the MODBUS-TCP dialog shows the tab's settings, and those the user
        /// confirms with OK are kept.
        /// </summary>
        private void btnMOD_Click(object sender, EventArgs e)
        {
            // The dialog loads the settings handed to its one-argument constructor and, as for an imported ECM
            // file, counts their addresses.
            ModbusTCP.SaveData = null;
            ModbusTCP.CheckingFormLoad = false;
            SCLToolConstants.RowCountModbus = SCLToolConstants.RowCountPriorityModbus = 0;
            SCLToolConstants.IsECMImport = true;
            new ModbusTCP(ECMInstance.GetModbusInfo());
            ModbusTCP modbusTCP = new ModbusTCP();
            modbusTCP.ShowDialog(this);
            if (modbusTCP.SetButton)
            {
                ECMInstance.SetModbusTCPData(modbusTCP.GetModbusTCPData());
            }
        }

        /// <summary>
        /// Handles the CheckedChanged event of checkBoxSPA: enables the SPA-TCP properties.
        /// </summary>
        private void checkBoxSPA_CheckedChanged(object sender, EventArgs e)
        {
            btnSPA.Enabled = checkBoxSPA.Checked;
        }

        /// <summary>
        /// Handles the Click event of btnSPA: the SPA-TCP dialog shows the tab's settings, and those the user
        /// confirms with OK are kept.
        /// </summary>
        private void btnSPA_Click(object sender, EventArgs e)
        {
            SCLToolConstants.RowCountSpa = 0;
            SCLToolConstants.IsECMImport = true;
            new SPATCPProperties(ECMInstance.GetSpaInfo());
            SPATCPProperties spaTCP = new SPATCPProperties();
            spaTCP.ShowDialog(this);
            if (spaTCP.SetStatusofButton)
            {
                ECMInstance.SetSPATCPData(spaTCP.GetSPATCPData());
            }
        }

        /// <summary>
        /// Handles the CheckedChanged event of checkBoxSNTP: enables the SNTP properties.
        /// </summary>
        private void checkBoxSNTP_CheckedChanged(object sender, EventArgs e)
        {
            btnSNTP.Enabled = checkBoxSNTP.Checked;
        }

        /// <summary>
        /// Handles the Click event of btnSNTP: edits the SNTP servers, the time zone and the daylight saving time.
        /// </summary>
        private void btnSNTP_Click(object sender, EventArgs e)
        {
            new ECMPropertiesDialog(ECMInstance.SNTPSettings).ShowDialog(this);
        }

        /// <summary>
        /// Handles the CheckedChanged event of checkBoxSecurity: enables the security properties.
        /// </summary>
        private void checkBoxSecurity_CheckedChanged(object sender, EventArgs e)
        {
            btnSecurity.Enabled = checkBoxSecurity.Checked;
        }

        /// <summary>
        /// Handles the Click event of btnSecurity: edits the user name and the service password.
        /// </summary>
        private void btnSecurity_Click(object sender, EventArgs e)
        {
            new ECMPropertiesDialog(ECMInstance.SecuritySettings).ShowDialog(this);
        }

        /// <summary>
        /// Handles the Click event of btnECMGenerate: writes the ECM file, named after the device reference, into
        /// the SCL file folder.
        /// </summary>
        private void btnECMGenerate_Click(object sender, EventArgs e)
        {
            SCLToolException messageBox = new SCLToolException();
            if (txtSCL.Text.Length == 0 || !Directory.Exists(txtSCL.Text) || txtDevicereference.Text.Trim().Length == 0)
            {
                messageBox.SCLToolErrorMessage(RCAParserXML.GetStringFromResourceFile("SCLGenerator_ECM_MS_ES_1"));
                return;
            }
            foreach (KeyValuePair<string, CheckBox> checkBox in ECMCheckBoxes)
            {
                ECMInstance.SetEnabled(checkBox.Key, checkBox.Value.Checked);
            }
            progressECM.Value = progressECM.Minimum;
            _ecmFileName = Path.Combine(txtSCL.Text, txtDevicereference.Text.Trim() + ECM.TrimStart('*'));
            try
            {
                ECMInstance.Export(_ecmFileName);
            }
            catch (Exception ex)
            {
                messageBox.SCLToolErrorMessage(ex.Message);
                return;
            }
            progressECM.Value = progressECM.Maximum;
            messageBox.SCLToolInformationMessage(string.Format(RCAParserXML.GetStringFromResourceFile("SCLGenerator_ECM_MS_IM_1"), _ecmFileName));
        }

        /// <summary>
        /// Handles the Click event of btnImportECM: reads an ECM file into the tab's check boxes and the
        /// properties dialogs.
        /// </summary>
        private void btnImportECM_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileECM = new OpenFileDialog();
            openFileECM.Filter = "ECM Files (*.ecm)|*.ecm";
            if (openFileECM.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            try
            {
                ECMInstance = ECMExport.Import(openFileECM.FileName);
            }
            catch (Exception ex)
            {
                new SCLToolException().SCLToolErrorMessage(ex.Message);
                return;
            }
            _ecmFileName = openFileECM.FileName;
            foreach (KeyValuePair<string, CheckBox> checkBox in ECMCheckBoxes)
            {
                checkBox.Value.Checked = ECMInstance.IsEnabled(checkBox.Key);
            }
        }

        #endregion

        #region SCL generation, SCL and SCD import handlers

        /// <summary>
        /// Name of the table that holds the window's settings in the GUI data file.
        /// </summary>
        const string GUIDATA = "GUIData";

        /// <summary>
        /// Name of the table of the single-line diagram's graphic entities (Type, X1, Y1, X2, Y2, Text, SPAChannel)
        /// that the GUI data may hold.
        /// </summary>
        const string GRAPHICENTITY = "GraphicEntity";

        /// <summary>
        /// Export item of the IED nodes of the SCD tree.
        /// </summary>
        private ToolStripMenuItem scdExportToolStrip = new ToolStripMenuItem();

        /// <summary>
        /// Gets the controls whose settings the GUI data file keeps, in the order in which they are restored.
        /// </summary>
        private Control[] GUIDataControls
        {
            get
            {
                return new Control[] { txtSCL, txtDevicereference, cmbType, txtImport, txtDDEF, txtSubstation, cmbVoltagelvl, cmbVoltageIndex,
                    txtBay, txtIEDDesignation, txtVoltagevalue, txtIEDName, checkBoxIEDName, comtradeValue1, comtradeValue2 };
            }
        }

        /// <summary>
        /// Gets the tree of the "Project Explorer" that CreateProjectExplorer docked first.
        /// </summary>
        /// <param name="dockManager">Dock manager of an import tab.</param>
        /// <returns>The tree.</returns>
        private TreeView ProjectExplorerTree(DockManager dockManager)
        {
            return (TreeView)dockManager.Contents[0].Controls[0];
        }

        /// <summary>
        /// Brings the import window of the tab to the front, or docks a new one into the document area.
        /// </summary>
        /// <param name="dockManager">Dock manager of the import tab.</param>
        /// <param name="windowType">DongleCIDImport or DongleSCDImport.</param>
        private void ShowImportWindow(DockManager dockManager, Type windowType)
        {
            foreach (Content content in dockManager.Contents)
            {
                if (content.GetType() == windowType)
                {
                    content.Activate();
                    return;
                }
            }
            Content importWindow = (Content)Activator.CreateInstance(windowType);
            importWindow.DockManager = dockManager;
            new ContentWindow(importWindow, DockState.Document);
        }

        /// <summary>
        /// Adds an element to the user XML: the device reference, then the attributes given as name and value pairs.
        /// </summary>
        /// <param name="parent">Element that takes the new one.</param>
        /// <param name="name">Name of the element.</param>
        /// <param name="deviceReference">Device reference, or null for an element without it.</param>
        /// <param name="attributes">Names and values of the attributes.</param>
        /// <returns>The element.</returns>
        private XmlElement AddUserXmlElement(XmlElement parent, string name, string deviceReference, params object[] attributes)
        {
            XmlElement element = parent.OwnerDocument.CreateElement(name);
            if (deviceReference != null)
            {
                element.SetAttribute("devicereference", deviceReference);
            }
            for (int index = 0; index < attributes.Length; index += 2)
            {
                element.SetAttribute(attributes[index].ToString(), Convert.ToString(attributes[index + 1]));
            }
            parent.AppendChild(element);
            return element;
        }

        /// <summary>
        /// Builds the user XML that the SCL generation reads (root Substation): the measurement networks and the
        /// selected measurements, the primary switches, the general status and control I/Os, the station and
        /// communication settings (with the ECM tab's SNTP settings), the report clients and the single-line diagram.
        /// </summary>
        /// <param name="deviceReference">Device reference of the REF542plus.</param>
        /// <returns>The user XML.</returns>
        private XmlDocument CreateUserXml(string deviceReference)
        {
            XmlDocument userXml = new XmlDocument();
            XmlElement substation = userXml.CreateElement("Substation");
            userXml.AppendChild(substation);

            XmlElement measurement = AddUserXmlElement(substation, "Measurement", deviceReference,
                "netPower", rcaData.Tables["Measurement"].Rows[0]["netPower"], "ProtectionCofig", string.Empty);
            string[] channelNetworks = new string[] { "channel123NET", "channel2NET", "channel3NET", "channel456NET", "channel5NET", "channel6NET", "channel7NET", "channel8NET" };
            for (int sensor = 0; sensor < channelNetworks.Length; sensor++)
            {
                measurement.SetAttribute(channelNetworks[sensor], rcaData.Tables["Sensor"].Rows[sensor]["Network"].ToString().Replace("NET", string.Empty));
            }
            foreach (System.Data.DataRow row in rcaData.Tables["MeasurementData"].Select("Select = true"))
            {
                AddUserXmlElement(substation, "MeasurementData", null, "DOIName", row["DOI Name"], "InstanceNumber", row["Instance Number"],
                    "SPARegister", row["SPA Register"], "SignalDesignation", row["Signal Designation"]);
            }
            List<string> switchTypes = new List<string>(new string[] { "Disconnector", "Circuit Breaker", "Earthing Switch" });
            foreach (System.Data.DataRow row in rcaData.Tables["PrimarySwitch"].Rows)
            {
                if (string.Concat(row.ItemArray).Length == 0)
                {
                    continue; // a blank row that the grid added: nothing was typed in it
                }
                AddUserXmlElement(substation, "PrimarySwitch", deviceReference, "primaryswitchtype", switchTypes.IndexOf(row["Switch Type"].ToString()),
                    "fuplaobjecttype", row["FUPLA Object Type"], "controllable", row["Controllable"], "spachannel", row["SPA Channel"],
                    "designation", row["Designation"], "SynchByPass", row["Synchrocheck Bypass"], "Interlockopen", row["Interlock Open"],
                    "Interlockclose", row["Interlock Close"], "interlockopeneventnumber", row["Open Event Number"],
                    "interlockcloseeventnumber", row["Close Event Number"], "secondspachannel", string.Empty);
            }
            foreach (System.Data.DataRow row in rcaData.Tables["GeneralStatus"].Rows)
            {
                AddUserXmlElement(substation, "GeneralStatusControl", deviceReference, "SensonCofiguration", string.Empty, "LNName", row["LN Name"],
                    "InstanceNumber", row["Instance Number"], "prefix", string.Empty, "spachannel", row["SPA Channel"], "doiname", row["DOI Name"],
                    "doinumber", row["DOI Number"], "fuplaobjecttype", row["FUPLA Object Type"], "designation", row["Designation"],
                    "EventNumber", row["Event Number"], "doiallocation", "Yes", "lninst", row["Instance Number"], "Unit", string.Empty);
            }
            AddUserXmlElement(substation, "Station", deviceReference, "iedname", txtIEDName.Text, "stationname", txtSubstation.Text,
                "voltagelevel", cmbVoltagelvl.Text, "voltagelevelindex", cmbVoltageIndex.Text, "voltage", txtVoltagevalue.Text, "designation", txtBay.Text);

            System.Data.DataRow communication = rcaData.Tables["Communication"].Rows[0];
            XmlElement communicationElement = AddUserXmlElement(substation, "Communication", deviceReference, "ComtradeFormat", comtradeFormat);
            foreach (string setting in new string[] { "channel1ip", "channel1subnet", "channel1gateway", "channel2ip", "channel2subnet", "channel2gateway", "duodriver", "protocoltype" })
            {
                communicationElement.SetAttribute(setting, communication[setting].ToString());
            }
            foreach (System.Data.DataColumn setting in ECMInstance.SNTPSettings.Columns)
            {
                communicationElement.SetAttribute(setting.ColumnName, ECMInstance.SNTPSettings.Rows[0][setting].ToString());
            }

            XmlElement reportControl = AddUserXmlElement(substation, "ReportControl", deviceReference);
            System.Data.DataTable clients = rcaData.Tables["RCBClient"];
            for (int client = 0; client < 5; client++)
            {
                string[] values = new string[] { string.Empty, string.Empty, string.Empty, string.Empty };
                if (client < clients.Rows.Count)
                {
                    values = new string[] { clients.Rows[client]["Client"].ToString(), clients.Rows[client]["IP Address"].ToString(),
                        clients.Rows[client]["Subnet Mask"].ToString(), clients.Rows[client]["Default Gateway"].ToString() };
                }
                string name = "client" + (client + 1);
                reportControl.SetAttribute(name, values[0]);
                reportControl.SetAttribute(name + "IP", values[1]);
                reportControl.SetAttribute(name + "IPSubnet", values[2]);
                reportControl.SetAttribute(name + "IPGateway", values[3]);
            }

            XmlElement sld = AddUserXmlElement(substation, "SLD", null);
            if (rcaData.Tables.Contains(GRAPHICENTITY))
            {
                foreach (System.Data.DataRow row in rcaData.Tables[GRAPHICENTITY].Rows)
                {
                    XmlElement graphicEntity = AddUserXmlElement(sld, "GraphicEntity", null);
                    foreach (System.Data.DataColumn column in row.Table.Columns)
                    {
                        if (row[column].ToString().Length > 0)
                        {
                            graphicEntity.SetAttribute(column.ColumnName, row[column].ToString());
                        }
                    }
                }
            }
            return userXml;
        }

        /// <summary>
        /// Handles the Click event of the export menu item: docks the CID export window for the IED node of the
        /// imported SCL file; its Write button saves the edited tree.
        /// </summary>
        private void ExportToolStrip_Click(object sender, EventArgs e)
        {
            TreeNode root = ProjectExplorerTree(sclDockManager).Nodes[0];
            TreeNodes.IEDTreeNode iedNode = (root.Nodes.Count > 0) ? root.Nodes[0] as TreeNodes.IEDTreeNode : null;
            if (iedNode == null)
            {
                return;
            }
            if (cidExport == null || cidExport.IsDisposed)
            {
                cidExport = new CIDExport.CIDExport();
                cidExport.FormClosing += new FormClosingEventHandler(CidExport_FormClosing);
                cidExport.DockManager = sclDockManager;
                new ContentWindow(cidExport, DockState.Document);
            }
            cidExport.ExportIEDTreeNode = iedNode;
            cidExport.Activate();
        }

        /// <summary>
        /// Handles the FormClosing event of the CID export window: the exported file is the SCL file created.
        /// </summary>
        private void CidExport_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (cidExport.HasExported)
            {
                createdSCLFileName = cidExport.ExportedSCLFilename;
            }
        }

        /// <summary>
        /// Handles the Click event of the export item of an SCD IED node: writes that IED's CID file, chosen in a
        /// save dialog.
        /// </summary>
        private void ScdExportToolStrip_Click(object sender, EventArgs e)
        {
            IEDTreeNodeForSCD iedNode = null;
            foreach (TreeNode node in ProjectExplorerTree(scdDockManager).Nodes[0].Nodes)
            {
                if (node.ContextMenuStrip == scdExportToolStrip.Owner)
                {
                    iedNode = node as IEDTreeNodeForSCD;
                }
            }
            if (iedNode == null)
            {
                return;
            }
            SaveFileDialog saveCID = new SaveFileDialog();
            saveCID.Filter = "CID files (*.cid)|*.cid";
            saveCID.FileName = iedNode.Text + ".cid";
            if (saveCID.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            try
            {
                new SCDCIDExport(iedNode, saveCID.FileName).Export();
            }
            catch (Exception exception)
            {
                new SCLToolException().SCLToolErrorMessage(exception.Message);
            }
        }

        /// <summary>
        /// Handles the Click event of BtnGenerateSCL: builds the user XML from the RCA data and the tabs, generates
        /// the SCL file (a CID, or an ICD template) and saves it as the device reference in the SCL file folder;
        /// the GUI data can then be saved.
        /// </summary>
        private void GenerateSCL_Button_Click(object sender, EventArgs e)
        {
            SCLToolException messageBox = new SCLToolException();
            string deviceReference = txtDevicereference.Text.Trim();
            string missing = (txtSCL.Text.Length == 0 || !Directory.Exists(txtSCL.Text)) ? "SCLGenerator_SCLMainForm_MS_ES_262"
                : (deviceReference.Length == 0) ? "SCLGenerator_SCLMainForm_MS_ES_263"
                : (rcaData == null) ? "SCLGenerator_SCLMainForm_MS_ES_264" : null;
            if (missing != null)
            {
                messageBox.SCLToolErrorMessage(RCAParserXML.GetStringFromResourceFile(missing));
                return;
            }
            CommitGridEdits();
            string fileName = Path.Combine(txtSCL.Text, deviceReference + cmbType.Text.TrimStart('*'));
            progressBar2.Minimum = 0;
            progressBar2.Maximum = 3;
            progressBar2.Value = 0;
            progressBar2.Visible = true;
            try
            {
                XmlDocument userXml = CreateUserXml(deviceReference);
                ISCLGenerate generator = new FactorySelector().LoadFactory("DRAVEVIO.SCLTool.SCLGenerate", "DRAVEVIO.SCLTool.SCLGenerate.CIDGenerateFactory").GetSCLGenerate();
                ((LoadSCLData)generator).SCLGenerateType = (cmbType.Text == CID);
                progressBar2.Increment(1);
                XmlDocument sclDocument = generator.GenerateSCL(deviceReference, ref userXml);
                progressBar2.Increment(1);
                sclDocument.Save(fileName);
                progressBar2.Increment(1);
            }
            catch (Exception exception)
            {
                progressBar2.Visible = false;
                messageBox.SCLToolErrorMessage(exception.Message);
                return;
            }
            hasSCLCreated = true;
            createdSCLFileName = fileName;
            messageBox.SCLToolInformationMessage(string.Format(RCAParserXML.GetStringFromResourceFile("SCLGenerator_SCLMainForm_MS_IM_203"), fileName));

            saveFileDialog1.Title = "Save GUI Data";
            saveFileDialog1.Filter = "GUI data (*.xml)|*.xml";
            saveFileDialog1.InitialDirectory = txtSCL.Text;
            saveFileDialog1.FileName = deviceReference + ".xml";
            saveFileDialog1.ShowDialog(this);
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of TabControlMain.
        /// </summary>
        private void tabControlMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Nothing to do: each tab keeps its state, and the SCL generation commits the grids' edits.
        }

        /// <summary>
        /// Handles the Click event of btnGUDImport: restores the GUI data that was saved after an SCL generation,
        /// the window's settings and the RCA data with the user's edits, if the file has this tool's settings version.
        /// </summary>
        private void btnGUDImport_Click(object sender, EventArgs e)
        {
            OpenFileDialog openGUIData = new OpenFileDialog();
            openGUIData.Filter = "GUI data (*.xml)|*.xml";
            openGUIData.InitialDirectory = txtSCL.Text;
            if (openGUIData.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            System.Data.DataSet guiData = new System.Data.DataSet();
            try
            {
                guiData.ReadXml(openGUIData.FileName);
            }
            catch (Exception exception)
            {
                new SCLToolException().SCLToolErrorMessage(exception.Message);
                return;
            }
            System.Data.DataTable settings = guiData.Tables[GUIDATA];
            if (settings == null || settings.Rows.Count == 0 || !settings.Columns.Contains("version") || settings.Rows[0]["version"].ToString() != SETTINGSXMLVERSION)
            {
                new SCLToolException().SCLToolErrorMessage(string.Format(RCAParserXML.GetStringFromResourceFile("SCLGenerator_SCLMainForm_MS_ES_265"), SETTINGSXMLVERSION));
                return;
            }
            guiData.Tables.Remove(settings);
            rcaData = guiData;
            ShowRCAData(guiData);
            foreach (Control control in GUIDataControls)
            {
                if (!settings.Columns.Contains(control.Name))
                {
                    continue;
                }
                string value = settings.Rows[0][control.Name].ToString();
                if (control is CheckBox)
                {
                    ((CheckBox)control).Checked = bool.Parse(value);
                }
                else if (control is RadioButton)
                {
                    ((RadioButton)control).Checked = bool.Parse(value);
                }
                else
                {
                    control.Text = value;
                }
            }
        }

        /// <summary>
        /// Handles the FileOk event of saveFileDialog1: writes the GUI data, the window's settings (with the settings
        /// version) and the RCA data with the user's edits, to the chosen file.
        /// </summary>
        private void saveFileDialog1_FileOk(object sender, CancelEventArgs e)
        {
            System.Data.DataSet guiData = rcaData.Copy();
            System.Data.DataTable settings = guiData.Tables.Add(GUIDATA);
            System.Data.DataRow row = settings.NewRow();
            settings.Columns.Add("version");
            row["version"] = SETTINGSXMLVERSION;
            foreach (Control control in GUIDataControls)
            {
                settings.Columns.Add(control.Name);
                row[control.Name] = (control is CheckBox) ? ((CheckBox)control).Checked.ToString()
                    : (control is RadioButton) ? ((RadioButton)control).Checked.ToString() : control.Text;
            }
            settings.Rows.Add(row);
            guiData.WriteXml(saveFileDialog1.FileName, System.Data.XmlWriteMode.WriteSchema);
        }

        /// <summary>
        /// Handles the Click event of btnImportDDEF: chooses the DDEF file.
        /// </summary>
        private void btnImportDDEF_Click(object sender, EventArgs e)
        {
            OpenFileDialog openDDEF = new OpenFileDialog();
            openDDEF.Filter = "DDEF files (*.ddf)|*.ddf|All files (*.*)|*.*";
            openDDEF.InitialDirectory = txtSCL.Text;
            if (openDDEF.ShowDialog(this) == DialogResult.OK)
            {
                txtDDEF.Text = openDDEF.FileName;
            }
        }

        /// <summary>
        /// Handles the Click event of btnSVGImport.
        /// </summary>
        private void btnSVGImport_Click(object sender, EventArgs e)
        {
            // The designer disables the button and nothing enables it: no SVG diagram is imported.
        }

        /// <summary>
        /// Handles the Click event of btnFilterTypeImport.
        /// </summary>
        private void btnFilterTypeImport_Click(object sender, EventArgs e)
        {
            // The designer hides the button: no filter type is imported.
        }

        /// <summary>
        /// Handles the Opening event of contextMenuStrip1: Expand and Collapse need an imported SCL file.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            bool imported = (ProjectExplorerTree(sclDockManager).Nodes[0].Nodes.Count > 0);
            expandToolStripMenuItem.Enabled = imported;
            collapseToolStripMenuItem.Enabled = imported;
        }

        /// <summary>
        /// Handles the Click event of importToolStripMenuItem: docks the SCL file import window, whose
        /// "Select SCL File" loads a CID or ICD file into the tree.
        /// </summary>
        private void importToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowImportWindow(sclDockManager, typeof(DongleCIDImport.DongleCIDImport));
        }

        /// <summary>
        /// Handles the Click event of expandToolStripMenuItem: expands the whole SCL tree.
        /// </summary>
        private void expandToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProjectExplorerTree(sclDockManager).ExpandAll();
        }

        /// <summary>
        /// Handles the Click event of collapseToolStripMenuItem: collapses the whole SCL tree.
        /// </summary>
        private void collapseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProjectExplorerTree(sclDockManager).CollapseAll();
        }

        /// <summary>
        /// Handles the Opening event of contextMenuStrip2: Expand and Collapse need an imported SCD file.
        /// </summary>
        private void contextMenuStrip2_Opening(object sender, CancelEventArgs e)
        {
            bool imported = (ProjectExplorerTree(scdDockManager).Nodes[0].Nodes.Count > 0);
            expandSCDStripMenuItem.Enabled = imported;
            collapseSCDStripMenuItem.Enabled = imported;
        }

        /// <summary>
        /// Handles the Click event of importSCDStripMenuItem: docks the SCD file import window, whose
        /// "Select SCD File" loads the REF542plus IEDs of an SCD file into the tree.
        /// </summary>
        private void importSCDStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowImportWindow(scdDockManager, typeof(DongleSCDImport.DongleSCDImport));
        }

        /// <summary>
        /// Handles the Click event of expandSCDStripMenuItem: expands the whole SCD tree.
        /// </summary>
        private void expandSCDStripMenuItem_Click(object sender, EventArgs e)
        {
            ProjectExplorerTree(scdDockManager).ExpandAll();
        }

        /// <summary>
        /// Handles the Click event of collapseSCDStripMenuItem: collapses the whole SCD tree.
        /// </summary>
        private void collapseSCDStripMenuItem_Click(object sender, EventArgs e)
        {
            ProjectExplorerTree(scdDockManager).CollapseAll();
        }

        #endregion

        #region FTP handlers

        /// <summary>
        /// Value of cmbUpFileType that uploads the CID and the ECM file.
        /// </summary>
        const string BOTH = "Both";

        /// <summary>
        /// True if the text is a complete IPv4 address.
        /// </summary>
        /// <param name="address">Text of an IP address box or list.</param>
        private static bool IsIPAddress(string address)
        {
            IPAddress parsed;
            string[] parts = (address == null) ? new string[0] : address.Split('.');
            return parts.Length == 4 && Array.IndexOf(parts, string.Empty) < 0 && IPAddress.TryParse(address, out parsed);
        }

        /// <summary>
        /// Checks the IED addresses and the FTP login (userID, ftpPassword) of a transfer and shows the
        /// tool's message for the first one missing.
        /// </summary>
        /// <param name="addresses">IP addresses of the IEDs.</param>
        /// <returns>True if all are given.</returns>
        private bool CheckFTPLogin(params string[] addresses)
        {
            string messageId = null;
            foreach (string address in addresses)
            {
                if (!IsIPAddress(address))
                {
                    messageId = "SCLGenerator_SCLMainForm_MS_FTPIPAddress";
                }
            }
            if (messageId == null && string.IsNullOrEmpty(userID))
            {
                messageId = "SCLGenerator_SCLMainForm_MS_FTPUserID";
            }
            else if (messageId == null && string.IsNullOrEmpty(ftpPassword))
            {
                messageId = "SCLGenerator_SCLMainForm_MS_FTPPassword";
            }
            if (messageId != null)
            {
                MessageBox.Show(RCAParserXML.GetStringFromResourceFile(messageId), TOOLTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return messageId == null;
        }

        /// <summary>
        /// Creates the FTP client of the IED at the address, on the port of the relays' FTP servers
        /// (setting FTPPort), with the FTP login userID and ftpPassword.
        /// </summary>
        /// <param name="address">IP address of the IED.</param>
        private FTPNativeSolution CreateFTPClient(string address)
        {
            return new FTPNativeSolution(address + ":" + Properties.Settings.Default.FTPPort, userID, ftpPassword);
        }

        /// <summary>
        /// Shows the tool's message for a failed FTP transfer.
        /// </summary>
        /// <param name="address">IP address of the IED.</param>
        /// <param name="ex">The failure.</param>
        private void ShowFTPError(string address, Exception ex)
        {
            MessageBox.Show(string.Format(RCAParserXML.GetStringFromResourceFile("SCLGenerator_SCLMainForm_MS_FTPFailed"), address, ex.Message), TOOLTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Lists the files in the root folder of the IED.
        /// </summary>
        /// <param name="address">IP address of the IED.</param>
        /// <param name="show">True to show the list to the user.</param>
        /// <returns>The file names, or null if the IED did not answer (the tool's message is shown).</returns>
        private string[] ListIEDFiles(string address, bool show)
        {
            bool isSuccess = false;
            string[] files;
            try
            {
                files = CreateFTPClient(address).ListDirectory(string.Empty, false, ref isSuccess);
            }
            catch (Exception ex)
            {
                ShowFTPError(address, ex);
                return null;
            }
            if (show)
            {
                MessageBox.Show(string.Format(RCAParserXML.GetStringFromResourceFile("SCLGenerator_SCLMainForm_MS_FTPFiles"), address) + Environment.NewLine
                    + string.Join(Environment.NewLine, files), TOOLTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return files;
        }

        /// <summary>
        /// Fills cmbDeviceReference with the device references of the IED: the names of its CID files.
        /// </summary>
        /// <param name="files">The files in the IED.</param>
        private void FillDeviceReferences(string[] files)
        {
            cmbDeviceReference.Items.Clear();
            foreach (string file in files)
            {
                if (("*" + Path.GetExtension(file)).Equals(CID, StringComparison.OrdinalIgnoreCase))
                {
                    cmbDeviceReference.Items.Add(Path.GetFileNameWithoutExtension(file));
                }
            }
        }

        /// <summary>
        /// Converts an IPv4 address to its number, to count through an address range.
        /// </summary>
        /// <param name="address">A complete IPv4 address.</param>
        private static long ToIPNumber(string address)
        {
            byte[] bytes = IPAddress.Parse(address).GetAddressBytes();
            return ((long)bytes[0] << 24) | ((long)bytes[1] << 16) | ((long)bytes[2] << 8) | bytes[3];
        }

        /// <summary>
        /// Handles the CheckedChanged event of radioBtnUpload: the Upload group is enabled while it is checked.
        /// </summary>
        private void radioBtnUpload_CheckedChanged(object sender, EventArgs e)
        {
            groupBoxUpload.Enabled = radioBtnUpload.Checked;
        }

        /// <summary>
        /// Handles the CheckedChanged event of radioButnDownload: the Download group is enabled while it is checked.
        /// </summary>
        private void radioButnDownload_CheckedChanged(object sender, EventArgs e)
        {
            groupBoxDownload.Enabled = radioButnDownload.Checked;
        }

        /// <summary>
        /// Handles the CheckedChanged event of CIDcheckButton: the file type is chosen for CID and ECM files only.
        /// </summary>
        private void CIDcheckButton_CheckedChanged(object sender, EventArgs e)
        {
            cmbUpFileType.Enabled = CIDcheckButton.Checked;
        }

        /// <summary>
        /// Handles the CheckedChanged event of CBMonCheckButton: CID and ECM files are taken from a folder,
        /// the CB monitoring file is one file, so the chosen path no longer fits.
        /// </summary>
        private void CBMonCheckButton_CheckedChanged(object sender, EventArgs e)
        {
            txtFTPUploadtoHDPath.Text = string.Empty;
            txtFTPUploadtoHDPath_Leave(sender, e);
        }

        /// <summary>
        /// Handles the Click event of ftpUploadBrowse: chooses the folder of the CID and ECM files, or the
        /// CB monitoring file.
        /// </summary>
        private void BtnFTPUploadBrowse_Click(object sender, EventArgs e)
        {
            if (CBMonCheckButton.Checked)
            {
                OpenFileDialog cbMonitoringFile = new OpenFileDialog();
                if (cbMonitoringFile.ShowDialog() == DialogResult.OK)
                {
                    txtFTPUploadtoHDPath.Text = cbMonitoringFile.FileName;
                }
            }
            else if (FileBrowser.ShowDialog() == DialogResult.OK)
            {
                txtFTPUploadtoHDPath.Text = FileBrowser.SelectedPath;
            }
            txtFTPUploadtoHDPath_Leave(sender, e);
        }

        /// <summary>
        /// Handles the Leave event of txtFTPUploadtoHDPath: Upload is enabled once a path is chosen.
        /// </summary>
        private void txtFTPUploadtoHDPath_Leave(object sender, EventArgs e)
        {
            btnFTPUpload.Enabled = (txtFTPUploadtoHDPath.Text.Length != 0);
        }

        /// <summary>
        /// Handles the Leave event of cmbUpFileType: a type that is not in the list is set back to CID.
        /// </summary>
        private void cmbUpFileType_Leave(object sender, EventArgs e)
        {
            if (!cmbUpFileType.Items.Contains(cmbUpFileType.Text))
            {
                cmbUpFileType.Text = CID;
            }
        }

        /// <summary>
        /// Handles the Leave event of txtIPUpload: keeps the IP address of the IED.
        /// </summary>
        private void txtIP2_Leave(object sender, EventArgs e)
        {
            iPAddress = txtIPUpload.Text;
        }

        /// <summary>
        /// Handles the KeyDown event of txtIDUpload: Enter moves on to the password.
        /// </summary>
        private void txtIDUpload_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                txtPWUpload.Focus();
            }
        }

        /// <summary>
        /// Handles the Leave event of txtIDUpload: keeps the FTP user ID.
        /// </summary>
        private void txtIDUpload_Leave(object sender, EventArgs e)
        {
            userID = txtIDUpload.Text.Trim();
        }

        /// <summary>
        /// Handles the KeyDown event of txtPWUpload: Enter starts the upload.
        /// </summary>
        private void txtPWUpload_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnFTPUpload.PerformClick();
            }
        }

        /// <summary>
        /// Handles the Leave event of txtPWUpload: keeps the FTP password.
        /// </summary>
        private void txtPWUpload_Leave(object sender, EventArgs e)
        {
            ftpPassword = txtPWUpload.Text;
        }

        /// <summary>
        /// Handles the Click event of btnFTPUpload: puts the CID file, the ECM file or both of the chosen
        /// folder, or the CB monitoring file, into the IED.
        /// </summary>
        private void btn_Click_FTPUpload(object sender, EventArgs e)
        {
            txtIP2_Leave(sender, e);
            txtIDUpload_Leave(sender, e);
            txtPWUpload_Leave(sender, e);
            if (!CheckFTPLogin(iPAddress))
            {
                return;
            }
            List<string> files = new List<string>();
            if (CBMonCheckButton.Checked)
            {
                files.Add(txtFTPUploadtoHDPath.Text);
            }
            else
            {
                foreach (string file in Directory.GetFiles(txtFTPUploadtoHDPath.Text))
                {
                    string fileType = "*" + Path.GetExtension(file);
                    if (fileType.Equals(cmbUpFileType.Text, StringComparison.OrdinalIgnoreCase) || (cmbUpFileType.Text == BOTH
                        && (fileType.Equals(CID, StringComparison.OrdinalIgnoreCase) || fileType.Equals(ECM, StringComparison.OrdinalIgnoreCase))))
                    {
                        files.Add(file);
                    }
                }
            }
            List<string> uploaded = new List<string>();
            try
            {
                FTPNativeSolution ftpClient = CreateFTPClient(iPAddress);
                foreach (string file in files)
                {
                    ftpClient.PutFile(Path.GetFileName(file), Path.GetDirectoryName(file), string.Empty);
                    uploaded.Add(Path.GetFileName(file));
                }
            }
            catch (Exception ex)
            {
                ShowFTPError(iPAddress, ex);
                return;
            }
            MessageBox.Show(string.Format(RCAParserXML.GetStringFromResourceFile("SCLGenerator_SCLMainForm_MS_FTPUploaded"), iPAddress, string.Join(", ", uploaded.ToArray())),
                TOOLTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Handles the Click event of btn_ViewIedFileUpload: lists the files in the IED.
        /// </summary>
        private void btn_ViewIedFileUpload_Click(object sender, EventArgs e)
        {
            txtIP2_Leave(sender, e);
            txtIDUpload_Leave(sender, e);
            txtPWUpload_Leave(sender, e);
            if (CheckFTPLogin(iPAddress))
            {
                ListIEDFiles(iPAddress, true);
            }
        }

        /// <summary>
        /// Handles the Click event of btnFTPBrowse: chooses the folder that the files are downloaded into.
        /// </summary>
        private void BtnFTPBrowse_Click(object sender, EventArgs e)
        {
            if (FileBrowser.ShowDialog() == DialogResult.OK)
            {
                txtFTPFolder.Text = FileBrowser.SelectedPath;
            }
        }

        /// <summary>
        /// Handles the Enter event of cmbDeviceReference: once the IED's address and the FTP login are given,
        /// an empty list is filled with the device references of the IED.
        /// </summary>
        private void CmbDeviceReference_Enter(object sender, EventArgs e)
        {
            _cmbIP_Leave(sender, e);
            txtFTP_Leave(sender, e);
            txtFTPPassword_Leave(sender, e);
            if (cmbDeviceReference.Items.Count == 0 && IsIPAddress(iPAddress) && !string.IsNullOrEmpty(userID) && !string.IsNullOrEmpty(ftpPassword))
            {
                string[] files = ListIEDFiles(iPAddress, false);
                if (files != null)
                {
                    FillDeviceReferences(files);
                }
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of cmbDeviceReference: Download is enabled while a device
        /// reference is chosen.
        /// </summary>
        private void CmbDeviceReference_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            btnFTPDownload.Enabled = (cmbDeviceReference.SelectedIndex >= 0);
        }

        /// <summary>
        /// Handles the SelectionChangeCommitted event of cmbDeviceReference: keeps the chosen device reference.
        /// </summary>
        private void cmbDeviceReference_SelectionChangeCommitted(object sender, EventArgs e)
        {
            deviceReference = (string)cmbDeviceReference.SelectedItem;
        }

        /// <summary>
        /// Handles the Leave event of cmbDeviceReference: keeps the device reference.
        /// </summary>
        private void cmbDeviceReference_Leave(object sender, EventArgs e)
        {
            deviceReference = cmbDeviceReference.Text;
        }

        /// <summary>
        /// Handles the KeyDown event of cmbDeviceReference: Enter moves on to the IP address.
        /// </summary>
        private void cmbDeviceReference_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                _cmbIP.Focus();
            }
        }

        /// <summary>
        /// Handles the Leave event of _cmbIP: keeps the IP address of the IED.
        /// </summary>
        private void _cmbIP_Leave(object sender, EventArgs e)
        {
            iPAddress = _cmbIP.Text;
        }

        /// <summary>
        /// Handles the KeyDown event of _cmbIP: a digit opens the box _cmbIP1, where a new address is typed.
        /// </summary>
        private void _cmbIP_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) || (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9))
            {
                _cmbIP1.Visible = true;
                // the digit that opens the box is its first character
                _cmbIP1.Text = (e.KeyCode >= Keys.NumPad0 ? e.KeyCode - Keys.NumPad0 : e.KeyCode - Keys.D0).ToString();
                _cmbIP1.Focus();
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Handles the Leave event of _cmbIP1: a complete address is added to the list _cmbIP and chosen there.
        /// </summary>
        private void txtIP1_Leave(object sender, EventArgs e)
        {
            string address = _cmbIP1.Text;
            _cmbIP1.Visible = false;
            _cmbIP1.Text = string.Empty;
            if (IsIPAddress(address))
            {
                if (!_cmbIP.Items.Contains(address))
                {
                    _cmbIP.Items.Add(address);
                }
                _cmbIP.SelectedItem = address;
                _cmbIP_Leave(sender, e);
            }
        }

        /// <summary>
        /// Handles the KeyDown event of txtFTP: Enter moves on to the password.
        /// </summary>
        private void txtFTP_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                txtFTPPassword.Focus();
            }
        }

        /// <summary>
        /// Handles the Leave event of txtFTP: keeps the FTP user ID.
        /// </summary>
        private void txtFTP_Leave(object sender, EventArgs e)
        {
            userID = txtFTP.Text.Trim();
        }

        /// <summary>
        /// Handles the KeyDown event of txtFTPPassword: Enter starts the download.
        /// </summary>
        private void txtFTPPassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnFTPDownload.PerformClick();
            }
        }

        /// <summary>
        /// Handles the Leave event of txtFTPPassword: keeps the FTP password.
        /// </summary>
        private void txtFTPPassword_Leave(object sender, EventArgs e)
        {
            ftpPassword = txtFTPPassword.Text;
        }

        /// <summary>
        /// Handles the Click event of btnFTPDownload and Click event of ftpButton: gets the CID and ECM files
        /// of the device reference from the IED into the chosen folder.
        /// </summary>
        private void FTPpButton_Click(object sender, EventArgs e)
        {
            cmbDeviceReference_Leave(sender, e);
            _cmbIP_Leave(sender, e);
            txtFTP_Leave(sender, e);
            txtFTPPassword_Leave(sender, e);
            if (txtFTPFolder.Text.Length == 0)
            {
                MessageBox.Show(RCAParserXML.GetStringFromResourceFile("SCLGenerator_SCLMainForm_MS_FTPFolder"), TOOLTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!CheckFTPLogin(iPAddress))
            {
                return;
            }
            string[] files = ListIEDFiles(iPAddress, false);
            if (files == null)
            {
                return;
            }
            List<string> downloaded = new List<string>();
            try
            {
                FTPNativeSolution ftpClient = CreateFTPClient(iPAddress);
                foreach (string file in files)
                {
                    string fileType = "*" + Path.GetExtension(file);
                    if (Path.GetFileNameWithoutExtension(file).Equals(deviceReference, StringComparison.OrdinalIgnoreCase)
                        && (fileType.Equals(CID, StringComparison.OrdinalIgnoreCase) || fileType.Equals(ECM, StringComparison.OrdinalIgnoreCase))
                        && ftpClient.GetFile(file, txtFTPFolder.Text, string.Empty))
                    {
                        downloaded.Add(file);
                    }
                }
            }
            catch (Exception ex)
            {
                ShowFTPError(iPAddress, ex);
                return;
            }
            MessageBox.Show(string.Format(RCAParserXML.GetStringFromResourceFile("SCLGenerator_SCLMainForm_MS_FTPDownloaded"), iPAddress, txtFTPFolder.Text, string.Join(", ", downloaded.ToArray())),
                TOOLTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Handles the Click event of btn_ViewIedFileDownload: lists the files in the IED and takes its
        /// device references into cmbDeviceReference.
        /// </summary>
        private void btn_ViewIedFileDownload_Click(object sender, EventArgs e)
        {
            _cmbIP_Leave(sender, e);
            txtFTP_Leave(sender, e);
            txtFTPPassword_Leave(sender, e);
            if (CheckFTPLogin(iPAddress))
            {
                string[] files = ListIEDFiles(iPAddress, true);
                if (files != null)
                {
                    FillDeviceReferences(files);
                }
            }
        }

        /// <summary>
        /// Handles the Click event of btn_ImportFW: chooses the Ethernet firmware file; Download is enabled then.
        /// </summary>
        private void btn_ImportFW_Click(object sender, EventArgs e)
        {
            if (FWImport.ShowDialog() == DialogResult.OK)
            {
                txt_FolderPath.Text = FWImport.FileName;
                btn_FWDownload.Enabled = true;
            }
        }

        /// <summary>
        /// Handles the Leave event of txtIPLower and Leave event of txtIPUpper: an empty upper limit takes the
        /// lower limit, so one IED needs one address.
        /// </summary>
        private void txtIP_Leave(object sender, EventArgs e)
        {
            if (IsIPAddress(txtIPLower.Text) && txtIPUpper.Text.Replace(".", string.Empty).Trim().Length == 0)
            {
                txtIPUpper.Text = txtIPLower.Text;
            }
        }

        /// <summary>
        /// Handles the KeyDown event of txtUserIDFW: Enter moves on to the password.
        /// </summary>
        private void txtUserIDFW_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                txtPwFW.Focus();
            }
        }

        /// <summary>
        /// Handles the Leave event of txtUserIDFW: keeps the FTP user ID.
        /// </summary>
        private void txtUserIDFW_Leave(object sender, EventArgs e)
        {
            userID = txtUserIDFW.Text.Trim();
        }

        /// <summary>
        /// Handles the KeyDown event of txtPwFW: Enter starts the firmware download.
        /// </summary>
        private void txtPwFW_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btn_FWDownload.PerformClick();
            }
        }

        /// <summary>
        /// Handles the Leave event of txtPwFW: keeps the FTP password.
        /// </summary>
        private void txtPwFW_Leave(object sender, EventArgs e)
        {
            ftpPassword = txtPwFW.Text;
        }

        /// <summary>
        /// Handles the Click event of btn_FWDownload: puts the Ethernet firmware file into every IED of the IP
        /// address range and reports the IEDs that did not answer.
        /// </summary>
        private void btn_FWDownload_Click(object sender, EventArgs e)
        {
            txtUserIDFW_Leave(sender, e);
            txtPwFW_Leave(sender, e);
            if (!CheckFTPLogin(txtIPLower.Text, txtIPUpper.Text))
            {
                return;
            }
            long lower = ToIPNumber(txtIPLower.Text);
            long upper = ToIPNumber(txtIPUpper.Text);
            if (lower > upper)
            {
                MessageBox.Show(RCAParserXML.GetStringFromResourceFile("SCLGenerator_SCLMainForm_MS_FTPIPRange"), TOOLTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string firmwareFile = txt_FolderPath.Text;
            List<string> notAnswered = new List<string>();
            for (long number = lower; number <= upper; number++)
            {
                string address = string.Format("{0}.{1}.{2}.{3}", number >> 24, (number >> 16) & 255, (number >> 8) & 255, number & 255);
                try
                {
                    CreateFTPClient(address).PutFile(Path.GetFileName(firmwareFile), Path.GetDirectoryName(firmwareFile), string.Empty);
                }
                catch (Exception ex)
                {
                    notAnswered.Add(address + ": " + ex.Message);
                }
            }
            string message = string.Format(RCAParserXML.GetStringFromResourceFile(notAnswered.Count == 0 ? "SCLGenerator_SCLMainForm_MS_FTPFirmwareSent" : "SCLGenerator_SCLMainForm_MS_FTPFirmwareNotAnswered"),
                Path.GetFileName(firmwareFile), txtIPLower.Text, txtIPUpper.Text);
            MessageBox.Show(message + Environment.NewLine + string.Join(Environment.NewLine, notAnswered.ToArray()), TOOLTITLE, MessageBoxButtons.OK,
                (notAnswered.Count == 0) ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
        }

        #endregion
    }
}
