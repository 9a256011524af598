using System;
using System.Collections;

namespace DRAVEVIO.PCM.REF542plus
{
	/// <summary>
	/// The columns (attributes) of one header channel or event item.
	/// </summary>
	public class HeaderChannelColumns : ArrayList
	{
		new public HeaderChannelColumn this[int index]
		{
			get{return (HeaderChannelColumn)base[index];}
			set{base[index] = value;}
		}

		public void Add(HeaderChannelColumn column)
		{
			base.Add(column);
		}

		/// <summary>
		/// Returns the column with the given name, or null.
		/// </summary>
		public HeaderChannelColumn GetColumn(string name)
		{
			foreach(HeaderChannelColumn column in this)
			{
				if (column.Name == name)
					return column;
			}
			return null;
		}
	}

	/// <summary>
	/// One name/value column of a header channel or event item.
	/// </summary>
	public class HeaderChannelColumn
	{
		private string fName = "";
		private string fValue = "";

		public string Name{get{return fName;}}
		public string Value{get{return fValue;}}

		public HeaderChannelColumn(string name, string val)
		{
			fName = name;
			fValue = val;
		}
	}
}
