/*
 * Holds the address settings of a DPC data object instance in its one-point form, for display in a
 * property grid. The constructor copies the common values through SetBaseDOIProperties, then sets
 * DPCSubType to OneSPAPointForOperation. The command, selected and indication groups match those
 * of DPCDOIProperties except for an extra command data number, and the grid shows them read-only.
 * The hidden members differ: five single override and substitution values, plus a separate
 * channel, category, number and event-code address for substitution-enabled info. Every property
 * is a plain field-backed getter and setter with no checks.
 */
using DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties;
namespace DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties
{
	// **********************************************************************************
	// *********************   DPC SINGLE POINT PROPERTIES CLASS  ***************************
	// **********************************************************************************
	public class DPCSinglePoint: DPCBaseDOIProperties
	{
		public DPCSinglePoint(DOIProperties doiProperties)
		{
			SetBaseDOIProperties(doiProperties);
			// This is assigned after the base values are copied, so the subtype stays one-point
			// even if SetBaseDOIProperties set DPCSubType; swapping the lines would change that.
			DPCSubType = DPCDOTypeSubType.OneSPAPointForOperation;


		}
		/// <summary>
		/// Until a setter runs, int fields read 0, the bool field reads false and
		/// DOTypeDataCategory fields read the enum value 0; values are stored exactly as given,
		/// negative ones included.
		/// </summary>
		private int _commandCancelData;
		private int _commandChannelnumber;
		private DOTypeDataCategory _commandDataCategory;
		/// <summary>
		/// Backs SPACommandDataNumber, the command value that DPCDOIProperties does not have.
		/// </summary>
		private int _commandDataNumber;
        private int _commandOperateOffData;
		private int _commandOperateOnData;
		private int _commandSelectOffData;
		private int _commandSelectOnData;
		private int _selectedChannelnumber;
		private DOTypeDataCategory _selectedDataCategory;
		private int _selectedDataNumber;
		private int _selectedOffEventCode;
		private int _selectedOnEventCode;
		private int _indicationChannelnumber;
		/// <summary>
		/// Backs SPAIndicationDataCategory; DPC appears only in the field name.
		/// </summary>
		private DOTypeDataCategory _indicationDataCategoryDPC;
		private int _indicationDataNumber;
		private int _indicationIntermediateEventCode;
		private int _indicationInvalidEventCode;
		private int _indicationOffEventCode;
		private int _indicationOnEventCode;
		private bool _useReserved;
        /// <summary>
        /// Each of these five fields holds a single number, not an address with channel and
        /// category; they back the hidden override and substitute properties in the Miscellaneous
        /// region.
        /// </summary>
        private int _interlockOverride;
        private int _synchroOverride;
        private int _substituteOn;
        private int _substituteOff;
        private int _deSubstitute;
		/// <summary>
		/// These are the parts of the substitution-enabled info address: _substDataNuber backs
		/// substEnabledInfoSPADataNumber, and _substOff and _substOn back its off and on event
		/// codes.
		/// </summary>
		private int _substChannelnumber;
		private DOTypeDataCategory _substDataCategory;
		private int _substDataNuber;
		private int _substOff;
		private int _substOn;
		
		#region commanddetails
        /// <summary>
        /// Browsable(true) lists the row under the "Command Addresses" heading set by Category, and
        /// ReadOnly(true) only blocks editing in the grid, since the public setter still accepts
        /// any value from code. The order of attributes varies between properties and has no
        /// effect.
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
         
        [System.ComponentModel.ReadOnly(true), System.ComponentModel.Category("Command Addresses"), System.ComponentModel.Browsable(true)]
        public DOTypeDataCategory SPACommandDataCategory
		{
			get { return _commandDataCategory; }
			set { _commandDataCategory = value; }
		}
         
