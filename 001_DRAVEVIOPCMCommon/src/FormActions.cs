using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DRAVEVIO.PCM.Common
{
	/// <summary>
	/// Summary description for FormActions.
	/// </summary>
	internal class FormActions : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.ProgressBar pbarProgress;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormActions(Form owner, Int32 noOfSteps)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Set the form position to the middle of the owner form
			if (owner.IsMdiChild)
				owner = owner.MdiParent;

			// Centering happens after InitializeComponent so the designer sizes are already set.
			this.Left = owner.Left + owner.Width / 2 - this.Width / 2;
			this.Top = owner.Top + owner.Height / 2 - this.Height / 2;
			
			// Zero or negative steps make Maximum or Value throw ArgumentOutOfRangeException.
			pbarProgress.Maximum = noOfSteps;
			pbarProgress.Value = 0;
			pbarProgress.Step = 1;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormActions));
			this.pbarProgress = new System.Windows.Forms.ProgressBar();
			this.lblText = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// pbarProgress
			// 
			resources.ApplyResources(this.pbarProgress, "pbarProgress");
			this.pbarProgress.Name = "pbarProgress";
			// 
			// lblText
			// 
			resources.ApplyResources(this.lblText, "lblText");
			this.lblText.Name = "lblText";
			// 
			// FormActions
			// 
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.pbarProgress);
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormActions";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);

		}
		#endregion

		public void PerformStep(String text)
		{
			// PerformStep stops at Maximum, so extra steps only change the text.
			pbarProgress.PerformStep();
			lblText.Text = text;
		}

		public void Finish()
		{
			pbarProgress.Value = pbarProgress.Maximum;
		}
	}
}
