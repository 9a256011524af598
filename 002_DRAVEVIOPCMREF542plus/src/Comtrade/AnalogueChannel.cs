/*
 * Builds one analogue channel definition from the comma-split fields of a cfg row. The fields are
 * index, identifier, phase, monitored component and units, then multiplier, offset, skew and range
 * limits; 13-field rows add primary and secondary ratio factors and a primary/secondary flag.
 * Blank numeric fields fall back to neutral defaults, and decimals are parsed after adapting the
 * separator to the current culture.
 */
using System;
using System.Collections;

using DRAVEVIO.PCM.REF542plus.CR.DataProvider;


namespace DRAVEVIO.PCM.REF542plus.Comtrade
{
	public class AnalogueChannel: Channel
	{
		//--------------------------------------------------------------------
		//	fields
		//--------------------------------------------------------------------
		private double fMultiplier = 1;
		private double fChannelOffset = 0;
		private Int32  fRangeMin = -99999;
		private Int32  fRangeMax = 99999;
		private double fPrimRatioFactor = 1;
		private double fSecRatioFactor = 1;
		private string fPrimaryOrSecondary = "";
		private double fSkew = 0;

		//--------------------------------------------------------------------
		//	properties
		//-------------------------------------------------------------------- 
		public double Multiplier{get{return fMultiplier;} set{fMultiplier = value;}}
		public double ChannelOffset{get{return fChannelOffset;} set{fChannelOffset = value;}}
		public double Skew{get{return fSkew;} set{fSkew = value;}}


		//--------------------------------------------------------------------
		//	constructors
		//-------------------------------------------------------------------- 
		public AnalogueChannel(ArrayList channelData, ComtradeDataProvider dataProvider)
		{
			GetAnalogueChannelData(channelData, dataProvider);
		}


		//--------------------------------------------------------------------
		//	private methodes
		//-------------------------------------------------------------------- 
		private void GetAnalogueChannelData(ArrayList channelData, ComtradeDataProvider dataProvider)
		{
			string valStr;

			// Only rows of 13 fields, which include the ratio factors, or 10 fields, which do not,
			// are parsed. Any other count leaves every field at its initial value.
			if (channelData.Count == 13 || channelData.Count == 10)
			{
				fIndex = Convert.ToInt32(channelData[0]);
				// The channel number defaults to the cfg index. When header data was supplied, it
				// is replaced by the header's mapping for that index.
				fChannelNo = fIndex; 
				if (dataProvider.HeaderData != null)
				{
					fChannelNo = dataProvider.HeaderData.AnalogueData.FindChannelNo(fIndex);
				}
				fChannelID = channelData[1].ToString();
				fPhaseID = channelData[2].ToString();
				fCircuitComponentBeingMonitored = channelData[3].ToString();
				fUnits = channelData[4].ToString();

				// An empty field keeps the neutral value: multiplier 1, offset 0, skew 0.
				if (channelData[5].ToString().Length > 0)
				{
					valStr = CheckDecimal(channelData[5].ToString());
					fMultiplier = Convert.ToDouble(valStr);
				}
				else
				{
					fMultiplier = 1;
				}

				if (channelData[6].ToString().Length > 0)
				{
					valStr = CheckDecimal(channelData[6].ToString());
					fChannelOffset = Convert.ToDouble(valStr);
				}
				else
				{
					fChannelOffset = 0;
				}
				if (channelData[7].ToString().Length > 0)
				{
					valStr = CheckDecimal(channelData[7].ToString());
					fSkew = Convert.ToDouble(valStr);
				}
				else
				{
					fSkew = 0;
				}

				if (channelData[8].ToString().Length > 0)
				{
					// Range limits go through Convert.ToInt32, so they must be integer text.
					// Blanks give -99999 and 99999.
					fRangeMin = Convert.ToInt32(channelData[8]);
				}
				else
				{
					fRangeMin = -99999;
				}

				if (channelData[9].ToString().Length > 0)
				{
					fRangeMax = Convert.ToInt32(channelData[9]);
				}
				else
				{
					fRangeMax = 99999;
				}

				if (channelData.Count == 13)
				{
					if (channelData[10].ToString().Length > 0)
					{
						valStr = CheckDecimal(channelData[10].ToString());
						fPrimRatioFactor = Convert.ToDouble(valStr);
					}
					else
					{
						fPrimRatioFactor = 1;
					}
	            
					if (channelData[11].ToString().Length > 0)
					{
						valStr = CheckDecimal(channelData[11].ToString());
						fSecRatioFactor = Convert.ToDouble(valStr);
					}
					else
					{
						fSecRatioFactor = 1;
					}
	            
					fPrimaryOrSecondary	= channelData[12].ToString();
				}
				else
				{
					// 10-field rows get ratio factors of 1 and an empty primary/secondary flag.
					fPrimRatioFactor = 1;
					fSecRatioFactor = 1;
					fPrimaryOrSecondary	= "";
				}
			}

		}

		/// <summary>
		/// returns suitable decimalpoint character for current culture
		/// </summary>
		private string CheckDecimal(string strValue)
		{
			string retval = "";

			System.Globalization.NumberFormatInfo nf = null;
			System.Globalization.CultureInfo ci = 
				System.Globalization.CultureInfo.CurrentCulture;
			nf = (System.Globalization.NumberFormatInfo) ci.NumberFormat.Clone();

			if (nf.NumberDecimalSeparator == ".")
			{
				//change "," -> "."
				retval = strValue.Replace(',','.');
			}
			else
			{
				//change "." -> ","
				retval  = strValue.Replace('.',',');
			}
			return retval;
		}
	}
}
