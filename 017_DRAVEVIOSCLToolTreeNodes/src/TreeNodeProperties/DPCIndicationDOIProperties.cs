/*
 * Property set for a DPC data object used only for indication; its eight address fields appear
 * under one grid category and together form a comma-separated short address. Every setter stores
 * its value and, when ShortAddressChanged has subscribers, passes them the recomputed address, so
 * listeners see each edit at once. ShortAddress itself is hidden from the grid and is the text
 * DOITreeNode reads back when its SCL is serialised.
 */
namespace DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties
{
    #region DPCIndicationDOTTypeProperties

	public class DPCIndicationDOIProperties : DPCBaseDOIProperties
    {
        private int _indicationChannelNumber;
        private DOTypeDataCategory _indicationDataCategory;
        private int _indicationDataNumber;
        private bool _useReserved;
        private int _indicationInvalidCode;
        private int _indicationOffEvent;
        private int _indicationOnEvent;
        private int _indicationIntermediate;
   
        /// <summary>
        /// Copies the shared settings from the given base properties and sets the DPC subtype to
        /// IndicationOnly.
        /// </summary>
        public DPCIndicationDOIProperties(DOIProperties doiProperties)
        {
            base.SetBaseDOIProperties(doiProperties);
            this.DPCSubType = DPCDOTypeSubType.IndicationOnly;
        }

        [System.ComponentModel.Category("Indication Addresses")]
        [System.ComponentModel.Browsable(true)]
        public int SPAIndicationChannelNumber
        {
            get { return _indicationChannelNumber; }
            set
            {
                _indicationChannelNumber = value;
                // The null check skips notification when nothing is subscribed; the address passed
                // is rebuilt from all fields, including the one just set.
                if (base.ShortAddressChanged != null)
                    ShortAddressChanged(ShortAddress);
            }
        }

        [System.ComponentModel.Category("Indication Addresses")]
        [System.ComponentModel.Browsable(true)]
        public DOTypeDataCategory SPAIndicationDataCategory
        {
            get { return _indicationDataCategory; }
            set
            {
                _indicationDataCategory = value;
                if (ShortAddressChanged != null)
                    ShortAddressChanged(ShortAddress);
            }
        }

        [System.ComponentModel.Category("Indication Addresses")]
        [System.ComponentModel.Browsable(true)]
        public int SPAIndicationDataNumber
        {
            get { return _indicationDataNumber; }
            set
            {
                _indicationDataNumber = value;
                if (ShortAddressChanged != null)
                    ShortAddressChanged(ShortAddress);
            }
        }

        [System.ComponentModel.Category("Indication Addresses")]
        [System.ComponentModel.Browsable(true)]
        public bool UseReserved
        {
            get { return _useReserved; }
            set
            {
                // Goes into the address as True or False, the text that bool.ToString gives.
                _useReserved = value;
                if (ShortAddressChanged != null)
                    ShortAddressChanged(ShortAddress);
            }
        }

        [System.ComponentModel.Category("Indication Addresses")]
        [System.ComponentModel.Browsable(true)]
        public int SPAIndicationInvalidEventCode
        {
            get { return _indicationInvalidCode; }
            set
            {
                _indicationInvalidCode = value;
                if (ShortAddressChanged != null)
                    ShortAddressChanged(ShortAddress);
            }
        }

        [System.ComponentModel.Category("Indication Addresses")]
        [System.ComponentModel.Browsable(true)]
        public int SPAIndicationOffEventCode
        {
            get { return _indicationOffEvent; }
            set
            {
                _indicationOffEvent = value;
                if (base.ShortAddressChanged != null)
                    ShortAddressChanged(ShortAddress);
            }
        }

        [System.ComponentModel.Category("Indication Addresses")]
        [System.ComponentModel.Browsable(true)]
        public int SPAIndicationOnEventCode
        {
            get { return _indicationOnEvent; }
            set
            {
                _indicationOnEvent = value;
                if (base.ShortAddressChanged != null)
                    ShortAddressChanged(ShortAddress);
            }
        }
       
	
        [System.ComponentModel.Category("Indication Addresses")]
        [System.ComponentModel.Browsable(true)]
        public int SPAIndicationIntermediateEventCode
        {
            get { return _indicationIntermediate; }
            set
            {
                _indicationIntermediate = value;
                if (base.ShortAddressChanged != null)
                    ShortAddressChanged(ShortAddress);
            }
        }

		/// <summary>
		/// Joins ten fields with commas in a fixed order: common data class, subtype text, channel,
		/// data category text, data number, UseReserved, then the invalid, off, on and intermediate
		/// event codes. With class DPC, channel 3, data number 12, UseReserved false and codes 0,
		/// 1, 2 and 3, the result is DPC,subtype,3,category,12,False,0,1,2,3. The class comes
		/// first, and that is the field DOITreeNode splits off for CheckEvent.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public override string ShortAddress
		{
			get
			{
				string shortAddress =
                    base.CommonDataClass + ","
                    + ConvertEnumTypes.GetStringFromDPCDOTypeSubType(base.SubType) + ","
                    + this.SPAIndicationChannelNumber.ToString() + ","
                    + ConvertEnumTypes.GetStringFromDOTypeDataCategory(this.SPAIndicationDataCategory) + ","
                    + this.SPAIndicationDataNumber.ToString() + ","
                    + this.UseReserved.ToString() + ","
                    + this.SPAIndicationInvalidEventCode.ToString() + ","
                    + this.SPAIndicationOffEventCode.ToString() + ","
                    + this.SPAIndicationOnEventCode.ToString() + ","
                    + this.SPAIndicationIntermediateEventCode.ToString();
				return shortAddress;
			}
		}
    }

	
    #endregion
}
