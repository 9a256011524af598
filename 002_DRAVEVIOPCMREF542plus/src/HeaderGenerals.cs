/*
 * Holds general header items as HeaderGeneralItem objects. Add turns a DataItem into a
 * HeaderGeneralItem carrying its name, value, type and unit, and GetItem returns the first item
 * with a given name, or null.
 */
using System;
using System.Collections;

namespace DRAVEVIO.PCM.REF542plus
{
	/// <summary>
	/// Summary description for HeaderGeneralItem.
	/// </summary>
	public class HeaderGenerals: ArrayList
	{

		#region Constructors

		public HeaderGenerals()
		{
		}

		#endregion

		#region Properties

		#endregion

		#region Methods 

		/// <summary>
		/// Linear search using case-sensitive name comparison.
		/// </summary>
		public HeaderGeneralItem GetItem(string name)
		{
			foreach(HeaderGeneralItem generalItem in this)
			{
				if(generalItem.Name == name)
					return generalItem;
			}
			return null;
		}

		public override int Add(object value)
		{
			// Exact type match: a subclass of DataItem is stored as it is without conversion, and
			// a null value throws here.
			if(value.GetType() == typeof(CR.DataProvider.DataItem))
			{
				CR.DataProvider.DataItem di = (CR.DataProvider.DataItem)value;
				HeaderGeneralItem hgi = new HeaderGeneralItem(di.Name, di.Value, di.Type, di.Unit);
				return (base.Add(hgi)); 
			}
			return (base.Add(value)); 
		}

		#endregion

	}

	/// <summary>
	/// Summary description for HeaderGeneralItem.
	/// </summary>
	public class HeaderGeneralItem
	{

		#region Constructors

		public HeaderGeneralItem(string name, string val, string type, string unit)
		{
			fName = name;
			fValue = val;
			fType = type;
			fUnit = unit;
		}

		#endregion

		#region Properties

		public string Name{get{return fName;}}
		public string Value{get{return fValue;}}
		public string Unit{get{return fUnit;}}
		public object type{get{return fType;}}

		#endregion

		#region Variables

		private string fName = "";
		private string fValue = "";
		private object fType = null;
		private string fUnit = "";

		#endregion
	}
}
