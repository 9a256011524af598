using System;

namespace DRAVEVIO.PCM.REF542plus.Comtrade
{
	/// <summary>
	/// One sample of a channel: time stamp (microseconds from the first sample) and value.
	/// </summary>
	public class ComtradeRecord
	{
		private double fTimeStamp;
		private double fSampleValue;

		public double TimeStamp{get{return fTimeStamp;}}
		public double SampleValue{get{return fSampleValue;}}

		public ComtradeRecord(double timeStamp, double sampleValue)
		{
			fTimeStamp = timeStamp;
			fSampleValue = sampleValue;
		}
	}
}
