using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using DRAVEVIO.SCLTool.Utilities;
using PC128Encrypter;

namespace DRAVEVIO.SCLTool.SCLGenerator
{
    /// <summary>
    /// Writer of the ECM file: the settings of the relay's Ethernet communication module (IEC 61850, HTTP,
    /// MODBUS-TCP, SPA-TCP, SNTP and security). The file holds one section a protocol, "[name]", followed by
    /// its lines "Key=value#"; the service password is written encoded with PC128Class and
    /// SCLToolConstants.CryptKey, as the PCM plug-in's ECM import decodes it. Import reads such a file back.
    /// </summary>
    public class ECMExport
    {
        #region Constants

        /// <summary>
        /// Section of the IEC 61850 protocol.
        /// </summary>
        public const string IEC61850 = "IEC61850";

        /// <summary>
        /// Section of the web server.
        /// </summary>
        public const string HTTP = "HTTP";

        /// <summary>
        /// Section of the MODBUS-TCP protocol.
        /// </summary>
        public const string MODBUSTCP = "MODBUS-TCP";

        /// <summary>
        /// Section of the SPA-TCP protocol.
        /// </summary>
        public const string SPATCP = "SPA-TCP";

        /// <summary>
        /// Section of the time synchronization.
        /// </summary>
        public const string SNTP = "SNTP";

        /// <summary>
        /// Section of the security settings.
        /// </summary>
        public const string SECURITY = "Security";

        /// <summary>
        /// Key of the "Yes"/"No" switch that each section starts with.
        /// </summary>
        public const string ENABLE = "Enable";

        /// <summary>
        /// Key of the service password, which the file holds encoded.
        /// </summary>
        const string SERVICEPASSWORD = "ServicePassword";

        /// <summary>
        /// Value of an address that is not set.
        /// </summary>
        const string NOADDRESS = "0.0.0.0";

        #endregion

        #region Members

        /// <summary>
        /// One table a section, in the order of the file. Each has one row, and the name of each column is its key.
        /// </summary>
        private DataSet _sections = new DataSet("ECM");

        #endregion

        #region Constructor

