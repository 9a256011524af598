using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Timers;
namespace DRAVEVIO.PCM.REF542Plus.CP.PSTool
{
	/// <summary>
	/// Summary description for PasswordDialog.
	/// </summary>
	public class PasswordDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox _passwordText;
		private System.Windows.Forms.Label _passwordErrorInfoLabel;
		private System.Windows.Forms.PictureBox _passwordErrorPicture;
		private System.Windows.Forms.Label _passwordGuideLabel;
        private System.Windows.Forms.Button _theOK_Button;
        private System.Windows.Forms.Button _theCancel_Button;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private static System.Resources.ResourceManager _resourceManager = new System.Resources.ResourceManager("REF541_3_5.Dyn_REF541_3_5", System.Reflection.Assembly.GetExecutingAssembly());
		/// <summary>
		///	Construcotr
		/// </summary>
		public PasswordDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PasswordDialog));
			this._passwordText = new System.Windows.Forms.TextBox();
			this._passwordErrorInfoLabel = new System.Windows.Forms.Label();
			this._theOK_Button = new System.Windows.Forms.Button();
			this._theCancel_Button = new System.Windows.Forms.Button();
			this._passwordErrorPicture = new System.Windows.Forms.PictureBox();
			this._passwordGuideLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// PasswordText
			// 
			this._passwordText.AccessibleDescription = ((string)(resources.GetObject("PasswordText.AccessibleDescription")));
			this._passwordText.AccessibleName = ((string)(resources.GetObject("PasswordText.AccessibleName")));
			this._passwordText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PasswordText.Anchor")));
			this._passwordText.AutoSize = ((bool)(resources.GetObject("PasswordText.AutoSize")));
			this._passwordText.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PasswordText.BackgroundImage")));
			this._passwordText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("PasswordText.Dock")));
			this._passwordText.Enabled = ((bool)(resources.GetObject("PasswordText.Enabled")));
			this._passwordText.Font = ((System.Drawing.Font)(resources.GetObject("PasswordText.Font")));
			this._passwordText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("PasswordText.ImeMode")));
			this._passwordText.Location = ((System.Drawing.Point)(resources.GetObject("PasswordText.Location")));
			this._passwordText.MaxLength = ((int)(resources.GetObject("PasswordText.MaxLength")));
			this._passwordText.Multiline = ((bool)(resources.GetObject("PasswordText.Multiline")));
			this._passwordText.Name = "PasswordText";
			this._passwordText.PasswordChar = ((char)(resources.GetObject("PasswordText.PasswordChar")));
			this._passwordText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("PasswordText.RightToLeft")));
			this._passwordText.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("PasswordText.ScrollBars")));
			this._passwordText.Size = ((System.Drawing.Size)(resources.GetObject("PasswordText.Size")));
			this._passwordText.TabIndex = ((int)(resources.GetObject("PasswordText.TabIndex")));
			this._passwordText.Text = resources.GetString("PasswordText.Text");
			this._passwordText.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("PasswordText.TextAlign")));
			this._passwordText.Visible = ((bool)(resources.GetObject("PasswordText.Visible")));
			this._passwordText.WordWrap = ((bool)(resources.GetObject("PasswordText.WordWrap")));
			// 
			// PasswordErrorInfoLabel
			// 
			this._passwordErrorInfoLabel.AccessibleDescription = ((string)(resources.GetObject("PasswordErrorInfoLabel.AccessibleDescription")));
			this._passwordErrorInfoLabel.AccessibleName = ((string)(resources.GetObject("PasswordErrorInfoLabel.AccessibleName")));
			this._passwordErrorInfoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PasswordErrorInfoLabel.Anchor")));
			this._passwordErrorInfoLabel.AutoSize = ((bool)(resources.GetObject("PasswordErrorInfoLabel.AutoSize")));
			this._passwordErrorInfoLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("PasswordErrorInfoLabel.Dock")));
			this._passwordErrorInfoLabel.Enabled = ((bool)(resources.GetObject("PasswordErrorInfoLabel.Enabled")));
			this._passwordErrorInfoLabel.Font = ((System.Drawing.Font)(resources.GetObject("PasswordErrorInfoLabel.Font")));
			this._passwordErrorInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("PasswordErrorInfoLabel.Image")));
			this._passwordErrorInfoLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("PasswordErrorInfoLabel.ImageAlign")));
			this._passwordErrorInfoLabel.ImageIndex = ((int)(resources.GetObject("PasswordErrorInfoLabel.ImageIndex")));
			this._passwordErrorInfoLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("PasswordErrorInfoLabel.ImeMode")));
			this._passwordErrorInfoLabel.Location = ((System.Drawing.Point)(resources.GetObject("PasswordErrorInfoLabel.Location")));
			this._passwordErrorInfoLabel.Name = "PasswordErrorInfoLabel";
			this._passwordErrorInfoLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("PasswordErrorInfoLabel.RightToLeft")));
			this._passwordErrorInfoLabel.Size = ((System.Drawing.Size)(resources.GetObject("PasswordErrorInfoLabel.Size")));
			this._passwordErrorInfoLabel.TabIndex = ((int)(resources.GetObject("PasswordErrorInfoLabel.TabIndex")));
			this._passwordErrorInfoLabel.Text = resources.GetString("PasswordErrorInfoLabel.Text");
			this._passwordErrorInfoLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("PasswordErrorInfoLabel.TextAlign")));
			this._passwordErrorInfoLabel.Visible = ((bool)(resources.GetObject("PasswordErrorInfoLabel.Visible")));
			// 
			// OK_Button
			// 
			this._theOK_Button.AccessibleDescription = ((string)(resources.GetObject("OK_Button.AccessibleDescription")));
			this._theOK_Button.AccessibleName = ((string)(resources.GetObject("OK_Button.AccessibleName")));
			this._theOK_Button.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("OK_Button.Anchor")));
			this._theOK_Button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("OK_Button.BackgroundImage")));
			this._theOK_Button.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("OK_Button.Dock")));
			this._theOK_Button.Enabled = ((bool)(resources.GetObject("OK_Button.Enabled")));
			this._theOK_Button.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("OK_Button.FlatStyle")));
			this._theOK_Button.Font = ((System.Drawing.Font)(resources.GetObject("OK_Button.Font")));
			this._theOK_Button.Image = ((System.Drawing.Image)(resources.GetObject("OK_Button.Image")));
			this._theOK_Button.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("OK_Button.ImageAlign")));
			this._theOK_Button.ImageIndex = ((int)(resources.GetObject("OK_Button.ImageIndex")));
			this._theOK_Button.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("OK_Button.ImeMode")));
			this._theOK_Button.Location = ((System.Drawing.Point)(resources.GetObject("OK_Button.Location")));
			this._theOK_Button.Name = "OK_Button";
			this._theOK_Button.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("OK_Button.RightToLeft")));
			this._theOK_Button.Size = ((System.Drawing.Size)(resources.GetObject("OK_Button.Size")));
			this._theOK_Button.TabIndex = ((int)(resources.GetObject("OK_Button.TabIndex")));
			this._theOK_Button.Text = resources.GetString("OK_Button.Text");
			this._theOK_Button.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("OK_Button.TextAlign")));
			this._theOK_Button.Visible = ((bool)(resources.GetObject("OK_Button.Visible")));
			this._theOK_Button.Click += new System.EventHandler(this.button1_Click);
			// 
			// Cancel_Button
			// 
			this._theCancel_Button.AccessibleDescription = ((string)(resources.GetObject("Cancel_Button.AccessibleDescription")));
			this._theCancel_Button.AccessibleName = ((string)(resources.GetObject("Cancel_Button.AccessibleName")));
			this._theCancel_Button.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Cancel_Button.Anchor")));
			this._theCancel_Button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Cancel_Button.BackgroundImage")));
			this._theCancel_Button.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Cancel_Button.Dock")));
			this._theCancel_Button.Enabled = ((bool)(resources.GetObject("Cancel_Button.Enabled")));
			this._theCancel_Button.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("Cancel_Button.FlatStyle")));
			this._theCancel_Button.Font = ((System.Drawing.Font)(resources.GetObject("Cancel_Button.Font")));
			this._theCancel_Button.Image = ((System.Drawing.Image)(resources.GetObject("Cancel_Button.Image")));
			this._theCancel_Button.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Cancel_Button.ImageAlign")));
			this._theCancel_Button.ImageIndex = ((int)(resources.GetObject("Cancel_Button.ImageIndex")));
			this._theCancel_Button.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Cancel_Button.ImeMode")));
			this._theCancel_Button.Location = ((System.Drawing.Point)(resources.GetObject("Cancel_Button.Location")));
			this._theCancel_Button.Name = "Cancel_Button";
			this._theCancel_Button.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Cancel_Button.RightToLeft")));
			this._theCancel_Button.Size = ((System.Drawing.Size)(resources.GetObject("Cancel_Button.Size")));
			this._theCancel_Button.TabIndex = ((int)(resources.GetObject("Cancel_Button.TabIndex")));
			this._theCancel_Button.Text = resources.GetString("Cancel_Button.Text");
			this._theCancel_Button.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Cancel_Button.TextAlign")));
			this._theCancel_Button.Visible = ((bool)(resources.GetObject("Cancel_Button.Visible")));
			this._theCancel_Button.Click += new System.EventHandler(this.button2_Click);
			// 
			// PasswordErrorPicture
			// 
			this._passwordErrorPicture.AccessibleDescription = ((string)(resources.GetObject("PasswordErrorPicture.AccessibleDescription")));
			this._passwordErrorPicture.AccessibleName = ((string)(resources.GetObject("PasswordErrorPicture.AccessibleName")));
			this._passwordErrorPicture.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PasswordErrorPicture.Anchor")));
			this._passwordErrorPicture.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PasswordErrorPicture.BackgroundImage")));
			this._passwordErrorPicture.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("PasswordErrorPicture.Dock")));
			this._passwordErrorPicture.Enabled = ((bool)(resources.GetObject("PasswordErrorPicture.Enabled")));
			this._passwordErrorPicture.Font = ((System.Drawing.Font)(resources.GetObject("PasswordErrorPicture.Font")));
			this._passwordErrorPicture.Image = ((System.Drawing.Image)(resources.GetObject("PasswordErrorPicture.Image")));
			this._passwordErrorPicture.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("PasswordErrorPicture.ImeMode")));
			this._passwordErrorPicture.Location = ((System.Drawing.Point)(resources.GetObject("PasswordErrorPicture.Location")));
			this._passwordErrorPicture.Name = "PasswordErrorPicture";
			this._passwordErrorPicture.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("PasswordErrorPicture.RightToLeft")));
			this._passwordErrorPicture.Size = ((System.Drawing.Size)(resources.GetObject("PasswordErrorPicture.Size")));
			this._passwordErrorPicture.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("PasswordErrorPicture.SizeMode")));
			this._passwordErrorPicture.TabIndex = ((int)(resources.GetObject("PasswordErrorPicture.TabIndex")));
			this._passwordErrorPicture.TabStop = false;
			this._passwordErrorPicture.Text = resources.GetString("PasswordErrorPicture.Text");
			this._passwordErrorPicture.Visible = ((bool)(resources.GetObject("PasswordErrorPicture.Visible")));
			// 
			// PasswordGuideLabel
			// 
			this._passwordGuideLabel.AccessibleDescription = ((string)(resources.GetObject("PasswordGuideLabel.AccessibleDescription")));
			this._passwordGuideLabel.AccessibleName = ((string)(resources.GetObject("PasswordGuideLabel.AccessibleName")));
			this._passwordGuideLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PasswordGuideLabel.Anchor")));
			this._passwordGuideLabel.AutoSize = ((bool)(resources.GetObject("PasswordGuideLabel.AutoSize")));
			this._passwordGuideLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("PasswordGuideLabel.Dock")));
			this._passwordGuideLabel.Enabled = ((bool)(resources.GetObject("PasswordGuideLabel.Enabled")));
			this._passwordGuideLabel.Font = ((System.Drawing.Font)(resources.GetObject("PasswordGuideLabel.Font")));
			this._passwordGuideLabel.Image = ((System.Drawing.Image)(resources.GetObject("PasswordGuideLabel.Image")));
			this._passwordGuideLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("PasswordGuideLabel.ImageAlign")));
			this._passwordGuideLabel.ImageIndex = ((int)(resources.GetObject("PasswordGuideLabel.ImageIndex")));
			this._passwordGuideLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("PasswordGuideLabel.ImeMode")));
			this._passwordGuideLabel.Location = ((System.Drawing.Point)(resources.GetObject("PasswordGuideLabel.Location")));
			this._passwordGuideLabel.Name = "PasswordGuideLabel";
			this._passwordGuideLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("PasswordGuideLabel.RightToLeft")));
			this._passwordGuideLabel.Size = ((System.Drawing.Size)(resources.GetObject("PasswordGuideLabel.Size")));
			this._passwordGuideLabel.TabIndex = ((int)(resources.GetObject("PasswordGuideLabel.TabIndex")));
			this._passwordGuideLabel.Text = resources.GetString("PasswordGuideLabel.Text");
			this._passwordGuideLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("PasswordGuideLabel.TextAlign")));
			this._passwordGuideLabel.Visible = ((bool)(resources.GetObject("PasswordGuideLabel.Visible")));
			// 
			// PasswordDialog
			// 
			this.AcceptButton = this._theOK_Button;
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this._passwordGuideLabel);
			this.Controls.Add(this._passwordErrorPicture);
			this.Controls.Add(this._theCancel_Button);
			this.Controls.Add(this._theOK_Button);
			this.Controls.Add(this._passwordErrorInfoLabel);
			this.Controls.Add(this._passwordText);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "PasswordDialog";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// event handler for the button1 - OK - click event
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}
		/// <summary>
		///	get the password
		/// </summary>
		/// <returns></returns>
		public string GetPassword()
		{
			return _passwordText.Text;
		}
		/// <summary>
		/// event handler for hte button2 - cancel - click event
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}
	}
}
