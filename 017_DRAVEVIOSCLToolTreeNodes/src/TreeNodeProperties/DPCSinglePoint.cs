/*
 * Holds the editable values of a DPC DOI whose subtype the constructor sets to
 * OneSPAPointForOperation. The values form address groups for indication, selection, command and
 * substitution, plus override and substitute values. The browsable setters store their value and
 * then raise ShortAddressChanged with the rebuilt ShortAddress. The hidden Miscelleneous
 * properties only store, so editing them notifies no one, although their values still appear in
 * both strings. ShortAddress joins thirty-three comma-separated fields. ShortAddressMODBUS places
 * "REGISTER_WITH_SPA_EVENT" and alMODBUSTEL[0] after CommonDataClass, giving thirty-five.
 */
using System.ComponentModel;

namespace DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties
{
    /// <summary>
    /// DPCSinglePoint
    /// </summary>
    public class DPCSinglePoint : DPCBaseDOIProperties
    {
        private const string _subType = "REGISTER_WITH_SPA_EVENT";
        /// <summary>
        /// The command group: a channel, category and data number, followed by select, operate and
        /// cancel values; all ints start at 0.
        /// </summary>
        private int _commandCancelData = 0;
        private int _commandChannelnumber = 0;
        private DOTypeDataCategory _commandDataCategory;
        private int _commandDataNumber = 0;
        private int _commandOperateOffData = 0;
        private int _commandOperateOnData = 0;
        private int _commandSelectOffData = 0;
        private int _commandSelectOnData = 0;
        /// <summary>
        /// The selected group: a channel, category and data number, followed by off and on event
        /// codes.
        /// </summary>
        private int _selectedChannelnumber = 0;
        private DOTypeDataCategory _selectedDataCategory;
        private int _selectedDataNumber = 0;
        private int _selectedOffEventCode = 0;
        private int _selectedOnEventCode = 0;
        /// <summary>
        /// The indication group: a channel, category and data number, followed by four event codes.
        /// </summary>
        private int _indicationChannelnumber = 0;
        private DOTypeDataCategory _indicationDataCategoryDPC;
        private int _indicationDataNumber = 0;
        private int _indicationIntermediateEventCode = 0;
        private int _indicationInvalidEventCode = 0;
        private int _indicationOffEventCode = 0;
        private int _indicationOnEventCode = 0;
        /// <summary>
        /// Written as "True" or "False", the text of bool.ToString, in the sixth field.
        /// </summary>
        private bool _useReserved = false;
        /// <summary>
        /// These and the substitution fields below are reached only through Browsable(false)
        /// properties whose setters raise no ShortAddressChanged. Callers that set them must read
        /// ShortAddress again to see the change.
        /// </summary>
        private int _interlockOverride = 0;
        private int _synchroOverride = 0;
        private int _substituteOn = 0;
        private int _substituteOff = 0;
        private int _deSubstitute = 0;
        private int _substChannelnumber = 0;
        private DOTypeDataCategory _substDataCategory;
        private int _substDataNuber = 0;
        private int _substOff = 0;
        private int _substOn = 0;

        /// <summary>
        /// DPCSinglePoint constructor.
        /// </summary>
        /// <param name="doiProperties"></param>
        public DPCSinglePoint(DOIProperties doiProperties)
        {
            // Passes the given object to SetBaseDOIProperties, then sets DPCSubType, so every
            // instance carries OneSPAPointForOperation.
            this.SetBaseDOIProperties(doiProperties);
            base.DPCSubType = DPCDOTypeSubType.OneSPAPointForOperation;
        }

        /// <summary>
        /// Command Cancel Offset
        /// </summary>
        [Browsable(true), Category("Command Addresses")]
        public int SPACommandCancelData
        {
            // The cancel value, the twenty-third field of ShortAddress.
            get { return _commandCancelData; }
            set
            {
                _commandCancelData = value;
                // As in every browsable setter here, the store happens first so the handler
                // receives the updated string; with no subscriber, the set only stores.
                if (ShortAddressChanged != null)
                { ShortAddressChanged(this.ShortAddress); }
            }
        }

