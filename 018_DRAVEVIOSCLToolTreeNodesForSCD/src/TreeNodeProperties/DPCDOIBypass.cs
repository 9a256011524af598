/*
 * Carries the addressing data for the bypass sub-type of a double-point control and flattens it
 * into one comma-separated ShortAddress string. The constructor takes its base data object
 * properties from an existing instance, which is how DPCBaseDOIProperties builds it when the
 * sub-type changes. The properties fall into command, selected, indication and miscellaneous
 * groups. The Category and Browsable attributes decide how a PropertyGrid groups and shows them.
 * Every property is a plain field wrapper with no validation, so any int value is stored as given.
 * ShortAddress is recomputed from these fields on each read.
 */
using System.ComponentModel;
using DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties;

namespace DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties
{
    public class DPCDOIBypass : DPCBaseDOIProperties
    {
        #region Constructor

        /// <summary>
        /// Base properties are copied from the given object first, so the sub-type assignment below
        /// is what sets this class apart from its source.
        /// </summary>
        public DPCDOIBypass(DOIProperties doiProperties)
        {
            this.SetBaseDOIProperties(doiProperties);
            // The field is assigned rather than the SubType property. Going through the property
            // would run StoreOldPropertyTypeData again, building another object and raising the
            // change event from inside the constructor.
            this.DPCSubType = DPCDOTypeSubType.SPA_4P_ByPass;
        }

        #endregion

        #region Private Variables

        private const string _subType = "REGISTER_WITH_SPA_EVENT";
        /// <summary>
        /// The int and enum fields start at their defaults (0, or the enum's zero value) until a
        /// caller sets them. With every field at its default, each numeric position in ShortAddress
        /// reads "0".
        /// </summary>
        private int _commandCancelData;
        private int _commandChannelnumber;
        private DOTypeDataCategory _commandDataCategory;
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
        private int _interlockOverrideSPAValueactivate;
        private int _interlockOverrideSPAValueDeactivate;
        private int _synchrocheckSPAcmdChannelNumber;
        private DOTypeDataCategory _synchrocheckSPAcmdDataCategory;
        private int _synchrocheckSPAcmdDataNumber;
        private int _synchrocheckSPAValueActivate;
        private int _synchrocheckSPAValueDeActivate;
        /// <summary>
        /// Starts empty rather than null, and it is not part of ShortAddress.
        /// </summary>
        private string _scale = string.Empty;

        #endregion
        #region Category of Properties

        #region Command Address Properties

        /// <summary>
        /// The command group supplies seven ShortAddress positions: channel, category, select off,
        /// select on, operate off, operate on and cancel, in that order. This differs from the
        /// declaration order here.
        /// </summary>
        [Category("Command Addresses")]
        [Browsable(true)]
        public int SPACommandCancelData
        {
            get { return _commandCancelData; }
            set { _commandCancelData = value; }
        }

        [Category("Command Addresses")]
        [Browsable(true)]
        public int SPACommandChannelNumber
        {
            get { return _commandChannelnumber; }
            set { _commandChannelnumber = value; }
        }

        [Category("Command Addresses")]
        [Browsable(true)]
        public DOTypeDataCategory SPACommandDataCategory
        {
            get { return _commandDataCategory; }
            set { _commandDataCategory = value; }
        }

        [Category("Command Addresses")]
        [Browsable(true)]
        public int SPACommandOperateOffData
        {
            get { return _commandOperateOffData; }
            set { _commandOperateOffData = value; }
        }

        [Category("Command Addresses")]
        [Browsable(true)]
        public int SPACommandOperateOnData
        {
            get { return _commandOperateOnData; }
            set { _commandOperateOnData = value; }
        }

        [Category("Command Addresses")]
        [Browsable(true)]
        public int SPACommandSelectOffData
        {
            get { return _commandSelectOffData; }
            set { _commandSelectOffData = value; }
        }

        [Category("Command Addresses")]
        [Browsable(true)]
        public int SPACommandselectOnData
        {
            get { return _commandSelectOnData; }
            set { _commandSelectOnData = value; }
        }
        #endregion

        #region Selected Address Properties

        /// <summary>
        /// The selected group supplies five ShortAddress positions in declaration order: channel,
        /// category, data number, off event code and on event code.
        /// </summary>
        [Category("Selected Addresses")]
        [Browsable(true)]
        public int SPASelectedChannelNumber
        {
            get { return _selectedChannelnumber; }
            set { _selectedChannelnumber = value; }
        }

