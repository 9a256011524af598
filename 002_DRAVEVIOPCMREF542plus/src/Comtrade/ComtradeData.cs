using System;
using System.Collections;

using DRAVEVIO.PCM.REF542plus.CR.DataProvider;

namespace DRAVEVIO.PCM.REF542plus.Comtrade
{
	/// <summary>
	/// One comtrade recording: the values of its config file, its channels and samples,
	/// and the general values of its header file when there is one.
	/// </summary>
	public class ComtradeData
	{
		#region Properties

		public string StationName{get{return fDataProvider.GetStationName();}}
		public string RecordingDeviceID{get{return fDataProvider.GetRecordingDeviceID();}}
		public DateTime DateTimeOfTriggerPoint{get{return fDataProvider.GetDateTimeOfTriggerPoint();}}
		public double SystemFrequency{get{return fDataProvider.GetSystemFrequency();}}
		public AnalogueChannels AnalogueChannels{get{return fAnalogueChannels;}}
		public BinaryChannels BinaryChannels{get{return fBinaryChannels;}}

		#endregion

		#region Constructors

		/// <summary>
		/// Reads the config file (and the data file when ComtradeReader.fIncludeDAT is set).
		/// </summary>
		/// <param name="comtradeFilePath">Path to the comtrade files, ending with a separator.</param>
		/// <param name="comtradeFileName">Name of the comtrade files without extension.</param>
		/// <param name="headerData">Header of the recording, or null.</param>
		public ComtradeData(string comtradeFilePath, string comtradeFileName, HeaderData headerData)
		{
			fDataProvider = new ComtradeDataProvider(comtradeFilePath, comtradeFileName, headerData);
			fAnalogueChannels = new AnalogueChannels(fDataProvider);
			fBinaryChannels = new BinaryChannels(fDataProvider);
		}

		#endregion

		#region Methods

		/// <summary>
		/// Sample rate (Hz) and last sample number of sample rate rateNumber (1 = first).
		/// </summary>
		public void GetSampleRateInfo(int rateNumber, ref double sampleRate, ref long lastSampleNumber)
		{
			fDataProvider.GetSampleRateInfo(rateNumber, ref sampleRate, ref lastSampleNumber);
		}

		#endregion

		#region Header values

		public bool GetHeaderRecordingNumber(ref long value)
		{
			return GetHeaderLongValue(MapConstants.GENERALTAG_RecordingNumber, ref value);
		}

		public bool GetHeaderTrigChannel(ref string value)
		{
			return GetHeaderGeneralValue(MapConstants.GENERALTAG_TrigChannel, ref value);
		}

		public bool GetHeaderLineLength(ref long value)
		{
			return GetHeaderLongValue(MapConstants.GENERALTAG_LineLength, ref value);
		}

		public bool GetHeaderPreTrigRecordingTime(ref long value)
		{
			return GetHeaderLongValue(MapConstants.GENERALTAG_PreTrigRecordingTime, ref value);
		}

		public bool GetHeaderPostFaultRecordingTime(ref long value)
		{
			return GetHeaderLongValue(MapConstants.GENERALTAG_PostFaultRecordingTime, ref value);
		}

		public bool GetHeaderTotalRecordingTime(ref long value)
		{
			return GetHeaderLongValue(MapConstants.GENERALTAG_TotalRecordingTime, ref value);
		}

		public bool GetHeaderSequenceNumber(ref int value)
		{
			string s = null;
			if (!GetHeaderGeneralValue(MapConstants.GENERALTAG_SequenceNumber, ref s)) return false;
			value = Convert.ToInt32(s);
			return true;
		}

		/// <summary>
		/// Numeric value of the header's general item with this (mapped) name; false when the
		/// recording has no header or the header has no such item.
		/// </summary>
		private bool GetHeaderLongValue(string name, ref long value)
		{
			string s = null;
			if (!GetHeaderGeneralValue(name, ref s)) return false;
			value = Convert.ToInt64(s);
			return true;
		}

		/// <summary>
		/// Value of the header's general item with this (mapped) name; false when the
		/// recording has no header or the header has no such item.
		/// </summary>
		private bool GetHeaderGeneralValue(string name, ref string value)
		{
			if (fDataProvider.HeaderData == null) return false;
			HeaderGeneralItem item = fDataProvider.HeaderData.GeneralData.GetItem(name);
			if (item == null) return false;
			value = item.Value;
			return true;
		}

		#endregion

		#region Variables

		private ComtradeDataProvider	fDataProvider = null;
		private AnalogueChannels		fAnalogueChannels = null;
		private BinaryChannels			fBinaryChannels = null;

		#endregion
	}
}