        /// <summary>
        /// The exact "Command Addresses" text is what groups all eight command properties in the
        /// grid; a row with different spelling would appear under its own heading.
        /// </summary>
        [System.ComponentModel.ReadOnly(true), System.ComponentModel.Category("Command Addresses"), System.ComponentModel.Browsable(true)]
        public int SPACommandDataNumber
        {
            get { return _commandDataNumber; }
            set { _commandDataNumber = value; }
        }
         
        /// <summary>
        /// Operate and select each keep an off and an on value in separate fields, and nothing here
        /// keeps them consistent with each other.
        /// </summary>
        [System.ComponentModel.ReadOnly(true), System.ComponentModel.Category("Command Addresses"), System.ComponentModel.Browsable(true)]
        public int SPACommandOperateOffData
        {
            get { return _commandOperateOffData; }
            set { _commandOperateOffData = value; }
        }
         
        [System.ComponentModel.Category("Command Addresses"), System.ComponentModel.ReadOnly(true), System.ComponentModel.Browsable(true)]
        public int SPACommandOperateOnData
        {
            get { return _commandOperateOnData; }
            set { _commandOperateOnData = value; }
        }
         
        [System.ComponentModel.ReadOnly(true), System.ComponentModel.Category("Command Addresses"), System.ComponentModel.Browsable(true)]
        public int SPACommandSelectOffData
        {
            get { return _commandSelectOffData; }
            set { _commandSelectOffData = value; }
        }
         
        /// <summary>
        /// There is no DisplayName attribute, so the grid shows the property name as the label and
        /// this row reads SPACommandselectOnData; renaming a property changes its label.
        /// </summary>
        [System.ComponentModel.ReadOnly(true), System.ComponentModel.Category("Command Addresses"), System.ComponentModel.Browsable(true)]
        public int SPACommandselectOnData
        {
            get { return _commandSelectOnData; }
            set { _commandSelectOnData = value; }
        }
		#endregion
        #region Selected SPA addresses
         
        /// <summary>
        /// The selected group has a channel, a category, a number and an off/on pair of event
        /// codes, but no operate or select data.
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.ReadOnly(true), System.ComponentModel.Category("Selected Addresses")]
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
         
        [System.ComponentModel.Browsable(true), System.ComponentModel.ReadOnly(true), System.ComponentModel.Category("Selected Addresses")]
        public int SPASelectedOffEventCode
        {
            get { return _selectedOffEventCode; }
            set { _selectedOffEventCode = value; }
        }
         
        [System.ComponentModel.ReadOnly(true), System.ComponentModel.Category("Selected Addresses"), System.ComponentModel.Browsable(true)]
        public int SPASelectedOnEventCode
        {
            get { return _selectedOnEventCode; }
            set { _selectedOnEventCode = value; }
        }
        #endregion
        #region Indication 
         
        /// <summary>
        /// Indication adds intermediate and invalid event codes to the off and on pair of the
        /// selected group.
        /// </summary>
        [System.ComponentModel.ReadOnly(true), System.ComponentModel.Category("Indication Addresses"), System.ComponentModel.Browsable(true)]
        public int SPAIndicationChannelNumber
        {
            get { return _indicationChannelnumber; }
            set { _indicationChannelnumber = value; }
        }
         
        [System.ComponentModel.ReadOnly(true), System.ComponentModel.Category("Indication Addresses"), System.ComponentModel.Browsable(true)]
        public DOTypeDataCategory SPAIndicationDataCategory
		{
			get { return _indicationDataCategoryDPC; }
			set { _indicationDataCategoryDPC = value; }
		}
         
        [System.ComponentModel.Category("Indication Addresses"), System.ComponentModel.ReadOnly(true), System.ComponentModel.Browsable(true)]
        public int SPAIndicationDataNumber
        {
            get { return _indicationDataNumber; }
            set { _indicationDataNumber = value; }
        }
         
