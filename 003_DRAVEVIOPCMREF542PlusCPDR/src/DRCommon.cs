/*
 * Holds process-wide FTP connection settings and two file paths in static fields behind static
 * get/set properties, so every reader sees the last value assigned anywhere. Setters do no checks.
 * FTPServer starts null, the credentials start with built-in defaults, and both paths start empty.
 */
namespace DRAVEVIO.PCM.REF542Plus.CP.DR {
    public class DRCommon {
        static string _strFTPServer;
        static string _strUserId = "dravevio";
        static string _strPwd = "<password>";
        private static string _strDistRecPath = string.Empty;
        private static string _strMapFilePath = string.Empty;

        /// <summary>
        /// Returns null until something assigns it, because its field has no initializer.
        /// </summary>
        public static string FTPServer {
            get {
                return _strFTPServer;
            }
            set {
                _strFTPServer = value;
            }
        }
        public static string UserId {
            get {
                return _strUserId;
            }
            set {
                _strUserId = value;
            }
        }
        public static string Password {
            get {
                return _strPwd;
            }
            set {
                _strPwd = value;
            }
        }


        public static string DistRecPath
        {
            get { return _strDistRecPath; }
            set
            {
                _strDistRecPath = value;
            }
        }
        public static string HDRMapFilePath
        {
            get { return _strMapFilePath; }
            set
            {
                _strMapFilePath = value;
            }
        }
    }
}