        /// <summary>
        /// Command Channel Number SPA
        /// </summary>
        [Browsable(true), Category("Command Addresses")]
        public int SPACommandChannelNumber
        {
            // The command channel, the sixteenth field.
            get { return _commandChannelnumber; }
            set
            {
                _commandChannelnumber = value;
                if (ShortAddressChanged != null)
                { ShortAddressChanged(this.ShortAddress); }
            }
        }

        /// <summary>
        /// Command Data Category SPA
        /// </summary>
        [Browsable(true), Category("Command Addresses")]
        public DOTypeDataCategory SPACommandDataCategory
        {
            // Converted to text by ConvertEnumTypes.GetStringFromDOTypeDataCategory for the
            // seventeenth field.
            get { return _commandDataCategory; }
            set
            {
                _commandDataCategory = value;
                if (ShortAddressChanged != null)
                { ShortAddressChanged(this.ShortAddress); }
            }
        }

        /// <summary>
        /// Command DataNumber SPA
        /// </summary>
        [Browsable(true), Category("Command Addresses")]
        public int SPACommandDataNumber
        {
            // The command data number, the eighteenth field.
            get { return _commandDataNumber; }
            set
            {
                _commandDataNumber = value;
                if (ShortAddressChanged != null)
                { ShortAddressChanged(this.ShortAddress); }
            }
        }

        /// <summary>
        /// Command OperateOff Offset
        /// </summary>
        [Browsable(true), Category("Command Addresses")]
        public int SPACommandOperateOffData
        {
            // The operate-off value, the twenty-first field; note that it comes after both select
            // values in the string, not in declaration order.
            get { return _commandOperateOffData; }
            set
            {
                _commandOperateOffData = value;
                if (ShortAddressChanged != null)
                { ShortAddressChanged(this.ShortAddress); }
            }
        }

        /// <summary>
        /// Command OperateOn Offset
        /// </summary>
        [Browsable(true), Category("Command Addresses")]
        public int SPACommandOperateOnData
        {
            // The operate-on value, the twenty-second field.
            get { return _commandOperateOnData; }
            set
            {
                _commandOperateOnData = value;
                if (ShortAddressChanged != null)
                { ShortAddressChanged(this.ShortAddress); }
            }
        }

        /// <summary>
        /// Command Select Off Offset
        /// </summary>
        [Browsable(true), Category("Command Addresses")]
        public int SPACommandSelectOffData
        {
            // The select-off value, the nineteenth field.
            get { return _commandSelectOffData; }
            set
            {
                _commandSelectOffData = value;
                if (ShortAddressChanged != null)
                { ShortAddressChanged(this.ShortAddress); }
            }
        }

        /// <summary>
        /// Command Select On Offset
        /// </summary>
        [Browsable(true), Category("Command Addresses")]
        public int SPACommandselectOnData
        {
            // The select-on value, the twentieth field; the property name keeps its lower-case
            // "select".
            get { return _commandSelectOnData; }
            set
            {
                _commandSelectOnData = value;
                if (ShortAddressChanged != null)
                { ShortAddressChanged(this.ShortAddress); }
            }
        }

        /// <summary>
        /// Selected ChannelNumber SPA.
        /// </summary>
        [Browsable(true), Category("Selected Addresses")]
        public int SPASelectedChannelNumber
        {
            // The selected channel, the eleventh field, after the whole indication group.
            get { return _selectedChannelnumber; }
            set
            {
                _selectedChannelnumber = value;
                if (ShortAddressChanged != null)
                { ShortAddressChanged(this.ShortAddress); }
            }
        }

        /// <summary>
        /// Selected Data Category SPA.
        /// </summary>
        [Browsable(true), Category("Selected Addresses")]
        public DOTypeDataCategory SPASelectedDataCategory
        {
            // Converted to text for the twelfth field.
            get { return _selectedDataCategory; }
            set
            {
                _selectedDataCategory = value;
                if (ShortAddressChanged != null)
                { ShortAddressChanged(this.ShortAddress); }
            }
        }

        /// <summary>
        /// Selected DataNumber SPA
        /// </summary>
        [Browsable(true), Category("Selected Addresses")]
        public int SPASelectedDataNumber
        {
            // The selected data number, the thirteenth field.
            get { return _selectedDataNumber; }
            set
            {
                _selectedDataNumber = value;
                if (ShortAddressChanged != null)
                { ShortAddressChanged(this.ShortAddress); }
            }
        }

