/*
 * Holds the SPA addressing of a DPC data object as property-grid values in four groups: command,
 * selected, indication and interlock-override addresses. It flattens them into one comma-separated
 * ShortAddress string. Every setter stores its value and then, if a ShortAddressChanged handler is
 * attached, calls it with the freshly recomputed ShortAddress, so listeners get the whole string
 * rather than the single changed value. ShortAddress turns each DOTypeDataCategory into a
 * one-letter code through ConvertEnumTypes and the subtype into its text form. It writes the
 * fields in a fixed order that differs from the order the properties are declared in.
 */
namespace DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties
{
	// **********************************************************************************
	// *********************   DPC DOIPROPERTIES CLASS  ***************************
	// **********************************************************************************
	public class DPCDOIProperties: DPCBaseDOIProperties
	{
		/// <summary>
		/// Calls SetBaseDOIProperties with the given doiProperties first, then sets DPCSubType to
		/// FourSPAPointForOperation, which GetStringFromDPCDOTypeSubType renders as SPA_4P. The
		/// integer address fields stay 0 and UseReserved stays false until set.
		/// </summary>
		public DPCDOIProperties(DOIProperties doiProperties)
		{
			SetBaseDOIProperties(doiProperties);
			DPCSubType = DPCDOTypeSubType.FourSPAPointForOperation;

		}
		/// <summary>
		/// There is one backing field per property below, and the command, selected and
		/// interlock-override groups each pair a channel number with a DOTypeDataCategory. Within
		/// this class the fields are changed only through the property setters, which is what keeps
		/// ShortAddressChanged in step with them.
		/// </summary>
		private int _commandCancelData;
		private int _commandChannelnumber;
		private DOTypeDataCategory _commandDataCategory;
		private int _commandOperateOffData;
		private int _commandOperateOnData;
		private int _commandSelectOffData;
		private int _commandSelectOnData ;
		private int _selectedChannelnumber;
		private DOTypeDataCategory _selectedDataCategory;
		private int _selectedDataNumber;
		private int _selectedOffEventCode;
		private int _selectedOnEventCode;
		private int _indicationChannelnumber;
		private DOTypeDataCategory _indicationDataCategoryDPC;
		private int _indicationDataNumber;
		private int _indicationIntermediateEventCode;
		private int _indicationInvalidEventCode;
		private int _indicationOffEventCode;
		private int _indicationOnEventCode;
		private bool _useReserved;
		private int _interlockOverrideChannelnumber;
		private DOTypeDataCategory _interlockOverrideDataCategory;
		private int _interlockOverrideDataNumber;
		 
        #region commanddetails
		 
        /// <summary>
        /// Every setter in this class follows this shape: store the value, then invoke
        /// ShortAddressChanged with the whole recomputed string if a handler is attached. Because
        /// of the null check, an assignment made before any handler is attached raises nothing.
        /// Assigning an unchanged value still notifies. This value is field 22 of ShortAddress, the
        /// last command field.
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("Command Addresses")]
        public int SPACommandCancelData
        {
            get { return _commandCancelData; }
            set
            {
                _commandCancelData = value;
                if (ShortAddressChanged != null)
                    ShortAddressChanged(ShortAddress);
            }
        }
         
        /// <summary>
        /// Field 16 of ShortAddress, opening the command block that runs through field 22.
        /// </summary>
        [System.ComponentModel.Category("Command Addresses"), System.ComponentModel.Browsable(true)]
        public int SPACommandChannelNumber
        {
            get { return _commandChannelnumber; }
            set
            {
                _commandChannelnumber = value;
                if (ShortAddressChanged != null)
                    ShortAddressChanged(ShortAddress);
            }
        }
         
