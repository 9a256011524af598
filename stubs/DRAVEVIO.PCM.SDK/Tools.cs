/*
 * Plain stand-in of the host's tool interfaces (DRAVEVIO.PCM.PCMInterfaces.Tools, .Tools.PST,
 * .Tools.DRInterfaces, .Data.ParameterDataServer) and of the host tools that the plug-in asks the
 * kernel for by name: the user management ("UMS"), the SCL import tools ("SCLImport",
 * "SCLHandler"), which record what they were asked to do and keep the SCL file they were given
 * to import, and the parameter data server
 * ("ParameterDataServer"), which holds the parameters its creator gives it.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using DRAVEVIO.PCM.PCMInterfaces.Tools;

namespace DRAVEVIO.PCM.PCMInterfaces.Tools
{
    /// <summary>
    /// A service tool of the kernel.
    /// </summary>
    public interface IPCMTool
    {
    }

    /// <summary>
    /// The host's user management.
    /// </summary>
    public interface IPCMUserManagement
    {
        string GetUserName();
    }

    /// <summary>
    /// The host's SCL import into the Station structure.
    /// </summary>
    public interface ISCLImport
    {
        void Import(string sclFileName, string iedName, IPCMNavigatorStructureObject nso);
    }

    /// <summary>
    /// Plain user management: one user, named by its creator.
    /// </summary>
    public class PCMUserManagement : IPCMUserManagement
    {
        private string _userName;

        public PCMUserManagement(string userName)
        {
            _userName = userName;
        }

        public string GetUserName()
        {
            return _userName;
        }
    }

    /// <summary>
    /// Plain SCL import tool: records each request (method, node, file, IED name) and keeps a
    /// copy of the file it is given to import, as the project would hold it: SCL/&lt;node
    /// caption&gt;&lt;extension&gt; in the kernel's data folder.
    /// </summary>
    public class SCLImportTool : ISCLImport, IPCMSCLHandler
    {
        /// <summary>
        /// One object[] { method, nso, fileName, iedName } per request, in order.
        /// </summary>
        public readonly ArrayList Requests = new ArrayList();

        public void Import(string sclFileName, string iedName, IPCMNavigatorStructureObject nso)
        {
            Requests.Add(new object[] { "Import", nso, sclFileName, iedName });
            Keep(nso, sclFileName);
        }

        public void ImportSCL(IPCMNavigatorStructureObject nso, string fileName)
        {
            Requests.Add(new object[] { "ImportSCL", nso, fileName, null });
            Keep(nso, fileName);
        }

        public void ImportSCL(IPCMNavigatorStructureObject nso)
        {
            Requests.Add(new object[] { "ImportSCL", nso, null, null });
        }

        public void ExportSCL(IPCMNavigatorStructureObject nso, string fileName, bool includePrivateSectionsInExport)
        {
            Requests.Add(new object[] { "ExportSCL", nso, fileName, null });
        }

        public void ExportSCL(IPCMNavigatorStructureObject nso, string fileName)
        {
            Requests.Add(new object[] { "ExportSCL", nso, fileName, null });
        }

        public void ExportSCL(IPCMNavigatorStructureObject nso)
        {
            Requests.Add(new object[] { "ExportSCL", nso, null, null });
        }

        private static void Keep(IPCMNavigatorStructureObject nso, string fileName)
        {
            if (File.Exists(fileName))
            {
                string folder = Path.Combine(nso.Kernel.PCMDataLocation, "SCL");
                Directory.CreateDirectory(folder);
                File.Copy(fileName, Path.Combine(folder, nso.Caption + Path.GetExtension(fileName)), true);
            }
        }
    }
}

namespace DRAVEVIO.PCM.PCMInterfaces.Tools.PST
{
    /// <summary>
    /// Status of a parameter job and of each parameter in it.
    /// </summary>
    public enum ParameterJobStatus
    {
        Ready,
        NotOpen,
        Error,
        Aborted
    }

    /// <summary>
    /// What a parameter job does when a parameter fails.
    /// </summary>
    public enum ParameterJobControl
    {
        ContinueOnError,
        AbortOnError
    }

    public delegate void ParameterJobReadyEventHandler(ParameterJobStatus status, PCMParameterDescription[] description);
    public delegate void ParameterJobStatusEventHandler(ParameterJobStatus status, PCMParameterDescription[] description, int count, int totalCount);

    /// <summary>
    /// One parameter of a read or write job: its name, value and status.
    /// </summary>
    public class PCMParameterDescription
    {
        private string _name;
        private object _value;
        private string _statusText;
        private ParameterJobStatus _status;

        public PCMParameterDescription(string name)
        {
            _name = name;
        }

        public PCMParameterDescription(string name, object value)
        {
            _name = name;
            _value = value;
        }

        public string Name
        {
            get { return _name; }
        }

        public object Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public string StatusText
        {
            get { return _statusText; }
            set { _statusText = value; }
        }

        public ParameterJobStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }
    }

    /// <summary>
    /// Thrown when the user cancels the opening of a parameter session.
    /// </summary>
    public class BeginSessionCancelledException : Exception
    {
    }

    /// <summary>
    /// Reads and writes an IED's parameters for the host's parameter setting tool.
    /// </summary>
    public interface IPCMParameterDispatcher
    {
        event ParameterJobReadyEventHandler ParameterJobReadyEvent;
        event ParameterJobStatusEventHandler ParameterJobStatusEvent;
        void BeginSession(IPCMNavigatorStructureObject nso);
        void EndSession();
        void StartParameterWriteJob(PCMParameterDescription[] description, ParameterJobControl jobControl);
        void StartParameterReadJob(PCMParameterDescription[] description, ParameterJobControl jobControl);
        void StopParameterJob();
        void SkipParameterJob();
        void RetryParameterJob();
        PCMVerbCollection GetVerbs(IPCMNavigatorStructureObject nso);
        void Exit();
    }

    public interface IPCMParameterDispatcherBroker
    {
        IPCMParameterDispatcher GetParameterDispatcher();
    }
}

namespace DRAVEVIO.PCM.PCMInterfaces.Tools.DRInterfaces
{
    public delegate void ExecuteManualTrigHandler(IPCMNavigatorStructureObject nso);
    public delegate void UploadIEDRecordingHandler(IPCMNavigatorStructureObject nso, ArrayList alRecordingIds);
    public delegate void DeleteRecordingHandler(IPCMNavigatorStructureObject nso);
    public delegate void ClearLEDsHandler(IPCMNavigatorStructureObject nso);

    /// <summary>
    /// The disturbance recorder of an IED, for the host's disturbance handling tool.
    /// </summary>
    public interface IPCMDRDispatcher
    {
        event ExecuteManualTrigHandler OnExecuteManualTrig;
        event UploadIEDRecordingHandler onUploadIEDRecording;
        event DeleteRecordingHandler onDeleteRecording;
        event ClearLEDsHandler onClearLEDs;
        void InitializeDRConn(IPCMNavigatorStructureObject nso);
        bool IsNumberOfRecordingsAvailable(IPCMNavigatorStructureObject nso);
        int GetNumberOfRecordings(IPCMNavigatorStructureObject nso, ref bool blnPossiblyMore);
        DataTable GetAvailableRecordingsData(IPCMNavigatorStructureObject nso);
        bool IsUploadIEDRecordingSubsetPossible(IPCMNavigatorStructureObject nso);
        void UploadIEDRecordings(IPCMNavigatorStructureObject nso, string strSavePath);
        void UploadIEDRecordings(IPCMNavigatorStructureObject nso, ArrayList alRecordingIds, string strSavePath);
        bool IsDeleteRecordingSubsetPossible(IPCMNavigatorStructureObject nso);
        void DeleteRecordings(IPCMNavigatorStructureObject nso);
        void DeleteRecordings(IPCMNavigatorStructureObject nso, ArrayList alRecordingIds);
        bool IsExecuteManualTrigPossible(IPCMNavigatorStructureObject nso);
        void ExecuteManualTrig(IPCMNavigatorStructureObject nso);
        bool IsClearLEDsPossible(IPCMNavigatorStructureObject nso);
        void ClearLEDs(IPCMNavigatorStructureObject nso);
        bool IsMapFileAvailable(IPCMNavigatorStructureObject nso);
        string GetMapFile(IPCMNavigatorStructureObject nso);
    }

    public interface IPCMDRDispatcherBroker
    {
        IPCMDRDispatcher GetDRDispatcher();
    }
}

namespace DRAVEVIO.PCM.PCMInterfaces.Data.ParameterDataServer
{
    /// <summary>
    /// A choice of a parameter's value list: its text and value.
    /// </summary>
    public class ListElement
    {
        private string _name;
        private int _value;

        public ListElement(string name, int value)
        {
            _name = name;
            _value = value;
        }

        public string Name
        {
            get { return _name; }
        }

        public int Value
        {
            get { return _value; }
        }
    }

    /// <summary>
    /// The menu tree of a node's parameters.
    /// </summary>
    public interface IParameterMenu
    {
    }

    /// <summary>
    /// The type of a parameter.
    /// </summary>
    public interface IParameterTypeData
    {
        /// <summary>
        /// Identifier of the parameter in the relay, which the host's parameter jobs name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Text of the parameter, which the host shows.
        /// </summary>
        string Text { get; }

        ListElement[] ValueChoice { get; }
    }

    /// <summary>
    /// A parameter of a node and its value in the project.
    /// </summary>
    public interface IParameter
    {
        IParameterTypeData TypeData { get; }
        object GetValue();
        void SetValue(object value);
    }

    /// <summary>
    /// The host's store of parameter values.
    /// </summary>
    public interface IParameterDataServer : IPCMTool
    {
        IParameter GetParameter(IPCMNavigatorStructureObject nso, string name);
    }

    /// <summary>
    /// Plain parameter data server: holds the parameters that its creator adds, per data object
    /// and name.
    /// </summary>
    public class ParameterDataServer : IParameterDataServer
    {
        private Hashtable _parameters = new Hashtable();

        /// <summary>
        /// Adds the named parameter of the node's data object, with its type and value.
        /// </summary>
        public void AddParameter(IPCMNavigatorStructureObject nso, string name, IParameterTypeData typeData, object value)
        {
            if (!_parameters.ContainsKey(nso.Dso))
            {
                _parameters[nso.Dso] = new Hashtable();
            }
            ((Hashtable)_parameters[nso.Dso])[name] = new Parameter(typeData, value);
        }

        /// <summary>
        /// The named parameter of the node's data object, or null.
        /// </summary>
        public IParameter GetParameter(IPCMNavigatorStructureObject nso, string name)
        {
            Hashtable parameters = (Hashtable)_parameters[nso.Dso];
            return (parameters == null) ? null : (IParameter)parameters[name];
        }

        private class Parameter : IParameter
        {
            private IParameterTypeData _typeData;
            private object _value;

            public Parameter(IParameterTypeData typeData, object value)
            {
                _typeData = typeData;
                _value = value;
            }

            public IParameterTypeData TypeData
            {
                get { return _typeData; }
            }

            public object GetValue()
            {
                return _value;
            }

            public void SetValue(object value)
            {
                _value = value;
            }
        }
    }
}
