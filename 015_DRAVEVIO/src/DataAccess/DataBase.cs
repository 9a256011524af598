namespace DataAccess
{
    /// <summary>
    /// Storage paths of the application's context.
    /// </summary>
    public class DataBase
    {
        #region public members

        /// <summary>
        /// Folder of the user's files.
        /// </summary>
        public string clientPath;

        /// <summary>
        /// TFWS path.
        /// </summary>
        public string tfwsPath;

        /// <summary>
        /// Classified path.
        /// </summary>
        public string classifiedPath;

        /// <summary>
        /// SDT file.
        /// </summary>
        public string sdtFile;

        #endregion public members
    }
}
