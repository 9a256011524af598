/*
 * Stand-in for the wizard control of the third-party library Crownwood DotNetMagic, which no
 * registry serves. Own code, written from its users (006 ObjectTypeWizardMain and the host SDK's
 * wizard interfaces IPCMConfigurationWizard / IPCMConfigurationWizardControl): a header (title,
 * subtitle, picture), the selected page, and a trailer with the Back, Next, Finish and Cancel
 * buttons. Next and Back raise NextClick / BackClick first (a handler may cancel, or change
 * SelectedIndex), then move one page on or back from the SelectedIndex the handlers left; each page
 * shown raises WizardPageEnter. Finish and Cancel raise FinishClick / CancelClick.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Controls
{
    #region Status

    /// <summary>
    /// Whether a wizard button is shown: Default lets the control decide from the page shown.
    /// </summary>
    public enum Status
    {
        Default,
        Yes,
        No
    }

    #endregion

    #region WizardPage

    /// <summary>
    /// One page of a wizard: a panel that holds the page's controls. Its Text is the subtitle shown
    /// in the header while the page is selected.
    /// </summary>
    public class WizardPage : Panel
    {
    }

    #endregion

    #region WizardPageCollection

    /// <summary>
    /// The pages of a WizardControl, in order; the control shows what the collection holds.
    /// </summary>
    public class WizardPageCollection : CollectionBase
    {
        private WizardControl _owner;

        internal WizardPageCollection(WizardControl owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// The page at index.
        /// </summary>
        public WizardPage this[int index]
        {
            get { return (WizardPage)List[index]; }
        }

        /// <summary>
        /// Appends the pages, in order.
        /// </summary>
        public void AddRange(WizardPage[] pages)
        {
            foreach (WizardPage page in pages)
            {
                List.Add(page);
            }
        }

        protected override void OnInsertComplete(int index, object value)
        {
            _owner.PageAdded((WizardPage)value);
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            _owner.PageRemoved((WizardPage)value);
        }

        protected override void OnClear()
        {
            foreach (WizardPage page in List)
            {
                _owner.PageRemoved(page);
            }
        }
    }

    #endregion

    /// <summary>
    /// A wizard: shows one page of WizardPages at a time and pages through them.
    /// </summary>
    public class WizardControl : UserControl
    {
        #region Delegates and events

        /// <summary>
        /// Handler of WizardPageEnter: the page now shown and its wizard.
        /// </summary>
        public delegate void WizardPageHandler(WizardPage wp, WizardControl wc);

        /// <summary>
        /// Raised when Next is clicked, before the wizard moves on; the sender is the wizard.
        /// </summary>
        public event CancelEventHandler NextClick;

        /// <summary>
        /// Raised when Back is clicked, before the wizard moves back; the sender is the wizard.
        /// </summary>
        public event CancelEventHandler BackClick;

        /// <summary>
        /// Raised when Finish is clicked.
        /// </summary>
        public event EventHandler FinishClick;

        /// <summary>
        /// Raised when Cancel is clicked.
        /// </summary>
        public event EventHandler CancelClick;

        /// <summary>
        /// Raised when a page is shown.
        /// </summary>
        public event WizardPageHandler WizardPageEnter;

        #endregion

        #region Fields

        private WizardPageCollection _wizardPages;
        private int _selectedIndex = -1;
        private Panel _headerPanel = new Panel();
        private Panel _trailerPanel = new Panel();
        private Panel _pagePanel = new Panel();
        private Label _titleLabel = new Label();
        private Label _subTitleLabel = new Label();
        private PictureBox _pictureBox = new PictureBox();
        private FlowLayoutPanel _buttonPanel = new FlowLayoutPanel();
        private Button _backButton = new Button();
        private Button _nextButton = new Button();
        private Button _finishButton = new Button();
        private Button _cancelButton = new Button();
        private Status _showBackButton = Status.Default;
        private Status _showNextButton = Status.Default;
        private Status _showFinishButton = Status.Default;

        #endregion

        #region Constructor

        public WizardControl()
        {
            _wizardPages = new WizardPageCollection(this);

            _pictureBox.Dock = DockStyle.Right;
            _pictureBox.Width = 64;
            _pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            _subTitleLabel.Dock = DockStyle.Fill;
            _subTitleLabel.Padding = new Padding(16, 0, 0, 0);
            _titleLabel.Dock = DockStyle.Top;
            _titleLabel.Padding = new Padding(8, 0, 0, 0);
            _titleLabel.Height = 28;
            _titleLabel.TextAlign = ContentAlignment.BottomLeft;
            _titleLabel.Font = new Font(this.Font, FontStyle.Bold);
            _headerPanel.Dock = DockStyle.Top;
            _headerPanel.Height = 64;
            _headerPanel.BackColor = SystemColors.Window;
            _headerPanel.Controls.Add(_subTitleLabel);
            _headerPanel.Controls.Add(_titleLabel);
            _headerPanel.Controls.Add(_pictureBox);

            _backButton.Text = "< Back";
            _nextButton.Text = "Next >";
            _finishButton.Text = "Finish";
            _cancelButton.Text = "Cancel";
            _backButton.Click += new EventHandler(BackButton_Click);
            _nextButton.Click += new EventHandler(NextButton_Click);
            _finishButton.Click += new EventHandler(FinishButton_Click);
            _cancelButton.Click += new EventHandler(CancelButton_Click);
            _buttonPanel.Dock = DockStyle.Fill;
            _buttonPanel.FlowDirection = FlowDirection.RightToLeft;
            _buttonPanel.Padding = new Padding(4, 8, 4, 4);
            _buttonPanel.Controls.Add(_cancelButton);
            _buttonPanel.Controls.Add(_finishButton);
            _buttonPanel.Controls.Add(_nextButton);
            _buttonPanel.Controls.Add(_backButton);
            _trailerPanel.Dock = DockStyle.Bottom;
            _trailerPanel.Height = 44;
            _trailerPanel.Controls.Add(_buttonPanel);

            // The page area fills what the header and the trailer leave, so it is added first.
            _pagePanel.Dock = DockStyle.Fill;
            this.Controls.Add(_pagePanel);
            this.Controls.Add(_headerPanel);
            this.Controls.Add(_trailerPanel);
            this.Size = new Size(480, 360);
            UpdateButtons();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The panel at the top that shows the title, the subtitle and the picture.
        /// </summary>
        public Panel HeaderPanel
        {
            get { return _headerPanel; }
        }

        /// <summary>
        /// The panel at the bottom that holds the buttons.
        /// </summary>
        public Panel TrailerPanel
        {
            get { return _trailerPanel; }
        }

        /// <summary>
        /// The picture shown at the right of the header.
        /// </summary>
        public Image Picture
        {
            get { return _pictureBox.Image; }
            set { _pictureBox.Image = value; }
        }

        /// <summary>
        /// The title shown in the header.
        /// </summary>
        public string Title
        {
            get { return _titleLabel.Text; }
            set { _titleLabel.Text = value; }
        }

        /// <summary>
        /// The font of the subtitle, the Text of the page shown.
        /// </summary>
        public Font SubTitleFont
        {
            get { return _subTitleLabel.Font; }
            set { _subTitleLabel.Font = value; }
        }

        /// <summary>
        /// The pages of the wizard.
        /// </summary>
        public WizardPageCollection WizardPages
        {
            get { return _wizardPages; }
        }

        /// <summary>
        /// The index of the page shown, -1 when there is none. Setting it shows that page and
        /// raises WizardPageEnter.
        /// </summary>
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                if (value < 0 || value >= _wizardPages.Count)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                _selectedIndex = value;
                WizardPage page = _wizardPages[value];
                foreach (WizardPage other in _wizardPages)
                {
                    other.Visible = (other == page);
                }
                page.BringToFront();
                _subTitleLabel.Text = page.Text;
                UpdateButtons();
                if (WizardPageEnter != null)
                {
                    WizardPageEnter(page, this);
                }
            }
        }

        /// <summary>
        /// Shows the Back button (Yes), hides it (No), or shows it when a page before this one
        /// exists (Default).
        /// </summary>
        public Status ShowBackButton
        {
            get { return _showBackButton; }
            set { _showBackButton = value; UpdateButtons(); }
        }

        /// <summary>
        /// Shows the Next button (Yes), hides it (No), or shows it when a page after this one
        /// exists (Default).
        /// </summary>
        public Status ShowNextButton
        {
            get { return _showNextButton; }
            set { _showNextButton = value; UpdateButtons(); }
        }

        /// <summary>
        /// Shows the Finish button (Yes), hides it (No), or shows it on the last page (Default).
        /// </summary>
        public Status ShowFinishButton
        {
            get { return _showFinishButton; }
            set { _showFinishButton = value; UpdateButtons(); }
        }

        #endregion

        #region Pages

        /// <summary>
        /// Puts a new page into the page area, hidden until it is selected.
        /// </summary>
        internal void PageAdded(WizardPage page)
        {
            page.Visible = false;
            page.Dock = DockStyle.Fill;
            _pagePanel.Controls.Add(page);
            UpdateButtons();
        }

        /// <summary>
        /// Takes a page out of the page area; nothing is selected until a page is selected again.
        /// </summary>
        internal void PageRemoved(WizardPage page)
        {
            _pagePanel.Controls.Remove(page);
            _selectedIndex = -1;
            _subTitleLabel.Text = String.Empty;
            UpdateButtons();
        }

        #endregion

        #region Buttons

        /// <summary>
        /// Shows or hides each button from its Status and the page shown.
        /// </summary>
        private void UpdateButtons()
        {
            int count = _wizardPages.Count;
            _backButton.Visible = IsShown(_showBackButton, _selectedIndex > 0);
            _nextButton.Visible = IsShown(_showNextButton, _selectedIndex >= 0 && _selectedIndex < count - 1);
            _finishButton.Visible = IsShown(_showFinishButton, count > 0 && _selectedIndex == count - 1);
        }

        private static bool IsShown(Status status, bool byDefault)
        {
            return status == Status.Yes || (status == Status.Default && byDefault);
        }

        private void NextButton_Click(object sender, EventArgs e)
        {
            CancelEventArgs args = new CancelEventArgs();
            if (NextClick != null)
            {
                NextClick(this, args);
            }
            if (!args.Cancel && _selectedIndex < _wizardPages.Count - 1)
            {
                this.SelectedIndex = _selectedIndex + 1;
            }
        }

        private void BackButton_Click(object sender, EventArgs e)
        {
            CancelEventArgs args = new CancelEventArgs();
            if (BackClick != null)
            {
                BackClick(this, args);
            }
            if (!args.Cancel && _selectedIndex > 0)
            {
                this.SelectedIndex = _selectedIndex - 1;
            }
        }

        private void FinishButton_Click(object sender, EventArgs e)
        {
            if (FinishClick != null)
            {
                FinishClick(this, EventArgs.Empty);
            }
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            if (CancelClick != null)
            {
                CancelClick(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
