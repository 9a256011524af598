/*
 * Plain stand-in of the host's data objects (DRAVEVIO.PCM.Data, .EnumTypes): a data structure
 * object keeps its properties in named property tables; each property is declared by a
 * PropertySpec and then holds the value last set. The overloads without a table name use the
 * table "General". Reading or writing a property that was not declared throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace DRAVEVIO.PCM.Data.EnumTypes
{
    /// <summary>
    /// Kind of a data structure object.
    /// </summary>
    public enum DataStructureObjectType
    {
        Station,
        IEDGroup,
        IED,
        /// <summary>Second spelling of IED, used by the plug-in's configuration wizard.</summary>
        Ied = IED,
        Relay,
        Compound,
        Function,
        LogicalNode,
        DongleIEC61850,
        IEDGW,
        SubnetworkIEC61850
    }

    /// <summary>
    /// The navigator structures (trees) of the host.
    /// </summary>
    public enum DataStructureType
    {
        Station,
        Communication,
        Connectivity
    }
}

namespace DRAVEVIO.PCM.Data
{
    using DRAVEVIO.PCM.Data.EnumTypes;

    #region IDataStructureObject

    /// <summary>
    /// The data of one object of the project, shared by its nodes in every structure.
    /// </summary>
    public interface IDataStructureObject
    {
        List<DataStructureType> DataStructureTypeCollection { get; }
        DataStructureObjectType DataStructureObjectType { get; }
        bool HasProperty(string name);
        bool HasProperty(string name, string tableName);
        object GetPropertyValue(string name);
        object GetPropertyValue(string name, string tableName);
        void SetPropertyValue(string name, object value);
        void SetPropertyValue(string name, string tableName, object value);
        void CreatePropertySpec(PropertySpec propertySpec);
        void CreatePropertySpec(PropertySpec propertySpec, string tableName);
        bool HasPropertyTable(string tableName);
        void CreatePropertyTable(string tableName);
        PropertyTable GetPropertyTable(string tableName);
    }

    #endregion

    #region DataStructureObject

    /// <summary>
    /// A data structure object: its type, the structure types it belongs to, and its property
    /// tables.
    /// </summary>
    public class DataStructureObject : IDataStructureObject
    {
        /// <summary>
        /// Table used by the members that name no table.
        /// </summary>
        public const string DefaultTable = "General";

        private DataStructureObjectType _type;
        private List<DataStructureType> _structureTypes = new List<DataStructureType>();
        private Hashtable _tables = new Hashtable();

        public DataStructureObject(DataStructureObjectType type)
        {
            _type = type;
            CreatePropertyTable(DefaultTable);
        }

        /// <summary>
        /// Structure types the object has been set up for; the communication wizard adds
        /// Communication when it is finished.
        /// </summary>
        public List<DataStructureType> DataStructureTypeCollection
        {
            get { return _structureTypes; }
        }

        public DataStructureObjectType DataStructureObjectType
        {
            get { return _type; }
        }

        public bool HasProperty(string name)
        {
            return HasProperty(name, DefaultTable);
        }

        public bool HasProperty(string name, string tableName)
        {
            return HasPropertyTable(tableName) && GetPropertyTable(tableName).HasProperty(name);
        }

        public object GetPropertyValue(string name)
        {
            return GetPropertyValue(name, DefaultTable);
        }

        public object GetPropertyValue(string name, string tableName)
        {
            return GetPropertyTable(tableName).GetPropertyValue(name);
        }

        public void SetPropertyValue(string name, object value)
        {
            SetPropertyValue(name, DefaultTable, value);
        }

        public void SetPropertyValue(string name, string tableName, object value)
        {
            GetPropertyTable(tableName).SetPropertyValue(name, value);
        }

        public void CreatePropertySpec(PropertySpec propertySpec)
        {
            CreatePropertySpec(propertySpec, DefaultTable);
        }

        public void CreatePropertySpec(PropertySpec propertySpec, string tableName)
        {
            GetPropertyTable(tableName).CreatePropertySpec(propertySpec);
        }

        public bool HasPropertyTable(string tableName)
        {
            return _tables.ContainsKey(tableName);
        }

        public void CreatePropertyTable(string tableName)
        {
            _tables[tableName] = new PropertyTable(tableName, this);
        }

        /// <summary>
        /// The named table; throws when the object has no such table.
        /// </summary>
        public PropertyTable GetPropertyTable(string tableName)
        {
            PropertyTable table = (PropertyTable)_tables[tableName];
            if (table == null)
            {
                throw new ArgumentException("Property table '" + tableName + "' does not exist.");
            }
            return table;
        }
    }

    #endregion

    #region PropertySpec, PropertyBag, PropertyTable

    /// <summary>
    /// Declaration of a property: its name, the name of its value type and its attributes.
    /// </summary>
    public class PropertySpec
    {
        private string _name;
        private string _typeName;
        private Attribute[] _attributes = new Attribute[0];

        public PropertySpec(string name, string typeName)
        {
            _name = name;
            _typeName = typeName;
        }

        public string Name
        {
            get { return _name; }
        }

        public string TypeName
        {
            get { return _typeName; }
        }

        public Attribute[] Attributes
        {
            get { return _attributes; }
            set { _attributes = value; }
        }
    }

    /// <summary>
    /// A set of properties that belongs to a data structure object.
    /// </summary>
    public class PropertyBag
    {
        private IDataStructureObject _owner;

        public PropertyBag(IDataStructureObject owner)
        {
            _owner = owner;
        }

        public IDataStructureObject Owner
        {
            get { return _owner; }
        }
    }

    /// <summary>
    /// A named property table: the declared properties and their values.
    /// </summary>
    public class PropertyTable : PropertyBag
    {
        private string _name;
        private Hashtable _specs = new Hashtable();
        private Hashtable _values = new Hashtable();

        public PropertyTable(string name, IDataStructureObject owner)
            : base(owner)
        {
            _name = name;
        }

        public string Name
        {
            get { return _name; }
        }

        public bool HasProperty(string name)
        {
            return _specs.ContainsKey(name);
        }

        /// <summary>
        /// Declares the property; its value is null until it is set.
        /// </summary>
        public void CreatePropertySpec(PropertySpec propertySpec)
        {
            _specs[propertySpec.Name] = propertySpec;
        }

        public object GetPropertyValue(string name)
        {
            CheckProperty(name);
            return _values[name];
        }

        public void SetPropertyValue(string name, object value)
        {
            CheckProperty(name);
            _values[name] = value;
        }

        private void CheckProperty(string name)
        {
            if (!HasProperty(name))
            {
                throw new ArgumentException("Property '" + name + "' does not exist in table '" + _name + "'.");
            }
        }
    }

    #endregion
}
