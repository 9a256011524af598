/*
 * MODBUS configuration of a REF542plus under a Modbus LAN IED (COM600): the user maps the relay's
 * SPA parameter identifiers (such as 085S007) to the Modbus identifiers that replace them in the
 * parameters of the IED, and names the CID file of the IED. The object type reads MODBUSMapping
 * and AutoSCLImportFilePath when the form closes, stores the mapping on the node and imports the
 * file.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace DRAVEVIO.PCM.REF542Plus.CP.Wizards
{
    /// <summary>
    /// Form of the MODBUS configuration: the SPA to Modbus identifier mapping and the CID file.
    /// </summary>
    public class MODBUSConfigurationWizard : Form
    {
        #region Members

        private DataGridView _mappingGrid;
        private DataGridViewTextBoxColumn _spaColumn;
        private DataGridViewTextBoxColumn _modbusColumn;
        private Label _cidFileLabel;
        private TextBox _cidFileText;
        private Button _browseButton;
        private Button _okButton;

        #endregion

        public MODBUSConfigurationWizard()
        {
            InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// The mapping in the grid: SPA parameter identifier to Modbus identifier. Rows with an
        /// empty cell are left out.
        /// </summary>
        public Hashtable MODBUSMapping
        {
            get
            {
                Hashtable mapping = new Hashtable();
                foreach (DataGridViewRow row in _mappingGrid.Rows)
                {
                    string spaIdentifier = Convert.ToString(row.Cells[0].Value).Trim();
                    string modbusIdentifier = Convert.ToString(row.Cells[1].Value).Trim();
                    if (spaIdentifier.Length > 0 && modbusIdentifier.Length > 0)
                    {
                        mapping[spaIdentifier] = modbusIdentifier;
                    }
                }
                return mapping;
            }
        }

        /// <summary>
        /// Path of the CID file that is imported with the mapping.
        /// </summary>
        public string AutoSCLImportFilePath
        {
            get { return _cidFileText.Text; }
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this._mappingGrid = new DataGridView();
            this._spaColumn = new DataGridViewTextBoxColumn();
            this._modbusColumn = new DataGridViewTextBoxColumn();
            this._cidFileLabel = new Label();
            this._cidFileText = new TextBox();
            this._browseButton = new Button();
            this._okButton = new Button();
            this.SuspendLayout();
            // 
            // _mappingGrid
            // 
            this._spaColumn.HeaderText = "SPA parameter";
            this._spaColumn.Name = "SPAParameter";
            this._spaColumn.Width = 180;
            this._modbusColumn.HeaderText = "MODBUS identifier";
            this._modbusColumn.Name = "MODBUSIdentifier";
            this._modbusColumn.Width = 180;
            this._mappingGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this._mappingGrid.Columns.AddRange(new DataGridViewColumn[] { this._spaColumn, this._modbusColumn });
            this._mappingGrid.Location = new Point(12, 12);
            this._mappingGrid.Name = "MappingGrid";
            this._mappingGrid.Size = new Size(416, 240);
            this._mappingGrid.TabIndex = 0;
            // 
            // _cidFileLabel
            // 
            this._cidFileLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this._cidFileLabel.Location = new Point(12, 266);
            this._cidFileLabel.Name = "CidFileLabel";
            this._cidFileLabel.Size = new Size(56, 20);
            this._cidFileLabel.Text = "CID file:";
            // 
            // _cidFileText
            // 
            this._cidFileText.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this._cidFileText.Location = new Point(72, 264);
            this._cidFileText.Name = "CidFileText";
            this._cidFileText.Size = new Size(272, 20);
            this._cidFileText.TabIndex = 1;
            // 
            // _browseButton
            // 
            this._browseButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this._browseButton.Location = new Point(352, 262);
            this._browseButton.Name = "BrowseButton";
            this._browseButton.Size = new Size(76, 23);
            this._browseButton.TabIndex = 2;
            this._browseButton.Text = "Browse...";
            this._browseButton.Click += new EventHandler(BrowseButton_Click);
            // 
            // _okButton
            // 
            this._okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this._okButton.DialogResult = DialogResult.OK;
            this._okButton.Location = new Point(352, 298);
            this._okButton.Name = "OKButton";
            this._okButton.Size = new Size(76, 23);
            this._okButton.TabIndex = 3;
            this._okButton.Text = "OK";
            // 
            // MODBUSConfigurationWizard
            // 
            this.AcceptButton = this._okButton;
            this.ClientSize = new Size(440, 333);
            this.Controls.Add(this._mappingGrid);
            this.Controls.Add(this._cidFileLabel);
            this.Controls.Add(this._cidFileText);
            this.Controls.Add(this._browseButton);
            this.Controls.Add(this._okButton);
            this.MinimizeBox = false;
            this.Name = "MODBUSConfigurationWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "MODBUS Configuration";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Lets the user pick the CID file.
        /// </summary>
        private void BrowseButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "CID files (*.cid)|*.cid|All files (*.*)|*.*";
            openFileDialog.FileName = _cidFileText.Text;
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                _cidFileText.Text = openFileDialog.FileName;
            }
            openFileDialog.Dispose();
        }

        #endregion
    }
}
