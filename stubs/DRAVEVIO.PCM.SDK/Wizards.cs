/*
 * Plain stand-in of the host's communication wizard (DRAVEVIO.PCM.PCMConfigurationWizard,
 * DRAVEVIO.PCM.Communication.CommunicationConfigWizard) and of the wizard interfaces an object
 * type implements (DRAVEVIO.PCM.PCMInterfaces). PCMConfigurationWizard is the form: it asks the
 * node's object type for its wizard (IPCMConfigurationWizardBroker; else it uses the general
 * CommunicationConfigWizard), hands the wizard itself as the wizard control and the node as the
 * target, and shows the wizard's pages in a Crownwood WizardControl, which raises NextClick,
 * BackClick and WizardPageEnter with itself as sender. Finish records that the object's
 * communication is set up (Communication in its DataStructureTypeCollection). The general
 * wizard's pages: the protocol (a ComboBox holding "PCM 600"), the ports (GroupBoxes "PCM600
 * communication" and "Transparent SPA", each with a NumericUpDown), the IED's IP address, which
 * is stored in the node's property "IP" when the last page is shown, and a closing page.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using DRAVEVIO.PCM.Communication;
using DRAVEVIO.PCM.Data;
using DRAVEVIO.PCM.Data.EnumTypes;
using DRAVEVIO.PCM.PCMInterfaces;

namespace DRAVEVIO.PCM.PCMInterfaces
{
    /// <summary>
    /// The host's wizard as an object type's wizard sees it.
    /// </summary>
    public interface IPCMConfigurationWizardControl
    {
        Image Picture { set; }
        Status ShowFinishButton { set; }
        Status ShowBackButton { set; }
        Status ShowNextButton { set; }
        string Title { set; }
        event CancelEventHandler NextClick;
        event CancelEventHandler BackClick;
        event WizardControl.WizardPageHandler WizardPageEnter;
    }

    /// <summary>
    /// Pages that a wizard adds to the host's wizard for a target node.
    /// </summary>
    public interface IPCMConfigurationWizard
    {
        WizardPage[] GetWizardPages();
        void SetWizardControl(IPCMConfigurationWizardControl wizardControl);
        void SetTargetObject(IPCMNavigatorStructureObject nso);
    }

    /// <summary>
    /// An object type that has its own communication wizard.
    /// </summary>
    public interface IPCMConfigurationWizardBroker
    {
        IPCMConfigurationWizard GetConfigurationWizard();
    }
}

namespace DRAVEVIO.PCM.PCMConfigurationWizard
{
    /// <summary>
    /// The host's communication wizard form for one node.
    /// </summary>
    public class PCMConfigurationWizard : Form, IPCMConfigurationWizardControl
    {
        private WizardControl _wizardControl;
        private IPCMNavigatorStructureObject _nso;

        public PCMConfigurationWizard(IPCMNavigatorStructureObject nso)
        {
            _nso = nso;
            _wizardControl = new WizardControl();
            _wizardControl.Dock = DockStyle.Fill;
            _wizardControl.FinishClick += new EventHandler(wizardControl_FinishClick);
            _wizardControl.CancelClick += new EventHandler(wizardControl_CancelClick);
            this.Controls.Add(_wizardControl);
            this.ClientSize = new Size(480, 360);

            IPCMConfigurationWizardBroker broker = nso.PCMObjectType as IPCMConfigurationWizardBroker;
            IPCMConfigurationWizard wizard = (broker != null) ? broker.GetConfigurationWizard() : new CommunicationConfigWizard();
            wizard.SetWizardControl(this);
            wizard.SetTargetObject(nso);
            _wizardControl.WizardPages.AddRange(wizard.GetWizardPages());
            if (_wizardControl.WizardPages.Count > 0)
            {
                _wizardControl.SelectedIndex = 0;
            }
        }

        #region IPCMConfigurationWizardControl Members

        public Image Picture
        {
            set { _wizardControl.Picture = value; }
        }

        public Status ShowFinishButton
        {
            set { _wizardControl.ShowFinishButton = value; }
        }

        public Status ShowBackButton
        {
            set { _wizardControl.ShowBackButton = value; }
        }

        public Status ShowNextButton
        {
            set { _wizardControl.ShowNextButton = value; }
        }

        public string Title
        {
            set
            {
                _wizardControl.Title = value;
                this.Text = value;
            }
        }

        public event CancelEventHandler NextClick
        {
            add { _wizardControl.NextClick += value; }
            remove { _wizardControl.NextClick -= value; }
        }

        public event CancelEventHandler BackClick
        {
            add { _wizardControl.BackClick += value; }
            remove { _wizardControl.BackClick -= value; }
        }

        public event WizardControl.WizardPageHandler WizardPageEnter
        {
            add { _wizardControl.WizardPageEnter += value; }
            remove { _wizardControl.WizardPageEnter -= value; }
        }

        #endregion

        private void wizardControl_FinishClick(object sender, EventArgs e)
        {
            if (!_nso.Dso.DataStructureTypeCollection.Contains(DataStructureType.Communication))
            {
                _nso.Dso.DataStructureTypeCollection.Add(DataStructureType.Communication);
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void wizardControl_CancelClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}

namespace DRAVEVIO.PCM.Communication
{
    /// <summary>
    /// The host's general communication wizard pages.
    /// </summary>
    public class CommunicationConfigWizard : IPCMConfigurationWizard
    {
        private WizardPage[] _pages;
        private TextBox _ipAddress = new TextBox();
        private IPCMNavigatorStructureObject _nso;

        public CommunicationConfigWizard()
        {
            ComboBox protocol = new ComboBox();
            protocol.DropDownStyle = ComboBoxStyle.DropDownList;
            protocol.Items.Add("PCM 600");
            protocol.Location = new Point(16, 16);

            _ipAddress.Location = new Point(16, 16);

            _pages = new WizardPage[] {
                NewPage("Communication protocol", protocol),
                NewPage("Ports", NewPortGroup("PCM600 communication", 16), NewPortGroup("Transparent SPA", 96)),
                NewPage("IP address of the IED", _ipAddress),
                NewPage("Click Finish to apply the communication settings.") };
        }

        #region IPCMConfigurationWizard Members

        public WizardPage[] GetWizardPages()
        {
            return _pages;
        }

        public void SetWizardControl(IPCMConfigurationWizardControl wizardControl)
        {
            wizardControl.WizardPageEnter += new WizardControl.WizardPageHandler(wizardControl_WizardPageEnter);
        }

        public void SetTargetObject(IPCMNavigatorStructureObject nso)
        {
            _nso = nso;
            if (nso.Dso.HasProperty("IP"))
            {
                _ipAddress.Text = Convert.ToString(nso.Dso.GetPropertyValue("IP"));
            }
        }

        #endregion

        private void wizardControl_WizardPageEnter(WizardPage wp, WizardControl wc)
        {
            if (wp == _pages[_pages.Length - 1])
            {
                if (!_nso.Dso.HasProperty("IP"))
                {
                    _nso.Dso.CreatePropertySpec(new PropertySpec("IP", "System.String"));
                }
                _nso.Dso.SetPropertyValue("IP", _ipAddress.Text);
            }
        }

        private static WizardPage NewPage(string text, params Control[] controls)
        {
            WizardPage page = new WizardPage();
            page.Text = text;
            page.Controls.AddRange(controls);
            return page;
        }

        private static GroupBox NewPortGroup(string text, int top)
        {
            GroupBox group = new GroupBox();
            group.Text = text;
            group.SetBounds(16, top, 240, 64);
            NumericUpDown port = new NumericUpDown();
            port.Location = new Point(16, 24);
            group.Controls.Add(port);
            return group;
        }
    }
}
