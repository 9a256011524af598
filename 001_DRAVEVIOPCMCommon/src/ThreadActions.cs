using System;
using System.Windows.Forms;
using System.Threading;

namespace DRAVEVIO.PCM.Common
{
	/// <summary>
	/// This class wraps a FormActions window to be able to be used in multithreading environment.
	/// </summary>
	internal class ThreadActions
	{
		// The form actions form to update
		private FormActions frmActions = null;
		// The owner form
		private Form frmOwner = null;
		// The text to show
		private String fText = "";
		// Are the frmActions update requred
		private bool fIsUpdated = false;
		// Is the thread setup completed
		private bool fReady = false;

		/// <summary>
		/// Initlaizes the form actions.
		/// </summary>
		/// <param name="owner">The owner form</param>
		/// <param name="noOfSteps">The amount of steps to pergorm</param>
		public ThreadActions(Form owner, Int32 noOfSteps)
		{
			// The form is created on the thread that constructs this object, not on the thread
			// that later runs UpdateForm.
			frmOwner = owner;
			frmActions = new FormActions(owner, noOfSteps);
			fReady = true;
		}

		/// <summary>
		/// Should be called with the ThreadStart paramter of a thread to be runned
		/// with the form actions.
		/// </summary>
		public void UpdateForm()
		{
			frmActions.Show();
			frmActions.Refresh();
			// Never returns; the thread running it ends only when aborted or when the process
			// stops. Dispose does not stop it.
			while(true)
			{
                // The flag and text are shared across threads without locking, so steps set within
                // the 100 ms sleep merge into one step showing the last text.
                if (fIsUpdated)
				{
					fIsUpdated = false;

					frmActions.PerformStep(fText);
				}
				frmActions.Refresh();
				Thread.Sleep(100);
			}
		}

		/// <summary>
		/// Shuts down the form actions form properly.
		/// </summary>
		public void Dispose()
		{
			// Wait until ready
			while (!fReady);
			
			// Gives the update loop one more cycle to show a pending step before the form closes.
			Thread.Sleep(100);

			if (frmActions != null)
			{
				frmActions.Close();
			}
		}

		/// <summary>This is the text sent to the form actions</summary>
		public String Text
		{
			// Gets the text
			get {return fText;}
			// Sets the text
			set {fText = value;}
		}

		/// <summary>
		/// Use this to perform a step in the form actions.
		/// </summary>
		/// <param name="text">The text to show</param>
		public void PerformStep(String text)
		{
			fText = text;
			fIsUpdated = true;	
		}

		/// <summary>Get the form actions</summary>
		public FormActions ActionsForm
		{
			get {return frmActions;}
			set {frmActions = value;}
		}
	}
}
