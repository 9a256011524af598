/*
 * Typed list of ComtradeRecord entries with helpers for filtering by time and for reading
 * extremes. The value helpers return 0 on an empty list.
 */
using System;
using System.Collections;

namespace DRAVEVIO.PCM.REF542plus.Comtrade
{
	public class ComtradeRecords: ArrayList
	{
		new public ComtradeRecord this[int index]
		{
			get{return (ComtradeRecord)base[index];}
			set{base[index] = value;}
		}

		public ComtradeRecords()
		{
		}

		public void Add(ComtradeRecord cr)
		{
			base.Add(cr);
		}

		public ComtradeRecords GetRecordsInsideTimeValues(double startTime, double endTime)
		{
			ComtradeRecords newCrs = new ComtradeRecords();
			foreach(ComtradeRecord cr in this)
			{
				// Both limits are inclusive, and matching records keep their order.
				if (startTime <= cr.TimeStamp && endTime >= cr.TimeStamp)
					newCrs.Add(cr);
			}
			return newCrs;
		}

		public double GetHighestSampleValue()
		{
			// Returns the largest magnitude. Because every value compared is absolute, {-7, 3}
			// gives 7.
			if (this.Count == 0) return 0;
			double value = this[0].SampleValue;
			foreach(ComtradeRecord cr in this)
			{
				value = Math.Max(value, Math.Abs(cr.SampleValue));
			}
			return value;
		}

		/// <summary>
		/// These take the first and last records by list position, not the smallest and largest
		/// time stamps.
		/// </summary>
		public double FirstTimeStamp()
		{
			if (this.Count == 0) return 0;
			else return this[0].TimeStamp;
		}

		public double LastTimeStamp()
		{
			if (this.Count == 0) return 0;
			else
				return this[this.Count-1].TimeStamp;
		}
	}
}
