/*
 * Wraps a general communication configuration wizard and presents its pages as its own. The
 * constructor creates the inner wizard, and `SetWizardControl` and `SetTargetObject` pass the host
 * wizard control and the target object on to it. `SetWizardControl` must be called before
 * `SetTargetObject`, because `SetTargetObject` writes the title through `_parentWizard`.
 * `GetWizardPages` copies the inner pages into this form's own control. Handlers on the host
 * control switch the Back, Next and Finish buttons, and prefill fields when the first two pages
 * are entered.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DRAVEVIO.PCM.Communication;
using DRAVEVIO.PCM.PCMConfigurationWizard;
using DRAVEVIO.PCM.PCMInterfaces;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Forms;
using DRAVEVIO.PCM.Data;

namespace DRAVEVIO.PCM.REF542Plus.CP.CommunicationWizard
{
	/// <summary>
	/// Summary description for objecttypewizard.
	/// </summary>
	public class ObjectTypeWizardMain : WizardDialog ,IPCMConfigurationWizard, IDisposable
	{
		#region Init

        //Reference to Resource Manager
        public static System.Resources.ResourceManager ResourceManager = new System.Resources.ResourceManager(typeof(DRAVEVIO.PCM.REF542Plus.CP.Wizards.Dyn_WizardUITexts).FullName, System.Reflection.Assembly.GetExecutingAssembly());

		/// <summary>
		/// Set by `InitializeWizardPageArray` to the number of pages the inner wizard returned.
		/// </summary>
		int _m_NumOfCommunicationWizardPages = 0;
		IPCMNavigatorStructureObject _nso = null;
		DRAVEVIO.PCM.Data.DataStructureObject _dso = null;
		IPCMConfigurationWizardControl _parentWizard = null;

		IPCMConfigurationWizard _communicationWizard = null;

		/// <summary>
		/// Holds the same page objects as `_importedWizardPages`; only the array is new.
		/// </summary>
		WizardPage[] _wizardPages = null;
		WizardPage[] _importedWizardPages = null;
		private System.Windows.Forms.HelpProvider _helpProvider;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public ObjectTypeWizardMain() : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Created here so that the interface calls below always have an inner wizard to
			// forward to.
			_communicationWizard = new DRAVEVIO.PCM.Communication.CommunicationConfigWizard();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectTypeWizardMain));
            this._helpProvider = new System.Windows.Forms.HelpProvider();
            this.SuspendLayout();
            // 
            // wizardControl
            // 
            this.wizardControl.BackColor = Color.Silver;
            this.wizardControl.HeaderPanel.BackColor = System.Drawing.SystemColors.Window;
            this.wizardControl.HeaderPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("wizardControl.HeaderPanel.Dock")));
            this.wizardControl.HeaderPanel.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl.HeaderPanel.Location")));
            this.wizardControl.HeaderPanel.Name = "_panelTop";
            this.wizardControl.HeaderPanel.Size = ((System.Drawing.Size)(resources.GetObject("wizardControl.HeaderPanel.Size")));
            this.wizardControl.HeaderPanel.TabIndex = ((int)(resources.GetObject("wizardControl.HeaderPanel.TabIndex")));
            this.wizardControl.Picture = ((System.Drawing.Image)((System.Drawing.Image)(resources.GetObject("wizardControl.Picture"))));
            this.wizardControl.SubTitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wizardControl.TrailerPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("wizardControl.TrailerPanel.Dock")));
            this.wizardControl.TrailerPanel.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl.TrailerPanel.Location")));
            this.wizardControl.TrailerPanel.Name = "_panelBottom";
            this.wizardControl.TrailerPanel.Size = ((System.Drawing.Size)(resources.GetObject("wizardControl.TrailerPanel.Size")));
            this.wizardControl.TrailerPanel.TabIndex = ((int)(resources.GetObject("wizardControl.TrailerPanel.TabIndex")));
            //
            //Set the background color
            //
            this.BackColor = Color.CornflowerBlue;
            //
            //Set Localized resources
            //
            resources.ApplyResources(this, "$this");
            // 
            // ObjectTypeWizardMain
            // 
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ObjectTypeWizardMain";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.ResumeLayout(false);

		}
		#endregion

		#endregion

		#region IObjectTypeWizard Members

		public WizardPage[] GetWizardPages()
		{
			// Every call fetches the pages from the inner wizard again and rebuilds this form's
			// page list.
			InitializeWizardPageArray();
			AddWizardPagesToWizardControl();

			return _wizardPages;
		}

		/// <param name="wizardControl"></param>
		public void SetWizardControl(IPCMConfigurationWizardControl wizardControl)
		{
			//
			//Link images to wizard form
			//
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectTypeWizardMain));

			this._parentWizard = wizardControl;
			_parentWizard.Picture = ((System.Drawing.Image)(resources.GetObject("wizardControl.Picture")));
			// Finish and Back start hidden; the first Next click shows Back again.
			_parentWizard.ShowFinishButton = Status.No;
			_parentWizard.ShowBackButton = Status.No;
			// The handlers are added on every call, so a second call on the same control makes
			// each handler run twice.
			_parentWizard.NextClick += new System.ComponentModel.CancelEventHandler(wizardControl_NextClick);
			_parentWizard.BackClick += new System.ComponentModel.CancelEventHandler(wizardControl_BackClick);
			_parentWizard.WizardPageEnter += new WizardControl.WizardPageHandler(parentWizard_WizardPageEnter);
			_communicationWizard.SetWizardControl(_parentWizard);
		}

		/// <param name="nso"></param>
		public void SetTargetObject(IPCMNavigatorStructureObject nso)
		{
			_nso = nso;
			// Throws `InvalidCastException` if `Dso` is not a `DataStructureObject`.
			_dso = (DataStructureObject)nso.Dso;

			_communicationWizard.SetTargetObject(nso);

            // Throws `NullReferenceException` if `SetWizardControl` has not been called yet.
            _parentWizard.Title = _nso.Caption + " " + ResourceManager.GetString("communication");

		}

		#endregion

		#region private methods

        private void InitializeWizardPageArray()
        {
            _importedWizardPages = _communicationWizard.GetWizardPages();
            _m_NumOfCommunicationWizardPages = _importedWizardPages.Length;

            _wizardPages = new WizardPage[_m_NumOfCommunicationWizardPages];

            // Copies element by element; with zero imported pages, both arrays are empty.
            for (int i = 0; i < _m_NumOfCommunicationWizardPages; i++)
            {
                _wizardPages[i] = _importedWizardPages[i];
            }
        }

		private void AddWizardPagesToWizardControl()
		{		
			// Clearing first keeps repeated `GetWizardPages` calls from adding the pages twice.
			this.wizardControl.WizardPages.Clear();

			this.wizardControl.WizardPages.AddRange( _wizardPages );

			this.wizardControl.SelectedIndex=0;	
		}

		#endregion

		#region event handlers

		private void wizardControl_NextClick(object sender, System.ComponentModel.CancelEventArgs e)
		{
			WizardControl	wizard = (WizardControl) sender;

			// Any Next click makes Back visible, whatever page is current.
			_parentWizard.ShowBackButton = Status.Yes;


			// intercept going from dongle screen forward
			if( wizard.SelectedIndex == wizard.WizardPages.Count-2 )
			{
				// On the second-to-last page, the selection is set to index 2 and Next is swapped
				// for Finish. With five pages, that is when `SelectedIndex` is 3.
				wizard.SelectedIndex = 2;
				_parentWizard.ShowNextButton = Status.No;
				_parentWizard.ShowFinishButton = Status.Yes;
			}
		}

		private void wizardControl_BackClick(object sender, System.ComponentModel.CancelEventArgs e)
		{
			WizardControl	wizard = (WizardControl) sender;

			// Any Back click restores Next and hides Finish; Back is also hidden when the index is
			// 1.
			_parentWizard.ShowFinishButton = Status.No;
			_parentWizard.ShowNextButton = Status.Yes;
			if( wizard.SelectedIndex == 1 )
				_parentWizard.ShowBackButton = Status.No;

		}


		private void parentWizard_WizardPageEnter(WizardPage wp, WizardControl wc)
		{
			// Only direct children of the page are searched, and only on pages 0 and 1.
			if( wc.SelectedIndex == 0 || wc.SelectedIndex == 1 )
			{
				for( int i = 0; i < wp.Controls.Count; i++ )
				{
					if( wc.SelectedIndex == 0 )
						if( wp.Controls[i].GetType() == typeof( System.Windows.Forms.ComboBox ) )
						{
							ComboBox combo = (ComboBox)wp.Controls[i];
							for( int j = 0; j< combo.Items.Count; j++ )
							{
								// Upper-casing the item text makes the match case-insensitive. On
								// a match the combo is selected and locked, and the whole handler
								// returns. With no match the combo is left as it is.
								if( combo.Items[j].ToString().ToUpper() == "PCM 600" )
								{
									combo.SelectedIndex = j;
									combo.Enabled = false;
									return;
								}

							}
						}

					if( wc.SelectedIndex == 1 )
					{
						// The group is found by its exact caption text, so a different caption
						// leaves its port untouched.
						if (wp.Controls[i].GetType() == typeof(System.Windows.Forms.GroupBox) && wp.Controls[i].Text == "PCM600 communication")
						{//Puts the correct port number for PCM's communication
							for (int j = 0; j < wp.Controls[i].Controls.Count; j++)
							{
								if (wp.Controls[i].Controls[j].GetType() == typeof(System.Windows.Forms.NumericUpDown))
								{
									wp.Controls[i].Controls[j].Text = "99";
									// Only the inner loop ends here, so the scan goes on and can
									// still reach the "Transparent SPA" group.
									break;
								}
							}
						}
						if (wp.Controls[i].GetType() == typeof(System.Windows.Forms.GroupBox) && wp.Controls[i].Text == "Transparent SPA")
						{//Puts the correct port number for Transparent SPA communication
							for (int j = 0; j < wp.Controls[i].Controls.Count; j++)
							{
								if (wp.Controls[i].Controls[j].GetType() == typeof(System.Windows.Forms.NumericUpDown))
								{
									wp.Controls[i].Controls[j].Text = "99";
									// Returning here ends the handler, so controls after this
									// group are not visited.
									return;
								}
							}
						}
					}
				}
			}		
		}
		#endregion event handlers

		#region IDisposable Members

		/// <summary>
		/// Called through an `IDisposable` reference, only this method runs: it drops the
		/// references and then calls the base `Dispose`, which runs `Dispose(bool)`.
		/// </summary>
		void IDisposable.Dispose()
		{
			_nso = null;
			_dso = null;
			_communicationWizard = null;
			_parentWizard = null;
			base.Dispose();
		}

		#endregion	  		
	}
}
