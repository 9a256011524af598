/*
 * Stand-in for the wizard dialog of the third-party library Crownwood DotNetMagic, which no
 * registry serves. Own code, written from its user (006 ObjectTypeWizardMain derives from it and
 * fills its public field wizardControl): a form that holds one WizardControl; Finish closes it
 * with DialogResult.OK, Cancel with DialogResult.Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;

namespace Crownwood.DotNetMagic.Forms
{
    /// <summary>
    /// A form that shows a wizard.
    /// </summary>
    public class WizardDialog : Form
    {
        #region Fields

        /// <summary>
        /// The wizard that fills the form.
        /// </summary>
        public WizardControl wizardControl;

        #endregion

        #region Constructor

        public WizardDialog()
        {
            this.wizardControl = new WizardControl();
            this.wizardControl.Dock = DockStyle.Fill;
            this.wizardControl.FinishClick += new EventHandler(wizardControl_FinishClick);
            this.wizardControl.CancelClick += new EventHandler(wizardControl_CancelClick);
            this.Controls.Add(this.wizardControl);
            this.ClientSize = new Size(480, 360);
            this.StartPosition = FormStartPosition.CenterParent;
        }

        #endregion

        #region Event handlers

        private void wizardControl_FinishClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void wizardControl_CancelClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #endregion
    }
}
