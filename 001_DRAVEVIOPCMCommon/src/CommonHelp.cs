/*
 * Resolves the help file under a given base folder at construction and fails early if it is
 * missing, then opens one of its topics for a control's help request and marks that request as
 * handled.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace DRAVEVIO.PCM.Common
{
	/// <summary>
	/// Summary description for CommonHelp.
	/// </summary>
	public class CommonHelp
	{
		public CommonHelp(string pcmFrameLocation)
		{
			// HELP_PATH already begins with a backslash, so the folder should be passed without a
			// trailing one.
			m_HelpFilePath = pcmFrameLocation + HELP_PATH;

			if (!File.Exists(m_HelpFilePath))
				throw new ApplicationException("Path and/or help file does not exist. Wrong path or name specified!");
		}

		public void ShowHelp(object sender, ref HelpEventArgs hlpEvent, string topic)
		{
			if (m_HelpFilePath == null || m_HelpFilePath.Length == 0)
				throw new ApplicationException("Help file is not initialized!");

			Control c = (Control)sender;

			// The topic gets ".html" appended, so topic "Intro" opens the page "Intro.html" inside
			// the help file.
			Help.ShowHelp(c, m_HelpFilePath, HelpNavigator.Topic, topic+".html");
			hlpEvent.Handled = true;
		}

		//Help file
		private const string HELP_PATH = @"\help\PCM600.chm";
		
		//Variables associated with this class
		private string m_HelpFilePath = "";
	}
}