        /// <summary>
        /// Selected OffEventCode SPA.
        /// </summary>
        [Browsable(true), Category("Selected Addresses")]
        public int SPASelectedOffEventCode
        {
            // The selected off event code, the fourteenth field.
            get { return _selectedOffEventCode; }
            set
            {
                _selectedOffEventCode = value;
                if (ShortAddressChanged != null)
                { ShortAddressChanged(this.ShortAddress); }
            }
        }
        /// <summary>
        /// Selected OnEventCode SPA.
        /// </summary>
        [Browsable(true), Category("Selected Addresses")]
        public int SPASelectedOnEventCode
        {
            // The selected on event code, the fifteenth field.
            get { return _selectedOnEventCode; }
            set
            {
                _selectedOnEventCode = value;
                if (ShortAddressChanged != null)
                { ShortAddressChanged(this.ShortAddress); }
            }
        }

         

        /// <summary>
        /// Indication ChannelNumber SPA
        /// </summary>
        [Browsable(true), Category("Indication Addresses")]
        public int SPAIndicationChannelNumber
        {
            // The indication channel, the third field; the indication group is written first
            // although it is declared after the command and selected groups.
            get { return _indicationChannelnumber; }
            set { _indicationChannelnumber = value;
            if (ShortAddressChanged != null)
            { ShortAddressChanged(this.ShortAddress); }
            }
        }

        /// <summary>
        /// Indication Data Category SPA
        /// </summary>
        [Browsable(true), Category("Indication Addresses")]
        public DOTypeDataCategory SPAIndicationDataCategory
        {
            // Converted to text for the fourth field.
            get { return _indicationDataCategoryDPC; }
            set
            {
                _indicationDataCategoryDPC = value;
                if (ShortAddressChanged != null)
                { ShortAddressChanged(this.ShortAddress); }
            }
        }

        /// <summary>
        /// Indication DataNumber SPA
        /// </summary>
        [Browsable(true), Category("Indication Addresses")]
        public int SPAIndicationDataNumber
        {
            // The indication data number, the fifth field.
            get { return _indicationDataNumber; }
            set
            {
                _indicationDataNumber = value;
                if (ShortAddressChanged != null)
                { ShortAddressChanged(this.ShortAddress); }
            }
        }

        /// <summary>
        /// Indication Intermediate EventCode SPA
        /// </summary>
        [Browsable(true), Category("Indication Addresses")]
        public int SPAIndicationIntermediateEventCode
        {
            // The intermediate code, the tenth field, after the on code.
            get { return _indicationIntermediateEventCode; }
            set
            {
                _indicationIntermediateEventCode = value;
                if (ShortAddressChanged != null)
                { ShortAddressChanged(this.ShortAddress); }
            }
        }

        /// <summary>
        /// Indication Invalid EvnetCode SPA
        /// </summary>
        [Browsable(true), Category("Indication Addresses")]
        public int SPAIndicationInvalidEventCode
        {
            // The invalid code, the seventh field, directly after UseReserved.
            get { return _indicationInvalidEventCode; }
            set
            {
                _indicationInvalidEventCode = value;
                if (ShortAddressChanged != null)
                { ShortAddressChanged(this.ShortAddress); }
            }
        }

        /// <summary>
        /// Indication Off EventCode SPA
        /// </summary>
        [Browsable(true), Category("Indication Addresses")]
        public int SPAIndicationOffEventCode
        {
            // The off code, the eighth field.
            get { return _indicationOffEventCode; }
            set
            {
                _indicationOffEventCode = value;
                if (ShortAddressChanged != null)
                { ShortAddressChanged(this.ShortAddress); }
            }
        }

        /// <summary>
        /// Indication On EventCode SPA
        /// </summary>
        [Browsable(true), Category("Indication Addresses")]
        public int SPAIndicationOnEventCode
        {
            // The on code, the ninth field.
            get { return _indicationOnEventCode; }
            set
            {
                _indicationOnEventCode = value;
                if (ShortAddressChanged != null)
                { ShortAddressChanged(this.ShortAddress); }
            }
        }



