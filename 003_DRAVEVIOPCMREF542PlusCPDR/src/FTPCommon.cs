/*
 * Holds FTP connection settings and two file paths in static fields, so all code using this class
 * shares one copy; each property reads or writes its field directly, with no checks.
 */
namespace DRAVEVIO.PCM.REF542Plus.CP.DR
{
    public class FTPCommon
    {
        #region Instance Vars
        /// <summary>
        /// Starts as an anonymous login until a caller assigns UserId; Password also starts with a
        /// fixed default.
        /// </summary>
        private static string _sUserId = "anonymous";
        /// <summary>
        /// The only field left null, so FTPServer returns null until a caller assigns it.
        /// </summary>
        private static string _sFTPServer;
        private static string _sPwd = "a@b";
        /// <summary>
        /// Both paths start empty rather than null.
        /// </summary>
        private static string _sDistRecPath = string.Empty;
        private static string _sMapFilePath = string.Empty;

        #endregion Instance Vars

        #region Properties
        /// <summary>
        /// FTP Server
        /// </summary>
        public static string FTPServer
        {
            get { return _sFTPServer; }
            set { _sFTPServer = value; }

        }
          
            /// <summary>
            /// User ID
            /// </summary>
       
        public static string UserId
        {
            get { return _sUserId; }
            set { _sUserId = value; }

        }
         /// <summary>
            /// Password
            /// </summary>
        
        public static string Password
        {
            get { return _sPwd; }
            set { _sPwd = value; }

        }
          
         /// <summary>
            /// Distrubance Recorder 
            /// </summary>
             public static string DistRecPath
        {
            get { return _sDistRecPath; }
            set { _sDistRecPath = value; }
        }
             public static string HDRMapFilePath
        {
            get { return _sMapFilePath; }
            set { _sMapFilePath = value; }  
        }
        #endregion Properties
    }



}
