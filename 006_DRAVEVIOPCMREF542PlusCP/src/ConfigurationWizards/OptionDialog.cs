namespace DRAVEVIO.PCM.REF542Plus.CP.ConfigurationWizards
{
    #region NameSpaceReferences
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    #endregion NameSpaceReferences

    /// <summary>
    /// Asks what to do with the SCL file that the SCL tool has just generated: edit it in the SCL
    /// tool ("SCLEdit"), import it into the project ("SCLImport") or neither ("Cancel"). The
    /// configuration wizard reads the choice through InputResponse when the dialog closes.
    /// </summary>
    public class OptionDialog : Form
    {
        #region MemberVariables

        private string _inputResponse = "Cancel";
        private Label _questionLabel;
        private Button _editButton;
        private Button _importButton;
        private Button _cancelButton;

        #endregion MemberVariables

        public OptionDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The option chosen: "SCLEdit", "SCLImport", or "Cancel" when the dialog is closed
        /// otherwise.
        /// </summary>
        public string InputResponse
        {
            get { return _inputResponse; }
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this._questionLabel = new Label();
            this._editButton = new Button();
            this._importButton = new Button();
            this._cancelButton = new Button();
            this.SuspendLayout();
            // 
            // _questionLabel
            // 
            this._questionLabel.Location = new Point(12, 12);
            this._questionLabel.Name = "QuestionLabel";
            this._questionLabel.Size = new Size(336, 48);
            this._questionLabel.Text = "The SCL file has been generated. Edit it in the SCL tool before it is imported, or import it into the project now?";
            // 
            // _editButton
            // 
            this._editButton.Location = new Point(12, 72);
            this._editButton.Name = "EditButton";
            this._editButton.Size = new Size(104, 23);
            this._editButton.TabIndex = 0;
            this._editButton.Tag = "SCLEdit";
            this._editButton.Text = "Edit SCL";
            this._editButton.Click += new EventHandler(OptionButton_Click);
            // 
            // _importButton
            // 
            this._importButton.Location = new Point(128, 72);
            this._importButton.Name = "ImportButton";
            this._importButton.Size = new Size(104, 23);
            this._importButton.TabIndex = 1;
            this._importButton.Tag = "SCLImport";
            this._importButton.Text = "Import SCL";
            this._importButton.Click += new EventHandler(OptionButton_Click);
            // 
            // _cancelButton
            // 
            this._cancelButton.Location = new Point(244, 72);
            this._cancelButton.Name = "CancelButton";
            this._cancelButton.Size = new Size(104, 23);
            this._cancelButton.TabIndex = 2;
            this._cancelButton.Tag = "Cancel";
            this._cancelButton.Text = "Cancel";
            this._cancelButton.Click += new EventHandler(OptionButton_Click);
            // 
            // OptionDialog
            // 
            this.CancelButton = this._cancelButton;
            this.ClientSize = new Size(360, 107);
            this.Controls.Add(this._questionLabel);
            this.Controls.Add(this._editButton);
            this.Controls.Add(this._importButton);
            this.Controls.Add(this._cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "REF542plus Configuration Wizard";
            this.ResumeLayout(false);
        }

        #endregion

        #region EventHandlers

        /// <summary>
        /// Keeps the option of the button clicked (its Tag) and closes the dialog.
        /// </summary>
        private void OptionButton_Click(object sender, EventArgs e)
        {
            _inputResponse = (string)((Button)sender).Tag;
            this.Close();
        }

        #endregion EventHandlers
    }
}
