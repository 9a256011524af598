/*
 * Shows a ten-slot grid of authorized client IP addresses and keeps it in step with saved project
 * data. The owner calls SetSaveData before the control loads. The Load handler then builds a blank
 * ten-row table, binds it to the grid, and fills it from the Modbus or SPA info table, or rebinds
 * SaveData. The SetIPAddress setter fills the first empty slot, a double-click edits a slot
 * through a dialog, and RemoveIPChange and ClearIProw delete or blank slots. FillAuthorized
 * flattens the grid into one ten-column row and keeps the bound table in SaveData for the next
 * load; static flags and counters in other classes carry state between screens.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;

using DRAVEVIO.SCLTool.Utilities;

namespace DRAVEVIO.SCLTool.ECM_Utilities
{
    /// <summary>
    /// Column 0 of each grid row is one address slot. A slot never filled holds DBNull, whose
    /// ToString() is the empty string, so every comparison against "" treats both DBNull and "" as
    /// an empty slot.
    /// </summary>
    public class AuthorizedIPUserControl : UserControl
    {
        #region Data members

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Assigned by FillAuthorized to the grid's bound table. When it is non-null,
        /// UpdateUserControl may rebind it instead of rebuilding from the info tables, and
        /// RemoveIPChange pads it back toward ten rows.
        /// </summary>
        public DataTable SaveData;
        /// <summary>
        /// Ten-row table built by CreateView and bound to the grid on every load.
        /// </summary>
        private DataTable _authorized;
        /// <summary>
        /// Supplied through SetSaveData; UpdateUserControl reads only row 0, columns 1 through 10,
        /// and never column 0.
        /// </summary>
        private DataTable _auhtorizedInfo;
        /// <summary>
        /// Supplied through SetSaveData; only row 0, columns 0 through 3 are read, so this path
        /// fills at most four slots.
        /// </summary>
        private DataTable _spaInfo;
        /// <summary>
        /// Address of the slot the user double-clicked, captured before the edit dialog opens.
        /// </summary>
        private string _ipAddressForEdit = string.Empty;
        /// <summary>
        /// New address from the last double-click edit that was confirmed and was not a duplicate.
        /// </summary>
        private string _ipEditOnDoubleClick = string.Empty;
        private Boolean _importECMModbus = true;
        private Boolean _importECMSPA = true;
        /// <summary>
        /// Used only to report exceptions raised while UpdateUserControl fills the grid.
        /// </summary>
        private SCLToolException _sclToolMsgBox = new SCLToolException();
        /// <summary>
        /// Static, so shared by every instance. The SetIPAddress setter sets both flags to false
        /// when the offered address is already in the grid, and both back to true when it writes
        /// one.
        /// </summary>
        public static bool IsNotMatch = true;
        public static bool IsSpaNotMatch = true;
        #endregion

        #region Constructor

        /// <summary>
        /// Registers AdjustCulture as the shared culture-change delegate and calls it at once, so
        /// the group box title is localized at creation. The delegate field is assigned rather than
        /// combined, so the last instance created receives later culture changes.
        /// </summary>
        public AuthorizedIPUserControl()
        {
            InitializeComponent();
            LHClass.delAuthorized = new LHClass.ChangeCulture(AdjustCulture);
            LHClass.delAuthorized(LHClass.cul);
        }
        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is read-only and users cannot add or delete rows, so every change goes through
        /// the double-click dialog or the public methods. The Load and DoubleClick handlers are
        /// wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.ColumnHeadersHeight = 20;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.Location = new System.Drawing.Point(19, 19);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(185, 243);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dataGridView1);
            this.groupBox1.Location = new System.Drawing.Point(16, 15);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(220, 276);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Authorized IP Address list";
            // 
            // AuthorizedIPUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "AuthorizedIPUserControl";
            this.Size = new System.Drawing.Size(249, 305);
            this.Load += new System.EventHandler(this.AuthorizedIPUserControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Static switch. When true, a confirmed double-click edit also invokes the static
        /// evntDoubleClick delegate.
        /// </summary>
        public static Boolean ChkDoubleClick
        {
            get { return _chkDoubleClick; }
            set { _chkDoubleClick = value; }

        }
        public String SetIPAddress
        {
            get
            {
                iindex = dataGridView1.SelectedCells[0].RowIndex;
                return (dataGridView1.Rows[iindex].Cells[0].Value.ToString());
            }
            set
            {
                bool exist = false;
                int setrow = 0;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Only the first ten rows can receive a new address. If all ten are filled,
                    // exist stays false and the value is dropped.
                    if (i < 10)
                    {
                        if (dataGridView1.Rows[i].Cells[0].Value.ToString() == "")
                        {
                            exist = true;
                            setrow = i;
                            break;
                        }
                        else
                        {
                            exist = false;
                        }
                    }
                }
                if (exist)
                {
                    bool exists = false;
                    string ip = value;
                    // The duplicate scan covers every row, not just the first ten.
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (dataGridView1.Rows[i].Cells[0].Value.ToString() == ip)
                        {
                            exists = true;
                            IsNotMatch = false;
                            IsSpaNotMatch = false;
                            break;
                        }
                        else
                        {
                            exists = false;
                        }
                    }
                    if (!exists)
                    {
                        dataGridView1.Rows[setrow].Cells[0].Value = value;
                        IsNotMatch = IsSpaNotMatch = true;
                    }
                }
            }
        }
        /// <summary>
        /// Shows or hides only the group box, while the user control itself stays visible. This
        /// declaration hides the inherited Control.Visible member.
        /// </summary>
        public Boolean Visible
        {

            get { return (groupBox1.Visible); }
            set { groupBox1.Visible = value; }

        }
        public string IPAddressEdit
        {
            get
            {
                return _ipEditOnDoubleClick;
            }
            set
            {
                _ipEditOnDoubleClick = value;
            }
        }
        public string OldIPForEdit
        {
            get
            {
                return _ipAddressForEdit;
            }
            set
            {
                _ipAddressForEdit = value;
            }
        }
        /// <summary>
        /// Chooses the branch that UpdateUserControl takes: true reads the authorized info table
        /// and false reads the SPA info table. SetSaveData also overwrites it.
        /// </summary>
        public bool IsMODBUS
        {
            get { return _controlExist; }
            set { _controlExist = value; }
        }
        #endregion

        #region Event Handlers .
        ///<summary>
        /// Event handler called on control load to populate authorzed IPs in data grid view		
        ///</summary>
        private void AuthorizedIPUserControl_Load(object sender, EventArgs e)
        {
            // Creates a table in data grid view and populate it with Authorzed IPs. 								

            CreateView();
            // Binding selects the first cell by default; clearing that selection makes the grid
            // open with no highlighted slot.
            dataGridView1.Rows[0].Cells[0].Selected = false;
            // Must run after CreateView, because it writes into rows 0 through 9 of the newly
            // bound table or replaces that binding.
            UpdateUserControl();
        }

        ///<summary>
        /// Event handler for data grid view double click event to get IP address for edit in User control 	
        ///</summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            int formLoad = 0;
            try
            {
                // Any exception in this handler, such as having no selected cell, is swallowed by
                // the empty catch, and the double-click then does nothing.
                int index = dataGridView1.SelectedCells[0].RowIndex;
                _ipAddressForEdit = dataGridView1.Rows[index].Cells[0].Value.ToString();

                // Empty slots cannot be edited here; new addresses enter through the SetIPAddress
                // setter.
                if (_ipAddressForEdit != string.Empty)
                {
                    IPAddressInput ip = new IPAddressInput(formLoad);
                    ip.IPAddress = _ipAddressForEdit;
                    ip.ShowDialog();

                    // Checking btnOk is clicked or not
                    Boolean statusCheck = ip.SetStatusofButton;
                    // The grid is only updated when the dialog reports that OK was pressed.
                    if (statusCheck)
                    {
                        //call when not edited Ip is not equal to edited Ip
                        for (int i = 0; i < 10; i++)
                        {
                            if (ip.IPAddress == dataGridView1.Rows[i].Cells[0].Value.ToString())
                            {
                                _ipExist = true;
                                break;
                            }
                            else
                            {
                                _ipExist = false;
                            }
                        }
                        if (!_ipExist)
                        {
                            dataGridView1.Rows[index].Cells[0].Value = ip.IPAddress;
                            _ipEditOnDoubleClick = ip.IPAddress;

                            if (_chkDoubleClick)
                            {
                                evntDoubleClick();
                            }
                        }
                    }
                    ip.Dispose();
                }
            }
            catch
            {
            }
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Must be called before the control loads, since UpdateUserControl reads these values in
        /// the Load handler. The exist argument also sets IsMODBUS.
        /// </summary>
        public void SetSaveData(DataTable table, DataTable spaInfo, Boolean exist)
        {
            _auhtorizedInfo = table;
            _spaInfo = spaInfo;
            _controlExist = exist;
        }
        ///<summary>
        /// Function used for saving "Authorized IPs" data		
        ///</summary>
        ///<returns>Datatable having "Authorized IPs"							</returns>	
        public DataTable FillAuthorized()
        {
            // Create Authorzed IPs datatable
            DataTable _table = new DataTable();
            // Creates columns AuthorizedClientAddress1 to AuthorizedClientAddress10. Values are
            // stored by position, so grid row i lands in column i+1 by name.
            for (int hcount = 1; hcount <= 10; hcount++)
            {
                _table.Columns.Add("AuthorizedClientAddress" + hcount);
            }

            DataRow dr = _table.NewRow();
            // Column index follows row index, so the grid must hold no more than ten rows.
            int count = dataGridView1.Rows.Count;
            for (int index = 0; index < count; index++)
            {
                if (dataGridView1.Rows[index].Cells[0].Value.ToString() == "" || dataGridView1.Rows[index].Cells[0].Value == null)
                {
                    dr[index] = "0.0.0.0";
                }
                else
                {
                    dr[index] = dataGridView1.Rows[index].Cells[0].Value;
                }
            }

            _table.Rows.Add(dr);

            //Get the grid view to Save data collect
            SaveData = (DataTable)dataGridView1.DataSource;
            // Keeps the bound table, with its pending changes accepted, so a later load through
            // the rebinding path can show it again.
            SaveData.AcceptChanges();
            return _table;
        }

        ///<summary>
        /// Function used to clear Data grid rows		
        ///</summary>
        public void ClearIProw()
        {
            // Blanks every filled slot but keeps all rows. Unlike RemoveIPChange, it leaves the
            // row counters untouched.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (dataGridView1.Rows[i].Cells[0].Value.ToString() != string.Empty || dataGridView1.Rows[i].Cells[0].Value.ToString() != "")
                {
                    dataGridView1.Rows[i].Cells[0].Value = "";
                }
            }
        }

        ///<summary>
        /// function used to remove particular IP					
        ///</summary>
        public void RemoveIPChange(bool chkLoad)
        {
            try
            {
                // Removes the selected row from the grid and its bound table, and decrements
                // RowCountModbus when chkLoad is true or RowCountSpa otherwise. It then appends a
                // blank row to SaveData, or to _authorized if SaveData is null, and adds one more
                // to whichever table is still under ten rows. Example: bound to _authorized with
                // SaveData null, removal leaves 9 rows, the first append restores 10, and the
                // later checks add nothing. Exceptions are swallowed.
                int index = dataGridView1.SelectedCells[0].RowIndex;
                string s = dataGridView1.Rows[index].Cells[0].Value.ToString();

                // An empty slot is not removed, and the counters stay unchanged.
                if (s != string.Empty || s != "")
                {
                    ((DataRowView)dataGridView1.Rows[index].DataBoundItem).Row.Delete();
                    if (chkLoad)
                    {
                        SCLToolConstants.RowCountModbus--;
                    }
                    else
                    {
                        SCLToolConstants.RowCountSpa--;
                    }

                    //Get the last row of the grid.
                    DataRow gridRow;
                    if (SaveData != null)
                    {
                        gridRow = SaveData.NewRow();
                        SaveData.Rows.Add(gridRow);
                    }
                    else
                    {
                        gridRow = _authorized.NewRow();
                        _authorized.Rows.Add(gridRow);
                    }

                    if (_authorized != null)
                    {
                        if (_authorized.Rows.Count < 10)
                        {
                            gridRow = _authorized.NewRow();
                            _authorized.Rows.Add(gridRow);
                        }
                    }
                    if (SaveData != null)
                    {
                        if (SaveData.Rows.Count < 10)
                        {
                            gridRow = SaveData.NewRow();
                            SaveData.Rows.Add(gridRow);
                        }
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Replaces the first slot whose text equals OldIP with NewIP. If nothing matches, the grid
        /// is unchanged, and no duplicate check is made on NewIP.
        /// </summary>
        public void SetIPOnDoubleClick(string OldIP, string NewIP)
        {
            string temp = OldIP;

            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (dataGridView1.Rows[i].Cells[0].Value.ToString() != null || dataGridView1.Rows[i].Cells[0].Value.ToString() != "")
                {
                    if (dataGridView1.Rows[i].Cells[0].Value.ToString().Equals(temp))
                    {
                        dataGridView1.Rows[i].Cells[0].Value = NewIP;
                        break;
                    }
                }
            }
        }
        //adjust the language of controlls
        private void AdjustCulture(CultureInfo cultname)
        {
            string tempStr0 = GetStringFromResourceFile("ECMUtilities_Authorized_CT_HT_1");
            // The lookup uses the shared culture LHClass.cul rather than the cultname argument.
            groupBox1.Text = GetStringFromResourceFile("ECMUtilities_Authorized_CT_HT_2");
        }
        /// <summary>
        /// Builds the resource base name from the current culture name. For example, "de-DE" gives
        /// "DRAVEVIO.SCLTool.ECM_Utilities.ECMUtilitiesResources-de-DE", loaded from this assembly.
        /// A new manager is created for each lookup and released after reading, and GetString
        /// returns null for an unknown key.
        /// </summary>
        private string GetStringFromResourceFile(string id)
        {
            //--------------  resource manager for snap-in string resources --------------
            ResourceManager snapInResourceManager = new ResourceManager("DRAVEVIO.SCLTool.ECM_Utilities.ECMUtilitiesResources-" + LHClass.cul.Name, typeof(AuthorizedIPUserControl).Assembly);
            string strReturnedFromSource = snapInResourceManager.GetString(id);
            snapInResourceManager.ReleaseAllResources();
            return strReturnedFromSource;
        }
        #endregion

        #region Private Functions

        ///<summary>
        /// Function used to updata User control information			
        ///</summary>
        private void UpdateUserControl()
        {
            // Any exception raised while filling the grid is shown in a message box rather than
            // propagated.
            try
            {
                if (_controlExist)
                {
                    if (SaveData != null || _auhtorizedInfo != null)
                    {
                        //Return to the second page or do not come from the file menu
                        if (ModbusTCP.CheckingFormLoad == false && _auhtorizedInfo != null)
                        {
                            if (_auhtorizedInfo.Rows[0][1].ToString() == "0.0.0.0")
                            {
                                dataGridView1.Rows[0].Cells[0].Value = "";
                            }
                            else
                            {
                                dataGridView1.Rows[0].Cells[0].Value = _auhtorizedInfo.Rows[0][1].ToString();
                            }
                            if (_auhtorizedInfo.Rows[0][2].ToString() == "0.0.0.0")
                            {
                                dataGridView1.Rows[1].Cells[0].Value = "";
                            }
                            else
                            {
                                dataGridView1.Rows[1].Cells[0].Value = _auhtorizedInfo.Rows[0][2].ToString();
                            }
                            if (_auhtorizedInfo.Rows[0][3].ToString() == "0.0.0.0")
                            {
                                dataGridView1.Rows[2].Cells[0].Value = "";
                            }
                            else
                            {
                                dataGridView1.Rows[2].Cells[0].Value = _auhtorizedInfo.Rows[0][3].ToString();
                            }
                            if (_auhtorizedInfo.Rows[0][4].ToString() == "0.0.0.0")
                            {
                                dataGridView1.Rows[3].Cells[0].Value = "";
                            }
                            else
                            {
                                dataGridView1.Rows[3].Cells[0].Value = _auhtorizedInfo.Rows[0][4].ToString();
                            }
                            if (_auhtorizedInfo.Rows[0][5].ToString() == "0.0.0.0")
                            {
                                dataGridView1.Rows[4].Cells[0].Value = "";
                            }
                            else
                            {
                                dataGridView1.Rows[4].Cells[0].Value = _auhtorizedInfo.Rows[0][5].ToString();
                            }
                            if (_auhtorizedInfo.Rows[0][6].ToString() == "0.0.0.0")
                            {
                                dataGridView1.Rows[5].Cells[0].Value = "";
                            }
                            else
                            {
                                dataGridView1.Rows[5].Cells[0].Value = _auhtorizedInfo.Rows[0][6].ToString();
                            }
                            if (_auhtorizedInfo.Rows[0][7].ToString() == "0.0.0.0")
                            {
                                dataGridView1.Rows[6].Cells[0].Value = "";
                            }
                            else
                            {
                                dataGridView1.Rows[6].Cells[0].Value = _auhtorizedInfo.Rows[0][7].ToString();
                            }
                            if (_auhtorizedInfo.Rows[0][8].ToString() == "0.0.0.0")
                            {
                                dataGridView1.Rows[7].Cells[0].Value = "";
                            }
                            else
                            {
                                dataGridView1.Rows[7].Cells[0].Value = _auhtorizedInfo.Rows[0][8].ToString();
                            }
                            if (_auhtorizedInfo.Rows[0][9].ToString() == "0.0.0.0")
                            {
                                dataGridView1.Rows[8].Cells[0].Value = "";
                            }
                            else
                            {
                                dataGridView1.Rows[8].Cells[0].Value = _auhtorizedInfo.Rows[0][9].ToString();
                            }
                            if (_auhtorizedInfo.Rows[0][10].ToString() == "0.0.0.0")
                            {
                                dataGridView1.Rows[9].Cells[0].Value = "";
                            }
                            else
                            {
                                dataGridView1.Rows[9].Cells[0].Value = _auhtorizedInfo.Rows[0][10].ToString();
                            }

                            // On import, each filled slot adds one to RowCountModbus. The counter
                            // is only incremented here, never reset, so repeated loads add up.
                            if (SCLToolConstants.IsECMImport)
                            {
                                for (int index = 0; index < dataGridView1.Rows.Count; index++)
                                {
                                    if (dataGridView1.Rows[index].Cells[0].Value.ToString() != string.Empty)
                                    {
                                        SCLToolConstants.RowCountModbus++;
                                    }
                                }
                            }
                        }
                        else
                        {
                            //Data will come from File menu and Return to the 2nd page
                            if (SaveData != null)
                            {
                                // Replaces the fresh _authorized binding with the previously saved
                                // table, so the slots show what FillAuthorized last captured.
                                this.dataGridView1.DataSource = SaveData;
                            }
                        }
                    }
                }
                else
                {
                    if (SaveData != null || _spaInfo != null)
                    {
                        if (!SPATCPProperties._chkFormLoad)
                        {
                            if (_spaInfo != null)
                            {
                                // Only slots 0 to 3 are filled from columns 0 to 3; slots 4 to 9
                                // stay blank on this path.
                                if (_spaInfo.Rows[0][0].ToString() == "0.0.0.0")
                                {
                                    dataGridView1.Rows[0].Cells[0].Value = "";
                                }
                                else
                                {
                                    dataGridView1.Rows[0].Cells[0].Value = _spaInfo.Rows[0][0].ToString();
                                }
                                if (_spaInfo.Rows[0][1].ToString() == "0.0.0.0")
                                {
                                    dataGridView1.Rows[1].Cells[0].Value = "";
                                }
                                else
                                {
                                    dataGridView1.Rows[1].Cells[0].Value = _spaInfo.Rows[0][1].ToString();
                                }
                                if (_spaInfo.Rows[0][2].ToString() == "0.0.0.0")
                                {
                                    dataGridView1.Rows[2].Cells[0].Value = "";
                                }
                                else
                                {
                                    dataGridView1.Rows[2].Cells[0].Value = _spaInfo.Rows[0][2].ToString();
                                }
                                if (_spaInfo.Rows[0][3].ToString() == "0.0.0.0")
                                {
                                    dataGridView1.Rows[3].Cells[0].Value = "";
                                }
                                else
                                {
                                    dataGridView1.Rows[3].Cells[0].Value = _spaInfo.Rows[0][3].ToString();
                                }
                            }
                            // Counts filled slots into RowCountSpa the same way. This runs even
                            // when _spaInfo is null, in which case every slot is blank and nothing
                            // is added.
                            if (SCLToolConstants.IsECMImport)
                            {
                                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                                {
                                    if (dataGridView1.Rows[i].Cells[0].Value.ToString() != string.Empty)
                                    {
                                        SCLToolConstants.RowCountSpa++;
                                    }
                                }
                            }
                        }
                        else
                        {
                            //Data will come from File menu and Return to the 2nd page
                            if (SaveData != null)
                            {
                                this.dataGridView1.DataSource = SaveData;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _sclToolMsgBox.SCLToolErrorMessage(ex.Message);
            }
        }
        ///<summary>FUunction to create Authorzed IPs datatable		</summary>
        private System.Data.DataTable CreateTableAuthorized()
        {
            // One string column with ten empty rows, so every cell starts as DBNull and shows
            // blank. The fixed ten rows are the slots that the loops in this class index.
            System.Data.DataTable table = new System.Data.DataTable("Authorized IP");

            // Create Header columns
            table.Columns.Add("Authorized IP Address");

            // Create new DataRow objects and add to DataTable.
            for (int count = 0; count < 10; count++)
            {
                DataRow dr0 = table.NewRow();
                table.Rows.Add(dr0);
            }
            return table;
        }
        ///<summary>
        /// Function used to update data table with user values		
        ///</summary>
        ///<returns>DataTable having Authorzed IPs 					</returns>	
        private DataTable CreateView()
        {
            //create tebale and assign
            _authorized = new DataTable();
            _authorized = CreateTableAuthorized();

            //bind the table to the grid
            dataGridView1.Name = "Auth";
            dataGridView1.DataSource = _authorized;

            //Disable sorting in grid columns
            for (int i = 0; i < dataGridView1.Columns.Count; i++)
            {
                // With sorting disabled, a grid row's position always matches its slot number,
                // which the positional load and export rely on.
                dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            return _authorized;
        }
        #endregion
        #region Delegates

        /// <summary>
        /// Signature of the static callback raised after a confirmed, non-duplicate double-click
        /// edit when ChkDoubleClick is true.
        /// </summary>
        public delegate void DlgDoubleClick();
        public static DlgDoubleClick evntDoubleClick;
        #endregion
        /// <summary>
        /// Backing field for IsMODBUS and the exist argument of SetSaveData.
        /// </summary>
        private bool _controlExist;
        /// <summary>
        /// Result of the latest duplicate scan in the double-click handler.
        /// </summary>
        private bool _ipExist;
        private static bool _chkDoubleClick;
        /// <summary>
        /// Scratch row index, written only by the SetIPAddress getter.
        /// </summary>
        private int iindex;

    }
}
