using System.ComponentModel;
using System.Drawing;
using DRAVEVIO.PCM.Data.EnumTypes;
using DRAVEVIO.PCM.PCMInterfaces;

namespace PCMHost
{
    /// <summary>
    /// An object type of the host's own (station, function, logical device, logical node): a name
    /// and a type, no verbs, properties or tools.
    /// </summary>
    public class HostObjectType : IPCMObjectType
    {
        #region Members

        private string _name;
        private DataStructureObjectType _type;

        #endregion

        public HostObjectType(string name, DataStructureObjectType type)
        {
            _name = name;
            _type = type;
        }

        #region IPCMObjectType

        public string Name { get { return _name; } }
        public DataStructureObjectType Type { get { return _type; } }
        public void Initialize(IPCMKernel kernel) { }
        public string[] DataServers { get { return null; } }
        public string Description { get { return _name; } }
        public bool Visible { get { return true; } }
        public string Caption { get { return _name; } }
        public PropertyDescriptorCollection GetProperties(IPCMNavigatorStructureObject nso) { return null; }
        public PCMVerbCollection GetVerbs(IPCMNavigatorStructureObject nso) { return new PCMVerbCollection(); }
        public string[] ObjectTools { get { return null; } }
        public string GetMemberObjectType(IPCMNavigatorStructureObject nso) { return _name; }
        public bool ParentControlByTypeEnabled { get { return false; } }
        public DataStructureObjectType[] GetAcceptedParentsByType(DataStructureType dst) { return null; }
        public bool ParentControlByNameEnabled { get { return false; } }
        public string[] GetAcceptedParentsByName(DataStructureType dst) { return null; }
        public string Group { get { return null; } }
        public Image Icon { get { return null; } }

        #endregion
    }
}