        /// <summary>
        /// Use Reserved
        /// </summary>
        [Browsable(true), Category("Indication Addresses")]
        public bool UseReserved
        {
            // Although it sits in the indication category, it is written between the data number
            // and the invalid code.
            get { return _useReserved; }
            set
            {
                _useReserved = value;
                if (ShortAddressChanged != null)
                { ShortAddressChanged(this.ShortAddress); }
            }
        }

                /// <summary>
        /// InterlockOverrideValue
        /// </summary>
        [Browsable(false), Category("Miscelleneous")]
        public int InterlockOverrideValue
        {
            // The twenty-fourth field.
            get { return _interlockOverride; }
            set { _interlockOverride = value; }
        }

        /// <summary>
        /// SynchroCheckOverrideValue
        /// </summary>
        [Browsable(false), Category("Miscelleneous")]
        public int SynchroCheckOverrideValue
        {
            // The twenty-fifth field.
            get { return _synchroOverride; }
            set { _synchroOverride = value; }
        }


        /// <summary>
        /// SubstituteStValOnValue
        /// </summary>
        [Browsable(false), Category("Miscelleneous")]
        public int SubstituteStValOnValue
        {
            // The twenty-sixth field, written before the off value.
            get { return _substituteOn; }
            set { _substituteOn = value; }
        }

        /// <summary>
        /// SubstituteStValOffValue
        /// </summary>
        [Browsable(false), Category("Miscelleneous")]
        public int SubstituteStValOffValue
        {
            // The twenty-seventh field.
            get { return _substituteOff; }
            set { _substituteOff = value; }
        }

        /// <summary>
        /// DeSubstituteValue
        /// </summary>
        [Browsable(false), Category("Miscelleneous")]
        public int DeSubstituteValue
        {
            // The twenty-eighth field.
            get { return _deSubstitute; }
            set { _deSubstitute = value; }
        }

        /// <summary>
        /// substEnabledInfoSPAChannelNumber
        /// </summary>
        [Browsable(false), Category("Miscelleneous")]
        public int substEnabledInfoSPAChannelNumber
        {
            // The twenty-ninth field, which opens the substitution group.
            get { return _substChannelnumber; }
            set { _substChannelnumber = value; }
        }

        /// <summary>
        /// substEnabledInfoSPADataCategory
        /// </summary>
        [Browsable(false), Category("Miscelleneous")]
        public DOTypeDataCategory substEnabledInfoSPADataCategory
        {
            // Converted to text for the thirtieth field.
            get { return _substDataCategory; }
            set { _substDataCategory = value; }
        }

        /// <summary>
        /// substEnabledInfoSPADataNumber
        /// </summary>
        [Browsable(false), Category("Miscelleneous")]
        public int substEnabledInfoSPADataNumber
        {
            // The thirty-first field.
            get { return _substDataNuber; }
            set { _substDataNuber = value; }
        }

        /// <summary>
        /// substEnabledInfoSPAOffEventCode
        /// </summary>
        [Browsable(false), Category("Miscelleneous")]
        public int substEnabledInfoSPAOffEventCode
        {
            // The thirty-second field.
            get { return _substOff; }
            set { _substOff = value; }
        }

        /// <summary>
        /// substEnabledInfoSPAOnEventCode
        /// </summary>
        [Browsable(false), Category("Miscelleneous")]
        public int substEnabledInfoSPAOnEventCode
        {
            // The thirty-third and last field of ShortAddress.
            get { return _substOn; }
            set { _substOn = value; }
        }


