using System.Configuration;

namespace DRAVEVIO.SCLTool.SCLGenerator.Properties
{
    /// <summary>
    /// The settings of the SCL tool (App.config, applicationSettings).
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// The one instance.
        /// </summary>
        private static Settings defaultInstance = (Settings)ApplicationSettingsBase.Synchronized(new Settings());

        /// <summary>
        /// Gets the one instance.
        /// </summary>
        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Gets the port of the relays' FTP servers.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("21")]
        public int FTPPort
        {
            get { return (int)this["FTPPort"]; }
        }
    }
}
