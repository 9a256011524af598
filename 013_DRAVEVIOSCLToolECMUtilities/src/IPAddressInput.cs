/*
 * Shows a modal dialog where the user types an IP address and, when the constructor flag is 1,
 * also picks a connection count from a drop-down. The constructor registers AdjustCulture with
 * LHClass.delIPInput and calls it at once, so captions come from the resource set for LHClass.cul.
 * The caller fills the drop-down through SetComboValue, shows the dialog, then reads
 * SetStatusofButton before reading IPAddress and MaxConnect. Those two getters return only what
 * btnOk_Click stored, not what the controls currently show.
 */
using System;
using System.Windows.Forms;
using DRAVEVIO.SCLTool.Utilities;
using System.Globalization;
using System.Resources;

namespace DRAVEVIO.SCLTool.ECM_Utilities
{
    public class IPAddressInput : Form
    {
        /// <summary>
        /// Set true when OK accepts the address and false by Cancel, and read after ShowDialog
        /// returns to tell the two apart.
        /// </summary>
        public bool SetStatusofButton
        {
            get { return _setButton; }
            set { _setButton = value; }
        }
        
        /// <summary>
        /// The setter writes to the text box, but the getter returns the stored address, which
        /// stays empty until OK accepts an entry.
        /// </summary>
        public string IPAddress
        {
            get { return _ipAddress; }
            set 
            {
                ipTextBox1.Text = value; 
            }            
        }

        /// <summary>
        /// Same split as IPAddress: the setter fills the combo box text, and the getter returns the
        /// count captured on OK when the flag is 1.
        /// </summary>
        public string MaxConnect
        {
            get { return _maxConnect; }
            set { cBoxConnection.Text = value; }
        }
        
        /// <summary>
        /// Static, so every instance shares the flag of the most recently constructed dialog.
        /// </summary>
        private static int _checkFlag;
        private string _freeConnection = String.Empty;
        private bool _setButton;
        private string _ipAddress = String.Empty;
        private string _maxConnect = String.Empty;
        SCLToolException _sclToolMsgBox = new SCLToolException();

        private System.ComponentModel.IContainer components;
        private GroupBox groupBoxIP;
        private Label lblIP;
        private iptb.IPTextBox ipTextBox1;
        private Button btnOk;
        private Button btnCancel;
        private Label lblConn;
        private Label label1;
        private ComboBox cBoxConnection;


        // Constructor
        public IPAddressInput(int flag)
        {                       
            // Hides number of client connections drop down box.
            // Exception for Modbus TCP ClientStation. 
            _checkFlag = flag;
            // InitializeComponent must run first because AdjustCulture writes to the labels and
            // buttons it creates.
            InitializeComponent();
            LHClass.delIPInput = AdjustCulture;
            LHClass.delIPInput(LHClass.cul);
            // With flag 0 the connection row is hidden and btnOk_Click stores only the address.
            if (_checkFlag == 0)
            {
                lblConn.Visible = false;
                label1.Visible = false;
                cBoxConnection.Visible = false;
            }
         }

