using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing.Design;
using System.Windows.Forms;

namespace DRAVEVIO.PCM.REF542Plus.CP.Object
{
    /// <summary>
    /// A pair that enables a freeform textual description
    /// to present a meaningful value to the user.
    /// </summary>
    /// <remarks>One instance represents one choice in an array of choices.</remarks>
    [Serializable()]
    [TypeConverter(typeof(SingleChoiceConverter))]
    [Editor(typeof(SingleChoiceEditor), typeof(UITypeEditor))]
    public class EnumeratedValue
    {
        public object Value;
        public string Description = string.Empty;

        /// <summary>
        /// Constructor.
        /// </summary>
        public EnumeratedValue()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="description">A string that will be displayed in the drop-down list.</param>
        /// <param name="value">The enumerated value as defined by the object type.</param>
        public EnumeratedValue(string description, object value)
        {
            Description = description;
            Value = value;
        }
		
        public override string ToString()
        {
            return Value.ToString();
        }
    }

    /// <summary>
    /// A collection of EnumeratedValue objects.
    /// </summary>
    public class EnumeratedValueList : ICollection
    {
        /// <summary>
        /// Adds an EnumeratedValue to the list.
        /// </summary>
        /// <param name="description">A string that will be displayed in the drop-down list.</param>
        /// <param name="value">The enumerated value as defined by the object type.</param>
        public void Add(string description, object value)
        {
            _arrayList.Add(new EnumeratedValue(description, value));
        }

        /// <summary>
        /// Gets an EnumeratedValue from the list by index.
        /// An indexer for the collection list.
        /// </summary>
        public EnumeratedValue this[int index]
        {
            get { return (EnumeratedValue)_arrayList[index]; }
        }

        /// <summary>
        /// Gets an EnumeratedValue from the list by value.
        /// An indexer for the collection list.
        /// </summary>
        public EnumeratedValue this[object value]
        {
            get
            {
                foreach (EnumeratedValue ev in _arrayList)
                    if (ev.Value.Equals(value))
                        return ev;
                return null;
            }
        }

        /// <summary>
        /// Returns the text string associated with a position in the list.
        /// </summary>
        public string GetDescription(int index)
        {
            return this[index].Description;
        }

        /// <summary>
        /// Returns the enumerated value as defined by the ObjectType.
        /// </summary>
        public object GetValue(int index)
        {
            return this[index].Value;
        }

        #region ICollection members

        /// <summary>
        /// Returns an IEnumerator to enable iteration of the list.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        public object SyncRoot
        {
            get { return _arrayList; }
        }

        public bool IsSynchronized
        {
            get { return _arrayList.IsSynchronized; }
        }

        /// <summary>
        /// Returns the number of EnumeratedValues in the list.
        /// </summary>
        public int Count
        {
            get { return _arrayList.Count; }
        }

        public void CopyTo(Array array, int index)
        {
            _arrayList.CopyTo(array, index);
        }
		
        #endregion

        private class Enumerator : IEnumerator
        {
            /// <summary>
            /// A class that implements the IEnumerator interface for the EnumeratedValueList.
            /// </summary>
            private EnumeratedValueList _enumeratedValueList;
            private int _index;

            public Enumerator(EnumeratedValueList enumeratedValueList)
            {
                _enumeratedValueList = enumeratedValueList;
                _index = -1;
            }

            public void Reset()
            {
                _index = -1;
            }

            public object Current
            {
                get { return _enumeratedValueList[_index]; }
            }

            public bool MoveNext()
            {
                if (_index < _enumeratedValueList.Count - 1)
                {
                    _index++;
                    return true;
                }
                return false;
            }
        }

        private ArrayList _arrayList = new ArrayList();
    }

    /// <summary>
    /// A collection of possible enumerated values.
    /// </summary>
    /// <remarks>
    /// Used as an attribute on a property to define the values from
    /// which the user may select. The presentation layer uses the values
    /// in the list to display a drop-down list of choices for the
    /// associated properties.
    /// </remarks>
    public class EnumeratedValuesAttribute : Attribute
    {
        public EnumeratedValuesAttribute(EnumeratedValueList list)
        {
            _list = list;
        }

        public EnumeratedValueList Values
        {
            get { return _list; }
        }

        private EnumeratedValueList _list;
    }

    public class DynamicEnumeratedValuesAttribute : Attribute
    {
        public DynamicEnumeratedValuesAttribute(GetDynamicEnumListContentsDelegate getter)
        {
            _getter = getter;
        }

        public string[] GetValues(DRAVEVIO.PCM.Data.IDataStructureObject dso)
        {
            return _getter(dso);
        }

        private GetDynamicEnumListContentsDelegate _getter;
    }
}
