using System;
using System.Collections;

using DRAVEVIO.PCM.REF542plus.CR.DataProvider;

namespace DRAVEVIO.PCM.REF542plus
{
	/// <summary>
	/// Contents of a comtrade header (.hdr) file after the header map file is applied:
	/// general, fault location, analogue channel, binary channel and event data.
	/// </summary>
	public class HeaderData
	{
		#region Properties

		public HeaderGenerals GeneralData{get{return fGeneralData;}}
		public HeaderGenerals FaultLocationData{get{return fFaultLocationData;}}
		public HeaderChannelItems AnalogueData{get{return fAnalogueData;}}
		public HeaderChannelItems BinaryData{get{return fBinaryData;}}
		public HeaderChannelItems EventData{get{return fEventData;}}

		#endregion

		#region Constructors

		/// <summary>
		/// Reads the header file through the header map file.
		/// </summary>
		/// <param name="headerFileName">Full path to the header file.</param>
		/// <param name="headerMapFileName">Full path to the header map file.</param>
		public HeaderData(string headerFileName, string headerMapFileName)
		{
			HeaderDataProvider hdp = new HeaderDataProvider(headerFileName, headerMapFileName);

			foreach(DataItem di in hdp.GetGeneralData())
				fGeneralData.Add(di);
			foreach(DataItem di in hdp.GetFaultLocationData())
				fFaultLocationData.Add(di);

			fAnalogueData = new HeaderChannelItems(hdp.GetAnalogueData());
			fBinaryData = new HeaderChannelItems(hdp.GetBinaryData());
			fEventData = new HeaderChannelItems(hdp.GetEventData());
		}

		#endregion

		#region Variables

		private HeaderGenerals		fGeneralData = new HeaderGenerals();
		private HeaderGenerals		fFaultLocationData = new HeaderGenerals();
		private HeaderChannelItems	fAnalogueData = null;
		private HeaderChannelItems	fBinaryData = null;
		private HeaderChannelItems	fEventData = null;

		#endregion
	}

	/// <summary>
	/// The channel or event items of a header file, in file order.
	/// </summary>
	public class HeaderChannelItems : ArrayList
	{
		new public HeaderChannelItem this[int index]
		{
			get{return (HeaderChannelItem)base[index];}
			set{base[index] = value;}
		}

		internal HeaderChannelItems(ArrayList dataItemsList)
		{
			foreach(DataItems dis in dataItemsList)
				Add(new HeaderChannelItem(dis));
		}

		/// <summary>
		/// Returns the channel number that the header gives the channel with this comtrade
		/// index (the header lists the channels in config file order), or the index itself
		/// when the header has none.
		/// </summary>
		public int FindChannelNo(int index)
		{
			if (index < 1 || index > Count)
				return index;
			HeaderChannelColumn column = this[index - 1].Columns.GetColumn(HdrConstants.ATTRIBUTE_AnalogueChannelNo);
			if (column == null)
				return index;
			return Convert.ToInt32(column.Value);
		}
	}
}
