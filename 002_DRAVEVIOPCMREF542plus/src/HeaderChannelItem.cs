/*
 * Turns a set of header data items into a column list, with one column per item's name and value,
 * in the items' order.
 */
using DRAVEVIO.PCM.REF542plus.CR.DataProvider;

namespace DRAVEVIO.PCM.REF542plus
{
	public class HeaderChannelItem
	{
		private HeaderChannelColumns fColumns;
		public HeaderChannelColumns Columns{get{return fColumns;}}

		public HeaderChannelItem(DataItems dis)
		{
			fColumns = new HeaderChannelColumns();
			HeaderChannelColumn hic = null;

			foreach(DataItem di in dis)
			{
				hic = new HeaderChannelColumn(di.Name, di.Value);
				fColumns.Add(hic);
			}
		}
	}
}
