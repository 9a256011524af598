using DRAVEVIO.SCLTool.Utilities;
using System.ComponentModel;
using DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties;

namespace DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties
{
	/// <summary>
	/// To Display the properties of SPCDOI
	/// </summary>
	public class SPCDOIProperties : SPCBaseDOIProperties
	{
        /// <summary>
        /// SPA CommandChannel Number
        /// </summary>
		private int _commandChannelnumber;

        /// <summary>
        /// SPA CommandDataCategory
        /// </summary>
		private DOTypeDataCategory _commandDataCategory;

        /// <summary>
        /// SPA CommandOffData
        /// </summary>
		private int _commandOffData;

        /// <summary>
        /// SPA CommandOnData
        /// </summary>
		private int _commandOnData;

        /// <summary>
        /// SPA IndicationChannel Number
        /// </summary>
		private int _indicationChannelnumber;

        /// <summary>
        /// SPA IndicationDataCategory
        /// </summary>
		private DOTypeDataCategory _indicationDataCategorySPC;

        /// <summary>
        /// SPA IndicationDataNumber
        /// </summary>
		private int _indicationDataNumber;

        /// <summary>
        /// SPA IndicationOffEventCode
        /// </summary>
		private int _indicationOffEventCode;

        /// <summary>
        /// SPA IndicationOnEventCode
        /// </summary>
		private int _indicationOnEventCode;

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="doiProperties">DOI proeprties</param>
		public SPCDOIProperties(DOIProperties doiProperties)
		{
			SetBaseDOIProperties(doiProperties);
		}

        /// <summary>
        /// SPA CommandChannel Number
        /// </summary>
		[Category("Command Addresses")]
		[Browsable(true)]
		[ReadOnly(true)]
		public int SPACommandChannelNumber
		{
			get
			{
				return this._commandChannelnumber;
			}
			set
			{
				this._commandChannelnumber = value;
			}
		}

        /// <summary>
        /// SPA CommandDataCategory
        /// </summary>
		[Category("Command Addresses")]
		[Browsable(true)]
		[ReadOnly(true)]
		public DOTypeDataCategory SPACommandDataCategory
		{
			get
			{
				return this._commandDataCategory;
			}
			set
			{
				this._commandDataCategory = value;
			}
		}

        /// <summary>
        /// SPA CommandOffData
        /// </summary>
		[Category("Command Addresses")]
		[Browsable(true)]
		[ReadOnly(true)]
		public int SPACommandOperateOffData
		{
			get
			{
				return this._commandOffData;
			}
			set
			{
				this._commandOffData = value;
			}
		}

        /// <summary>
        /// SPA CommandOnData
        /// </summary>
		[Category("Command Addresses")]
		[Browsable(true)]
		[ReadOnly(true)]
		public int SPACommandOperateOnData
		{
			get
			{
				return this._commandOnData;
			}
			set
			{
				this._commandOnData = value;
			}
		}

        /// <summary>
        /// SPA IndicationChannel Number
        /// </summary>
		[Category("Indication Addresses")]
		[Browsable(true)]
		[ReadOnly(true)]
		public int SPAIndicationChannelNumber
		{
			get
			{
				return this._indicationChannelnumber;
			}
			set
			{
				this._indicationChannelnumber = value;
			}
		}

        /// <summary>
        /// SPA IndicationDataCategory
        /// </summary>
		[Category("Indication Addresses")]
		[Browsable(true)]
		[ReadOnly(true)]
		public DOTypeDataCategory SPAIndicationDataCategory
		{
			get
			{
				return this._indicationDataCategorySPC;
			}
			set
			{
				this._indicationDataCategorySPC = value;
			}
		}

        /// <summary>
        /// SPA IndicationDataNumber
        /// </summary>
		[Category("Indication Addresses")]
		[Browsable(true)]
		[ReadOnly(true)]
		public int SPAIndicationDataNumber
		{
			get
			{
				return this._indicationDataNumber;
			}
			set
			{
				this._indicationDataNumber = value;
			}
		}

        /// <summary>
        /// SPA IndicationOffEventCode
        /// </summary>
		[Category("Indication Addresses")]
		[Browsable(true)]
		[ReadOnly(true)]
		public int SPAIndicationOffEventCode
		{
			get
			{
				return this._indicationOffEventCode;
			}
			set
			{
				this._indicationOffEventCode = value;
			}
		}

        /// <summary>
        /// SPA IndicationOnEventCode
        /// </summary>
		[Category("Indication Addresses")]
		[Browsable(true)]
		[ReadOnly(true)]
		public int SPAIndicationOnEventCode
		{
			get
			{
				return this._indicationOnEventCode;
			}
			set
			{
				this._indicationOnEventCode = value;
			}
		}
	}
}