        [Category("Selected Addresses")]
        [Browsable(true)]
        public DOTypeDataCategory SPASelectedDataCategory
        {
            get { return _selectedDataCategory; }
            set { _selectedDataCategory = value; }
        }

        [Category("Selected Addresses")]
        [Browsable(true)]
        public int SPASelectedDataNumber
        {
            get { return _selectedDataNumber; }
            set { _selectedDataNumber = value; }
        }

        [Category("Selected Addresses")]
        [Browsable(true)]
        public int SPASelectedOffEventCode
        {
            get { return _selectedOffEventCode; }
            set { _selectedOffEventCode = value; }
        }

        [Category("Selected Addresses")]
        [Browsable(true)]
        public int SPASelectedOnEventCode
        {
            get { return _selectedOnEventCode; }
            set { _selectedOnEventCode = value; }
        }
        #endregion

        #region Indication Address Properties

        /// <summary>
        /// In ShortAddress the indication group is written as channel, category, data number and
        /// UseReserved, followed by the invalid, off, on and intermediate event codes. This differs
        /// from the declaration order here.
        /// </summary>
        [Category("Indication Addresses")]
        [Browsable(true)]
        public int SPAIndicationChannelNumber
        {
            get { return _indicationChannelnumber; }
            set { _indicationChannelnumber = value; }
        }

        [Category("Indication Addresses")]
        [Browsable(true)]
        public DOTypeDataCategory SPAIndicationDataCategory
        {
            get { return _indicationDataCategoryDPC; }
            set { _indicationDataCategoryDPC = value; }
        }

        [Category("Indication Addresses")]
        [Browsable(true)]
        public int SPAIndicationDataNumber
        {
            get { return _indicationDataNumber; }
            set { _indicationDataNumber = value; }
        }

        [Category("Indication Addresses")]
        [Browsable(true)]
        public int SPAIndicationIntermediateEventCode
        {
            get { return _indicationIntermediateEventCode; }
            set { _indicationIntermediateEventCode = value; }
        }

        [Category("Indication Addresses")]
        [Browsable(true)]
        public int SPAIndicationInvalidEventCode
        {
            get { return _indicationInvalidEventCode; }
            set { _indicationInvalidEventCode = value; }
        }

        [Category("Indication Addresses")]
        [Browsable(true)]
        public int SPAIndicationOffEventCode
        {
            get { return _indicationOffEventCode; }
            set { _indicationOffEventCode = value; }
        }

        [Category("Indication Addresses")]
        [Browsable(true)]
        public int SPAIndicationOnEventCode
        {
            get { return _indicationOnEventCode; }
            set { _indicationOnEventCode = value; }
        }

        /// <summary>
        /// bool.ToString writes this into ShortAddress as "True" or "False", not as 1 or 0.
        /// </summary>
        [Category("Indication Addresses")]
        [Browsable(true)]
        public bool UseReserved
        {
            get { return _useReserved; }
            set { _useReserved = value; }
        }
        #endregion

        #region Others

        /// <summary>
        /// Browsable(false) hides this and the other miscellaneous properties from the property
        /// grid, but the interlock and synchrocheck values are still written into ShortAddress.
        /// </summary>
        [Category("Miscelleneous")]
        [Browsable(false)]
        public int InterlockOverrideSPACmdChannelNumber
        {
            get { return _interlockOverrideChannelnumber; }
            set { _interlockOverrideChannelnumber = value; }
        }

        [Category("Miscelleneous")]
        [Browsable(false)]
        public DOTypeDataCategory InterlockOverrideSPACmdDataCategory
        {
            get { return _interlockOverrideDataCategory; }
            set { _interlockOverrideDataCategory = value; }
        }

        [Category("Miscelleneous")]
        [Browsable(false)]
        public int InterlockOverrideSPACmdDataNumber
        {
            get { return _interlockOverrideDataNumber; }
            set { _interlockOverrideDataNumber = value; }
        }

        [Category("Miscelleneous")]
        [Browsable(false)]
        public int InterlockOverrideSPAValueActivate
        {
            get { return _interlockOverrideSPAValueactivate; }
            set { _interlockOverrideSPAValueactivate = value; }
        }

        /// <summary>
        /// The property name is spelled this way, and ShortAddress reads it under that name, so a
        /// rename must update both places.
        /// </summary>
        [Category("Miscelleneous")]
        [Browsable(false)]
        public int InertlockOverrideSPAValueDeactivate
        {
            get { return _interlockOverrideSPAValueDeactivate; }
            set { _interlockOverrideSPAValueDeactivate = value; }
        }

