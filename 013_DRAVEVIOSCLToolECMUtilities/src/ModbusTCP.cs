/*
 * Edits the Modbus TCP access-control settings. A checkbox switches between two layouts.
 * Authorized clients live in the embedded AuthorizedIPUserControl. A grid bound to a ten-row table
 * holds the priority pool, and only its first four rows are used as slots. Adding, editing and
 * removing pool entries goes through an IPAddressInput dialog, and every change recomputes the
 * free-connection count as 4 minus the sum of the slot limits. Running counts of authorized and
 * priority entries are kept in SCLToolConstants. OK commits the bound tables into static fields,
 * so the next instance reloads them; Cancel rolls them back and recounts. GetModbusTCPData exports
 * both lists as a DataSet.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DRAVEVIO.SCLTool.Utilities;
using System.Globalization;
using System.Resources;
using System.Reflection;

namespace DRAVEVIO.SCLTool.ECM_Utilities
{
    public partial class ModbusTCP : Form
    {
        /// <summary>
        /// Ten-row table that PriorityView creates and binds to the grid when no saved table is
        /// loaded. Removal handlers append blank rows to it so the pool keeps its size.
        /// </summary>
        private DataTable _priority;
        /// <summary>
        /// Address of the row being edited by double-click. It is passed, together with the new
        /// address, to the authorized control so that control can rename the same entry.
        /// </summary>
        private string _ipAddress = string.Empty;
        private string _ipAddressEdit = string.Empty;
        /// <summary>
        /// Connection limit of the double-clicked row, given to the edit dialog as its starting
        /// value.
        /// </summary>
        private string _maxConnect = string.Empty;
        
        /// <summary>
        /// This function is to get and set button value(OK/Cancel).
        /// </summary>
        public bool SetButton
        {
            // True only after OK has been clicked; cancel_Click sets it back to false.
            get { return _setButton; }
            set
            {
                _setButton = value;
            }
        }
        /// <summary>
        /// 0 while access control is checked, 1 otherwise. It is passed to the IPAddressInput
        /// constructor in btnAdd_Click_1 and selects the branch taken in btnRemovePrio_Click.
        /// </summary>
        public int flag;
        /// <summary>
        /// Static settings row set by the one-argument constructor. Column 0 is compared with
        /// "Yes", columns 1–10 are counted as authorized addresses, 11–14 are pool addresses, 15–18
        /// are their limits and 19 is the free-connection count.
        /// </summary>
        public static DataTable ModbusInfo;
        /// <summary>
        /// Pool count captured during the first import load. Cancel restores it when no SaveData
        /// table exists.
        /// </summary>
        private int _rowCount;
        /// <summary>
        /// The grid's table as it was when OK was clicked. Because it is static it outlives the
        /// form, and the next instance binds the grid to it instead of to a fresh table.
        /// </summary>
        public static DataTable SaveData;
        /// <summary>
        /// One-row table built by OK with the enable flag ("Yes"/"No") and the free-connection
        /// text. UpdateModbusTCPData reads it back when SaveData is set.
        /// </summary>
        private static DataTable _updateInfo;
        /// <summary>
        /// Set true once the grid is bound to SaveData. Removal handlers then append their blank
        /// row to SaveData rather than _priority, because SaveData is the table the grid is
        /// showing.
        /// </summary>
        public static bool CheckingFormLoad ;
        /// <summary>
        /// Result of the latest duplicate scan over the four slots; true stops the new address from
        /// being written.
        /// </summary>
        private bool _ipExist = false;
        /// <summary>
        /// Starts true and is cleared after the import count runs, so that count happens at most
        /// once per instance.
        /// </summary>
        private bool _importECM = true;
        /// <summary>
        /// Free-connection text captured at double-click and handed to the edit dialog.
        /// </summary>
        private string _freeConnection = string.Empty;
        private bool _setButton = false;
        private SCLToolException sclToolMsgBox = new SCLToolException();

        /// <summary>
        /// Returns Information of Authorized IP Users
        /// </summary>
        public AuthorizedIPUserControl AuthorizedIPList
        {
            get
            {
                return authorizedIPUserControl1;
            }
        }

        /// <summary>
        /// Registers AdjustCulture as LHClass.delMODBUS and invokes it at once with LHClass.cul, so
        /// captions are localized before the form shows. It also assigns the static
        /// evntDoubleClick, so an edit in the authorized list renames the matching pool entry;
        /// being static, the handler belongs to the most recently constructed form.
        /// </summary>
        public ModbusTCP()
        {
            InitializeComponent();
            authorizedIPUserControl1.SetSaveData(ModbusInfo, null, true);
            LHClass.delMODBUS = new LHClass.ChangeCulture(AdjustCulture);
            LHClass.delMODBUS(LHClass.cul);
            AuthorizedIPUserControl.evntDoubleClick = SetIPAddressInPriorityPool;
            
           
        }
        /// <summary>
        /// Only stores the table in the static ModbusInfo and never calls InitializeComponent, so
        /// this instance has no controls. Its effect is the static field, which a later
        /// default-constructed form reads on load.
        /// </summary>
        public ModbusTCP(DataTable table)
        {
            ModbusInfo = table;
        }
        
        /// <summary>
        /// Edits an occupied pool row in place. The row's current address, limit and the free count
        /// are loaded into IPAddressInput. If the user confirms and the new address is not already
        /// in another slot, both cells are overwritten, the authorized list is renamed to match and
        /// the free count is recomputed.
        /// </summary>
        private void dataGridView2_DoubleClick(object sender, EventArgs e)
        {
            // Index 1 is the limit column, and the same value is passed to the IPAddressInput
            // constructor.
            const int COLUMN = 1;
            try
            {
                _freeConnection = textBox1.Text;
                // Uses the row of the first selected cell, then selects both cells of that row.
                int rowindex = dataGridView2.SelectedCells[0].RowIndex;
                dataGridView2.Rows[rowindex].Cells[COLUMN].Selected = true;
                dataGridView2.Rows[rowindex].Cells[0].Selected = true;
                _ipAddress = dataGridView2.Rows[rowindex].Cells[0].Value.ToString();
                _maxConnect = dataGridView2.Rows[rowindex].Cells[COLUMN].Value.ToString();
                // A blank slot has no address, so double-clicking it opens nothing.
                if (_ipAddress != null && _ipAddress != "")
                {
                    IPAddressInput ipInput = new IPAddressInput(COLUMN);
                    ipInput.IPAddress = _ipAddress;
                    ipInput.SetComboValue(_maxConnect, _freeConnection);
                    ipInput.MaxConnect = _maxConnect;
                    // ShowDialog blocks; SetStatusofButton afterwards tells whether the user
                    // confirmed.
                    ipInput.ShowDialog();
                    bool buttonStatus = ipInput.SetStatusofButton;
                    if (buttonStatus)
                    {
                        // A match on another slot sets _ipExist and blocks the edit, while a match
                        // on the edited row itself (address unchanged) clears it. Example: editing
                        // row 1 to the address in row 3 stops at i = 3, 3 ≠ 1, so _ipExist stays
                        // true and nothing is written.
                        for (int i = 0; i < 4; i++)
                        {
                            if (ipInput.IPAddress == dataGridView2.Rows[i].Cells[0].Value.ToString())
                            {
                                _ipExist = true;
                                if (i == rowindex)
                                {
                                    _ipExist = false;
                                    break;
                                }
                                break;
                            }
                            _ipExist = false;
                        }
                        if (_ipExist != true)
                        {
                            dataGridView2.Rows[rowindex].Cells[0].Value = ipInput.IPAddress;
                            dataGridView2.Rows[rowindex].Cells[COLUMN].Value = ipInput.MaxConnect;
                            authorizedIPUserControl1.SetIPOnDoubleClick(_ipAddress, ipInput.IPAddress);
                            SetNumberofFreeConnection();
                        }
                    }
                }
            }
            catch{} 
        }

        
        /// <summary>
        /// Runs on Load. It rebuilds the pool table and reloads the state held in the static
        /// fields.
        /// </summary>
        private void ModbusTCP_Load(object sender, EventArgs e)
        {
            // The positions below repeat the unchecked branch of checkBox1_CheckedChanged.
            // CheckedChanged fires only when the value changes, so they must be set here
            // explicitly.
            checkBox1.Checked = false;
            flag = 1;
            authorizedIPUserControl1.Visible = false;
            ADDIPinPriority.Visible = false;
            deleteItem.Visible = false;
            authorizedIPUserControl1.Location = new Point(487, 15);
            ADDIPinPriority.Location = new Point(6, 379);
            priorityBox.Location = new Point(230, 32);
            btnAddPrio.Location = new Point(230, 342);
            btnRemovePrio.Location = new Point(414, 342);
            clear.Location = new Point(330, 388);
            NonPriorityBox.Location = new Point(500, 364);
            // Four free connections is the value SetNumberofFreeConnection gives for an empty
            // pool.
            textBox1.Text = "4";
            // Must run before the next two steps, which index grid rows that exist only after the
            // ten-row table is bound.
            PriorityView();
            dataGridView2.Rows[0].Cells[0].Selected = false;
            // May rebind the grid to SaveData and set the checkbox, which fires CheckedChanged and
            // switches the layout.
            UpdateModbusTCPData();
            authorizedIPUserControl1.FillAuthorized();
        }
        /// <summary>
        /// Removes the selected pool row and decrements the pool count. It appends a blank row to
        /// the bound table so the grid still has ten rows, and slots below the removed one move up.
        /// Example: A, B, C, D with B removed leaves A, C, D and a blank fourth slot.
        /// </summary>
        private void deleteItem_Click(object sender, EventArgs e)
        {
            const int COLUMN = 0;
            try
            {
                int rowIndex = dataGridView2.SelectedCells[COLUMN].RowIndex;
                string temp = dataGridView2.Rows[rowIndex].Cells[COLUMN].Value.ToString();
                if (temp != "" || temp != string.Empty)
                {
                    ((DataRowView)dataGridView2.Rows[rowIndex].DataBoundItem).Row.Delete();
                    SCLToolConstants.RowCountPriorityModbus--;
                    // The blank row must go to the table the grid is actually bound to: SaveData
                    // after a load from saved state, otherwise _priority.
                    DataRow newRow;
                    if (CheckingFormLoad == true && SaveData != null)
                    {
                        newRow = SaveData.NewRow();
                        SaveData.Rows.Add(newRow);
                    }
                    else
                    {
                        newRow = _priority.NewRow();
                        _priority.Rows.Add(newRow);
                    }
                    SetNumberofFreeConnection();
                }
            }
            catch{}  
        }
        /// <summary>
        /// Discards edits since the last OK. RejectChanges returns each saved table to its last
        /// AcceptChanges state, removing rows added since then and restoring removed ones. Both
        /// counters are then recomputed from what remains, so later Add calls start from the
        /// committed counts.
        /// </summary>
        private void cancel_Click(object sender, EventArgs e)
        {
            this._setButton = false;
            int count = 0;
            int count1 = 0;
           

            if (ModbusTCP.SaveData != null)
            {
                ModbusTCP.SaveData.RejectChanges();
                // Counts rows with a non-empty address. Example: "A", "B" and eight blanks give a
                // pool count of 2.
                for (int i = 0; i < ModbusTCP.SaveData.Rows.Count; i++)
                {
                    if (ModbusTCP.SaveData.Rows[i][0].ToString() != string.Empty)
                    {
                        count++;
                    }
                }
                SCLToolConstants.RowCountPriorityModbus = count;
            }
            else
            {
                // With no saved table, the count snapshotted at import load is restored.
                SCLToolConstants.RowCountPriorityModbus = _rowCount;
            }
            
            if (AuthorizedIPList.SaveData != null)
            {
                AuthorizedIPList.SaveData.RejectChanges();
                for (int i = 0; i < AuthorizedIPList.SaveData.Rows.Count; i++)
                {
                    if (AuthorizedIPList.SaveData.Rows[i][0].ToString() != string.Empty)
                    {
                        count1++;
                    }
                }
                SCLToolConstants.RowCountModbus = count1;
            }
            else if (ModbusTCP.ModbusInfo != null)
            {
                    int count2 = 0;
                    for (int i = 1; i <= 10; i++)
                    {
                        if (ModbusInfo.Rows[0][i].ToString() != "0.0.0.0")
                        {
                            count2++;
                        }
                    }
                    SCLToolConstants.RowCountModbus = count2;
            }
            else
            {
                SCLToolConstants.RowCountModbus = 0;
            }
            
            this.Close();
        }
        /// <summary>
        /// Checked sets flag to 0, shows the authorized list, the &gt;&gt; copy button and Delete
        /// Item, and places the list beside the pool. Unchecked sets flag to 1, hides them and
        /// moves the pool and its buttons left. btnAdd_Click_1 and btnRemovePrio_Click branch on
        /// this state.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked == true)
            {
                flag = 0;
                authorizedIPUserControl1.Location = new Point(33, 15);
                authorizedIPUserControl1.Visible = true;
                deleteItem.Visible = true;
                priorityBox.Location = new Point(449, 32);
                priorityBox.Visible = true;
                NonPriorityBox.Location = new Point(460, 364);
                ADDIPinPriority.Location = new Point(327, 125);
                ADDIPinPriority.Visible = true;
                btnAddPrio.Location = new Point(54, 348);
                btnRemovePrio.Location = new Point(156, 348);
                priorityBox.Location = new Point(449, 32);
                clear.Location = new Point(327, 388);
            }
            else
            {
                flag = 1;
                authorizedIPUserControl1.Visible = false;
                ADDIPinPriority.Visible = false;
                deleteItem.Visible = false;
                authorizedIPUserControl1.Location = new Point(487, 15);
                ADDIPinPriority.Location = new Point(6, 379);
                priorityBox.Location = new Point(230, 32);
                btnAddPrio.Location = new Point(230, 342);
                btnRemovePrio.Location = new Point(414, 342);
                clear.Location = new Point(330, 388);
                NonPriorityBox.Location = new Point(500, 364);
            }
        }
        /// <summary>
        /// Adds one entry per click. Every path inside each while loop ends in break, so each loop
        /// runs at most once and works as a guarded if. Checked adds to the authorized list, up to
        /// 10 entries. Unchecked places the address in the first empty slot among the four, if
        /// there are free connections and no duplicate.
        /// </summary>
        private void btnAdd_Click_1(object sender, EventArgs e)
        {
            const int COLUMN = 0;
            // flag matches the checkbox state here and selects the dialog's mode.
            IPAddressInput ipInput = new IPAddressInput(flag);
            bool buttonStatus = false;
            bool buttonStatus1 = false;
            if (checkBox1.Checked == true)
            {
                // The limit of 10 matches the ten authorized-address columns that cancel_Click
                // counts in ModbusInfo.
                while (SCLToolConstants.RowCountModbus < 10)
                {
                    if (SCLToolConstants.RowCountModbus < 10)
                    {
                        ipInput.ShowDialog();
                        buttonStatus1 = ipInput.SetStatusofButton;
                        if (!buttonStatus1)
                        {
                            break;
                        }
                        string ipAddr = ipInput.IPAddress;
                        // Hands the address to the control, then reads the static IsNotMatch. The
                        // counter grows only when it is true; otherwise IsNotMatch is set back to
                        // true for the next call.
                        authorizedIPUserControl1.SetIPAddress = ipAddr;
                        if (AuthorizedIPUserControl.IsNotMatch == true)
                        {
                            SCLToolConstants.RowCountModbus++;
                            break;
                        }
                        AuthorizedIPUserControl.IsNotMatch = true;
                        break;
                    }
                    else
                    {
                        break;
                    }
                }

            }
            else
            {
                // "0" free connections means every connection is already assigned to slots, so
                // only a warning is shown.
                if (textBox1.Text != "0")
                {
                   
                    while (SCLToolConstants.RowCountPriorityModbus< dataGridView2.Rows.Count)
                    {
                        if (SCLToolConstants.RowCountPriorityModbus < 4)
                        {
                            string freeconnection = "0";
                            // Passes the current free count and "0", and presets the limit to "1".
                            // The double-click edit passes the row's own limit and the free count
                            // instead.
                            ipInput.SetComboValue(textBox1.Text, freeconnection);
                            ipInput.MaxConnect = "1";
                            ipInput.ShowDialog();
                            buttonStatus = ipInput.SetStatusofButton;
                            if (!buttonStatus)
                            {
                                break;
                            }
                            bool check = false;
                            
                            int numberofRow = 0;
                            // Finds the first of the four slots whose address and limit are both
                            // blank. Example: slots 0 and 1 filled gives numberofRow = 2. If all
                            // four are full, the loop ends with check false and nothing is added.
                            for (int i = 0; i < dataGridView2.Rows.Count; i++)
                            {
                                if (i < 4)
                                {
                                    if (dataGridView2.Rows[i].Cells[0].Value.ToString() == ""
                                        && dataGridView2.Rows[i].Cells[1].Value.ToString() == "")
                                    {
                                        check = true;
                                        numberofRow = i;
                                        break;
                                    }
                                    check = false;
                                }
                            }
                            if (!check)
                            {
                                break;
                            }
                            //Checking duplicacy IP in pool
                            string Ipaddress = ipInput.IPAddress;
                            // An address already present in any slot aborts the add with nothing
                            // written.
                            for (int i = 0; i < 4; i++)
                            {
                                if (Ipaddress == dataGridView2.Rows[i].Cells[COLUMN].Value.ToString())
                                {
                                    this._ipExist = true;
                                    break;
                                }
                                _ipExist = false;
                            }
                            if (_ipExist == true)
                            {
                                break;
                            }
                            string ipAddr = ipInput.IPAddress;
                            string maxConnect = ipInput.MaxConnect;
                            dataGridView2.Rows[numberofRow].Cells[COLUMN].Value = ipAddr;
                            dataGridView2.Rows[numberofRow].Cells[1].Value = maxConnect ;
                            // Recomputed after the write. Example: limits "1" and "2" leave 4 − 3
                            // = 1.
                            SetNumberofFreeConnection();
                            SCLToolConstants.RowCountPriorityModbus++;
                            // The new pool client is also pushed into the authorized list and
                            // counted in RowCountModbus.
                            authorizedIPUserControl1.SetIPAddress = ipInput.IPAddress;
                            SCLToolConstants.RowCountModbus++;
                            break;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                else
                {
                    string strMSG = GetStringFromResourceFile("ECMUtilities_ModbusTCP_MS_ER_3");
                    sclToolMsgBox.SCLToolWarningMessage(strMSG);
                }
            }
          
        }

        /// <summary>
        /// Copies the address currently held by the authorized control into the first slot with an
        /// empty address, with limit "1", unless that address is already in the pool. Only the
        /// address cell is checked when looking for a free slot here.
        /// </summary>
        private void ADDIPinPriority_Click_1(object sender, EventArgs e)
        {
            const int COLUMN =0;
            if (textBox1.Text != "0")
            {
                bool status = false;
                int numberofRow = 0;
                for (int i = 0; i < dataGridView2.Rows.Count; i++)
                {
                    if (i < 4)
                    {
                        if (dataGridView2.Rows[i].Cells[COLUMN].Value.ToString() == "")
                        {
                            status = true;
                            numberofRow = i;
                            break;
                        }
                        status = false;
                    }
                }
                if (status)
                {
                    bool check = false;
                    string ipAddr = authorizedIPUserControl1.SetIPAddress.ToString();
                    for (int i = 0; i < 4; i++)
                    {
                        if (ipAddr == dataGridView2.Rows[i].Cells[COLUMN].Value.ToString())
                        {
                            check = true;
                            break;
                        }
                        check = false;
                    }
                    if (check == false)
                    {
                        dataGridView2.Rows[numberofRow].Cells[COLUMN].Value
                            = authorizedIPUserControl1.SetIPAddress;
                        // The default limit of 1 means each copy uses one free connection, for
                        // example 4 becomes 3.
                        dataGridView2.Rows[numberofRow].Cells[1].Value = "1";
                        SCLToolConstants.RowCountPriorityModbus++;
                        SetNumberofFreeConnection();
                    }
                }
            }
            else
            {
                string strMSG = GetStringFromResourceFile("ECMUtilities_ModbusTCP_MS_ER_3");
                sclToolMsgBox.SCLToolWarningMessage(strMSG);
            }
        }
        /// <summary>
        /// Resets everything to an empty state: free count "4", both counters 0, authorized list
        /// cleared and all ten grid rows blanked. Nothing is committed until OK, so Cancel still
        /// rolls this back.
        /// </summary>
        private void clear_Click_1(object sender, EventArgs e)
        {
            textBox1.Text = "4";
            SCLToolConstants.RowCountModbus = 0;
            SCLToolConstants.RowCountPriorityModbus = 0;
            authorizedIPUserControl1.ClearIProw();
            for (int i = 0; i < dataGridView2.Rows.Count; i++)
            {
                dataGridView2.Rows[i].Cells[0].Value = "";
                dataGridView2.Rows[i].Cells[1].Value = "";
            }
        }
        /// <summary>
        /// flag 0 removes the pool row whose address equals the one held by the authorized control
        /// and then tells that control to remove its entry. flag 1 removes the selected grid row.
        /// Both branches append a blank row to the bound table and recompute the free count.
        /// </summary>
        private void btnRemovePrio_Click(object sender, EventArgs e)
        {
            if (flag == 0)
            {
                const int COLUMN = 0;
                for (int i = 0; i < dataGridView2.Rows.Count -1; i++)
                {
                    string ipAddr = authorizedIPUserControl1.SetIPAddress.ToString();
                    if (ipAddr == dataGridView2.Rows[i].Cells[COLUMN].Value.ToString())
                    {
                        ((DataRowView)dataGridView2.Rows[i].DataBoundItem).Row.Delete();
                        SCLToolConstants.RowCountPriorityModbus--;
                        DataRow newRow;
                        if (CheckingFormLoad == true && SaveData != null)
                        {
                            newRow = SaveData.NewRow();
                            SaveData.Rows.Add(newRow);
                        }
                        else
                        {
                            newRow = _priority.NewRow();
                            _priority.Rows.Add(newRow);
                        }
                        SetNumberofFreeConnection();
                        break;
                    }
                }
                // Called whether or not a pool row matched the address.
                authorizedIPUserControl1.RemoveIPChange(true);
                      
            }
          
            if (flag == 1)
            {
                SCLToolConstants.RowCountPriorityModbus--;
                if (dataGridView2.SelectedCells.Count > 0)
                {
                    const int COLUMN = 0;
                    int rowIndex = dataGridView2.SelectedCells[COLUMN].RowIndex;
                    ((DataRowView)dataGridView2.Rows[rowIndex].DataBoundItem).Row.Delete();
                    DataRow NewRow;
                    if (CheckingFormLoad == true && SaveData != null)
                    {
                        NewRow = SaveData.NewRow();
                        SaveData.Rows.Add(NewRow);
                    }
                    else
                    {
                        NewRow = _priority.NewRow();
                        _priority.Rows.Add(NewRow);
                    }
                    SetNumberofFreeConnection();
                }
            }
        }
        /// <summary>
        /// Commits the dialog. The grid's bound table becomes the static SaveData, and
        /// AcceptChanges on both saved tables sets the point Cancel rolls back to. _updateInfo
        /// records the enable state and free count that the next load restores.
        /// </summary>
        private void ok_Click(object sender, EventArgs e)
        {
            this._setButton = true;
            // The DataSource is whichever table is bound: the fresh _priority or an earlier
            // SaveData.
            ModbusTCP.SaveData = (DataTable)(dataGridView2.DataSource);
            ModbusTCP.SaveData.AcceptChanges();
            if (AuthorizedIPList.SaveData != null)
            {
                AuthorizedIPList.SaveData.AcceptChanges();
            }
            _updateInfo =new DataTable();
            _updateInfo.Columns.Add("AccessModuleEnabled");
            _updateInfo.Columns.Add("NumberofFreeConnection");
            DataRow newRow = _updateInfo.NewRow();
            if (checkBox1.Checked == true)
            {
                newRow[0] = "Yes";
            }
            else
            {
                newRow[0] = "No";
            }
            newRow[1] = textBox1.Text;
            _updateInfo.Rows.Add(newRow);
            Close();
        }
        
        /// <summary>
        /// Returns Modbus Table.
        /// </summary>
        /// <returns>modbusTable</returns>
        public DataSet GetModbusTCPData()
        {
            // The empty named tables created here are replaced by the tables that FillAuthorized
            // and PriorityFill return.
            DataTable authorizedTable = new DataTable(@"Authorized");
            authorizedTable = authorizedIPUserControl1.FillAuthorized();
            DataTable priorityTable = new DataTable(@"Priority");
            priorityTable = PriorityFill();
            authorizedTable.TableName = @"Authorized";
            priorityTable.TableName = @"Priority";
            DataSet modbusTable = new DataSet();
            modbusTable.Tables.Add(authorizedTable);
            modbusTable.Tables.Add(priorityTable);
            return modbusTable;
        }
        /// <summary>
        /// Runs through the static evntDoubleClick after an entry is edited in the authorized list.
        /// It replaces the first pool address equal to OldIPForEdit with IPAddressEdit, so both
        /// lists keep the same address.
        /// </summary>
        private void SetIPAddressInPriorityPool()
        {
            string ipAddress = authorizedIPUserControl1.OldIPForEdit;
            for (int i = 0; i < dataGridView2.Rows.Count; i++)
            {
                if (dataGridView2.Rows[i].Cells[0].Value.ToString()!=null || dataGridView2.Rows[i].Cells[0].Value.ToString()!="")
                {
                    if (dataGridView2.Rows[i].Cells[0].Value.ToString().Equals(ipAddress))
                    {
                        dataGridView2.Rows[i].Cells[0].Value = authorizedIPUserControl1.IPAddressEdit;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Creates a fresh ten-row table and binds it to the grid. Sorting is turned off so row
        /// order always equals slot order, which every method here relies on when it indexes rows
        /// 0–3.
        /// </summary>
        private DataTable PriorityView()
        {
            _priority = new DataTable();
            _priority = CreateTablePriority();
            dataGridView2.Name = "priority";
            dataGridView2.DataSource = _priority;

            for (int k = 0; k < dataGridView2.Columns.Count; k++)
            {
                dataGridView2.Columns[k].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            return _priority;
        }
        /// <summary>
        /// Two text columns and ten blank rows, of which only the first four serve as slots. The
        /// rows exist from the start because other code indexes them directly. A blank cell holds
        /// DBNull, whose ToString() is an empty string, which is why the emptiness checks compare
        /// with "".
        /// </summary>
        private DataTable CreateTablePriority()
        {
            DataTable table = new DataTable();
            table.Columns.Add("IP ADDRESS");
            table.Columns.Add("MAX connect");
            const int MAXROW = 10;
            for (int i = 0; i < MAXROW; i++)
            {
                DataRow row = table.NewRow();
                table.Rows.Add(row);
            }
            return table;
        }
        /// <summary>
        /// Sums the limits of slots 0–3, treating blank as 0, and shows 4 minus the total. Example:
        /// "1", "2", "", "" sum to 3, so the box shows "1".
        /// </summary>
        private void SetNumberofFreeConnection()
        {
            int total = 0;
            for (int i = 0; i < 4; i++)
            {
                string temp = dataGridView2.Rows[i].Cells[1].Value.ToString();
                if (temp == "")
                {
                    temp = "0";
                }
                int connections = Convert.ToInt32(temp);
                total = total + connections;
            }
            int number = 4 - total;
            textBox1.Text = number.ToString();
        }
        /// <summary>
        /// Registered as LHClass.delMODBUS in the constructor. It sets each caption from the
        /// resource table by key.
        /// </summary>
        private void AdjustCulture(CultureInfo cultname)
        {
            checkBox1.Text = GetStringFromResourceFile("ECMUtilities_ModbusTCP_CT_LT_1");
            btnRemovePrio.Text = GetStringFromResourceFile("ECMUtilities_ModbusTCP_CT_LT_3");
            clear.Text = GetStringFromResourceFile("ECMUtilities_ModbusTCP_CT_LT_4");
            priorityBox.Text = GetStringFromResourceFile("ECMUtilities_ModbusTCP_CT_LT_5");
            deleteItem.Text = GetStringFromResourceFile("ECMUtilities_ModbusTCP_CT_LT_6");
            ok.Text = GetStringFromResourceFile("ECMUtilities_ModbusTCP_CT_LT_7");
            cancel.Text = GetStringFromResourceFile("ECMUtilities_ModbusTCP_CT_LT_8");
            NonPriorityBox.Text = GetStringFromResourceFile("ECMUtilities_ModbusTCP_CT_LT_9");
            label1.Text = GetStringFromResourceFile("ECMUtilities_ModbusTCP_CT_LT_10");
            GetStringFromResourceFile("ECMUtilities_ModbusTCP_CT_LT_11");
            GetStringFromResourceFile("ECMUtilities_ModbusTCP_CT_LT_12");
        }
        /// <summary>
        /// This function will ensure to display text in the language that is set
        /// </summary>
        /// <param name="id">resource id which we need to get from resource file</param>
        /// <returns></returns>
        private string GetStringFromResourceFile(string id)
        {
            // Overwrites the shared LHClass.cul, then builds a new ResourceManager each call. Its
            // base name is the resource prefix plus the culture name, inside this assembly. The
            // string found for id is returned, or null if no entry has that id, and the manager's
            // resources are released.
            LHClass.cul = CultureInfo.CurrentCulture;
            if ((LHClass.cul.ToString() != "en-US") && (LHClass.cul.ToString() != "it-IT"))
                LHClass.cul = CultureInfo.CreateSpecificCulture("en-US");
            ResourceManager menuText = new ResourceManager("DRAVEVIO.SCLTool.ECM_Utilities.ECMUtilitiesResources-" + LHClass.cul.Name, typeof(ModbusTCP).Assembly);
            string culturename = menuText.GetString(id);
            menuText.ReleaseAllResources();
            return culturename;
        }
        /// <summary>
        /// One-row export table with eleven columns: version, enable flag, four address/limit pairs
        /// and the free count. FillModbus adds the row.
        /// </summary>
        private DataTable PriorityFill()
        {
            DataTable priorityTable = new DataTable();
            priorityTable.Columns.Add("Version");
            priorityTable.Columns.Add("AccessModuleEnabled");
            priorityTable.Columns.Add("PriorityClientAddress1");
            priorityTable.Columns.Add("PriorityClientConnectMax1");
            priorityTable.Columns.Add("PriorityClientAddress2");
            priorityTable.Columns.Add("PriorityClientConnectMax2");
            priorityTable.Columns.Add("PriorityClientAddress3");
            priorityTable.Columns.Add("PriorityClientConnectMax3");
            priorityTable.Columns.Add("PriorityClientAddress4");
            priorityTable.Columns.Add("PriorityClientConnectMax4");
            priorityTable.Columns.Add("NotPriorityClientConnectMax");
            FillModbus(priorityTable);
            return priorityTable;
        }
        private DataTable FillModbus(DataTable priorityTable)
        {
            DataRow newRow = priorityTable.NewRow();
            newRow[0] = "V1.0";
            if (checkBox1.Checked == true)
            {
                newRow[1] = "Yes";
            }
            else
            {
                newRow[1] = "No";
            }
            if (dataGridView2.Rows[0].Cells[0].Value.ToString() == ""
                || dataGridView2.Rows[0].Cells[0].Value == null)
            {
                newRow[2] = "0.0.0.0";
            }
            else
            {
                newRow[2] = dataGridView2.Rows[0].Cells[0].Value;
            }
            if (dataGridView2.Rows[0].Cells[1].Value.ToString() == ""
                || dataGridView2.Rows[0].Cells[1].Value == null)
            {
                newRow[3] = "0";
            }
            else
            {
                newRow[3] = dataGridView2.Rows[0].Cells[1].Value;
            }
            if (dataGridView2.Rows[1].Cells[0].Value.ToString() ==""
                || dataGridView2.Rows[1].Cells[0].Value == null)
            {
                newRow[4] = "0.0.0.0";
            }
            else
            {
                newRow[4] = dataGridView2.Rows[1].Cells[0].Value;
            }
            if (dataGridView2.Rows[1].Cells[1].Value.ToString()== ""
                || dataGridView2.Rows[1].Cells[1].Value == null)
            {
                newRow[5] = "0";
            }
            else
            {
                newRow[5] = dataGridView2.Rows[1].Cells[1].Value;
            }
            if (dataGridView2.Rows[2].Cells[0].Value.ToString()== ""
                || dataGridView2.Rows[2].Cells[0].Value == null)
            {
                newRow[6] = "0.0.0.0";
            }
            else
            {
                newRow[6] = dataGridView2.Rows[2].Cells[0].Value;
            }
            if (dataGridView2.Rows[2].Cells[1].Value.ToString()== ""
                || dataGridView2.Rows[2].Cells[1].Value == null)
            {
                newRow[7] = "0";
            }
            else
            {
                newRow[7] = dataGridView2.Rows[2].Cells[1].Value;
            }
            if (dataGridView2.Rows[3].Cells[0].Value.ToString()== ""
                || dataGridView2.Rows[3].Cells[0].Value == null)
            {
                newRow[8] = "0.0.0.0";
            }
            else
            {
                newRow[8] = dataGridView2.Rows[3].Cells[0].Value;
            }
            if (dataGridView2.Rows[3].Cells[1].Value.ToString()== ""
                || dataGridView2.Rows[3].Cells[1].Value == null)
            {
                newRow[9] = "0";
            }
            else
            {
                newRow[9] = dataGridView2.Rows[3].Cells[1].Value;
            }
            // The free-connection text is exported as shown, with no recount.
            newRow[10] = textBox1.Text;
            priorityTable.Rows.Add(newRow);


            return priorityTable;

        }
        private void UpdateModbusTCPData()
        {
            try
            {
                if (ModbusTCP.SaveData != null)
                {
                    dataGridView2.DataSource = SaveData;
                    // Tells the removal handlers that the grid is now bound to SaveData.
                    CheckingFormLoad = true;
                    if (_updateInfo.Rows[0][0].ToString() == "Yes")
                    {
                        // Setting Checked fires CheckedChanged when the value changes, which
                        // switches the layout.
                        checkBox1.Checked = true;
                    }
                    else
                    {
                        checkBox1.Checked = false;
                    }
                    textBox1.Text = _updateInfo.Rows[0][1].ToString();
                }
                else if (ModbusTCP.ModbusInfo != null)
                {
                    if (ModbusInfo.Rows[0][0].ToString() == "Yes")
                    {
                        checkBox1.Checked = true;
                    }
                    else
                    {
                        checkBox1.Checked = false;
                    }
                    textBox1.Text = ModbusInfo.Rows[0][19].ToString();
                    if (ModbusInfo.Rows[0][11].ToString() == "0.0.0.0")
                    {
                        dataGridView2.Rows[0].Cells[0].Value = "";
                    }
                    else
                    {
                        dataGridView2.Rows[0].Cells[0].Value = ModbusInfo.Rows[0][11].ToString();
                    }
                    if (ModbusInfo.Rows[0][12].ToString() == "0.0.0.0")
                    {
                        dataGridView2.Rows[1].Cells[0].Value = "";
                    }
                    else
                    {
                        dataGridView2.Rows[1].Cells[0].Value = ModbusInfo.Rows[0][12].ToString();
                    }
                    if (ModbusInfo.Rows[0][13].ToString() == "0.0.0.0")
                    {
                        dataGridView2.Rows[2].Cells[0].Value = "";
                    }
                    else
                    {
                        dataGridView2.Rows[2].Cells[0].Value = ModbusInfo.Rows[0][13].ToString();
                    }
                    if (ModbusInfo.Rows[0][14].ToString() == "0.0.0.0")
                    {
                        dataGridView2.Rows[3].Cells[0].Value = "";
                    }
                    else
                    {
                        dataGridView2.Rows[3].Cells[0].Value = ModbusInfo.Rows[0][14].ToString();
                    }
                    if (ModbusInfo.Rows[0][15].ToString() == "0")
                    {
                        dataGridView2.Rows[0].Cells[1].Value = "";
                    }
                    else
                    {
                        dataGridView2.Rows[0].Cells[1].Value = ModbusInfo.Rows[0][15].ToString();
                    }
                    if (ModbusInfo.Rows[0][16].ToString() == "0")
                    {
                        dataGridView2.Rows[1].Cells[1].Value = "";
                    }
                    else
                    {
                        dataGridView2.Rows[1].Cells[1].Value = ModbusInfo.Rows[0][16].ToString();
                    }
                    if (ModbusInfo.Rows[0][17].ToString() == "0")
                    {
                        dataGridView2.Rows[2].Cells[1].Value = "";
                    }
                    else
                    {
                        dataGridView2.Rows[2].Cells[1].Value = ModbusInfo.Rows[0][17].ToString();
                    }
                    if (ModbusInfo.Rows[0][18].ToString() == "0")
                    {
                        dataGridView2.Rows[3].Cells[1].Value = "";
                    }
                    else
                    {
                        dataGridView2.Rows[3].Cells[1].Value = ModbusInfo.Rows[0][18].ToString();
                    }
                    // On the first load of an import, each non-empty address row adds one to the
                    // pool count, and the total is snapshotted into _rowCount for Cancel. Clearing
                    // _importECM stops the count from being added again when the load handler
                    // reruns.
                    if (SCLToolConstants.IsECMImport && _importECM)
                    {
                        for (int i = 0; i < dataGridView2.Rows.Count; i++)
                        {
                            if (dataGridView2.Rows[i].Cells[0].Value.ToString() != string.Empty)
                            {
                                SCLToolConstants.RowCountPriorityModbus++;
                                _rowCount = SCLToolConstants.RowCountPriorityModbus;
                            }
                        }
                        _importECM = false;
                    }
                }
            }
            catch (Exception error)
            {
                sclToolMsgBox.SCLToolErrorMessage(error.Message);
            }
        }
    }
}
