/*
 * Holds the address settings of a DPC data object instance in its four-point form, for display in
 * a property grid. The constructor copies the common values from the passed DOIProperties through
 * SetBaseDOIProperties, then sets DPCSubType to FourSPAPointForOperation. The other members are
 * plain field-backed properties with no checks, in four groups. The grid lists command, selected
 * and indication addresses read-only under their category names and hides three interlock override
 * values. Values therefore reach this object through the setters from code, not through the grid.
 */
using DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties;
namespace DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties
{
	// **********************************************************************************
	// *********************   DPC DOIPROPERTIES CLASS  ***************************
	// **********************************************************************************
	public class DPCDOIProperties: DPCBaseDOIProperties
	{
		public DPCDOIProperties(DOIProperties doiProperties)
		{
			SetBaseDOIProperties(doiProperties);
			// This runs after SetBaseDOIProperties, so the four-point subtype holds even if that
			// call assigned DPCSubType; swapping the two lines would let the copied value win.
			DPCSubType = DPCDOTypeSubType.FourSPAPointForOperation;

		}
		/// <summary>
		/// Until a setter runs, the fields hold 0, false or the DOTypeDataCategory enum value 0;
		/// nothing in this class checks sign or range, so negative numbers are kept as given.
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
		/// <summary>
		/// Backs SPAIndicationDataCategory; the DPC suffix appears only in the field name.
		/// </summary>
		private DOTypeDataCategory _indicationDataCategoryDPC;
		private int _indicationDataNumber;
		private int _indicationIntermediateEventCode;
		private int _indicationInvalidEventCode;
		private int _indicationOffEventCode;
		private int _indicationOnEventCode;
		private bool _useReserved;
		/// <summary>
		/// The three interlock override fields back the properties that the Miscellaneous region
		/// hides from the grid.
		/// </summary>
		private int _interlockOverrideChannelnumber;
		private DOTypeDataCategory _interlockOverrideDataCategory;
		private int _interlockOverrideDataNumber;
		 
        #region commanddetails
		 
        /// <summary>
        /// Browsable(true) lists the row, Category places it under "Command Addresses", and
        /// ReadOnly(true) only blocks editing in the grid, since the public setter still accepts
        /// any value from code. The order of the attributes makes no difference.
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.ReadOnly(true), System.ComponentModel.Category("Command Addresses")]
        public int SPACommandCancelData
        {
            get { return _commandCancelData; }
            set { _commandCancelData = value; }
        }
         
        [System.ComponentModel.ReadOnly(true), System.ComponentModel.Category("Command Addresses"), System.ComponentModel.Browsable(true)]
        public int SPACommandChannelNumber
        {
            get { return _commandChannelnumber; }
            set { _commandChannelnumber = value; }
        }
         
