/*
 * Switches the mouse cursor to the wait cursor for as long as an instance lives, for use in a
 * using block. The parameterless constructor saves the current cursor. Dispose aborts any running
 * worker thread, disposes its helper and puts the saved cursor back, either on an owner form or
 * globally.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Collections;

namespace DRAVEVIO.PCM.Common
{

	public class ShowHourglass : System.IDisposable 
	{
		private Cursor curr = null;
		private Form ownerForm = null;
		private Thread t = null;
		private ArrayList fActionList = null; 
		private ThreadActions a = null;

		public ArrayList ActionList
		{
			get { return fActionList; }
		}

		public ShowHourglass()
		{
			curr = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
		}

		public ShowHourglass(Form f, int noOfActions)
		{}

        #region System.IDisposable Members

        public void Dispose()
        {
            if (t != null)
                if (t.IsAlive == true)
                    t.Abort();
            if (!(a == null))
                a.Dispose();
            if (ownerForm != null)
            {
                // this part fixes repaint issue with Main form during a PDF generation
                ownerForm.Cursor = curr;
                // Toggling TopMost around a forced refresh brings the owner form to the front and
                // repaints it at once, without leaving it permanently on top.
                ownerForm.TopMost = true;
                ownerForm.Refresh();
                ownerForm.Update();
                ownerForm.Show();
                ownerForm.TopMost = false;
            }
            else
                Cursor.Current = curr;
        }

        #endregion

		public void PerformStep(string stepText){}

		public void PerformStep()
		{
			PerformStep("");
		}
	}
}
