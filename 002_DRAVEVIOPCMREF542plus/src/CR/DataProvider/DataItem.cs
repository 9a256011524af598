/*
 * Holds one named string value with optional unit and type strings, all freely settable. The
 * two-argument constructor sets unit and type to empty strings, while the parameterless one leaves
 * all four null. HeaderChannelItem reads Name and Value from these items to build its columns.
 */
using System;

namespace DRAVEVIO.PCM.REF542plus.CR.DataProvider
{
	internal class DataItem
	{
		//--------------------------------------------------------------------
		//	fields
		//--------------------------------------------------------------------
		private string fName;
		private string fValue;
		private string fUnit;
		private string fType;

		//--------------------------------------------------------------------
		//	properties
		//-------------------------------------------------------------------- 
		public string Name{get{return fName;} set{fName = value;}}
		public string Value{get{return fValue;} set{fValue = value;}}
		public string Unit{get{return fUnit;} set{fUnit = value;}}
		public string Type{get{return fType;} set{fType = value;}}

		//--------------------------------------------------------------------
		//	constructors
		//-------------------------------------------------------------------- 
		public DataItem()
		{
		}

		public DataItem(string name, string val)
		{
			fName = name;
			fValue = val;
			fUnit = "";
			fType = "";
		}
	}
}
