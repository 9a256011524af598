/*
 * Builds a typed list of analogue channels. The constructor takes the provider's parsed analogue
 * cfg rows and wraps each one in an AnalogueChannel, in row order, and the indexer casts stored
 * items back.
 */
using System.Collections;

using DRAVEVIO.PCM.REF542plus.Comtrade;
using DRAVEVIO.PCM.REF542plus.CR.DataProvider;

namespace DRAVEVIO.PCM.REF542plus
{
	public class AnalogueChannels : Channels
	{
		new public AnalogueChannel this[int index] 
		{
			get{return (AnalogueChannel)base[index];}
			set{base[index] = value;}
		}

		public AnalogueChannels(ComtradeDataProvider dataProvider): base(dataProvider)
		{
			ArrayList acds = fDataProvider.GetAnalogueChannelData();
			foreach(ArrayList channelData in acds)
			{
				AnalogueChannel ac = new AnalogueChannel(channelData, fDataProvider);
				Add(ac);
			}
		}
	}
}
