/*
 * Fills the Channel fields of a binary channel from one parsed config-file line. The number comes
 * from the header data when the provider has any; otherwise it stays the index.
 */
using System;
using System.Collections;

using DRAVEVIO.PCM.REF542plus.CR.DataProvider;

namespace DRAVEVIO.PCM.REF542plus.Comtrade
{
	/// <summary>
	/// Binary (digital) channel of a comtrade recording.
	/// </summary>
	public class BinaryChannel: Channel
	{
		//--------------------------------------------------------------------
		//	constructors
		//-------------------------------------------------------------------- 
		public BinaryChannel(ArrayList channelData, int comtradeRevisionYear, ComtradeDataProvider dataProvider)
		{
			GetBinaryChannelData(channelData, comtradeRevisionYear, dataProvider);
		}

		//--------------------------------------------------------------------
		//	private methodes
		//-------------------------------------------------------------------- 

		/// <summary>
		/// 1991 line: Dn,ch_id,y. 1999 line: Dn,ch_id,ph,ccbm,y.
		/// </summary>
		private void GetBinaryChannelData(ArrayList channelData, int comtradeRevisionYear, ComtradeDataProvider dataProvider)
		{
			fIndex = Convert.ToInt32(channelData[0]);
			fChannelNo = fIndex;
			if (dataProvider.HeaderData != null)
			{
				// An index out of the header's range, or an item with no channel number column,
				// gives the index back, so fChannelNo does not change.
				fChannelNo = dataProvider.HeaderData.BinaryData.FindChannelNo(fIndex);
			}
			fChannelID = channelData[1].ToString();

			// Any revision other than 1991 is read in the 1999 layout; a 1991 line leaves the
			// phase and the component empty.
			if (comtradeRevisionYear != 1991)
			{
				fPhaseID = channelData[2].ToString();
				fCircuitComponentBeingMonitored = channelData[3].ToString();
			}
		}
	}
}
