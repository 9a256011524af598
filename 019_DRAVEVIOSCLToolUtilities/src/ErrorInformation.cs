using System;
using System.Drawing;
using System.Windows.Forms;

namespace DRAVEVIO.SCLTool.Utilities
{
    /// <summary>
    /// Dialog that shows a message together with its details, such as the list of event codes that an
    /// imported file configures differently from the reference file.
    /// </summary>
    public class ErrorInformation : Form
    {
        #region Controls
        private Label labelMessage;
        private TextBox textBoxDetails;
        private Button buttonOK;
        #endregion Controls

        #region Constructor
        /// <summary>
        /// Creates the dialog.
        /// </summary>
        /// <param name="message">text shown at the top</param>
        /// <param name="details">details shown in the scrollable box below it</param>
        /// <param name="showDetails">true to show the details box</param>
        public ErrorInformation(string message, string details, bool showDetails)
        {
            InitializeComponent();
            labelMessage.Text = message;
            textBoxDetails.Lines = details.Split('\n');
            textBoxDetails.Visible = showDetails;
        }
        #endregion Constructor

        #region Designer
        private void InitializeComponent()
        {
            labelMessage = new Label();
            textBoxDetails = new TextBox();
            buttonOK = new Button();
            SuspendLayout();

            labelMessage.Dock = DockStyle.Top;
            labelMessage.Height = 40;
            labelMessage.Padding = new Padding(6);

            textBoxDetails.Multiline = true;
            textBoxDetails.ReadOnly = true;
            textBoxDetails.ScrollBars = ScrollBars.Both;
            textBoxDetails.WordWrap = false;
            textBoxDetails.Location = new Point(8, 44);
            textBoxDetails.Size = new Size(464, 170);
            textBoxDetails.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            buttonOK.Text = "OK";
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Location = new Point(397, 222);
            buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            AcceptButton = buttonOK;
            ClientSize = new Size(480, 254);
            Controls.Add(textBoxDetails);
            Controls.Add(labelMessage);
            Controls.Add(buttonOK);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            Text = "SCL Tool";
            ResumeLayout(false);
        }
        #endregion Designer
    }
}
