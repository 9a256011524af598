/*
 * Builds a typed list of binary channels from the provider's binary cfg rows, in row order, and
 * passes each channel the file's revision year. The indexer casts stored items back to
 * BinaryChannel.
 */
using System.Collections;

using DRAVEVIO.PCM.REF542plus.CR.DataProvider;
using DRAVEVIO.PCM.REF542plus.Comtrade;

namespace DRAVEVIO.PCM.REF542plus
{
	public class BinaryChannels : Channels
	{
		new public BinaryChannel this[int index]
		{
			get{return (BinaryChannel)base[index];}
			set{base[index] = value;}
		}

		public BinaryChannels(ComtradeDataProvider dataProvider): base(dataProvider)
		{
			ArrayList bcds = fDataProvider.GetBinaryChannelData();
			foreach(ArrayList channelData in bcds)
			{
				BinaryChannel bc = new BinaryChannel(channelData, fDataProvider.GetComtradeRevisionYear(), fDataProvider);
				Add(bc);
			}
		}
	}
}