        [Category("Miscelleneous")]
        [Browsable(false)]
        public int SynchrocheckSPAcmdChannelNumber
        {
            get { return _synchrocheckSPAcmdChannelNumber; }
            set { _synchrocheckSPAcmdChannelNumber = value; }
        }

        [Category("Miscelleneous")]
        [Browsable(false)]
        public DOTypeDataCategory SynchrocheckSPAcmdDataCategory
        {
            get { return _synchrocheckSPAcmdDataCategory; }
            set { _synchrocheckSPAcmdDataCategory = value; }
        }

        [Category("Miscelleneous")]
        [Browsable(false)]
        public int SynchrocheckSPAcmdDataNumber
        {
            get { return _synchrocheckSPAcmdDataNumber; }
            set { _synchrocheckSPAcmdDataNumber = value; }
        }

        [Category("Miscelleneous")]
        [Browsable(false)]
        public int SynchrocheckSPAvalueActivate
        {
            get { return _synchrocheckSPAValueActivate; }
            set { _synchrocheckSPAValueActivate = value; }
        }

        [Category("Miscelleneous")]
        [Browsable(false)]
        public int SynchrocheckSPAvalueDeActivate
        {
            get { return _synchrocheckSPAValueDeActivate; }
            set { _synchrocheckSPAValueDeActivate = value; }
        }

        /// <summary>
        /// Hidden from the grid and not included in ShortAddress, so it is kept only on the object.
        /// </summary>
        [Category("Miscelleneous")]
        [Browsable(false)]
        public string Scale
        {
            get { return _scale; }
            set { _scale = value; }
        }
        #endregion
        #endregion

        #region Overridden Properties
        /// <summary>
        /// Gets the ShortAddress
        /// </summary>
        [Browsable(false)]
        public override string ShortAddress
        {
            // Nothing is cached; each read rebuilds the string from the current field values.
            get
            {
                // Joins 32 values with 31 commas in this order: CommonDataClass, sub-type, 8
                // indication values, 5 selected values, 7 command values, 5 interlock override
                // values and 5 synchrocheck values. The enum values go through ConvertEnumTypes.
                // No quoting is applied, so a consumer that splits on commas finds each value by
                // its position alone.
                return CommonDataClass + "," +
                        ConvertEnumTypes.GetStringFromDPCDOTypeSubType(SubType) + "," +
                        SPAIndicationChannelNumber.ToString() + "," +
                        ConvertEnumTypes.GetStringFromDOTypeDataCategory(SPAIndicationDataCategory) + "," +
                        SPAIndicationDataNumber.ToString() + "," +
                        UseReserved.ToString() + "," +
                        SPAIndicationInvalidEventCode.ToString() + "," +
                        SPAIndicationOffEventCode.ToString() + "," +
                        SPAIndicationOnEventCode.ToString() + "," +
                        SPAIndicationIntermediateEventCode.ToString() + "," +

                        SPASelectedChannelNumber.ToString() + "," +
                        ConvertEnumTypes.GetStringFromDOTypeDataCategory(SPASelectedDataCategory) + "," +
                        SPASelectedDataNumber.ToString() + "," +
                        SPASelectedOffEventCode.ToString() + "," +
                        SPASelectedOnEventCode.ToString() + "," +

                        SPACommandChannelNumber.ToString() + "," +
                        ConvertEnumTypes.GetStringFromDOTypeDataCategory(SPACommandDataCategory) + "," +
                        SPACommandSelectOffData.ToString() + "," +
                        SPACommandselectOnData.ToString() + "," +
                        SPACommandOperateOffData.ToString() + "," +
                        SPACommandOperateOnData.ToString() + "," +
                        SPACommandCancelData.ToString() + "," +

                        InterlockOverrideSPACmdChannelNumber.ToString() + "," +
                        ConvertEnumTypes.GetStringFromDOTypeDataCategory(InterlockOverrideSPACmdDataCategory) + "," +
                        InterlockOverrideSPACmdDataNumber.ToString() + "," +
                        InterlockOverrideSPAValueActivate.ToString() + "," +
                        InertlockOverrideSPAValueDeactivate.ToString() + "," +

                        SynchrocheckSPAcmdChannelNumber.ToString() + "," +
                        ConvertEnumTypes.GetStringFromDOTypeDataCategory(SynchrocheckSPAcmdDataCategory) + "," +
                        SynchrocheckSPAcmdDataNumber.ToString() + "," +
                        SynchrocheckSPAvalueActivate.ToString() + "," +
                        SynchrocheckSPAvalueDeActivate.ToString();

            }
        }
        #endregion
    }
}
