/*
 * Edits the SPA-TCP settings: a check box turning access control on or off and a list of up to
 * four authorized client addresses held by an AuthorizedIPUserControl. State survives across
 * dialog instances through static fields: SpaTable keeps the table last built by GetSPATCPData,
 * _spaInfo the table passed to the one-argument constructor, and _chkAccessModule the check box
 * state saved by OK. On Load, UpdateSpaInformation picks the check box state; ADD opens an
 * IPAddressInput dialog and counts added rows in SCLToolConstants.RowCountSpa; OK and Cancel
 * accept or roll back the control's pending table changes. GetSPATCPData flattens everything into
 * one row.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DRAVEVIO.SCLTool.Utilities;
using System.Globalization;
using System.Resources;

namespace DRAVEVIO.SCLTool.ECM_Utilities
{

	public class SPATCPProperties : Form
	{
       
        /// <summary>
        /// Set true by OK and false by Cancel; UpdateSpaInformation also reads it to decide whether
        /// _spaInfo still applies.
        /// </summary>
        public bool SetStatusofButton
        {
            get { return _setStatusButton; }
            set { _setStatusButton = value; }
        }
        
        public AuthorizedIPUserControl AuthorizedIPList
        {
          get { return authorizedIPUserControl1; }
         }

        /// <summary>
        /// Public and static, so the table built by GetSPATCPData stays visible to later instances;
        /// the default constructor and Load use it to decide whether the list starts shown.
        /// </summary>
        public static DataTable SpaTable;
        private static bool _chkAccessModule;
        public static bool _chkFormLoad;
        private bool _setStatusButton;
        /// <summary>
        /// Static and set only by the one-argument constructor, so a dialog created later with the
        /// default constructor reads that value.
        /// </summary>
        private static DataTable _spaInfo;    
       
        SCLToolException _sclToolMsg = new SCLToolException();

        private System.ComponentModel.IContainer components;
        private Button btnRemove;
        private GroupBox groupBox2;
        private CheckBox checkBox1;
        private Button btnADD;
        private Button btnCancel;
        private Button buttonOk;
        private AuthorizedIPUserControl authorizedIPUserControl1;


        // Constructor
        public SPATCPProperties()
        {
            InitializeComponent();
            // When a table from GetSPATCPData exists and none came through the other constructor,
            // the control is loaded with it and access control starts checked.
            if ((SpaTable != null) && _spaInfo == null)
            {
                authorizedIPUserControl1.SetSaveData(null, SpaTable, false);
                checkBox1.Checked = true;
            }
            else
                authorizedIPUserControl1.SetSaveData(null, _spaInfo, false);
            // LHClass.delSPA is overwritten with this instance's AdjustCulture, so whoever invokes
            // it later reaches only the newest dialog.
            LHClass.delSPA = AdjustCulture;
            LHClass.delSPA(LHClass.cul);
        }

        // constructor spaInfo table
        public SPATCPProperties(DataTable table)
        {
            // This constructor stores the table in the static field and builds no controls.
            _spaInfo = table;
        }
        private void SPATCPProperties_Load(object sender, EventArgs e)
        {
            // Visibility is set before UpdateSpaInformation, which may change checkBox1 and so
            // fire checkBox1_CheckedChanged, which sets these visibilities again.
            if (SpaTable != null && checkBox1.Checked)
            {
                authorizedIPUserControl1.Visible = true;
            }
            else
            {
                authorizedIPUserControl1.Visible = false; 
                btnADD.Visible = false;
                btnRemove.Visible = false;
            }
            UpdateSpaInformation(_spaInfo);
            authorizedIPUserControl1.FillAuthorized();
        }

        private void btnCancel_Click_1(object sender, EventArgs e)
        {
            _setStatusButton = false;
            int Count = 0;
            // Rolls back rows added or removed since the last AcceptChanges, which OK performs.
            if (AuthorizedIPList.SaveData != null)
            {
                AuthorizedIPList.SaveData.RejectChanges();
            }
            if (SpaTable != null)
            {
                for (int i = 0; i < SpaTable.Columns.Count; i++)
                {
                    if (SpaTable.Rows[0][i].ToString() != "0.0.0.0")
                    {
                        Count++;
                    }
                    else
                        break;

                }
                SCLToolConstants.RowCountSpa = Count;
            }
            else if (_spaInfo != null)
            {
                int rowCountSpa = 0;
                for (int i = 0; i <= 3; i++)
                {
                    if (_spaInfo.Rows[0][i].ToString() != "0.0.0.0")
                    {
                        rowCountSpa++;
                    }
                }
                SCLToolConstants.RowCountSpa = rowCountSpa;
            }
            else
            {
                SCLToolConstants.RowCountSpa = 0;
            }
            Close();
        }

        private void btnADD_Click_1(object sender, EventArgs e)
        {
            int isMODBUSClient=0;
            bool flag = false;
            IPAddressInput IPDialog = new IPAddressInput(isMODBUSClient);

            // Both branches below break, so the dialog opens at most once per click, and not at
            // all once four addresses are counted.
            while (SCLToolConstants.RowCountSpa < 4)
            {
                IPDialog.ShowDialog();
                flag = IPDialog.SetStatusofButton;


                // Cancel in the address dialog leaves the count untouched.
                if (flag == false)
                    break;

                string IP = IPDialog.IPAddress;
                // Setting SetIPAddress hands the address to the control, which reports the outcome
                // in the static IsSpaNotMatch; the count rises only when it is true, and a false
                // value is reset to true for the next add.
                authorizedIPUserControl1.SetIPAddress = IP;
                
                if (AuthorizedIPUserControl.IsSpaNotMatch)
                {
                    SCLToolConstants.RowCountSpa = SCLToolConstants.RowCountSpa + 1;
                    break;
                }
                else
                {
                    AuthorizedIPUserControl.IsSpaNotMatch = true;
                    break;
                }

            }
            IPDialog.Dispose();


       
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            authorizedIPUserControl1.RemoveIPChange(false);
        }

        /// <summary>
        /// AcceptChanges commits the control's pending edits so a later Cancel can no longer roll
        /// them back; the check box state is kept in the static _chkAccessModule for the next
        /// dialog.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            _setStatusButton = true;
            if (AuthorizedIPList.SaveData != null)
            {
                AuthorizedIPList.SaveData.AcceptChanges();
            }
                 if (checkBox1.Checked)
                    _chkAccessModule = true;
                else
                    _chkAccessModule = false; 
                Close();
        }

        public DataTable GetSPATCPData()
        {

            // SpaTable is replaced by the control's table and stays set after this call, so later
            // dialogs start from it.
            SpaTable = new DataTable();
            SpaTable = authorizedIPUserControl1.FillAuthorized();
            DataTable spaTable = new DataTable("SPA-TCP");
            spaTable.Columns.Add("AccessModuleEnabled");
            spaTable.Columns.Add("AuthorizedClientAddress1");
            spaTable.Columns.Add("AuthorizedClientAddress2");
            spaTable.Columns.Add("AuthorizedClientAddress3");
            spaTable.Columns.Add("AuthorizedClientAddress4");
            DataRow dr = spaTable.NewRow();

            if (checkBox1.Checked)
            {
                dr[0] = "Yes";
            }
            else
            {
                dr[0] = "No";
            }

            // Columns 0 to 3 of row 0 become address slots 1 to 4, so the control's table needs at
            // least one row and four columns.
            dr[1] = SpaTable.Rows[0][0].ToString();
            dr[2] = SpaTable.Rows[0][1].ToString();
            dr[3] = SpaTable.Rows[0][2].ToString();
            dr[4] = SpaTable.Rows[0][3].ToString();
            spaTable.Rows.Add(dr);

            return spaTable;
        }

        private void UpdateSpaInformation(DataTable spaInfo)
        {
            try
            {
                // A table from the one-argument constructor wins while OK has not been pressed on
                // this instance, and its fifth column "Yes" checks the box; otherwise the state
                // saved by OK applies only if SpaTable exists, and anything else unchecks.
                if (spaInfo != null && !_setStatusButton)
                {
                    if (spaInfo.Rows[0][4].ToString() == "Yes")
                    {
                        checkBox1.Checked = true;
                    }
                    else
                    {
                        checkBox1.Checked = false;
                    }
                   
                }
                else if (_chkAccessModule && SpaTable != null)
                {
                    checkBox1.Checked = true;
                }
                else
                    checkBox1.Checked = false;
                 
            }
            catch (Exception ex)
            {
                // Reached when spaInfo has no rows or fewer than five columns; the message is
                // shown and the check box keeps its earlier state.
                _sclToolMsg.SCLToolErrorMessage(ex.Message);
            }
        }
              
        private void AdjustCulture(CultureInfo cultname)
        {
            checkBox1.Text = GetStringFromResourceFile("ECMUtilities_ModbusTCP_CT_LT_1"); // Enable Access Control Module 
            btnADD.Text = GetStringFromResourceFile("ECMUtilities_ModbusTCP_CT_LT_2"); // ADD
            btnRemove.Text = GetStringFromResourceFile("ECMUtilities_ModbusTCP_CT_LT_3"); // Remove
            buttonOk.Text = GetStringFromResourceFile("ECMUtilities_ModbusTCP_CT_LT_7"); // OK
            btnCancel.Text = GetStringFromResourceFile("ECMUtilities_ModbusTCP_CT_LT_8"); // Cancel
        }

        private string GetStringFromResourceFile(String id)
        {
            // Resets the shared LHClass.cul from CultureInfo.CurrentCulture on every call and
            // falls back to en-US for anything other than en-US or it-IT, which also changes the
            // culture IPAddressInput reads.
            LHClass.cul = CultureInfo.CurrentCulture;
                 if (LHClass.cul.ToString() != "en-US" && LHClass.cul.ToString() != "it-IT")
                    {
                        LHClass.cul = CultureInfo.CreateSpecificCulture("en-US");
                    }
            
            ResourceManager manager = new ResourceManager("DRAVEVIO.SCLTool.ECM_Utilities.ECMUtilitiesResources-" + LHClass.cul.Name, typeof(SPATCPProperties).Assembly);
            string strRes = manager.GetString(id);
            manager.ReleaseAllResources();
            return strRes;
       }

      private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // The list and its ADD and Remove buttons are shown or hidden together, following the
            // check box.
            if (checkBox1.Checked != false)
            {
                authorizedIPUserControl1.Visible = true;
                btnADD.Visible = true;
                btnRemove.Visible = true;
            }
            else
            { 
                authorizedIPUserControl1.Visible = false; 
                btnADD.Visible = false;
                btnRemove.Visible = false;        

            }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SPATCPProperties));
            this.btnRemove = new Button();
            this.groupBox2 = new GroupBox();
            this.authorizedIPUserControl1 = new AuthorizedIPUserControl();
            this.checkBox1 = new CheckBox();
            this.btnADD = new Button();
            this.btnCancel = new Button();
            this.buttonOk = new Button();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnRemove
            // 
            this.btnRemove.AutoSize = true;
            this.btnRemove.Location = new System.Drawing.Point(176, 336);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 2;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.authorizedIPUserControl1);
            this.groupBox2.Controls.Add(this.btnRemove);
            this.groupBox2.Controls.Add(this.checkBox1);
            this.groupBox2.Controls.Add(this.btnADD);
            this.groupBox2.Location = new System.Drawing.Point(26, 17);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(301, 379);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "groupBox2";
            // 
            // authorizedIPUserControl1
            // 
            this.authorizedIPUserControl1.IPAddressEdit = "";
            this.authorizedIPUserControl1.IsMODBUS = false;
            this.authorizedIPUserControl1.Location = new System.Drawing.Point(21, 23);
            this.authorizedIPUserControl1.Name = "authorizedIPUserControl1";
            this.authorizedIPUserControl1.OldIPForEdit = "";
            this.authorizedIPUserControl1.SetIPAddress = "";
            this.authorizedIPUserControl1.Size = new System.Drawing.Size(249, 305);
            this.authorizedIPUserControl1.TabIndex = 3;
            this.authorizedIPUserControl1.Visible = false;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(6, 0);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(171, 17);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "Enable Access Control Module";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
            // 
            // btnADD
            // 
            this.btnADD.AutoSize = true;
            this.btnADD.Location = new System.Drawing.Point(58, 336);
            this.btnADD.Name = "btnADD";
            this.btnADD.Size = new System.Drawing.Size(75, 23);
            this.btnADD.TabIndex = 1;
            this.btnADD.Text = "ADD";
            this.btnADD.UseVisualStyleBackColor = true;
            this.btnADD.Click += new EventHandler(this.btnADD_Click_1);
            // 
            // btnCancel
            // 
            this.btnCancel.AutoSize = true;
            this.btnCancel.Location = new System.Drawing.Point(202, 412);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click_1);
            // 
            // buttonOk
            // 
            this.buttonOk.AutoSize = true;
            this.buttonOk.Location = new System.Drawing.Point(84, 412);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 4;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // SPATCPProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(362, 450);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SPATCPProperties";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "SPA TCP Properties";
            this.Load += new EventHandler(this.SPATCPProperties_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
