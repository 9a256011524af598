using System;
using System.Data;
using System.Windows.Forms;

namespace DRAVEVIO.SCLTool.SCLGenerator
{
    /// <summary>
    /// "Properties" dialog of one section of the ECM file (SNTP or Security): one field a key of the section,
    /// its Enable switch aside. OK writes the fields back into the section; Cancel leaves it as it was.
    /// </summary>
    public class ECMPropertiesDialog : Form
    {
        #region Members

        /// <summary>
        /// The section's table (one row) that the dialog edits.
        /// </summary>
        private DataTable _section;

        /// <summary>
        /// Fields and their labels, two columns.
        /// </summary>
        private TableLayoutPanel _fields = new TableLayoutPanel();

        /// <summary>
        /// Button that writes the fields back.
        /// </summary>
        private Button _okButton = new Button();

        /// <summary>
        /// Button that closes the dialog without writing.
        /// </summary>
        private Button _cancelButton = new Button();

        #endregion

        #region Constructor

        /// <summary>
        /// Creates the dialog showing the section's values.
        /// </summary>
        /// <param name="section">Section of the ECM file, e.g. ECMExport.SNTPSettings.</param>
        public ECMPropertiesDialog(DataTable section)
        {
            _section = section;
            this.Text = RCAParserXML.GetStringFromResourceFile("SCLGenerator_ECMProperties_CT_HT_" + section.TableName);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Padding = new Padding(10);

            _fields.AutoSize = true;
            _fields.ColumnCount = 2;
            _fields.Dock = DockStyle.Fill;
            foreach (DataColumn column in section.Columns)
            {
                if (column.ColumnName == ECMExport.ENABLE)
                {
                    continue;
                }
                Label label = new Label();
                label.AutoSize = true;
                label.Anchor = AnchorStyles.Left;
                label.Text = RCAParserXML.GetStringFromResourceFile("SCLGenerator_ECMProperties_CT_LT_" + column.ColumnName);
                Control field = CreateField(column.ColumnName);
                field.Name = column.ColumnName;
                field.Text = section.Rows[0][column].ToString();
                _fields.Controls.Add(label);
                _fields.Controls.Add(field);
            }
            _okButton.Text = RCAParserXML.GetStringFromResourceFile("SCLGenerator_ECMProperties_CT_BT_1");
            _okButton.Click += new EventHandler(OkButton_Click);
            _cancelButton.Text = RCAParserXML.GetStringFromResourceFile("SCLGenerator_ECMProperties_CT_BT_2");
            _cancelButton.DialogResult = DialogResult.Cancel;
            _fields.Controls.Add(_okButton);
            _fields.Controls.Add(_cancelButton);
            this.AcceptButton = _okButton;
            this.CancelButton = _cancelButton;
            this.Controls.Add(_fields);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Creates the field of a key: an IP address box for the SNTP servers, a text box for the user name and
        /// the password (masked, at most 25 characters), else a number box with the key's range.
        /// </summary>
        /// <param name="key">Key of the section.</param>
        /// <returns>The field.</returns>
        private static Control CreateField(string key)
        {
            if (key.StartsWith("sntpServerIp"))
            {
                return new iptb.IPTextBox();
            }
            if (key == "UserName" || key == "ServicePassword")
            {
                TextBox text = new TextBox();
                text.Width = 150;
                if (key == "ServicePassword")
                {
                    text.PasswordChar = '*';
                    text.MaxLength = 25;
                }
                return text;
            }
            NumericUpDown number = new NumericUpDown();
            number.Width = 80;
            switch (key)
            {
                case "sntpClientMode":
                    number.Maximum = 1;
                    break;
                case "timezonecorrection":
                    number.Minimum = -720;
                    number.Maximum = 840;
                    break;
                case "DSTCorrection":
                    number.Maximum = 120;
                    break;
                case "StartWeekDay":
                case "EndWeekDay":
                    number.Maximum = 6;
                    break;
                case "StartMonth":
                case "EndMonth":
                    number.Maximum = 12;
                    break;
                case "StartMonthDay":
                case "EndMonthDay":
                    number.Maximum = 31;
                    break;
                case "StartDay":
                case "EndDay":
                    number.Maximum = 23;
                    break;
                default:
                    number.Maximum = 59;
                    break;
            }
            return number;
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Handles the Click event of the OK button: writes the fields into the section (an empty address
        /// as 0.0.0.0) and closes the dialog.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            foreach (Control field in _fields.Controls)
            {
                if (_section.Columns.Contains(field.Name))
                {
                    NumericUpDown number = field as NumericUpDown;
                    _section.Rows[0][field.Name] = (number != null) ? number.Value.ToString() : (field.Text == "...") ? "0.0.0.0" : field.Text;
                }
            }
            this.DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
