/*
 * Shows a small dialog where the user picks an ECM file, then reads it line by line to take a user
 * name and a decoded service password from it. The OK handler opens the file and hands the reader
 * to ReadECMFile, which fills the private fields that the read-only properties expose to the
 * caller once the form closes. A non-empty decoded password is also copied into DRCommon.Password,
 * and SCLToolConstants.IsECMImport is set after a full read. The progress bar is only animated in
 * two halves around the parse and does not track real file progress.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using PC128Encrypter;
using DRAVEVIO.SCLTool.Utilities;
    
namespace DRAVEVIO.PCM.REF542Plus.CP.DR
{
    /// <summary>
    /// Summary description for ImportECM.
    /// </summary>
    public class ImportECMWizard : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// These three fields start empty and are set only by browsing, by the OK handler or by
		/// ReadECMFile.
		/// </summary>
		private string _userID=string.Empty;
		private string _password=string.Empty;
        private string _ecmFileName=string.Empty;
		
		private System.Windows.Forms.TextBox txtImportECM;
		private System.Windows.Forms.Label labelImportECM;
		private System.Windows.Forms.Button btnImportECM;
		private System.Windows.Forms.Button btnOK_ImportECM;
		private System.Windows.Forms.OpenFileDialog openFileECM;
        private System.Windows.Forms.ProgressBar progressBarImportECM;
        private System.Windows.Forms.Button btnCancel_ImportECm;
        
      		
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportECMWizard));
            this.txtImportECM = new System.Windows.Forms.TextBox();
            this.labelImportECM = new System.Windows.Forms.Label();
            this.btnImportECM = new System.Windows.Forms.Button();
            this.btnOK_ImportECM = new System.Windows.Forms.Button();
            this.openFileECM = new System.Windows.Forms.OpenFileDialog();
            this.progressBarImportECM = new System.Windows.Forms.ProgressBar();
            this.btnCancel_ImportECm = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtImportECM
            // 
            this.txtImportECM.Location = new System.Drawing.Point(115, 52);
            this.txtImportECM.Name = "txtImportECM";
            this.txtImportECM.Size = new System.Drawing.Size(177, 20);
            this.txtImportECM.TabIndex = 0;
            // 
            // labelImportECM
            // 
            this.labelImportECM.AutoSize = true;
            this.labelImportECM.Location = new System.Drawing.Point(30, 55);
            this.labelImportECM.Name = "labelImportECM";
            this.labelImportECM.Size = new System.Drawing.Size(49, 13);
            this.labelImportECM.TabIndex = 1;
            this.labelImportECM.Text = "ECM File";
            // 
            // btnImportECM
            // 
            this.btnImportECM.Location = new System.Drawing.Point(323, 50);
            this.btnImportECM.Name = "btnImportECM";
            this.btnImportECM.Size = new System.Drawing.Size(75, 23);
            this.btnImportECM.TabIndex = 2;
            this.btnImportECM.Text = "Browse";
            this.btnImportECM.UseVisualStyleBackColor = true;
            this.btnImportECM.Click += new System.EventHandler(this.btnImportECM_Click);
            // 
            // btnOK_ImportECM
            // 
            this.btnOK_ImportECM.Location = new System.Drawing.Point(79, 106);
            this.btnOK_ImportECM.Name = "btnOK_ImportECM";
            this.btnOK_ImportECM.Size = new System.Drawing.Size(75, 23);
            this.btnOK_ImportECM.TabIndex = 3;
            this.btnOK_ImportECM.Text = "OK";
            this.btnOK_ImportECM.UseVisualStyleBackColor = true;
            this.btnOK_ImportECM.Click += new System.EventHandler(this.btnOK_ImportECM_Click);
            // 
            // progressBarImportECM
            // 
            this.progressBarImportECM.Location = new System.Drawing.Point(33, 144);
            this.progressBarImportECM.Maximum = 10000;
            this.progressBarImportECM.Name = "progressBarImportECM";
            this.progressBarImportECM.Size = new System.Drawing.Size(365, 14);
            this.progressBarImportECM.Step = 5;
            this.progressBarImportECM.TabIndex = 4;
            this.progressBarImportECM.Visible = false;
            // 
            // btnCancel_ImportECm
            // 
            this.btnCancel_ImportECm.Location = new System.Drawing.Point(245, 106);
            this.btnCancel_ImportECm.Name = "btnCancel_ImportECm";
            this.btnCancel_ImportECm.Size = new System.Drawing.Size(75, 23);
            this.btnCancel_ImportECm.TabIndex = 5;
            this.btnCancel_ImportECm.Text = "Cancel";
            this.btnCancel_ImportECm.UseVisualStyleBackColor = true;
            this.btnCancel_ImportECm.Click += new System.EventHandler(this.btnCancel_ImportECm_Click);
            // 
            // ImportECMWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(410, 170);
            this.Controls.Add(this.btnCancel_ImportECm);
            this.Controls.Add(this.progressBarImportECM);
            this.Controls.Add(this.btnOK_ImportECM);
            this.Controls.Add(this.btnImportECM);
            this.Controls.Add(this.labelImportECM);
            this.Controls.Add(this.txtImportECM);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ImportECMWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Import ECM Wizard";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Callers read these after the form closes, and they stay empty if the file had no
		/// matching entries.
		/// </summary>
		public string UserID
		{
			get
			{
				return(this._userID);
			}
		}

		public string Password
		{
			get
			{
				return(this._password);
			}
		}

        public string ECMFileName
        {
            get
            {
                return (this._ecmFileName);
            }
        }
		/// <summary>
		/// Constructor
		/// </summary>
		public ImportECMWizard()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		
		/// <summary>
		/// Selects the ecm file
		/// </summary>
		private void btnImportECM_Click(object sender, System.EventArgs e)
		{
        // A new dialog is built on each click, so the initial file name and filter never carry
        // over from an earlier browse.
        openFileECM=new OpenFileDialog();
        openFileECM.Filter="ECM Files (*.ecm)|*.ecm";
        openFileECM.FileName="";
        // Cancelling leaves the earlier chosen path and the text box unchanged.
        if(openFileECM.ShowDialog()== DialogResult.Cancel)
           return;
			    
             _ecmFileName = openFileECM.FileName;
            txtImportECM.Text=_ecmFileName;
		}
		/// <summary>
		/// Cancels the form.
		/// </summary>
		private void btnCancel_ImportECm_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

        /// <summary>
        /// Submits Import Button Actions
        /// </summary>
        private void btnOK_ImportECM_Click(object sender, System.EventArgs e)
        {
            // Typed text overrides a path picked by browsing, because it is copied in after the
            // browse.
            if (this.txtImportECM.Text.Trim() != string.Empty)
                this._ecmFileName = this.txtImportECM.Text.Trim();
            // With neither a typed nor a browsed path, the form stays open and nothing is read.
            if (this._ecmFileName == string.Empty)
                return;
            using (StreamReader ecmFile = new StreamReader(this._ecmFileName))
            {
                this.ReadECMFile(ecmFile);
            }
            // An ECM file with an empty or absent ServicePassword leaves any earlier
            // DRCommon.Password in place.
            if (this.Password != "" && this.Password != null)
            {
                DRCommon.Password = this.Password;
            }
            this.Close();
        }

        private void ReadECMFile(StreamReader ecmFile)
        {
            string text = string.Empty;
            string value = string.Empty;

            const string SINGLE_LINE_COMMENT = "=";
            string[] lines;

            // The key is passed by ref to Decode together with the encoded value.
            string key = SCLToolConstants.CryptKey;
            PC128Class c = new PC128Class();

            this.Refresh();
            this.progressBarImportECM.Visible = true;
            this.btnOK_ImportECM.Enabled = false;
            try
            {
            // With Minimum 0, Maximum 10000 and Step 5, this runs 1001 steps and fills the bar to
            // 5005 before any line is parsed.
            for (int i = this.progressBarImportECM.Minimum; i <= this.progressBarImportECM.Maximum / 2; i += this.progressBarImportECM.Step)
            {
                this.progressBarImportECM.PerformStep();
                System.Windows.Forms.Application.DoEvents();
                this.btnImportECM.Enabled = false;

            }

            while ((text = ecmFile.ReadLine()) != null)
            {
                // Example: "UserName=admin # note" splits on '=' into "UserName" and "admin #
                // note", and the '#' split plus Trim below leaves "admin"; any text after a second
                // '=' is dropped.
                lines = text.Split(SINGLE_LINE_COMMENT.ToCharArray());
                // Keys must match exactly, so "UserName =" with a space or any other key is
                // ignored.
                switch (lines[0].ToString())
                {
                    case "UserName":
                        value = lines[1].ToString();

                        lines = value.Split('#');
                        value = lines[0].ToString().Trim();

                        this._userID = value;
                        break;
                    case "ServicePassword":
                        value = lines[1].ToString();

                        lines = value.Split('#');
                        value = lines[0].ToString().Trim();
                        // An empty value is not decoded, and a later non-empty line with the same
                        // key overwrites the earlier one.
                        if (value !="")
                             this._password = c.Decode(ref key, ref value);

                        break;
                   
                }

            }            
            // Starts from the current 5005 and steps to 10000; PerformStep stops at Maximum.
            for (int i = this.progressBarImportECM.Value; i <= this.progressBarImportECM.Maximum; i += this.progressBarImportECM.Step)
            {
                this.progressBarImportECM.PerformStep();
                System.Windows.Forms.Application.DoEvents();
            }
            // The flag and the success message are reached only if the whole file was read without
            // an exception.
            SCLToolConstants.IsECMImport = true;
            string info = "File is imported successfully.";
            System.Windows.Forms.MessageBox.Show(info, "Ref542Plus");
            this.progressBarImportECM.Refresh();
            }
            finally
            {
                // Runs on success or failure, so the buttons are usable again and the bar is
                // hidden and reset to zero.
                this.progressBarImportECM.Value = this.progressBarImportECM.Minimum;
                this.progressBarImportECM.Visible = false;
                this.btnImportECM.Enabled = true;
                this.btnOK_ImportECM.Enabled = true;
            }
        }
      
    }

    
}