        [System.ComponentModel.ReadOnly(true), System.ComponentModel.Category("Indication Addresses"), System.ComponentModel.Browsable(true)]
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
         
        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("Indication Addresses"), System.ComponentModel.ReadOnly(true)]
        public int SPAIndicationOffEventCode
        {
            get { return _indicationOffEventCode; }
            set { _indicationOffEventCode = value; }
        }
         
        [System.ComponentModel.ReadOnly(true), System.ComponentModel.Browsable(true), System.ComponentModel.Category("Indication Addresses")]
        public int SPAIndicationOnEventCode
        {
            get { return _indicationOnEventCode; }
            set { _indicationOnEventCode = value; }
        }
         
        /// <summary>
        /// Kept in the indication category; it reads false until code sets it.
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
        /// Browsable(false) keeps this property and the other four in the Miscellaneous region out
        /// of the grid, so their category text never appears; they remain public for code to read
        /// and write.
        /// </summary>
        [System.ComponentModel.Category("Miscelleneous"), System.ComponentModel.Browsable(false)]
        public int InterlockOverrideValue
        {
            get { return _interlockOverride; }
            set { _interlockOverride = value; }
        }
         
        /// <summary>
        /// A single value, stored apart from the interlock override value above.
        /// </summary>
        [System.ComponentModel.Category("Miscelleneous"), System.ComponentModel.Browsable(false)]
        public int SynchroCheckOverrideValue
        {
            get { return _synchroOverride; }
            set { _synchroOverride = value; }
        }
         
        /// <summary>
        /// The on and off substitute values are separate fields, so setting one leaves the other at
        /// its earlier value, 0 by default.
        /// </summary>
        [System.ComponentModel.Browsable(false), System.ComponentModel.Category("Miscelleneous")]
        public int SubstituteStValOnValue
        {
            get { return _substituteOn; }
            set { _substituteOn = value; }
        }
         
        [System.ComponentModel.Browsable(false), System.ComponentModel.Category("Miscelleneous")]
        public int SubstituteStValOffValue
        {
            get { return _substituteOff; }
            set { _substituteOff = value; }
        }
         
        /// <summary>
        /// Read and written like the others, with no link to the substitute values.
        /// </summary>
        [System.ComponentModel.Category("Miscelleneous"), System.ComponentModel.Browsable(false)]
        public int DeSubstituteValue
        {
            get { return _deSubstitute; }
            set { _deSubstitute = value; }
        }
		#endregion

		
         
        /// <summary>
        /// These five properties sit after the Miscellaneous region but use the same category text
        /// and are also hidden from the grid; region directives do not affect compiled code.
        /// Together they form one more channel, category and number address with its own off and on
        /// event codes.
        /// </summary>
        [System.ComponentModel.Browsable(false), System.ComponentModel.Category("Miscelleneous")]
        public int substEnabledInfoSPAChannelNumber
        {
            get { return _substChannelnumber; }
            set { _substChannelnumber = value; }
        }
         
        [System.ComponentModel.Browsable(false), System.ComponentModel.Category("Miscelleneous")]
        public DOTypeDataCategory substEnabledInfoSPADataCategory
		{
			get { return _substDataCategory; }
			set { _substDataCategory = value; }
		}
         
        [System.ComponentModel.Category("Miscelleneous"), System.ComponentModel.Browsable(false)]
        public int substEnabledInfoSPADataNumber
        {
            get { return _substDataNuber; }
            set { _substDataNuber = value; }
        }
         
        /// <summary>
        /// Off and on event codes of the substitution-enabled info address, stored independently
        /// like those of the selected group.
        /// </summary>
        [System.ComponentModel.Browsable(false), System.ComponentModel.Category("Miscelleneous")]
        public int substEnabledInfoSPAOffEventCode
        {
            get { return _substOff; }
            set { _substOff = value; }
        }
         
        [System.ComponentModel.Browsable(false), System.ComponentModel.Category("Miscelleneous")]
        public int substEnabledInfoSPAOnEventCode
        {
            get { return _substOn; }
            set { _substOn = value; }
        }
		
	}
}
