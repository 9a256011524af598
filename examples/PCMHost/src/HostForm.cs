/*
 * Example host of the REF542plus PCM plug-in: plays the IED manager's part with the SDK stand-in
 * (stubs/DRAVEVIO.PCM.SDK) and no more. It creates the kernel of PCM600 (or COM600) and a small
 * project in the Communication structure, or the Station structure under COM600 (station AA1;
 * IED REF542plus_1, whose IP names the relay's FTP stand-in on 127.0.0.1, also in the
 * Connectivity structure and under COM600 a Modbus LAN IED; function F1 revision 2; logical
 * node PTOC51 in logical device LD1), loads the object type REF542Plus and runs what its menus offer: the IED's
 * verbs, the disturbance recorder (count, list, fetch, delete), the parameter dispatcher
 * (session, read, write) against the stand-in relay's parameters in memory, and the object
 * type's other host calls (properties, documents, texts, parameter menus, SCL export/import).
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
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
using DRAVEVIO.PCM.REF542Plus.CP.PST;
using DRAVEVIO.PCM.Utility.Logging;

namespace PCMHost
{
    /// <summary>
    /// The host's window: a menu of the IED's verbs, of the disturbance recorder, of the
    /// parameter dispatcher and of the object type's other calls; a grid of the parameters (or of
    /// the recordings listed) and a log of what each call gave.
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
        private PCMNavigatorStructureObject _function;
        private PCMNavigatorStructureObject _node;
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
        /// <param name="productID">The host's product: PCM600 or COM600.</param>
        public HostForm(string relayAddress, string productID)
        {
            string dataLocation = Path.Combine(Path.GetTempPath(), "PCMHost");
            Directory.CreateDirectory(dataLocation);
            PCMToolMessage.LogFile = Path.Combine(dataLocation, "PCM600.log");
            _kernel = new PCMKernel(productID, dataLocation);
            _kernel.AddTool("UMS", new PCMUserManagement("operator"));
            _kernel.AddTool("SCLHandler", new SCLImportTool());
            _kernel.AddTool("SCLImport", new SCLImportTool());
            _objectType = new REF542Plus();
            _kernel.AddObjectType(_objectType);

            PCMNavigatorStructure structure = _kernel.Navigator.GetStructure(productID == "COM600" ? DataStructureType.Station : DataStructureType.Communication);
            _kernel.Navigator.ActiveStructure = structure;
            PCMNavigatorStructureObject station = structure.AddObject(null, "AA1", new HostObjectType("Station", DataStructureObjectType.Station),
                Dso(DataStructureObjectType.Station, DataStructureObject.DefaultTable, "SCLTechnicalKey", "AA1"));
            _ied = structure.AddObject(station, "REF542plus_1", _objectType, Dso(DataStructureObjectType.IED, DataStructureObject.DefaultTable,
                "SCLTechnicalKey", "AA1J1Q01A1", "IEDType", _objectType.IEDType, "IP", relayAddress));
            if (productID == "COM600")
            {
                _ied.MemberObjectTypes.Add("Modbus LAN IED");
            }
            _kernel.Navigator.GetStructure(DataStructureType.Connectivity).AddObject(null, _ied.Caption, _objectType, _ied.Dso);
            _function = structure.AddObject(_ied, "F1", new HostObjectType("Function", DataStructureObjectType.Compound),
                Dso(DataStructureObjectType.Compound, DataStructureObject.DefaultTable, "FunctionID", "F1", "FunctionRevision", "2"));
            PCMNavigatorStructureObject device = structure.AddObject(_ied, "LD1", new HostObjectType("LD", DataStructureObjectType.Compound),
                Dso(DataStructureObjectType.Compound, DataStructureObject.DefaultTable));
            DataStructureObject nodeDso = Dso(DataStructureObjectType.LogicalNode, ParameterTable, "FunctionID", "F1", "FunctionRevision", "2");
            nodeDso.CreatePropertySpec(new PropertySpec("LNClass", "System.String"));
            nodeDso.SetPropertyValue("LNClass", "PTOC");
            _node = structure.AddObject(device, "PTOC51", new HostObjectType("Logical Node", DataStructureObjectType.LogicalNode), nodeDso);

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
            AddParameters(_function, _objectType.GetParameters(_function));
            AddParameters(_node, _objectType.GetLanguageMappedParametersForLNs(_node, out resourceDirectory));

            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem verbs = new ToolStripMenuItem(_ied.Caption);
            foreach (PCMVerb verb in _ied.PCMObjectType.GetVerbs(_ied))
            {
                PCMVerb chosen = verb;
                verbs.DropDownItems.Add(verb.Text, null, delegate { Run(chosen.Text, delegate { chosen.PerformClick(_ied); LogMapping(); }); });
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
            ToolStripMenuItem objectType = new ToolStripMenuItem("Object type");
            objectType.DropDownItems.Add("Properties", null, delegate { Run("Properties", ShowProperties); });
            ToolStripMenuItem documents = new ToolStripMenuItem("Documents");
            foreach (PCMDocumentVerb document in _objectType.GetDocumentVerbs(_ied))
            {
                PCMDocumentVerb chosen = document;
                documents.DropDownItems.Add(document.Caption, null, delegate { Run(chosen.Caption, delegate { Log(chosen.FilePath); Process.Start(chosen.FilePath); }); });
            }
            objectType.DropDownItems.Add(documents);
            objectType.DropDownItems.Add("Texts and cultures", null, delegate { Run("Texts and cultures", ShowTexts); });
            objectType.DropDownItems.Add("Parameter menus", null, delegate { Run("Parameter menus", ShowMenus); });
            objectType.DropDownItems.Add("Export SCL", null, delegate { Run("Export SCL", delegate { ExchangeSCL(new SaveFileDialog()); }); });
            objectType.DropDownItems.Add("Import SCL", null, delegate { Run("Import SCL", delegate { ExchangeSCL(new OpenFileDialog()); }); });
            menu.Items.AddRange(new ToolStripItem[] { verbs, recorder, parameters, objectType });

            Text = productID + " host example: " + _ied.Caption + " at " + relayAddress;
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

        #region Object type

        /// <summary>
        /// The MODBUS mapping that the object type keeps on the IED (verb MODBUS Configuration).
        /// </summary>
        private void LogMapping()
        {
            if (_ied.Dso.HasProperty("_htDDEF"))
            {
                Log("MODBUS mapping of " + _ied.Caption + ": " + _ied.Dso.GetPropertyValue("_htDDEF"));
            }
        }

        /// <summary>
        /// The IED's properties in a property grid; an edit is passed to PropertyChange.
        /// </summary>
        private void ShowProperties()
        {
            PropertyGrid grid = new PropertyGrid();
            grid.SelectedObject = new NodeProperties(_objectType.GetProperties(_ied), _objectType);
            grid.PropertyValueChanged += delegate(object sender, PropertyValueChangedEventArgs e)
            {
                string name = e.ChangedItem.PropertyDescriptor.Name;
                Run("PropertyChange " + name + " = " + e.ChangedItem.Value, delegate { _objectType.PropertyChange(DataStructureObject.DefaultTable, name, e.OldValue, e.ChangedItem.Value, _ied); });
            };
            ShowWindow("Properties", grid);
        }

        /// <summary>
        /// The communication event and parameter texts in English (the host's language) and the
        /// supported cultures, written to the log.
        /// </summary>
        private void ShowTexts()
        {
            CultureInfo culture = CultureInfo.GetCultureInfo("en-US");
            LogTexts("Communication event descriptions", _objectType.GetCommunicationEventDescriptions(culture, "IEC"));
            LogTexts("Parameter descriptions", _objectType.GetParameterDescriptions(culture, "IEC"));
            ArrayList cultures = _objectType.GetSupportedCultures();
            Log("Supported cultures: " + (cultures == null ? "null" : string.Join(" ", Array.ConvertAll(cultures.ToArray(), new Converter<object, string>(Convert.ToString)))));
        }

        private void LogTexts(string title, Hashtable texts)
        {
            Log(title + ": " + texts.Count);
            foreach (DictionaryEntry text in texts)
            {
                Log("  " + text.Key + " = " + text.Value);
            }
        }

        /// <summary>
        /// The parameter menus of the function and of the logical node as a tree.
        /// </summary>
        private void ShowMenus()
        {
            string resourceDirectory;
            TreeView tree = new TreeView();
            tree.Nodes.Add(MenuNode((ParameterMenu)_objectType.GetMenu(_function)));
            tree.Nodes.Add(MenuNode((ParameterMenu)_objectType.GetMenusForLNs(_node, out resourceDirectory)));
            tree.ExpandAll();
            ShowWindow("Parameter menus", tree);
        }

        private static TreeNode MenuNode(ParameterMenu menu)
        {
            TreeNode node = new TreeNode(menu.Link == null ? menu.Caption : menu.Caption + " (" + menu.Link + ")");
            foreach (ParameterMenu subMenu in menu.Menus)
            {
                node.Nodes.Add(MenuNode(subMenu));
            }
            return node;
        }

        /// <summary>
        /// Exports the IED's SCL to (save dialog) or imports it from (open dialog) the file that
        /// the user chooses.
        /// </summary>
        private void ExchangeSCL(FileDialog dialog)
        {
            dialog.Filter = "SCL files (*.cid)|*.cid|All files (*.*)|*.*";
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                if (dialog is SaveFileDialog)
                {
                    _objectType.ExportSCL(_ied, dialog.FileName);
                }
                else
                {
                    _objectType.ImportSCL(_ied, dialog.FileName);
                }
                Log("Returned for " + dialog.FileName);
            }
        }

        /// <summary>
        /// Shows the control in a window of its own.
        /// </summary>
        private void ShowWindow(string title, Control control)
        {
            Form form = new Form();
            form.Text = title + " of " + _ied.Caption;
            form.Size = new Size(480, 360);
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.Show(this);
        }

        /// <summary>
        /// The properties that the object type gives for a node, as the property grid's object;
        /// their values are those of the object type.
        /// </summary>
        private class NodeProperties : CustomTypeDescriptor
        {
            private PropertyDescriptorCollection _properties;
            private object _owner;

            public NodeProperties(PropertyDescriptorCollection properties, object owner)
            {
                _properties = properties;
                _owner = owner;
            }

            public override PropertyDescriptorCollection GetProperties()
            {
                return _properties;
            }

            public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
            {
                return _properties;
            }

            public override object GetPropertyOwner(PropertyDescriptor pd)
            {
                return _owner;
            }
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
