/*
 * Example host of the REF542plus PCM plug-in: plays the IED manager's part with the SDK stand-in
 * (stubs/DRAVEVIO.PCM.SDK) and no more. It creates the kernel and a small project in the
 * Communication structure (station AA1; IED REF542plus_1, whose IP names the relay's FTP
 * stand-in on 127.0.0.1; function F1 revision 2; logical node PTOC51 in logical device LD1),
 * loads the object type REF542Plus and runs what its menus offer: the IED's verbs, the
 * disturbance recorder (count, list, fetch, delete) and the parameter dispatcher (session, read,
 * write) against the stand-in relay's parameters in memory.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DRAVEVIO.PCM.Communication;
using DRAVEVIO.PCM.Data;
using DRAVEVIO.PCM.Data.EnumTypes;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Data.ParameterDataServer;
using DRAVEVIO.PCM.PCMInterfaces.Tools;
using DRAVEVIO.PCM.PCMInterfaces.Tools.DRInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Tools.PST;
using DRAVEVIO.PCM.REF542Plus.CP.Object;
using DRAVEVIO.PCM.Utility.Logging;

namespace PCMHost
{
    /// <summary>
    /// The host's window: a menu of the IED's verbs, of the disturbance recorder and of the
    /// parameter dispatcher; a grid of the parameters (or of the recordings listed) and a log of
    /// what each call gave.
    /// </summary>
    public class HostForm : Form
    {
        #region Members

        /// <summary>
        /// The open password (V160) that the stand-in relay holds. The project holds none, so the
        /// parameter session asks the user for it.
        /// </summary>
        public const string RelayPassword = "542";

        private const string ParameterTable = "DRAVEVIOParameterDataPropertyTable";
        private PCMKernel _kernel;
        private REF542Plus _objectType;
        private PCMNavigatorStructureObject _ied;
        private IPCMDRDispatcher _drDispatcher;
        private IPCMParameterDispatcher _parameterDispatcher;
        private DataTable _parameters = new DataTable("Parameters");
        private DataGridView _grid = new DataGridView();
        private TextBox _log = new TextBox();

        #endregion

        /// <summary>
        /// Creates the kernel, loads the object type, builds the project and the window.
        /// </summary>
        /// <param name="relayAddress">Address of the relay's FTP server, e.g. 127.0.0.1:2121.</param>
        public HostForm(string relayAddress)
        {
            string dataLocation = Path.Combine(Path.GetTempPath(), "PCMHost");
            Directory.CreateDirectory(dataLocation);
            PCMToolMessage.LogFile = Path.Combine(dataLocation, "PCM600.log");
            _kernel = new PCMKernel("PCM600", dataLocation);
            _kernel.AddTool("UMS", new PCMUserManagement("operator"));
            _kernel.AddTool("SCLHandler", new SCLImportTool());
            _objectType = new REF542Plus();
            _kernel.AddObjectType(_objectType);

            PCMNavigatorStructure structure = _kernel.Navigator.GetStructure(DataStructureType.Communication);
            _kernel.Navigator.ActiveStructure = structure;
            PCMNavigatorStructureObject station = structure.AddObject(null, "AA1", new HostObjectType("Station", DataStructureObjectType.Station),
                Dso(DataStructureObjectType.Station, DataStructureObject.DefaultTable, "SCLTechnicalKey", "AA1"));
            _ied = structure.AddObject(station, "REF542plus_1", _objectType, Dso(DataStructureObjectType.IED, DataStructureObject.DefaultTable,
                "SCLTechnicalKey", "AA1J1Q01A1", "IEDType", _objectType.IEDType, "IP", relayAddress));
            PCMNavigatorStructureObject function = structure.AddObject(_ied, "F1", new HostObjectType("Function", DataStructureObjectType.Compound),
                Dso(DataStructureObjectType.Compound, DataStructureObject.DefaultTable, "FunctionID", "F1", "FunctionRevision", "2"));
            PCMNavigatorStructureObject device = structure.AddObject(_ied, "LD1", new HostObjectType("LD", DataStructureObjectType.Compound),
                Dso(DataStructureObjectType.Compound, DataStructureObject.DefaultTable));
            DataStructureObject nodeDso = Dso(DataStructureObjectType.LogicalNode, ParameterTable, "FunctionID", "F1", "FunctionRevision", "2");
            nodeDso.CreatePropertySpec(new PropertySpec("LNClass", "System.String"));
            nodeDso.SetPropertyValue("LNClass", "PTOC");
            PCMNavigatorStructureObject node = structure.AddObject(device, "PTOC51", new HostObjectType("Logical Node", DataStructureObjectType.LogicalNode), nodeDso);

            // The relay's side, as the relay holds it: its model, session status, open password and
            // settings.
            Hashtable relay = PCMCommunicationWrapper.RelayParameters(_ied.Dso);
            relay["F"] = "REF542plus";
            relay["V156"] = "0";
            relay["V160"] = RelayPassword;
            relay["V151"] = "";
            relay["S198"] = "";
            relay["001S001"] = "2";
            relay["001S002"] = "1.5";
            relay["001S003"] = "0.3";

            // The parameters of the function and the logical node, as the object type lists them.
            foreach (string column in new string[] { "Node", "Parameter", "Text", "Value", "Status" })
            {
                _parameters.Columns.Add(column);
            }
            string resourceDirectory;
            AddParameters(function, _objectType.GetParameters(function));
            AddParameters(node, _objectType.GetLanguageMappedParametersForLNs(node, out resourceDirectory));

            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem verbs = new ToolStripMenuItem(_ied.Caption);
            foreach (PCMVerb verb in _ied.PCMObjectType.GetVerbs(_ied))
            {
                PCMVerb chosen = verb;
                verbs.DropDownItems.Add(verb.Text, null, delegate { Run(chosen.Text, delegate { chosen.PerformClick(_ied); }); });
            }
            ToolStripMenuItem recorder = new ToolStripMenuItem("Disturbance recorder");
            recorder.DropDownItems.Add("Count", null, delegate { Run("Count", CountRecordings); });
            recorder.DropDownItems.Add("List", null, delegate { Run("List", ListRecordings); });
            recorder.DropDownItems.Add("Fetch all", null, delegate { Run("Fetch all", delegate { FetchRecordings(false); }); });
            recorder.DropDownItems.Add("Fetch chosen", null, delegate { Run("Fetch chosen", delegate { FetchRecordings(true); }); });
            recorder.DropDownItems.Add("Delete chosen", null, delegate { Run("Delete chosen", delegate { DeleteRecordings(true); }); });
            recorder.DropDownItems.Add("Delete all", null, delegate { Run("Delete all", delegate { DeleteRecordings(false); }); });
            ToolStripMenuItem parameters = new ToolStripMenuItem("Parameters");
            parameters.DropDownItems.Add("Begin session", null, delegate { Run("Begin session", BeginSession); });
            parameters.DropDownItems.Add("Read", null, delegate { Run("Read", delegate { Session().StartParameterReadJob(Descriptions(false), ParameterJobControl.ContinueOnError); }); });
            parameters.DropDownItems.Add("Write", null, delegate { Run("Write", delegate { Session().StartParameterWriteJob(Descriptions(true), ParameterJobControl.ContinueOnError); }); });
            parameters.DropDownItems.Add("End session", null, delegate { Run("End session", EndSession); });
            menu.Items.AddRange(new ToolStripItem[] { verbs, recorder, parameters });

            Text = "PCM host example: " + _ied.Caption + " at " + relayAddress;
            Size = new Size(800, 500);
            _grid.Dock = DockStyle.Fill;
            _grid.AllowUserToAddRows = false;
            _grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _grid.DataSource = _parameters;
            _log.Multiline = true;
            _log.ReadOnly = true;
            _log.ScrollBars = ScrollBars.Vertical;
            _log.Dock = DockStyle.Bottom;
            _log.Height = 160;
            Controls.Add(_grid);
            Controls.Add(_log);
            Controls.Add(menu);
            MainMenuStrip = menu;
        }

        #region Project

        /// <summary>
        /// A data object of the type with string properties (name, value, ...) in the table.
        /// </summary>
        private static DataStructureObject Dso(DataStructureObjectType type, string table, params string[] properties)
        {
            DataStructureObject dso = new DataStructureObject(type);
            if (!dso.HasPropertyTable(table))
            {
                dso.CreatePropertyTable(table);
            }
            for (int i = 0; i < properties.Length; i += 2)
            {
                dso.CreatePropertySpec(new PropertySpec(properties[i], "System.String"), table);
                dso.SetPropertyValue(properties[i], table, properties[i + 1]);
            }
            return dso;
        }

        private void AddParameters(IPCMNavigatorStructureObject nso, IParameterTypeData[] parameters)
        {
            foreach (IParameterTypeData parameter in parameters)
            {
                _parameters.Rows.Add(nso.Caption, parameter.Name, parameter.Text, "", "");
            }
        }

        #endregion

        #region Disturbance recorder

        /// <summary>
        /// The object type's disturbance recorder, which offers once to import the ECM file (the
        /// relay's FTP password).
        /// </summary>
        private IPCMDRDispatcher Recorder()
        {
            if (_drDispatcher == null)
            {
                _drDispatcher = _objectType.GetDRDispatcher();
                _drDispatcher.onUploadIEDRecording += delegate { Log("The recorder reports: recordings fetched."); };
                _drDispatcher.onDeleteRecording += delegate { Log("The recorder reports: recordings deleted."); };
            }
            _drDispatcher.InitializeDRConn(_ied);
            return _drDispatcher;
        }

        private void CountRecordings()
        {
            bool possiblyMore = false;
            int count = Recorder().GetNumberOfRecordings(_ied, ref possiblyMore);
            Log(count + " recordings on the relay" + (possiblyMore ? ", possibly more" : ""));
        }

        private void ListRecordings()
        {
            DataTable recordings = Recorder().GetAvailableRecordingsData(_ied);
            _grid.DataSource = recordings;
            Log(recordings.Rows.Count + " recordings listed");
        }

        private void FetchRecordings(bool chosen)
        {
            string folder = Path.Combine(_kernel.PCMDataLocation, "Recordings");
            if (chosen)
            {
                Recorder().UploadIEDRecordings(_ied, Chosen(), folder);
            }
            else
            {
                Recorder().UploadIEDRecordings(_ied, folder);
            }
            Log("In " + folder + ": " + string.Join(" ", Array.ConvertAll(Directory.GetFiles(folder), new Converter<string, string>(Path.GetFileName))));
        }

        private void DeleteRecordings(bool chosen)
        {
            if (chosen)
            {
                Recorder().DeleteRecordings(_ied, Chosen());
            }
            else
            {
                Recorder().DeleteRecordings(_ied);
            }
            ListRecordings();
        }

        /// <summary>
        /// The ids of the recordings chosen in the list.
        /// </summary>
        private ArrayList Chosen()
        {
            ArrayList ids = new ArrayList();
            if (_grid.DataSource != _parameters)
            {
                foreach (DataGridViewRow row in _grid.SelectedRows)
                {
                    ids.Add(row.Cells["DRRecordingID"].Value);
                }
            }
            if (ids.Count == 0)
            {
                throw new InvalidOperationException("List the recordings and choose some first.");
            }
            Log("Chosen: " + string.Join(" ", (string[])ids.ToArray(typeof(string))));
            return ids;
        }

        #endregion

        #region Parameters

        private void BeginSession()
        {
            IPCMParameterDispatcher dispatcher = _objectType.GetParameterDispatcher();
            dispatcher.ParameterJobStatusEvent += JobStatus;
            dispatcher.ParameterJobReadyEvent += JobReady;
            dispatcher.BeginSession(_ied);
            _parameterDispatcher = dispatcher;
            Log("Session open");
        }

        private void EndSession()
        {
            Session().EndSession();
            _parameterDispatcher = null;
            Log("Session closed");
        }

        private IPCMParameterDispatcher Session()
        {
            if (_parameterDispatcher == null)
            {
                throw new InvalidOperationException("Begin a session first.");
            }
            return _parameterDispatcher;
        }

        /// <summary>
        /// One description a row of the grid's parameters, with the row's value for a write.
        /// </summary>
        private PCMParameterDescription[] Descriptions(bool withValues)
        {
            _grid.EndEdit();
            _grid.DataSource = _parameters;
            PCMParameterDescription[] descriptions = new PCMParameterDescription[_parameters.Rows.Count];
            for (int i = 0; i < descriptions.Length; i++)
            {
                DataRow row = _parameters.Rows[i];
                descriptions[i] = withValues ? new PCMParameterDescription((string)row["Parameter"], row["Value"]) : new PCMParameterDescription((string)row["Parameter"]);
            }
            return descriptions;
        }

        private void JobStatus(ParameterJobStatus status, PCMParameterDescription[] description, int count, int totalCount)
        {
            Log((count + 1) + "/" + totalCount + " " + description[count].Name + ": " + status);
        }

        private void JobReady(ParameterJobStatus status, PCMParameterDescription[] description)
        {
            for (int i = 0; i < description.Length; i++)
            {
                _parameters.Rows[i]["Value"] = Convert.ToString(description[i].Value);
                _parameters.Rows[i]["Status"] = description[i].Status.ToString();
            }
            Log("Job " + status);
        }

        #endregion

        /// <summary>
        /// Runs a call on the plug-in and logs its end or its error.
        /// </summary>
        private void Run(string job, MethodInvoker call)
        {
            Log("> " + job);
            try
            {
                call();
            }
            catch (Exception e)
            {
                Log(job + " failed: " + e.Message);
            }
        }

        private void Log(string text)
        {
            _log.AppendText(text + Environment.NewLine);
        }
    }
}
