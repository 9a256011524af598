using System;
using System.Collections.Generic;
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
		// The texts of the steps still to show
		private Queue<String> fSteps = new Queue<String>();
		// Guards the shared step state
		private readonly object fLock = new object();
		// Is the update loop asked to end
		private volatile bool fStop = false;
		// Has the update loop started
		private bool fRunning = false;
		// The amount of steps of the form, created by UpdateForm
		private Int32 fNoOfSteps = 0;

		/// <summary>
		/// Initlaizes the form actions.
		/// </summary>
		/// <param name="owner">The owner form</param>
		/// <param name="noOfSteps">The amount of steps to pergorm</param>
		public ThreadActions(Form owner, Int32 noOfSteps)
		{
			// The form is created by UpdateForm, on the thread that shows and updates it.
			frmOwner = owner;
			fNoOfSteps = noOfSteps;
			fReady = true;
		}

		/// <summary>
		/// Should be called with the ThreadStart paramter of a thread to be runned
		/// with the form actions.
		/// </summary>
		public void UpdateForm()
		{
			lock (fLock)
			{
				if (fStop)
					return;
				fRunning = true;
			}
			frmActions = new FormActions(frmOwner, fNoOfSteps);
			try
			{
				frmActions.Show();
				frmActions.Refresh();
				// Runs until Dispose is called.
				while(!fStop)
				{
					// The flag and queued texts are shared across threads and guarded by fLock,
					// so every step performed is shown with its own text.
					lock (fLock)
					{
						if (fIsUpdated)
						{
							fIsUpdated = false;

							while (fSteps.Count > 0)
								frmActions.PerformStep(fSteps.Dequeue());
						}
					}
					frmActions.Refresh();
					Thread.Sleep(100);
				}
			}
			finally
			{
				// The window belongs to this thread: close it here, also when the thread is aborted.
				frmActions.Close();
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

			bool closeHere;
			lock (fLock)
			{
				fStop = true;
				closeHere = !fRunning;
			}

			if (closeHere && frmActions != null)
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
			lock (fLock)
			{
				fText = text;
				fSteps.Enqueue(text);
				fIsUpdated = true;
			}
		}

		/// <summary>Get the form actions</summary>
		public FormActions ActionsForm
		{
			get {return frmActions;}
			set {frmActions = value;}
		}
	}
}
