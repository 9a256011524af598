using System;
using System.Collections;

namespace DRAVEVIO.PCM.REF542plus.CR.DataProvider
{
	/// <summary>
	/// The DataItem objects of one header file element: one per attribute.
	/// </summary>
	public class DataItems : ArrayList
	{
	}
}
