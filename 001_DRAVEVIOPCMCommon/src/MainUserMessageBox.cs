/*
 * Shows an exception in a modal dialog: a label with a short message and a collapsible rich text
 * box that lists every exception in the inner chain with its stack trace. The constructor sets the
 * caption and a fallback text. ShowDialog(Exception, ...) then stores the exception, fills the
 * label and details through OpenMode and BuildErrorString, and opens the form. If any of that
 * throws, a standard MessageBox carrying the same details is shown instead. The Details button
 * toggles the form between a height of 136 and an expanded or maximized size.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using DRAVEVIO.PCM.Common;

namespace DRAVEVIO.PCM.Common
{
	/// <summary>
	/// MainMessageBox summary
	/// </summary>
	public class MainUserMessageBox : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.Button btnDetails;
		private System.Windows.Forms.ImageList imlImages;
		private System.Windows.Forms.RichTextBox txtDetails;
		private System.Windows.Forms.Button btnClose;

		private string fDefaultCaption = "";
		private string fDefaultText = "";
		private System.Exception fEx = null;

		private System.Windows.Forms.PictureBox pictureBox1;

		private bool fMaximizedDetails = false;

		private System.ComponentModel.IContainer components;

		public MainUserMessageBox(string caption, string defaultErrorText)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			LoadForm(caption, defaultErrorText);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
		}

		private void LoadForm(string caption, string defaultErrorText)
		{
			this.Text = caption;
			fDefaultCaption = caption;
			fDefaultText = defaultErrorText;
		}

		public void ShowDialog(System.Exception ex, bool autoTranslationCheck, bool maximizedDetails)
		{
			try
			{
				fEx = ex;
				OpenMode(autoTranslationCheck, maximizedDetails);
				// The parameterless ShowDialog is called only after OpenMode has filled the label
				// and details, so the form opens already populated.
				ShowDialog();
				 

			} //of try...
			catch (Exception e)
			{
				string msg = "Unable to log and show proper window to show message: ";
				// This line uses the inner exception message when there is one, else the message
				// of the shown exception.
				msg += (fEx.InnerException != null ? fEx.InnerException.Message : fEx.Message) + "\n" + "Details: " + txtDetails.Text + "\n" + "Reason: " + e.Message + ".\n";
				msg += "Exception to show: " + ex.Message + ".\n" + "Details: " + BuildErrorString(ex) + ".";
				MessageBox.Show(msg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
			} //of catch Exception...
		}

 
		private void OpenMode(bool autoTranslationCheck, bool maximizedDetails)
		{
			fMaximizedDetails = maximizedDetails;
			// it can be temporary only - probably
			// this code checks if there are reference to DRAVEVIO exceptions used in the tool
			
			StackTrace st = new StackTrace(fEx);

			// This is an exact type test. A class derived from TranslatedException takes the else
			// branch, where an autoTranslationCheck of true replaces its message with the
			// constructor's default text.
			if (fEx.GetType() == typeof(TranslatedException))
				lblText.Text = fEx.Message;
			else
			{
				if (!autoTranslationCheck)
					lblText.Text = fEx.Message;
				else 
					lblText.Text = fDefaultText;
			}
				
			txtDetails.Text = BuildErrorString(fEx);
		}

		private string BuildErrorString(System.Exception ex)
		{
			string message = "";
			message = "\n\nEXCEPTION TRACE:\n\n";
			message += ConcatMessage(ex);
			message += "STACK TRACE:\n\n";
			message += ConcatStackTrace(ex);
			return message;
		}

		/// <summary>
		/// The recursion reaches the innermost exception first, so the trace reads from inner to
		/// outer: for A wrapping B, B's source and stack come before A's. ConcatMessage orders the
		/// messages the same way.
		/// </summary>
		private string ConcatStackTrace(System.Exception ex)
		{
			string message = "";

			if (ex.InnerException != null)
				message = ConcatStackTrace(ex.InnerException);

			message = message + "Exception: " + ex.Source + "\n";
			message += string.Format("{0}\n\n", ex.StackTrace);
			
			return message;
		}

		private string ConcatMessage(System.Exception ex)
		{
			string message = "";
			
			if (ex.InnerException != null)
			{
				message = ConcatMessage(ex.InnerException);
			}
			
			message += string.Format("{0}.{1}:\n    {2}\n\n", ex.Source, ex.GetType().Name, ex.Message);
			
			return message;
		}

		private void InitializeComponent() 
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainUserMessageBox));
			this.btnClose = new System.Windows.Forms.Button();
			this.btnDetails = new System.Windows.Forms.Button();
			this.imlImages = new System.Windows.Forms.ImageList(this.components);
			this.lblText = new System.Windows.Forms.Label();
			this.txtDetails = new System.Windows.Forms.RichTextBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;

            resources.ApplyResources(this.btnClose, "btnClose");
			this.btnClose.Name = "btnClose";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnDetails
			// 
			this.btnDetails.CausesValidation = false;

            resources.ApplyResources(this.btnDetails, "btnDetails");
			this.btnDetails.ImageList = this.imlImages;
			this.btnDetails.Name = "btnDetails";
			this.btnDetails.Click += new System.EventHandler(this.btnDetails_Click);
			// 
			// imlImages
			// 
			this.imlImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlImages.ImageStream")));
			this.imlImages.TransparentColor = System.Drawing.SystemColors.Control;
			this.imlImages.Images.SetKeyName(0, "");
			this.imlImages.Images.SetKeyName(1, "");
			// 
			// lblText
			// 

            resources.ApplyResources(this.lblText, "lblText");
			this.lblText.Name = "lblText";
			// 
			// txtDetails
			// 
			this.txtDetails.BackColor = System.Drawing.SystemColors.InactiveCaptionText;

            resources.ApplyResources(this.txtDetails, "txtDetails");
			this.txtDetails.Name = "txtDetails";
			// 
			// pictureBox1
			// 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
			// 
			// MainUserMessageBox
			// 
			this.AcceptButton = this.btnDetails;

            resources.ApplyResources(this, "$this");
			this.CancelButton = this.btnClose;
            this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.txtDetails);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.btnDetails);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "MainUserMessageBox";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}

		#region Event handlers
		private void btnDetails_Click(object sender, System.EventArgs e)
		{
			// 136 is the collapsed height set below, and any other height counts as expanded.
			// Expanding with +200 gives 336, and the next click collapses the form again.
			if (this.Height == 136)
			{
				if(fMaximizedDetails == true)
					this.WindowState = FormWindowState.Maximized;
				else
					this.Height += 200;
				
				btnDetails.ImageIndex = 1;
			}
			else
			{
				// Restoring Normal first undoes a maximized state, which setting Height alone
				// would not.
				this.WindowState = FormWindowState.Normal;
				this.Height = 136;
				btnDetails.ImageIndex = 0;
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion
	}
}