        /// <summary>
        /// Creates the settings of a module with every protocol disabled and no address set.
        /// </summary>
        public ECMExport()
        {
            AddSection(IEC61850);
            AddSection(HTTP);
            DataTable modbus = AddSection(MODBUSTCP, "Version", "V1.0", "AccessModuleEnabled", "No");
            for (int i = 1; i <= 10; i++)
            {
                modbus.Columns.Add("AuthorizedClientAddress" + i).DefaultValue = NOADDRESS;
            }
            for (int i = 1; i <= 4; i++)
            {
                modbus.Columns.Add("PriorityClientAddress" + i).DefaultValue = NOADDRESS;
                modbus.Columns.Add("PriorityClientConnectMax" + i).DefaultValue = "0";
            }
            modbus.Columns.Add("NotPriorityClientConnectMax").DefaultValue = "4";
            DataTable spa = AddSection(SPATCP, "AccessModuleEnabled", "No");
            for (int i = 1; i <= 4; i++)
            {
                spa.Columns.Add("AuthorizedClientAddress" + i).DefaultValue = NOADDRESS;
            }
            // The SNTP keys are the attributes under which the SCL generation reads the settings.
            DataTable sntp = AddSection(SNTP, "sntpClientMode", "0");
            for (int i = 1; i <= 4; i++)
            {
                sntp.Columns.Add("sntpServerIp" + i).DefaultValue = NOADDRESS;
            }
            foreach (string key in new string[] { "timezonecorrection", "DSTCorrection", "StartWeekDay", "StartMonthDay", "StartMonth", "StartDay",
                "StartMinute", "StartSecond", "EndWeekDay", "EndMonthDay", "EndMonth", "EndDay", "EndMinute", "EndSecond" })
            {
                sntp.Columns.Add(key).DefaultValue = "0";
            }
            AddSection(SECURITY, "UserName", string.Empty, SERVICEPASSWORD, string.Empty);
            foreach (DataTable section in _sections.Tables)
            {
                section.Rows.Add(section.NewRow());
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the SNTP settings: one row whose columns are named as the attributes that the SCL generation reads
        /// (sntpClientMode, sntpServerIp1-4, timezonecorrection, DSTCorrection, StartWeekDay ... EndSecond).
        /// </summary>
        public DataTable SNTPSettings
        {
            get { return _sections.Tables[SNTP]; }
        }

        /// <summary>
        /// Gets the security settings: one row with UserName and ServicePassword (not encoded).
        /// </summary>
        public DataTable SecuritySettings
        {
            get { return _sections.Tables[SECURITY]; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Gets whether a section's protocol is enabled.
        /// </summary>
        /// <param name="section">Name of the section, e.g. ECMExport.MODBUSTCP.</param>
        public bool IsEnabled(string section)
        {
            return _sections.Tables[section].Rows[0][ENABLE].ToString() == "Yes";
        }

        /// <summary>
        /// Enables or disables a section's protocol.
        /// </summary>
        /// <param name="section">Name of the section, e.g. ECMExport.MODBUSTCP.</param>
        /// <param name="enabled">True to enable it.</param>
        public void SetEnabled(string section, bool enabled)
        {
            _sections.Tables[section].Rows[0][ENABLE] = enabled ? "Yes" : "No";
        }

        /// <summary>
        /// Takes the settings that the MODBUS-TCP dialog gives (ModbusTCP.GetModbusTCPData).
        /// </summary>
        /// <param name="modbusData">Tables "Authorized" and "Priority", one row each.</param>
        public void SetModbusTCPData(DataSet modbusData)
        {
            foreach (DataTable table in modbusData.Tables)
            {
                CopyValues(table, _sections.Tables[MODBUSTCP]);
            }
        }

        /// <summary>
        /// Gets the MODBUS-TCP settings as the dialog's one-argument constructor takes them: access module switch,
        /// 10 authorized addresses, 4 priority addresses, their 4 connection limits and the not-priority limit.
        /// </summary>
        public DataTable GetModbusInfo()
        {
            List<string> keys = new List<string>();
            keys.Add("AccessModuleEnabled");
            for (int i = 1; i <= 10; i++)
            {
                keys.Add("AuthorizedClientAddress" + i);
            }
            for (int i = 1; i <= 4; i++)
            {
                keys.Add("PriorityClientAddress" + i);
            }
            for (int i = 1; i <= 4; i++)
            {
                keys.Add("PriorityClientConnectMax" + i);
            }
            keys.Add("NotPriorityClientConnectMax");
            return CreateInfo(_sections.Tables[MODBUSTCP], keys.ToArray());
        }

        /// <summary>
        /// Takes the settings that the SPA-TCP dialog gives (SPATCPProperties.GetSPATCPData).
        /// </summary>
        /// <param name="spaData">One row: AccessModuleEnabled and AuthorizedClientAddress1-4.</param>
        public void SetSPATCPData(DataTable spaData)
        {
            CopyValues(spaData, _sections.Tables[SPATCP]);
        }

        /// <summary>
        /// Gets the SPA-TCP settings as the dialog's one-argument constructor takes them: 4 authorized addresses
        /// and the access module switch.
        /// </summary>
        public DataTable GetSpaInfo()
        {
            return CreateInfo(_sections.Tables[SPATCP], "AuthorizedClientAddress1", "AuthorizedClientAddress2",
                "AuthorizedClientAddress3", "AuthorizedClientAddress4", "AccessModuleEnabled");
        }

        /// <summary>
        /// Writes the ECM file.
        /// </summary>
        /// <param name="fileName">Full path of the file.</param>
        public void Export(string fileName)
        {
            string key = SCLToolConstants.CryptKey;
            PC128Class encrypter = new PC128Class();
            StringBuilder text = new StringBuilder();
            text.AppendLine("# ECM file of the REF542plus Ethernet communication module");
            foreach (DataTable section in _sections.Tables)
            {
                text.AppendLine("[" + section.TableName + "]");
                foreach (DataColumn column in section.Columns)
                {
                    string value = section.Rows[0][column].ToString();
                    if (column.ColumnName == SERVICEPASSWORD)
                    {
                        value = encrypter.Encode(ref key, ref value);
                    }
                    text.AppendLine(column.ColumnName + "=" + value + "#");
                }
            }
            File.WriteAllText(fileName, text.ToString());
        }

        /// <summary>
        /// Reads an ECM file.
        /// </summary>
        /// <param name="fileName">Full path of the file.</param>
        /// <returns>The settings that the file holds.</returns>
        /// <exception cref="FormatException">The file lacks a section or key of an ECM file.</exception>
        public static ECMExport Import(string fileName)
        {
            ECMExport ecm = new ECMExport();
            string key = SCLToolConstants.CryptKey;
            PC128Class encrypter = new PC128Class();
            DataTable section = null;
            List<string> found = new List<string>();
            foreach (string line in File.ReadAllLines(fileName))
            {
                string text = line.Split('#')[0].Trim();
                int equals = text.IndexOf('=');
                if (text.StartsWith("[") && text.EndsWith("]"))
                {
                    section = ecm._sections.Tables[text.Substring(1, text.Length - 2)];
                }
                else if (section != null && equals > 0 && section.Columns.Contains(text.Substring(0, equals).Trim()))
                {
                    string name = text.Substring(0, equals).Trim();
                    string value = text.Substring(equals + 1).Trim();
                    if (name == SERVICEPASSWORD && value.Length > 0)
                    {
                        value = encrypter.Decode(ref key, ref value);
                    }
                    section.Rows[0][name] = value;
                    if (!found.Contains(section.TableName + name))
                    {
                        found.Add(section.TableName + name);
                    }
                }
            }
            int keys = 0;
            foreach (DataTable table in ecm._sections.Tables)
            {
                keys += table.Columns.Count;
            }
            if (found.Count != keys)
            {
                throw new FormatException(RCAParserXML.GetStringFromResourceFile("SCLGenerator_ECM_MS_ES_2"));
            }
            return ecm;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Adds a section whose first key is Enable ("No"), followed by the given keys and their default values.
        /// </summary>
        /// <param name="name">Name of the section.</param>
        /// <param name="keysAndValues">Pairs of key and default value.</param>
        /// <returns>The section's table.</returns>
        private DataTable AddSection(string name, params string[] keysAndValues)
        {
            DataTable section = _sections.Tables.Add(name);
            section.Columns.Add(ENABLE).DefaultValue = "No";
            for (int i = 0; i < keysAndValues.Length; i += 2)
            {
                section.Columns.Add(keysAndValues[i]).DefaultValue = keysAndValues[i + 1];
            }
            return section;
        }

        /// <summary>
        /// Copies the first row's values of a table into the section's columns of the same names.
        /// </summary>
        private static void CopyValues(DataTable from, DataTable section)
        {
            foreach (DataColumn column in from.Columns)
            {
                section.Rows[0][column.ColumnName] = from.Rows[0][column].ToString();
            }
        }

        /// <summary>
        /// Creates a one-row table of a section's values in the given order.
        /// </summary>
        private static DataTable CreateInfo(DataTable section, params string[] keys)
        {
            DataTable info = new DataTable(section.TableName);
            foreach (string key in keys)
            {
                info.Columns.Add(key);
            }
            DataRow row = info.NewRow();
            foreach (string key in keys)
            {
                row[key] = section.Rows[0][key];
            }
            info.Rows.Add(row);
            return info;
        }

        #endregion
    }
}