        /// <summary>
        /// Field 17. GetStringFromDOTypeDataCategory renders it as I, O or V, and any value outside
        /// those three members falls back to I.
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("Command Addresses")]
        public DOTypeDataCategory SPACommandDataCategory
		{
			get { return _commandDataCategory; }
			set
			{
			    _commandDataCategory = value;
			    if (ShortAddressChanged != null)
			        ShortAddressChanged(ShortAddress);
			}
		}
         
        /// <summary>
        /// Field 20 of ShortAddress. In the string the select pair (fields 18 and 19) comes before
        /// the operate pair, the reverse of the order these properties are declared in.
        /// </summary>
        [System.ComponentModel.Category("Command Addresses"), System.ComponentModel.Browsable(true)]
        public int SPACommandOperateOffData
        {
            get { return _commandOperateOffData; }
            set
            {
                _commandOperateOffData = value;
                if (ShortAddressChanged != null)
                    ShortAddressChanged(ShortAddress);
            }
        }
         
        /// <summary>
        /// Field 21, written directly before the cancel value.
        /// </summary>
        [System.ComponentModel.Category("Command Addresses"), System.ComponentModel.Browsable(true)]
        public int SPACommandOperateOnData
        {
            get { return _commandOperateOnData; }
            set
            {
                _commandOperateOnData = value;
                if (ShortAddressChanged != null)
                    ShortAddressChanged(ShortAddress);
            }
        }
         
        /// <summary>
        /// Field 18, the first data value after the command category.
        /// </summary>
        [System.ComponentModel.Category("Command Addresses"), System.ComponentModel.Browsable(true)]
        public int SPACommandSelectOffData
        {
            get { return _commandSelectOffData; }
            set
            {
                _commandSelectOffData = value;
                if (ShortAddressChanged != null)
                    ShortAddressChanged(ShortAddress);
            }
        }
         
        /// <summary>
        /// Field 19 of ShortAddress, following the select-off value.
        /// </summary>
        [System.ComponentModel.Category("Command Addresses"), System.ComponentModel.Browsable(true)]
        public int SPACommandselectOnData
        {
            get { return _commandSelectOnData; }
            set
            {
                _commandSelectOnData = value;
                if (ShortAddressChanged != null)
                    ShortAddressChanged(ShortAddress);
            }
        }
		#endregion
        #region Selected SPA addresses
         
        /// <summary>
        /// Field 11, starting the selected block, which ShortAddress places between the indication
        /// block and the command block.
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("Selected Addresses")]
        public int SPASelectedChannelNumber
        {
            get { return _selectedChannelnumber; }
            set
            {
                _selectedChannelnumber = value;
                if (ShortAddressChanged != null)
                    ShortAddressChanged(ShortAddress);
            }
        }
         
        /// <summary>
        /// Field 12, written as a one-letter category code like the other category properties.
        /// </summary>
        [System.ComponentModel.Category("Selected Addresses"), System.ComponentModel.Browsable(true)]
        public DOTypeDataCategory SPASelectedDataCategory
		{
			get { return _selectedDataCategory; }
			set
			{
			    _selectedDataCategory = value;
			    if (ShortAddressChanged != null)
			        ShortAddressChanged(ShortAddress);
			}
		}
         
        /// <summary>
        /// Field 13 of ShortAddress.
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("Selected Addresses")]
        public int SPASelectedDataNumber
        {
            get { return _selectedDataNumber; }
            set
            {
                _selectedDataNumber = value;
                if (ShortAddressChanged != null)
                    ShortAddressChanged(ShortAddress);
            }
        }
         
        /// <summary>
        /// Field 14. The off code precedes the on code in the string.
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("Selected Addresses")]
        public int SPASelectedOffEventCode
        {
            get { return _selectedOffEventCode; }
            set
            {
                _selectedOffEventCode = value;
                if (ShortAddressChanged != null)
                    ShortAddressChanged(ShortAddress);
            }
        }
         
        /// <summary>
        /// Field 15, the last field of the selected block.
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("Selected Addresses")]
        public int SPASelectedOnEventCode
        {
            get { return _selectedOnEventCode; }
            set
            {
                _selectedOnEventCode = value;
                if (ShortAddressChanged != null)
                    ShortAddressChanged(ShortAddress);
            }
        }
		#endregion
		#region Indication 
         
        /// <summary>
        /// Field 3, directly after CommonDataClass and the subtype text. The indication block is
        /// therefore the first address group in the string, even though it is declared after the
        /// command and selected groups.
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("Indication Addresses")]
        public int SPAIndicationChannelNumber
        {
            get { return _indicationChannelnumber; }
            set
            {
                _indicationChannelnumber = value;
                if (ShortAddressChanged != null)
                    ShortAddressChanged(ShortAddress);
            }
        }
         
        /// <summary>
        /// Field 4, coded as I, O or V.
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("Indication Addresses")]
        public DOTypeDataCategory SPAIndicationDataCategory
		{
			get { return _indicationDataCategoryDPC; }
			set
			{
			    _indicationDataCategoryDPC = value;
			    if (ShortAddressChanged != null)
			        ShortAddressChanged(ShortAddress);
			}
		}
         
        /// <summary>
        /// Field 5 of ShortAddress.
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("Indication Addresses")]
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
         
        /// <summary>
        /// Field 10. Although it is declared before the invalid, off and on codes, the intermediate
        /// code is written after them and closes the indication block.
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("Indication Addresses")]
        public int SPAIndicationIntermediateEventCode
        {
            get { return _indicationIntermediateEventCode; }
            set
            {
                _indicationIntermediateEventCode = value;
                if (ShortAddressChanged != null)
                    ShortAddressChanged(ShortAddress);
            }
        }
         
        /// <summary>
        /// Field 7, the first event code after UseReserved.
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("Indication Addresses")]
        public int SPAIndicationInvalidEventCode
        {
            get { return _indicationInvalidEventCode; }
            set
            {
                _indicationInvalidEventCode = value;
                if (ShortAddressChanged != null)
                    ShortAddressChanged(ShortAddress);
            }
        }
         
        /// <summary>
        /// Field 8 of ShortAddress.
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("Indication Addresses")]
        public int SPAIndicationOffEventCode
        {
            get { return _indicationOffEventCode; }
            set
            {
                _indicationOffEventCode = value;
                if (ShortAddressChanged != null)
                    ShortAddressChanged(ShortAddress);
            }
        }
         
        /// <summary>
        /// Field 9, written just before the intermediate code.
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("Indication Addresses")]
        public int SPAIndicationOnEventCode
        {
            get { return _indicationOnEventCode; }
            set
            {
                _indicationOnEventCode = value;
                if (ShortAddressChanged != null)
                    ShortAddressChanged(ShortAddress);
            }
        }
         
        /// <summary>
        /// Field 6, placed inside the indication block between the data number and the event codes.
        /// String concatenation writes a bool as True or False, so this field is never numeric.
        /// </summary>
        [System.ComponentModel.Category("Indication Addresses"), System.ComponentModel.Browsable(true)]
        public bool UseReserved
		{
			get { return _useReserved; }
			set
			{
			    _useReserved = value;
			    if (ShortAddressChanged != null)
			        ShortAddressChanged(ShortAddress);
			}
		}
		#endregion

        #region Miscellaneous Info
		 
        /// <summary>
        /// Browsable(false) keeps the three interlock-override properties out of the property grid.
        /// Their setters still notify, and ShortAddress still writes them as fields 23 to 25 at the
        /// end of the string.
        /// </summary>
        [System.ComponentModel.Category("Miscelleneous"), System.ComponentModel.Browsable(false)]
        public int InterlockOverrideSPACmdChannelNumber
        {
            get { return _interlockOverrideChannelnumber; }
            set
            {
                _interlockOverrideChannelnumber = value;
                if (ShortAddressChanged != null)
                    ShortAddressChanged(ShortAddress);
            }
        }
         
        /// <summary>
        /// Field 24, coded through GetStringFromDOTypeDataCategory like the other categories.
        /// </summary>
        [System.ComponentModel.Category("Miscelleneous"), System.ComponentModel.Browsable(false)]
        public DOTypeDataCategory InterlockOverrideSPACmdDataCategory
		{
			get { return _interlockOverrideDataCategory; }
			set
			{
			    _interlockOverrideDataCategory = value;
			    if (ShortAddressChanged != null)
			        ShortAddressChanged(ShortAddress);
			}
		}
         
        /// <summary>
        /// Field 25, the final value, with no trailing comma.
        /// </summary>
        [System.ComponentModel.Browsable(false), System.ComponentModel.Category("Miscelleneous")]
        public int InterlockOverrideSPACmdDataNumber
        {
            get { return _interlockOverrideDataNumber; }
            set
            {
                _interlockOverrideDataNumber = value;
                if (ShortAddressChanged != null)
                    ShortAddressChanged(ShortAddress);
            }
        }
		#endregion
        /// <summary>
        /// There is no backing field: each read rebuilds the string from the current property
        /// values, and Browsable(false) keeps the derived value out of the grid.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override string ShortAddress
        {
            get
            {
                // Builds 25 comma-separated fields in this order: CommonDataClass, the subtype
                // text, indication (3 to 10), selected (11 to 15), command (16 to 22) and
                // interlock override (23 to 25). For example, take CommonDataClass DPC, SubType
                // FourSPAPointForOperation and every category set to OutputData, with all else at
                // its default. The string then starts DPC,SPA_4P,0,O,0,False,0,0,0,0.
                return CommonDataClass + "," + ConvertEnumTypes.GetStringFromDPCDOTypeSubType(SubType) + "," +
                       SPAIndicationChannelNumber + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory(SPAIndicationDataCategory) + "," +
                       SPAIndicationDataNumber + "," + UseReserved + "," + SPAIndicationInvalidEventCode + "," +
                       SPAIndicationOffEventCode + "," + SPAIndicationOnEventCode + "," + SPAIndicationIntermediateEventCode + "," +
                       SPASelectedChannelNumber + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory(SPASelectedDataCategory) + "," +
                       SPASelectedDataNumber + "," + SPASelectedOffEventCode + "," + SPASelectedOnEventCode + "," +
                       SPACommandChannelNumber + "," + ConvertEnumTypes.GetStringFromDOTypeDataCategory(SPACommandDataCategory) + "," +
                       SPACommandSelectOffData + "," + SPACommandselectOnData + "," + SPACommandOperateOffData + "," +
                       SPACommandOperateOnData + "," + SPACommandCancelData + "," + InterlockOverrideSPACmdChannelNumber + "," +
                       ConvertEnumTypes.GetStringFromDOTypeDataCategory(InterlockOverrideSPACmdDataCategory) + "," +
                       InterlockOverrideSPACmdDataNumber;
            }
        }
	}
}