        [Browsable(false)]
        public override string ShortAddress
        {
            get
            {
                // The order is CommonDataClass, the subtype text from
                // GetStringFromDPCDOTypeSubType, then the indication, selected and command groups,
                // the overrides, the substitute values and the substitution group. For example,
                // with UseReserved true and an indication channel of 4, the third field is "4" and
                // the sixth is "True". Each value's meaning depends on its position.
                string retString = CommonDataClass + "," +
                                    ConvertEnumTypes.GetStringFromDPCDOTypeSubType(this.SubType) + "," +
                                    SPAIndicationChannelNumber + "," +
                                    ConvertEnumTypes.GetStringFromDOTypeDataCategory(SPAIndicationDataCategory) + "," +
                                    SPAIndicationDataNumber + "," +
                                    UseReserved + "," +
                                    SPAIndicationInvalidEventCode + "," +
                                    SPAIndicationOffEventCode + "," +
                                    SPAIndicationOnEventCode + "," +
                                    SPAIndicationIntermediateEventCode + "," +
                                    SPASelectedChannelNumber + "," +
                                    ConvertEnumTypes.GetStringFromDOTypeDataCategory(SPASelectedDataCategory) + "," +
                                    SPASelectedDataNumber + "," +
                                    SPASelectedOffEventCode + "," +
                                    SPASelectedOnEventCode + "," +
                                    SPACommandChannelNumber + "," +
                                    ConvertEnumTypes.GetStringFromDOTypeDataCategory(SPACommandDataCategory) + "," +
                                    SPACommandDataNumber + "," +
                                    SPACommandSelectOffData + "," +
                                    SPACommandselectOnData + "," +
                                    SPACommandOperateOffData + "," +
                                    SPACommandOperateOnData + "," +
                                    SPACommandCancelData + "," +
                                    InterlockOverrideValue + "," +
                                    SynchroCheckOverrideValue + "," +
                                    SubstituteStValOnValue + "," +
                                    SubstituteStValOffValue + "," +
                                    DeSubstituteValue + "," +
                                    substEnabledInfoSPAChannelNumber + "," +
                                    ConvertEnumTypes.GetStringFromDOTypeDataCategory(substEnabledInfoSPADataCategory) + "," +
                                    substEnabledInfoSPADataNumber + "," +
                                    substEnabledInfoSPAOffEventCode + "," +
                                    substEnabledInfoSPAOnEventCode;
                return retString;
            }
        }

        /// <summary>
        /// ShortAddressMODBUS property
        /// </summary>
        [Browsable(false)]
        public override string ShortAddressMODBUS
        {
            get
            {
                // Repeats ShortAddress from the subtype field onward, but puts the literal
                // "REGISTER_WITH_SPA_EVENT" second and alMODBUSTEL[0] third. Every ShortAddress
                // field after CommonDataClass therefore shifts two positions to the right.
                string retString = CommonDataClass + ",REGISTER_WITH_SPA_EVENT," + alMODBUSTEL[0] + "," + ConvertEnumTypes.GetStringFromDPCDOTypeSubType(this.SubType) + "," +
                                    SPAIndicationChannelNumber + "," +
                                    ConvertEnumTypes.GetStringFromDOTypeDataCategory(SPAIndicationDataCategory) + "," +
                                    SPAIndicationDataNumber + "," +
                                    UseReserved + "," +
                                    SPAIndicationInvalidEventCode + "," +
                                    SPAIndicationOffEventCode + "," +
                                    SPAIndicationOnEventCode + "," +
                                    SPAIndicationIntermediateEventCode + "," +
                                    SPASelectedChannelNumber + "," +
                                    ConvertEnumTypes.GetStringFromDOTypeDataCategory(SPASelectedDataCategory) + "," +
                                    SPASelectedDataNumber + "," +
                                    SPASelectedOffEventCode + "," +
                                    SPASelectedOnEventCode + "," +
                                    SPACommandChannelNumber + "," +
                                    ConvertEnumTypes.GetStringFromDOTypeDataCategory(SPACommandDataCategory) + "," +
                                    SPACommandDataNumber + "," +
                                    SPACommandSelectOffData + "," +
                                    SPACommandselectOnData + "," +
                                    SPACommandOperateOffData + "," +
                                    SPACommandOperateOnData + "," +
                                    SPACommandCancelData + "," +
                                    InterlockOverrideValue + "," +
                                    SynchroCheckOverrideValue + "," +
                                    SubstituteStValOnValue + "," +
                                    SubstituteStValOffValue + "," +
                                    DeSubstituteValue + "," +
                                    substEnabledInfoSPAChannelNumber + "," +
                                    ConvertEnumTypes.GetStringFromDOTypeDataCategory(substEnabledInfoSPADataCategory) + "," +
                                    substEnabledInfoSPADataNumber + "," +
                                    substEnabledInfoSPAOffEventCode + "," +
                                    substEnabledInfoSPAOnEventCode;
                return retString;
            }
        }

    }
}