        /// <summary>
        /// The grid groups rows by exact category text, so all seven command properties must keep
        /// the same "Command Addresses" string to stay together.
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.ReadOnly(true), System.ComponentModel.Category("Command Addresses")]
        public DOTypeDataCategory SPACommandDataCategory
		{
			get { return _commandDataCategory; }
			set { _commandDataCategory = value; }
		}
         
        /// <summary>
        /// Operate and select each keep their off and on data in separate fields; no code here ties
        /// one value to another or to the cancel data.
        /// </summary>
        [System.ComponentModel.Category("Command Addresses"), System.ComponentModel.Browsable(true), System.ComponentModel.ReadOnly(true)]
        public int SPACommandOperateOffData
        {
            get { return _commandOperateOffData; }
            set { _commandOperateOffData = value; }
        }
         
        [System.ComponentModel.ReadOnly(true), System.ComponentModel.Category("Command Addresses"), System.ComponentModel.Browsable(true)]
        public int SPACommandOperateOnData
        {
            get { return _commandOperateOnData; }
            set { _commandOperateOnData = value; }
        }
         
        [System.ComponentModel.Category("Command Addresses"), System.ComponentModel.ReadOnly(true), System.ComponentModel.Browsable(true)]
        public int SPACommandSelectOffData
        {
            get { return _commandSelectOffData; }
            set { _commandSelectOffData = value; }
        }
         
        /// <summary>
        /// There is no DisplayName attribute, so the grid labels each row with the property name as
        /// written, here SPACommandselectOnData; renaming a property changes its visible label.
        /// </summary>
        [System.ComponentModel.Category("Command Addresses"), System.ComponentModel.Browsable(true), System.ComponentModel.ReadOnly(true)]
        public int SPACommandselectOnData
        {
            get { return _commandSelectOnData; }
            set { _commandSelectOnData = value; }
        }
		#endregion
        #region Selected SPA addresses
         
        /// <summary>
        /// Selected addresses hold a channel, a category, a data number, and an off and on event
        /// code, but no command data.
        /// </summary>
        [System.ComponentModel.ReadOnly(true), System.ComponentModel.Browsable(true), System.ComponentModel.Category("Selected Addresses")]
        public int SPASelectedChannelNumber
        {
            get { return _selectedChannelnumber; }
            set { _selectedChannelnumber = value; }
        }
         
        [System.ComponentModel.Category("Selected Addresses"), System.ComponentModel.Browsable(true), System.ComponentModel.ReadOnly(true)]
        public DOTypeDataCategory SPASelectedDataCategory
		{
			get { return _selectedDataCategory; }
			set { _selectedDataCategory = value; }
		}
         
        [System.ComponentModel.Browsable(true), System.ComponentModel.ReadOnly(true), System.ComponentModel.Category("Selected Addresses")]
        public int SPASelectedDataNumber
        {
            get { return _selectedDataNumber; }
            set { _selectedDataNumber = value; }
        }
         
        [System.ComponentModel.ReadOnly(true), System.ComponentModel.Browsable(true), System.ComponentModel.Category("Selected Addresses")]
        public int SPASelectedOffEventCode
        {
            get { return _selectedOffEventCode; }
            set { _selectedOffEventCode = value; }
        }
         
        [System.ComponentModel.ReadOnly(true), System.ComponentModel.Browsable(true), System.ComponentModel.Category("Selected Addresses")]
        public int SPASelectedOnEventCode
        {
            get { return _selectedOnEventCode; }
            set { _selectedOnEventCode = value; }
        }
		#endregion
		#region Indication 
         
        /// <summary>
        /// Indication addresses add intermediate and invalid event codes to the off and on pair of
        /// the selected group.
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.ReadOnly(true), System.ComponentModel.Category("Indication Addresses")]
        public int SPAIndicationChannelNumber
        {
            get { return _indicationChannelnumber; }
            set { _indicationChannelnumber = value; }
        }
         
        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("Indication Addresses"), System.ComponentModel.ReadOnly(true)]
        public DOTypeDataCategory SPAIndicationDataCategory
		{
			get { return _indicationDataCategoryDPC; }
			set { _indicationDataCategoryDPC = value; }
		}
         
        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("Indication Addresses"), System.ComponentModel.ReadOnly(true)]
        public int SPAIndicationDataNumber
        {
            get { return _indicationDataNumber; }
            set { _indicationDataNumber = value; }
        }
         
        [System.ComponentModel.ReadOnly(true), System.ComponentModel.Browsable(true), System.ComponentModel.Category("Indication Addresses")]
        public int SPAIndicationIntermediateEventCode
        {
            get { return _indicationIntermediateEventCode; }
            set { _indicationIntermediateEventCode = value; }
        }
         
        [System.ComponentModel.ReadOnly(true), System.ComponentModel.Browsable(true), System.ComponentModel.Category("Indication Addresses")]
        public int SPAIndicationInvalidEventCode
        {
            get { return _indicationInvalidEventCode; }
            set { _indicationInvalidEventCode = value; }
        }
         
        [System.ComponentModel.ReadOnly(true), System.ComponentModel.Browsable(true), System.ComponentModel.Category("Indication Addresses")]
        public int SPAIndicationOffEventCode
        {
            get { return _indicationOffEventCode; }
            set { _indicationOffEventCode = value; }
        }
         
        [System.ComponentModel.Browsable(true), System.ComponentModel.ReadOnly(true), System.ComponentModel.Category("Indication Addresses")]
        public int SPAIndicationOnEventCode
        {
            get { return _indicationOnEventCode; }
            set { _indicationOnEventCode = value; }
        }
         
        /// <summary>
        /// UseReserved sits in the indication category beside the event codes and, like them, can
        /// only be changed from code.
        /// </summary>
        [System.ComponentModel.ReadOnly(true), System.ComponentModel.Category("Indication Addresses"), System.ComponentModel.Browsable(true)]
        public bool UseReserved
		{
			get { return _useReserved; }
			set { _useReserved = value; }
		}
		#endregion

        #region Miscellaneous Info
		 
        /// <summary>
        /// Browsable(false) keeps these three interlock override properties out of the grid
        /// entirely, so their category text never appears, while code can still use them. Together
        /// they form one more channel, category and number address, the same shape as the other
        /// groups.
        /// </summary>
        [System.ComponentModel.Category("Miscelleneous"), System.ComponentModel.Browsable(false)]
        public int InterlockOverrideSPACmdChannelNumber
        {
            get { return _interlockOverrideChannelnumber; }
            set { _interlockOverrideChannelnumber = value; }
        }
         
        [System.ComponentModel.Category("Miscelleneous"), System.ComponentModel.Browsable(false)]
        public DOTypeDataCategory InterlockOverrideSPACmdDataCategory
		{
			get { return _interlockOverrideDataCategory; }
			set { _interlockOverrideDataCategory = value; }
		}
         
        [System.ComponentModel.Browsable(false), System.ComponentModel.Category("Miscelleneous")]
        public int InterlockOverrideSPACmdDataNumber
        {
            get { return _interlockOverrideDataNumber; }
            set { _interlockOverrideDataNumber = value; }
        }
		#endregion
	}
}
