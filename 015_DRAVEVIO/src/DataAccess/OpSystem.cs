using System;
using System.IO;

namespace DataAccess
{
    /// <summary>
    /// Storage paths of the operating system the tool runs on.
    /// </summary>
    public class OpSystem
    {
        #region public members

        /// <summary>
        /// The one instance.
        /// </summary>
        public static OpSystem Instance = new OpSystem();

        /// <summary>
        /// Folder of the user's files on Windows Vista and later: the local application data folder.
        /// </summary>
        public string clientStoragePathVISTA = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "REF542plus\\3.0");

        /// <summary>
        /// Folder of the user's files on earlier Windows versions: the application data folder.
        /// </summary>
        public string clientStoragePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "REF542plus\\3.0");

        /// <summary>
        /// TFWS path (no part of the tool reads it).
        /// </summary>
        public string tfwsPath;

        /// <summary>
        /// Classified path (no part of the tool reads it).
        /// </summary>
        public string classifiedPath;

        /// <summary>
        /// SDT file (no part of the tool reads it).
        /// </summary>
        public string sdtFile;

        #endregion public members
    }
}
