/*
 * Plain stand-in of the host's plug-in interfaces (DRAVEVIO.PCM.PCMInterfaces): the interfaces an
 * object type implements, the verbs it offers, and the kernel it is given. The kernel here is
 * plain: it holds the product ID, the data folder, the object types and tools it is given (by
 * name), and a navigator with the Station, Communication and Connectivity structures, each a tree
 * of navigator objects that its creator adds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using DRAVEVIO.PCM.Data;
using DRAVEVIO.PCM.Data.EnumTypes;
using DRAVEVIO.PCM.PCMInterfaces.Data.ParameterDataServer;
using DRAVEVIO.PCM.PCMInterfaces.Tools;

namespace DRAVEVIO.PCM.PCMInterfaces
{
    #region Object type interfaces

    /// <summary>
    /// Phase of a structure change that a hook is called for.
    /// </summary>
    public enum HookPhase
    {
        Pre,
        Post
    }

    /// <summary>
    /// A kind of object that the host can put into its structures.
    /// </summary>
    public interface IPCMObjectType
    {
        void Initialize(IPCMKernel kernel);
        string[] DataServers { get; }
        string Description { get; }
        bool Visible { get; }
        string Caption { get; }
        PropertyDescriptorCollection GetProperties(IPCMNavigatorStructureObject nso);
        PCMVerbCollection GetVerbs(IPCMNavigatorStructureObject nso);
        string Name { get; }
        string[] ObjectTools { get; }
        DataStructureObjectType Type { get; }
        string GetMemberObjectType(IPCMNavigatorStructureObject nso);
        bool ParentControlByTypeEnabled { get; }
        DataStructureObjectType[] GetAcceptedParentsByType(DataStructureType dst);
        bool ParentControlByNameEnabled { get; }
        string[] GetAcceptedParentsByName(DataStructureType dst);
        string Group { get; }
        Image Icon { get; }
    }

    /// <summary>
    /// Calls to an object type when its objects change.
    /// </summary>
    public interface IPCMStructureHooks
    {
        void ObjectCaptionChange(IPCMNavigatorStructureObject selectedNso, string currentCaption, string newCaption);
        void PropertyChange(string tableName, string propertyName, object oldPropertyValue, object newPropertyValue, IPCMNavigatorStructureObject selectedNso);
        void ObjectCreate(IPCMNavigatorStructureObject parentNso, IPCMNavigatorStructureObject newNso, HookPhase phase);
        void ObjectDelete(IPCMNavigatorStructureObject parentNso, IPCMNavigatorStructureObject sentencedToDeathNso, HookPhase phase);
        void ObjectCopy(IPCMNavigatorStructureObject sourceNso, IPCMNavigatorStructureObject newParentNso, IPCMNavigatorStructureObject newNso, HookPhase phase);
        void ObjectMove(IPCMNavigatorStructureObject toBeMovedNso, IPCMNavigatorStructureObject sourceParentNso, IPCMNavigatorStructureObject targetParentNso, HookPhase phase);
        void ObjectInsert(IPCMNavigatorStructureObject toBeMovedNso, IPCMNavigatorStructureObject sourceParentNso, IPCMNavigatorStructureObject targetParentNso, HookPhase phase);
    }

    /// <summary>
    /// Parameters and menu of a function node.
    /// </summary>
    public interface IPCMParameterTypeDataBroker
    {
        IParameterTypeData[] GetParameters(IPCMNavigatorStructureObject nso);
        IParameterMenu GetMenu(IPCMNavigatorStructureObject nso);
    }

    /// <summary>
    /// Parameters and menu of a logical node, with the folder of their resources.
    /// </summary>
    public interface IPCMGetLanguageMappedParameterDataBroker
    {
        IParameterMenu GetLanguageMappedMenusForLNs(IPCMNavigatorStructureObject nso, out string resourceFileDirectory);
        IParameterTypeData[] GetLanguageMappedParametersForLNs(IPCMNavigatorStructureObject nso, out string resourceFileDirectory);
    }

    /// <summary>
    /// Menu of a logical node for the communication tools.
    /// </summary>
    public interface IPCMMenuForCommunicationBroker
    {
        IParameterMenu GetMenusForLNs(IPCMNavigatorStructureObject nso, out string resourceFileDirectory);
    }

    /// <summary>
    /// Parameters of a logical node for the communication tools.
    /// </summary>
    public interface IPCMParameterForCommunicationBroker
    {
        IParameterTypeData[] GetParametersForLNs(IPCMNavigatorStructureObject nso, out string resourceFileDirectory);
    }

    /// <summary>
    /// Texts of an object type in a language and standard.
    /// </summary>
    public interface IPCMLanguageMappingBroker
    {
        Hashtable GetCommunicationEventDescriptions(CultureInfo culture, string standard);
        Hashtable GetParameterDescriptions(CultureInfo culture, string standard);
        Hashtable GetEventListDescriptions(CultureInfo culture, string standard);
        Hashtable GetSignalMonitoringDescriptions(CultureInfo culture, string standard);
        Hashtable GetSMTDescriptions(CultureInfo culture, string standard);
        Hashtable GetGDEDescriptions(CultureInfo culture, string standard);
        Hashtable GetACTDescriptions(CultureInfo culture, string standard);
        ArrayList GetSupportedCultures();
    }

    /// <summary>
    /// Documents that an object type offers for a node.
    /// </summary>
    public interface IPCMDocumentViewer
    {
        PCMDocumentVerbCollection GetDocumentVerbs(IPCMNavigatorStructureObject nso);
    }

    /// <summary>
    /// SCL import and export of a node.
    /// </summary>
    public interface IPCMSCLHandler
    {
        void ExportSCL(IPCMNavigatorStructureObject nso, string fileName, bool includePrivateSectionsInExport);
        void ExportSCL(IPCMNavigatorStructureObject nso, string fileName);
        void ExportSCL(IPCMNavigatorStructureObject nso);
        void ImportSCL(IPCMNavigatorStructureObject nso, string fileName);
        void ImportSCL(IPCMNavigatorStructureObject nso);
    }

    /// <summary>
    /// Marks a property whose content the host appends to the object's content.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PCMPropertyAppendContentAttribute : Attribute
    {
        private bool _appendContent;

        public PCMPropertyAppendContentAttribute(bool appendContent)
        {
            _appendContent = appendContent;
        }

        public bool AppendContent
        {
            get { return _appendContent; }
        }
    }

    #endregion

    #region Verbs

    public delegate void PCMVerbEventHandler(object sender, PCMVerbEventArgs e);

    /// <summary>
    /// The node a verb was used on.
    /// </summary>
    public class PCMVerbEventArgs : EventArgs
    {
        private IPCMNavigatorStructureObject _nso;

        public PCMVerbEventArgs(IPCMNavigatorStructureObject nso)
        {
            _nso = nso;
        }

        public IPCMNavigatorStructureObject Nso
        {
            get { return _nso; }
        }
    }

    /// <summary>
    /// A command of a node's context menu, with its sub-verbs.
    /// </summary>
    public class PCMVerb
    {
        private string _text;
        private bool _checked;
        private PCMVerbCollection _verbs = new PCMVerbCollection();

        public event PCMVerbEventHandler Click;
        public event PCMVerbEventHandler Popup;

        public PCMVerb(string text)
        {
            _text = text;
        }

        public string Text
        {
            get { return _text; }
        }

        public bool Checked
        {
            get { return _checked; }
            set { _checked = value; }
        }

        public PCMVerbCollection PCMVerbs
        {
            get { return _verbs; }
        }

        /// <summary>
        /// The host calls this when the verb is chosen on the node.
        /// </summary>
        public void PerformClick(IPCMNavigatorStructureObject nso)
        {
            if (Click != null)
            {
                Click(this, new PCMVerbEventArgs(nso));
            }
        }

        /// <summary>
        /// The host calls this before it shows the verb's sub-verbs for the node.
        /// </summary>
        public void PerformPopup(IPCMNavigatorStructureObject nso)
        {
            if (Popup != null)
            {
                Popup(this, new PCMVerbEventArgs(nso));
            }
        }
    }

    public class PCMVerbCollection : List<PCMVerb>
    {
    }

    /// <summary>
    /// A document offered for a node: its caption and file.
    /// </summary>
    public class PCMDocumentVerb
    {
        private string _caption;
        private string _filePath;

        public PCMDocumentVerb(string caption, string filePath)
        {
            _caption = caption;
            _filePath = filePath;
        }

        public string Caption
        {
            get { return _caption; }
        }

        public string FilePath
        {
            get { return _filePath; }
        }
    }

    public class PCMDocumentVerbCollection : List<PCMDocumentVerb>
    {
    }

    #endregion

    #region Kernel and navigator

    /// <summary>
    /// The host kernel as an object type sees it.
    /// </summary>
    public interface IPCMKernel
    {
        string ProductID { get; }
        string PCMDataLocation { get; }
        PCMNavigator Navigator { get; }
        object GetObjectTypeDescriptorInstance(string objectTypeName);
        object GetToolDescriptorInstance(string toolName);
        IPCMTool GetServiceTool(string toolName);
    }

    /// <summary>
    /// A node of a navigator structure.
    /// </summary>
    public interface IPCMNavigatorStructureObject
    {
        IPCMKernel Kernel { get; }
        DataStructureType StructureType { get; }
        ArrayList MemberObjectTypes { get; }
        IDataStructureObject Dso { get; }
        IPCMObjectType PCMObjectType { get; }
        string Caption { get; }
        Guid GuidValue { get; }
        IPCMNavigatorStructureObject GetParent();
        IPCMNavigatorStructureObject[] GetAllNodesOnObject();
    }

    /// <summary>
    /// Plain kernel: the product ID, the data folder, the object types and tools it is given,
    /// and its navigator.
    /// </summary>
    public class PCMKernel : IPCMKernel
    {
        private string _productID;
        private string _pcmDataLocation;
        private PCMNavigator _navigator;
        private Hashtable _objectTypes = new Hashtable();
        private Hashtable _tools = new Hashtable();

        public PCMKernel(string productID, string pcmDataLocation)
        {
            _productID = productID;
            _pcmDataLocation = pcmDataLocation;
            _navigator = new PCMNavigator(this);
        }

        public string ProductID
        {
            get { return _productID; }
        }

        public string PCMDataLocation
        {
            get { return _pcmDataLocation; }
        }

        public PCMNavigator Navigator
        {
            get { return _navigator; }
        }

        /// <summary>
        /// Loads an object type: keeps it under its Name and initializes it with this kernel.
        /// </summary>
        public void AddObjectType(IPCMObjectType objectType)
        {
            _objectTypes[objectType.Name] = objectType;
            objectType.Initialize(this);
        }

        /// <summary>
        /// Keeps a tool under its name.
        /// </summary>
        public void AddTool(string toolName, object tool)
        {
            _tools[toolName] = tool;
        }

        public object GetObjectTypeDescriptorInstance(string objectTypeName)
        {
            return _objectTypes[objectTypeName];
        }

        public object GetToolDescriptorInstance(string toolName)
        {
            return _tools[toolName];
        }

        public IPCMTool GetServiceTool(string toolName)
        {
            return _tools[toolName] as IPCMTool;
        }
    }

    /// <summary>
    /// The kernel's navigator: one structure per structure type, and the one shown.
    /// </summary>
    public class PCMNavigator
    {
        private Hashtable _structures = new Hashtable();
        private PCMNavigatorStructure _activeStructure;

        public PCMNavigator(IPCMKernel kernel)
        {
            foreach (DataStructureType type in Enum.GetValues(typeof(DataStructureType)))
            {
                _structures[type] = new PCMNavigatorStructure(kernel, type);
            }
            _activeStructure = GetStructure(DataStructureType.Station);
        }

        public PCMNavigatorStructure ActiveStructure
        {
            get { return _activeStructure; }
            set { _activeStructure = value; }
        }

        public PCMNavigatorStructure GetStructure(DataStructureType structureType)
        {
            return (PCMNavigatorStructure)_structures[structureType];
        }
    }

    /// <summary>
    /// One structure (tree) of the navigator.
    /// </summary>
    public class PCMNavigatorStructure
    {
        private IPCMKernel _kernel;
        private DataStructureType _structureType;
        private List<PCMNavigatorStructureObject> _objects = new List<PCMNavigatorStructureObject>();

        public PCMNavigatorStructure(IPCMKernel kernel, DataStructureType structureType)
        {
            _kernel = kernel;
            _structureType = structureType;
        }

        public DataStructureType StructureType
        {
            get { return _structureType; }
        }

        /// <summary>
        /// Adds a node for the data object under parent (null for a root node).
        /// </summary>
        public PCMNavigatorStructureObject AddObject(PCMNavigatorStructureObject parent, string caption, IPCMObjectType objectType, IDataStructureObject dso)
        {
            PCMNavigatorStructureObject nso = new PCMNavigatorStructureObject(_kernel, _structureType, parent, caption, objectType, dso);
            _objects.Add(nso);
            return nso;
        }

        /// <summary>
        /// The node with this Guid, or null.
        /// </summary>
        public IPCMNavigatorStructureObject GetObject(Guid guid)
        {
            foreach (PCMNavigatorStructureObject nso in _objects)
            {
                if (nso.GuidValue == guid)
                {
                    return nso;
                }
            }
            return null;
        }

        /// <summary>
        /// The node of this data object, or null.
        /// </summary>
        public IPCMNavigatorStructureObject GetObject(IDataStructureObject dso)
        {
            foreach (PCMNavigatorStructureObject nso in _objects)
            {
                if (nso.Dso == dso)
                {
                    return nso;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// A node of a structure: its data object, object type, caption, parent and children.
    /// </summary>
    public class PCMNavigatorStructureObject : IPCMNavigatorStructureObject
    {
        private IPCMKernel _kernel;
        private DataStructureType _structureType;
        private PCMNavigatorStructureObject _parent;
        private List<PCMNavigatorStructureObject> _children = new List<PCMNavigatorStructureObject>();
        private string _caption;
        private IPCMObjectType _objectType;
        private IDataStructureObject _dso;
        private Guid _guid = Guid.NewGuid();
        private ArrayList _memberObjectTypes = new ArrayList();

        internal PCMNavigatorStructureObject(IPCMKernel kernel, DataStructureType structureType, PCMNavigatorStructureObject parent, string caption, IPCMObjectType objectType, IDataStructureObject dso)
        {
            _kernel = kernel;
            _structureType = structureType;
            _parent = parent;
            _caption = caption;
            _objectType = objectType;
            _dso = dso;
            if (parent != null)
            {
                parent._children.Add(this);
            }
        }

        public IPCMKernel Kernel
        {
            get { return _kernel; }
        }

        public DataStructureType StructureType
        {
            get { return _structureType; }
        }

        /// <summary>
        /// Names of the member object types of the node, as its creator lists them.
        /// </summary>
        public ArrayList MemberObjectTypes
        {
            get { return _memberObjectTypes; }
        }

        public IDataStructureObject Dso
        {
            get { return _dso; }
        }

        public IPCMObjectType PCMObjectType
        {
            get { return _objectType; }
        }

        public string Caption
        {
            get { return _caption; }
        }

        public Guid GuidValue
        {
            get { return _guid; }
        }

        public IPCMNavigatorStructureObject GetParent()
        {
            return _parent;
        }

        /// <summary>
        /// This node and all nodes below it.
        /// </summary>
        public IPCMNavigatorStructureObject[] GetAllNodesOnObject()
        {
            List<IPCMNavigatorStructureObject> nodes = new List<IPCMNavigatorStructureObject>();
            nodes.Add(this);
            foreach (PCMNavigatorStructureObject child in _children)
            {
                nodes.AddRange(child.GetAllNodesOnObject());
            }
            return nodes.ToArray();
        }
    }

    #endregion
}
