using System;

namespace DRAVEVIO.PCM.REF542plus.Comtrade
{
	/// <summary>
	/// Base of the analogue and binary channels of a comtrade recording: the fields that both
	/// channel lines of the config file have.
	/// </summary>
	public class Channel
	{
		//--------------------------------------------------------------------
		//	fields
		//--------------------------------------------------------------------
		protected int    fIndex = 0;
		protected int    fChannelNo = 0;
		protected string fChannelID = "";
		protected string fPhaseID = "";
		protected string fCircuitComponentBeingMonitored = "";
		protected string fUnits = "";

		//--------------------------------------------------------------------
		//	properties
		//-------------------------------------------------------------------- 

		/// <summary>
		/// Channel index as written in the config file (1 = first channel of its kind).
		/// </summary>
		public int Index{get{return fIndex;}}

		/// <summary>
		/// Channel number: the index, or the number the header file gives the channel.
		/// </summary>
		public int ChannelNo{get{return fChannelNo;}}
		public string ChannelID{get{return fChannelID;}}
		public string PhaseID{get{return fPhaseID;}}
		public string CircuitComponentBeingMonitored{get{return fCircuitComponentBeingMonitored;}}
		public string Units{get{return fUnits;}}

		//--------------------------------------------------------------------
		//	constructors
		//-------------------------------------------------------------------- 
		public Channel()
		{
		}
	}
}