        /// <summary>
        /// Sets the number of connections in the drop down box.
        /// </summary>
        /// <param name="maxConn">Refers to the parameter Max_Connections.</param>
        /// <param name="freeConn">Refers to the parameter Free_Connections.</param>
        public void SetComboValue(string maxConn,string freeConn)
        {
            // An empty maximum counts as zero, while freeConn must be numeric text; for example,
            // maxConn "2" and freeConn "1" give 3, so the list gets 1, 2 and 3.
            if (maxConn == "")
            {
                maxConn = "0";
            }
            int totalConnection = Convert.ToInt32(maxConn) + Convert.ToInt32(freeConn); ;
            // Items are appended without clearing, so a second call adds the numbers again.
            for (int i = 1; i <= totalConnection; i++)
            {
                cBoxConnection.Items.Add(i);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            _setButton = false;
            if (ipTextBox1.Text == "" || ipTextBox1.Text != null || ipTextBox1.Text != "")
            {
                Close();
            }
        }

        public void btnOk_Click(object sender, EventArgs e)
        {           
            string ErrMessage;
            // A text of only three dots, with every octet blank, is refused with an error and
            // focus returns to the box.
            if (ipTextBox1.Text == "..." || ipTextBox1.Text == null)
            {
                ErrMessage = GetStringFromResourceFile("ECMUtilities_IPAddressInput_MS_ER_1"); //Correct the IP address."
                _sclToolMsgBox.SCLToolErrorMessage(ErrMessage);
                ipTextBox1.Focus();
                return;
            }
                string[] IPBuffer = ipTextBox1.Text.Split(".".ToCharArray());
                for (int i = 0; i < IPBuffer.Length; i++)
                {
                    if (IPBuffer[i].ToString() == "" || IPBuffer[i] == null)
                    {
                        IPBuffer[i] = "0";
                    }

                }
                string IP = IPBuffer[0] + "." + IPBuffer[1] + "." + IPBuffer[2] + "." + IPBuffer[3];
                if (IP == "0.0.0.0" || IP == "255.255.255.255")
                {
                    ErrMessage = GetStringFromResourceFile("ECMUtilities_IPAddressInput_MS_ER_2"); //Incorrect IP address";
                    _sclToolMsgBox.SCLToolWarningMessage(ErrMessage);
                    ipTextBox1.Text = "";
                    ipTextBox1.Focus();
                    return;
                }
                else
                {
                    // Only flags 0 and 1 store anything; any other flag closes the dialog with
                    // IPAddress still empty.
                    if (_checkFlag == 0)
                    {
                        _ipAddress = IP;
                    }
                    if (_checkFlag == 1)
                    {
                        _ipAddress = IP;
                        _maxConnect = cBoxConnection.Text;
                    }                   
                    _setButton = true;
                    Close();
                }
        }

        /// <summary>
        /// The culture argument is not read; the resource set is chosen from LHClass.cul inside
        /// GetStringFromResourceFile.
        /// </summary>
        private void AdjustCulture(CultureInfo cultname)
        {
            btnCancel.Text = GetStringFromResourceFile("ECMUtilities_ModbusTCP_CT_LT_8"); //Cancel
            btnOk.Text = GetStringFromResourceFile("ECMUtilities_ModbusTCP_CT_LT_7"); //OK
            label1.Text = GetStringFromResourceFile("ECMUtilities_IPAddressInput_CT_LT_4"); //1.....4
            lblConn.Text = GetStringFromResourceFile("ECMUtilities_IPAddressInput_CT_LT_3"); //Number of Connection
            lblIP.Text = GetStringFromResourceFile("ECMUtilities_IPAddressInput_CT_LT_2"); //IP Address
            groupBoxIP.Text = GetStringFromResourceFile("ECMUtilities_IPAddressInput_CT_LT_1"); //IP Address Input
        }

        private static string GetStringFromResourceFile(String id)
        {
            // The base name is the shared prefix plus the culture name, for example ending in
            // "-en-US", and a new manager is built and released for every string.
            ResourceManager manager = new ResourceManager("DRAVEVIO.SCLTool.ECM_Utilities.ECMUtilitiesResources-" + LHClass.cul.Name, typeof(IPAddressInput).Assembly);
            string strngID = manager.GetString(id);
            manager.ReleaseAllResources();
            return strngID;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IPAddressInput));
            this.groupBoxIP = new GroupBox();
            this.lblConn = new Label();
            this.label1 = new Label();
            this.cBoxConnection = new ComboBox();
            this.lblIP = new Label();
            this.ipTextBox1 = new iptb.IPTextBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.groupBoxIP.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxIP
            // 
            this.groupBoxIP.Controls.Add(this.lblConn);
            this.groupBoxIP.Controls.Add(this.label1);
            this.groupBoxIP.Controls.Add(this.cBoxConnection);
            this.groupBoxIP.Controls.Add(this.lblIP);
            this.groupBoxIP.Controls.Add(this.ipTextBox1);
            this.groupBoxIP.Location = new System.Drawing.Point(24, 12);
            this.groupBoxIP.Name = "groupBoxIP";
            this.groupBoxIP.Size = new System.Drawing.Size(358, 131);
            this.groupBoxIP.TabIndex = 0;
            this.groupBoxIP.TabStop = false;
            this.groupBoxIP.Text = "IP Address Input";
            // 
            // lblConn
            // 
            this.lblConn.AutoSize = true;
            this.lblConn.Location = new System.Drawing.Point(32, 94);
            this.lblConn.Name = "lblConn";
            this.lblConn.Size = new System.Drawing.Size(113, 13);
            this.lblConn.TabIndex = 4;
            this.lblConn.Text = "Number of Connection";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(279, 94);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "1.....4";
            // 
            // cBoxConnection
            // 
            this.cBoxConnection.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cBoxConnection.FormattingEnabled = true;
            this.cBoxConnection.Location = new System.Drawing.Point(176, 86);
            this.cBoxConnection.Name = "cBoxConnection";
            this.cBoxConnection.Size = new System.Drawing.Size(78, 21);
            this.cBoxConnection.TabIndex = 2;
            // 
            // lblIP
            // 
            this.lblIP.AutoSize = true;
            this.lblIP.Location = new System.Drawing.Point(32, 41);
            this.lblIP.Name = "lblIP";
            this.lblIP.Size = new System.Drawing.Size(58, 13);
            this.lblIP.TabIndex = 1;
            this.lblIP.Text = "IP Address";
            // 
            // ipTextBox1
            // 
            this.ipTextBox1.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ipTextBox1.Location = new System.Drawing.Point(176, 41);
            this.ipTextBox1.Name = "ipTextBox1";
            this.ipTextBox1.Size = new System.Drawing.Size(167, 22);
            this.ipTextBox1.TabIndex = 0;
            this.ipTextBox1.ToolTipText = "";
            // 
            // btnOk
            // 
            this.btnOk.AutoSize = true;
            this.btnOk.Location = new System.Drawing.Point(107, 159);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AutoSize = true;
            this.btnCancel.Location = new System.Drawing.Point(231, 159);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // IPAddressInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(416, 194);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBoxIP);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IPAddressInput";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "IP Address Input";
            this.groupBoxIP.ResumeLayout(false);
            this.groupBoxIP.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
