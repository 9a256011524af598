using System;
using System.Collections;
using System.Globalization;
using System.Resources;
using DRAVEVIO.PCM.Common;

namespace DRAVEVIO.PCM.Common
{
	/// <summary>
	/// This class makes possible to simple support multilingual resources in the application
	/// This class performs appropriate handling of all standard ResXs included in the resource folder
	/// (For now, this class is responsible for language support of Measurement Tool
	/// </summary>
	public class Translator
	{
		private CultureInfo fCi = null; // holder of current culture info
		private ArrayList rms = null;

		/// <summary>
		/// Constructor for Translator object
		/// </summary>
		/// <param name="languageName">Name of language (including language and country code, for instance en_US)</param>
		/// <param name="resxFolderNames">Name of folder for ResX file</param>
		public Translator(string languageName, Resources.LanguageFolders[] resxFolderNames)
		{
			// Every failure, including one from the inner loop, is wrapped again here, so callers
			// always receive an ApplicationException.
			try
			{
				ChangeLanguage(languageName);
				rms = new ArrayList();

				// adding standard localization file folders
				if (resxFolderNames.Length == 0)
				{
					// all folders
					string[] resxFolders = Enum.GetNames(typeof(Resources.LanguageFolders));
					foreach (string folderName in resxFolders)
					{
						// The resource name is built from this class's namespace and the enum
						// name, so it depends on the LanguageStrings file sitting under
						// Language/<folder> in this assembly.
						ResourceManager rm = new ResourceManager(GetType().Namespace + ".Language." + folderName + ".LanguageStrings", GetType().Assembly);
						rms.Add(rm);
					}//of foreach...
				} //of if (resxFolderNames.Length == 0)...
				else
				{
                    foreach (Resources.LanguageFolders folderName in resxFolderNames)
					{
					    try
						{
							ResourceManager rm = new ResourceManager(GetType().Namespace + ".Language." + folderName.ToString() + ".LanguageStrings", GetType().Assembly);
							rms.Add(rm);
						} //of try...
						catch (Exception e)
						{
                            throw new System.ApplicationException("Unable to initialize resX from folder " + folderName + ".", e);		
						} //of catch...
					} //of foreach...
				} //of else...
			} //of try...
			catch (Exception e)
			{
				throw new System.ApplicationException("Unable to initialize resource manager to be able to translate texts", e);		
			} //of catch...
		}

		/// <summary>
		/// This method translates text for provided key string 
		/// </summary>
		/// <param name="keyName">Key for resource string. Should be constant!</param>
		/// <returns>Translated text. Upon failture returns null.</returns>
		public string Fetch(string keyName)
		{
			string translatedText = "";
			try
			{
				// Managers are asked in the order they were added, and the first non-empty text
				// wins, so folder order decides which text is used when a key appears twice.
				foreach(ResourceManager rm in rms)
				{
					translatedText = rm.GetString(keyName, fCi);
					if (translatedText != null && translatedText.Length > 0)
						break;
				}
				// A missing key and an empty translation both come back as null, so callers must
				// check for it.
				if (translatedText == null || translatedText.Length == 0)
					return null;
			} //of try...
			catch (Exception e)
			{
				// Any lookup failure, such as a null key or a missing resource file, is reported
				// to the caller as an ArgumentException.
				throw new System.ArgumentException("Invalid key string: " + keyName, e);
			} //of catch...
			return translatedText;
		}

		/// <summary>
		/// This method switches internal translator settings for engine to be prepared to provide translated strings for particular language.
		/// Standard four letter language identifier "ru-RU", for instance, should be used.
		/// Upon failture English ("en-US") will be used.
		/// </summary>
		/// <param name="languageName">Name of new language</param>
		public void ChangeLanguage(string languageName)
		{
			try
			{
				// Any name that CultureInfo rejects silently falls back to en-US, and nothing
				// tells the caller this happened.
				fCi = new CultureInfo(languageName);
			} //of try...
			catch
			{
				fCi = new CultureInfo("en-US");
			} //of catch...
		}
	}
}
