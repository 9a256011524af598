/*
 * Plain stand-in of the host's object type base class (DRAVEVIO.PCM.ObjectTypes): an object that
 * describes its own browsable properties to the property grid, each with the display name that
 * the ResourceManager it was given holds for it (the key named by GlobalizedPropertyAttribute, or
 * the property's name; the name itself when the resources have no such key).
 */
using System;
using System.ComponentModel;
using System.Resources;

namespace DRAVEVIO.PCM.ObjectTypes
{
    /// <summary>
    /// Names the resource key of a property's display name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class GlobalizedPropertyAttribute : Attribute
    {
        private string _name;

        public GlobalizedPropertyAttribute(string name)
        {
            _name = name;
        }

        public string Name
        {
            get { return _name; }
        }
    }

    /// <summary>
    /// Base of an object type whose properties show localized names.
    /// </summary>
    public class GlobalizedObject : ICustomTypeDescriptor
    {
        private ResourceManager _resourceManager;

        public GlobalizedObject(ResourceManager resourceManager)
        {
            _resourceManager = resourceManager;
        }

        #region ICustomTypeDescriptor Members

        /// <summary>
        /// The browsable properties, with localized display names.
        /// </summary>
        public PropertyDescriptorCollection GetProperties()
        {
            return GetProperties(new Attribute[] { BrowsableAttribute.Yes });
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            PropertyDescriptorCollection properties = new PropertyDescriptorCollection(null);
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(GetType(), attributes))
            {
                properties.Add(new GlobalizedPropertyDescriptor(property, _resourceManager));
            }
            return properties;
        }

        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        public string GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }

        #endregion

        /// <summary>
        /// A property of the object under its localized display name.
        /// </summary>
        private class GlobalizedPropertyDescriptor : PropertyDescriptor
        {
            private PropertyDescriptor _property;
            private string _displayName;

            public GlobalizedPropertyDescriptor(PropertyDescriptor property, ResourceManager resourceManager)
                : base(property)
            {
                _property = property;
                GlobalizedPropertyAttribute attribute = (GlobalizedPropertyAttribute)property.Attributes[typeof(GlobalizedPropertyAttribute)];
                string key = (attribute != null) ? attribute.Name : property.Name;
                _displayName = resourceManager.GetString(key);
                if (_displayName == null)
                {
                    _displayName = property.Name;
                }
            }

            public override string DisplayName
            {
                get { return _displayName; }
            }

            public override Type ComponentType
            {
                get { return _property.ComponentType; }
            }

            public override bool IsReadOnly
            {
                get { return _property.IsReadOnly; }
            }

            public override Type PropertyType
            {
                get { return _property.PropertyType; }
            }

            public override bool CanResetValue(object component)
            {
                return _property.CanResetValue(component);
            }

            public override object GetValue(object component)
            {
                return _property.GetValue(component);
            }

            public override void ResetValue(object component)
            {
                _property.ResetValue(component);
            }

            public override void SetValue(object component, object value)
            {
                _property.SetValue(component, value);
            }

            public override bool ShouldSerializeValue(object component)
            {
                return _property.ShouldSerializeValue(component);
            }
        }
    }
}
